/*
 * Shows a rewarded ad on request; when the shared reward event follows an ad started here, opens
 * one booster pack picked at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class LimitedReward : MonoBehaviour
{
    public List<BoosterPackInfo> pack;
    private bool active = false;
    public void ShowVideoReward()
    {
        if (!Adman.instance.CheckRewardedAdIsReady()) return;

        active = true;
        Adman.instance.ShowRewardedAd();
        AnalyticsManager.instance.SendEvent("VideoReward", "GetRandomChest", string.Empty, -1);
    }

    void OnEnable()
    {
        Adman.OnGetReward += GetReward;
    }
    void OnDisable()
    {
        Adman.OnGetReward -= GetReward;
    }
    void GetReward()
    {
        if (!active) return;
        active = false;

        // The list must be non-empty; each entry is equally likely.
        pack[Random.Range(0, pack.Count)].OpenBoosterPack();
    }
}
