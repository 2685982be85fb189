/*
 * Keeps a Text showing GuiManager.playerLevel, written on enable and on each level change while
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLevelSetter : MonoBehaviour
{
    private Text myText;

    //AUTO
    void Awake()
    {
        // Needs a Text on the same object.
        myText = GetComponent<Text>();
    }
    void OnEnable()
    {
        SetValue();
        GuiManager.OnChangePlayerLevel += SetValue;
    }
    void OnDisable()
    {
        GuiManager.OnChangePlayerLevel -= SetValue;
    }

    //FUNCTIONS
    void SetValue()
    {
        myText.text = GuiManager.playerLevel.ToString();
    }
}
