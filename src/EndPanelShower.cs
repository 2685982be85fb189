/*
 * Lets any code show or hide the end panel and the input object through static methods that call
 * private static delegates. Each instance adds its handlers on enable and removes them on disable,
 * so a call reaches every enabled instance and does nothing when none is enabled.
 */
using ControlFreak2;
using UnityEngine;

public class EndPanelShower : MonoBehaviour {
    public GameObject endPanel;
    public GameObject input;

    private delegate void ShowHandler();

    private static ShowHandler Shower;
    private static ShowHandler Hider;
    private static ShowHandler ShowerInput;
    private static ShowHandler HiderInput;

    /// <summary>
    /// Replaces the input object with the active ControlFreak2 rig when there is one; otherwise the
    /// assigned object is kept.
    /// </summary>
    private void GetInput() {
        if (CF2Input.activeRig != null) {
            input = CF2Input.activeRig.gameObject;
        }
    }

    private void OnEnable() {
        Shower += ShowMenu;
        Hider += HideMenu;
        ShowerInput += ShowInput;
        HiderInput += HideInput;
    }

    private void OnDisable() {
        Shower -= ShowMenu;
        Hider -= HideMenu;
        ShowerInput -= ShowInput;
        HiderInput -= HideInput;
    }

    /// <summary>
    /// Showing the panel first hides the input and the battle GUI.
    /// </summary>
    private void ShowMenu() {
        HideInput();
        BattleGuiHide.Hide();
        endPanel.SetActive(true);
    }

    private void HideMenu() {
        endPanel.SetActive(false);
    }

    private void ShowInput() {
        GetInput();
        input.SetActive(true);
    }

    private void HideInput() {
        GetInput();
        input.SetActive(false);
    }

    public static void Show() {
        if (Shower != null) {
            Shower();
        }
    }

    public static void Hide() {
        if (Hider != null) {
            Hider();
        }
    }

    public static void ShowInputs() {
        if (ShowerInput != null) {
            ShowerInput();
        }
    }

    public static void HideInputs() {
        if (HiderInput != null) {
            HiderInput();
        }
    }
}
