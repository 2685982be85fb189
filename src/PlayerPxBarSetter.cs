/*
 * Keeps this Image's fill amount at GuiManager.playerPx divided by
 * GuiManager.CalculateRequirePx(), updating on enable and on each OnChangePlayerPx event.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerPxBarSetter : MonoBehaviour
{

    Image myImg;

    private void Awake()
    {
        myImg = GetComponent<Image>();
    }
    private void OnEnable()
    {

        // Refreshes at once, because changes raised while disabled were missed after OnDisable
        // unsubscribed.
        SetValue();
        GuiManager.OnChangePlayerPx += SetValue;
    }
    private void OnDisable()
    {
        GuiManager.OnChangePlayerPx -= SetValue;

    }
    void SetValue()
    {
        myImg.fillAmount = (float)GuiManager.playerPx / (float)GuiManager.CalculateRequirePx();
    }

}
