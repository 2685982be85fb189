/*
 * Keeps a Text showing the player's px against the requirement, refreshed on enable and on each px
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPxSetter : MonoBehaviour
{
    private Text myText;

    //AUTO
    void Awake()
    {
        myText = GetComponent<Text>();
    }
    void OnEnable()
    {
        SetValue();
        GuiManager.OnChangePlayerPx += SetValue;
    }
    void OnDisable()
    {
        GuiManager.OnChangePlayerPx -= SetValue;
    }

    //FUNCTIONS
    void SetValue()
    {
        // Writes current over required, e.g. "40/100".
        myText.text = GuiManager.playerPx + "/" + GuiManager.CalculateRequirePx();
    }
}
