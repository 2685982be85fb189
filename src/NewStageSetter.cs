/*
 * Shows a "new stage" panel. On enable it attaches SetSkin to the stage-change event and asks
 * StageManager to set the current stage. On start it shows the panel once if the showNewStage flag
 * is set. SetSkin fills the name, icon, logo and unlocked item icons, then opens the panel.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class NewStageSetter : MonoBehaviour
{
    [Header("UI References")]
    public GameObject newStagePanel;
    public Text stageName;
    public Image icon, logo;
    public List<Image> items;

    // Start is called before the first frame update
    void Start()
    {
        ShowNewStage();
    }

    void OnEnable()
    {
        StageManager.OnChangeStage += SetSkin;
        // SetSkin is attached first, so if this call raises the change event the panel opens.
        StageManager.AutoSetCurrentStage();
    }
    void OnDisable()
    {
        StageManager.OnChangeStage -= SetSkin;
    }

    private void SetSkin()
    {
        StageInfo currentStage = StageManager.GetCurrentStage();

        stageName.text = currentStage.stageName;
        icon.sprite = currentStage.icon;
        logo.sprite = currentStage.logo;

        // The first slots take the stage's unlocked items and the rest are hidden: 4 slots and 2
        // items show slots 0 and 1 and hide 2 and 3; items beyond the slot count are not shown.
        for(int i = 0; i < items.Count; i++)
        {
            if(i < currentStage.unlockedItems.Count)
            {
                items[i].gameObject.SetActive(true);
                items[i].sprite = currentStage.unlockedItems[i].icon;
            }
            else
            {
                items[i].gameObject.SetActive(false);
            }
        }

        newStagePanel.SetActive(true);
    }
    private void ShowNewStage()
    {
        if (!StageManager.showNewStage) return;

        // Clearing the flag before drawing makes this a one-time display.
        StageManager.showNewStage = false;
        SetSkin();
    }
}
