/*
 * Browses GuiManager.stages with left and right buttons, showing the stage's name, icon, logo, up
 * to items.Count unlocked item icons, and the rank it requires. The index is clamped to the list,
 * and each arrow button is hidden at its end. Browsing starts from StageManager.currentStage in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageViewSetter : MonoBehaviour
{
    [Header("UI References")]
    public StageInfo stage;
    public Text stageName;
    public Image icon;
    public Image logo;
    public System.Collections.Generic.List<Image> items;
    public Text rankRequired;

    [Header("Arrows")]
    public Button left;
    public Button right;
    public int currentStageR;
    public int currentStage
    {
        get
        {
            return currentStageR;
        }
        // Clamps to 0..Count-1, so with 4 stages 5 becomes 3 and -1 becomes 0; it then loads that
        // stage, shows or hides the arrows and redraws.
        set
        {
            if (value <= 0)
            {
                currentStageR = 0;
            }
            else if (value >= GuiManager.stages.Count - 1)
            {
                currentStageR = GuiManager.stages.Count - 1;
            }
            else
            {
                currentStageR = value;
            }

            stage = GuiManager.stages[currentStageR];

            left.gameObject.SetActive(currentStageR > 0);
            right.gameObject.SetActive(currentStageR < GuiManager.stages.Count - 1);

            SetSkin();
        }
    }

    private void Awake()
    {
        currentStage = StageManager.currentStage;

        left.onClick.AddListener(Left);
        right.onClick.AddListener(Right);
    }

    private void OnEnable()
    {
        SetSkin();
    }

    private void SetSkin()
    {
        stageName.text = stage.stageName;
        icon.sprite = stage.icon;
        logo.sprite = stage.logo;

        // Each icon slot shows the matching unlocked item; slots beyond the stage's item count are
        // hidden, and items beyond the slot count are not shown.
        for (int i = 0; i < items.Count; i++)
        {
            if (i < stage.unlockedItems.Count)
            {
                items[i].sprite = stage.unlockedItems[i].icon;
                items[i].gameObject.SetActive(true);
            }
            else
            {
                items[i].gameObject.SetActive(false);
            }
        }

        // For example, rankRequired 5 shows "5+".
        rankRequired.text = stage.rankRequired + "+";
    }

    public void Left()
    {
        currentStage--;
    }

    public void Right()
    {
        currentStage++;
    }
}
