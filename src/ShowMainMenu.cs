/*
 * Static Show and Hide let any code toggle the main menu on every enabled instance through the
 * static Shower and Hider delegates; each instance adds its handlers on enable and removes them on
 * disable. Showing chooses between the main menu and the first character selection from the saved
 * "FirstCharacterSelected" flag, and it hides the loading panel.
 */
using UnityEngine;

public class ShowMainMenu : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject loadingInMainMenu;
    public GameObject firstCharacterSelection;

    private delegate void ShowHandler();
    private static ShowHandler Shower;
    private static ShowHandler Hider;

    private void OnEnable()
    {
        Shower += ShowMenu;
        Hider += HideMenu;
    }

    private void OnDisable()
    {
        Shower -= ShowMenu;
        Hider -= HideMenu;
    }

    private void ShowMenu()
    {
        // Exactly one of the two panels ends up active: the selection screen until a first
        // character has been chosen, and the main menu after that.
        firstCharacterSelection.SetActive(!SerializationManager.ReadFileBool("FirstCharacterSelected", false));
        mainMenu.SetActive(SerializationManager.ReadFileBool("FirstCharacterSelected", false));

        loadingInMainMenu.SetActive(false); 
    }

    private void HideMenu()
    {
        mainMenu.SetActive(false);
    }

    public static void Show()
    {
        if (Shower != null)
        {
            Shower();
        }
    }

    public static void Hide()
    {
        if (Hider != null)
        {
            Hider();
        }
    }
}
