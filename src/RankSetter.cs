/*
 * Keeps the Text on the same GameObject showing GuiManager.rank, setting it on enable and again
 * whenever GuiManager raises OnChangeRank while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankSetter : MonoBehaviour
{
    private Text myText;

    private void Awake()
    {
        myText = GetComponent<Text>();
    }

    private void OnEnable()
    {
        SetValue();

        GuiManager.OnChangeRank += SetValue;
    }

    private void OnDisable()
    {
        GuiManager.OnChangeRank -= SetValue;
    }

    private void SetValue()
    {
        myText.text = GuiManager.rank.ToString();
    }
}
