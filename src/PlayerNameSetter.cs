/*
 * Keeps a Text showing PlayerManager.playerName, written on enable and on each name change while
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerNameSetter : MonoBehaviour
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
        PlayerManager.OnChangeName += SetValue;
    }
    void OnDisable()
    {
        PlayerManager.OnChangeName -= SetValue;
    }

    //FUNCTIONS
    void SetValue()
    {
        myText.text = PlayerManager.playerName;
    }
}
