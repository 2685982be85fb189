/*
 * Keeps a Text showing PlayerManager.teamName, written on enable and on each team change while
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerTeamSetter : MonoBehaviour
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
        PlayerManager.OnChangeTeam += SetValue;
    }
    void OnDisable()
    {
        PlayerManager.OnChangeTeam -= SetValue;
    }

    //FUNCTIONS
    void SetValue()
    {
        myText.text = PlayerManager.teamName;
    }
}
