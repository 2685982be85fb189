/*
 * On start, takes the game-services user name when a local user exists and opens the name pop-up
 * while the stored name is still "New Player"; both buttons copy a non-empty input into
 * PlayerManager.playerName.
 */
using UnityEngine;

using UnityEngine.UI;

public class FieldNamesSetter : MonoBehaviour
{
    [Header("UI References")]
    public GameObject popUp;
    public InputField nameInput;
    public Button button, buttonPanel;

    // Start is called before the first frame update
    void Start()
    {
        button.onClick.AddListener(SetValues);
        buttonPanel.onClick.AddListener(SetValues);
        // Runs before the default-name check, so a service name other than "New Player" keeps the
        // pop-up closed.
        SetServiceName();
        //AUTO UPDATE BY SERVICE NAME

        //WHEN IS NEW USER
        if(PlayerManager.playerName == "New Player")
        {
            popUp.SetActive(true);
        }
    }
    private void SetServiceName()
    {
        if(EasyMobile.GameServices.LocalUser != null)
        {
            PlayerManager.playerName = EasyMobile.GameServices.LocalUser.userName;
        }
    }

    void SetValues()
    {
        // Empty input leaves the current name unchanged.
        if (nameInput.text != string.Empty)
        {
            PlayerManager.playerName = nameInput.text;
        }
    }
}
