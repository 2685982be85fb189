/*
 * Keeps a Text showing GuiManager.hardCoins, written on enable and again on each hard-coin change
 * while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class HardCoinsSetter : MonoBehaviour
{
    private Text myText;

    //AUTO
    void Awake()
    {
        // Needs a Text on the same object, cached before OnEnable writes it.
        myText = GetComponent<Text>();
    }
    void OnEnable()
    {
        SetValue();
        GuiManager.OnChangeHardCoins += SetValue;
    }
    void OnDisable()
    {
        GuiManager.OnChangeHardCoins -= SetValue;
    }

    //FUNCTIONS
    void SetValue()
    {
        myText.text = GuiManager.hardCoins.ToString();
    }
}
