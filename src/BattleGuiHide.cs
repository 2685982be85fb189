/*
 * Static Show and Hide toggle the panel of every enabled instance, because each instance joins two
 * shared static delegates in OnEnable and leaves them in OnDisable.
 */
using UnityEngine;

public class BattleGuiHide : MonoBehaviour {
    public GameObject panel;
    private delegate void ShowHandler();
    private static ShowHandler Shower;
    private static ShowHandler  Hider;

    void OnEnable(){
        Shower += ShowMenu;
        Hider += HideMenu;
        
    }
    void OnDisable(){
        Shower -= ShowMenu;
        Hider -= HideMenu;
    }
    void ShowMenu(){panel.SetActive(true);}
    void HideMenu(){panel.SetActive(false);}
    public static void Show(){
        // The delegate is null when no instance is enabled, so the call does nothing.
        if (Shower != null) {Shower();}
    }
    public static void Hide(){
        if (Hider != null) {Hider();}
    }

}
