/*
 * Drives three gauge-threshold icons for player 1 from UFE's game events and the gauge value read
 * each frame. GameBegin sets engage and GameEnds clears it, so Update does nothing outside a
 * match. Each frame the current gauge is compared with one third, two thirds and all of
 * maxGaugePoints. A reached threshold lights that icon through SetIcon; otherwise the icon's black
 * fill shows how much is still missing. Index 2 is the one-third icon, 1 the two-thirds icon and 0
 * the full icon, so every list must use this order and hold at least three entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class ButtonsAppering : MonoBehaviour
{
    private float currentGauge;
    private bool engage;

    [Header("UIReferences")]
    public List<TouchButtonSpriteAnimator> icons;
    public List<GameObject> glows;
    public List<GameObject> blackBlock;
    public List<Image> blackFill;
    public List<Text> levels;
    public List<Image> frames;

    private void OnEnable()
    {
        UFE.OnGameBegin += GameBegin;
        UFE.OnGameEnds += GameEnds;
    }

    private void OnDisable()
    {
        UFE.OnGameBegin -= GameBegin;
        UFE.OnGameEnds -= GameEnds;
    }

    private void GameEnds(CharacterInfo winner, CharacterInfo loser)
    {
        engage = false;
    }

    private void GameBegin(CharacterInfo player1, CharacterInfo player2, StageOptions stage)
    {
        engage = true;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Lit means glow on and black block off, and the pressed sprite grows to 1.1 scale; unlit
    /// reverses all three.
    /// </summary>
    private void SetIcon(int index, bool onOff)
    {
        glows[index].SetActive(onOff);
        blackBlock[index].SetActive(!onOff);
        icons[index].spritePressed.scale = (onOff?1.1f:1f);
    }

    // Update is called once per frame
    void Update()
    {
        if (engage)
        {
            currentGauge = UFE.GetPlayer1().currentGaugePoints;

            if (currentGauge >= UFE.GetPlayer1().maxGaugePoints / 3)
            {
                SetIcon(2, true);
            }
            else
            {
                SetIcon(2, false);
                // The fill is the part of this threshold not yet reached, e.g. max 300 and gauge
                // 50 gives a threshold of 100 and a fill of 0.5.
                blackFill[2].fillAmount = 1 - currentGauge / (UFE.GetPlayer1().maxGaugePoints / 3);
            }

            if (currentGauge >= UFE.GetPlayer1().maxGaugePoints / 3 * 2)
            {
                SetIcon(1, true);
            }
            else
            {
                SetIcon(1, false);
                blackFill[1].fillAmount = 1 - currentGauge / (UFE.GetPlayer1().maxGaugePoints / 3 * 2);
            }

            // The full icon needs exact equality with the maximum, not greater-or-equal.
            if (currentGauge == UFE.GetPlayer1().maxGaugePoints)
            {
                SetIcon(0, true);
            }
            else
            {
                SetIcon(0, false);
                blackFill[0].fillAmount = 1 - currentGauge / (UFE.GetPlayer1().maxGaugePoints);
            }                      
        }
    }
}
