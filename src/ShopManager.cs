/*
 * Refills every shop item with a random unlocked card of that item's rarity whenever the
 * ClockManager on this GameObject finishes its wait, then restarts the clock for another period of
 * hours. On the first Start, tracked by the saved "shopIsInited" flag, the shop is filled at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopManager : MonoBehaviour
{
    public int hours;
    public List<ShopItemManager> items;

    private ClockManager clock;

    private void OnEnable()
    {
        // clock is assigned in Awake, which Unity runs before OnEnable, so it is already set here.
        clock.OnFinishWait += ResetShop;
    }

    private void OnDisable()
    {
        clock.OnFinishWait -= ResetShop;
    }

    private void Awake()
    {
        GetClock();
    }

    private void Start()
    {
        if (!SerializationManager.ReadFileBool("shopIsInited", false))
        {
            SerializationManager.SaveFile("shopIsInited", true);
            ResetShop();
        }
    }

    public void GetClock()
    {
        clock = GetComponent<ClockManager>();

        clock.SetTotalTime(hours, 0, 0);
    }

    private void ResetShop()
    {
        foreach (ShopItemManager item in items)
        {
            CardInfo card = GuiManager.GetRandomUnlockedCardByRarity(item.rarity);

            item.SetItem(card);
        }

        clock.RestartTime();
    }
}
