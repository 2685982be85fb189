/*
 * Drives two alert markers from AlertManager's stored ids: the upgrade bar marker is active while
 * any id is stored, and the selection marker shows whether the chosen item's id is stored.
 */
using UnityEngine;

public class AlertSetter : MonoBehaviour
{
    [Header("UI References")]
    public GameObject alertUpgradeBar;
    public GameObject alertSelectBoxer;
    public ItemArrowSetter boxer;

    private void OnEnable()
    {
        SetAlertsInBar();

        AlertManager.OnAlert += SetAlertsInBar;

        boxer.OnChangeItem += SetAlertInSelection;
    }

    private void OnDisable()
    {
        AlertManager.OnAlert -= SetAlertsInBar;

        boxer.OnChangeItem -= SetAlertInSelection;
    }

    private void Start()
    {
        SetAlertsInBar();
    }

    private void SetAlertsInBar()
    {
        alertUpgradeBar.SetActive(AlertManager.lastUnlockedBoxer.Count > 0);
    }

    private void SetAlertInSelection()
    {
        bool boxerAlert = AlertManager.CheckItem(boxer.items[boxer.currentItem].id);
        alertSelectBoxer.SetActive(boxerAlert);

        // Removing the id marks it as seen. RemoveItem fires OnAlert, which re-runs
        // SetAlertsInBar, but this marker stays visible until the next item change.
        if (boxerAlert)
            AlertManager.RemoveItem(boxer.items[boxer.currentItem].id);
    }
    /// <summary>
    /// True when any slot is in the Start or Claim state. A null or empty slot list gives false.
    /// </summary>
    private bool CheckSlots()
    {
        bool state = false;
        if (SlotManager.slotList == null || SlotManager.slotList.Count <= 0)
            return state;

        foreach (SlotManager item in SlotManager.slotList)
        {
            if(item.slotState == SlotManager.slotStates.Start || item.slotState == SlotManager.slotStates.Claim)
            {
                state = true;
                break;
            }
        }
        return state;
    }
}
