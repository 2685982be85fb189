/*
 * Adds one energy when a rewarded ad this component launched reports completion, then hides
 * itself; disabling also calls the stage's WaitToLoad.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyExtraReward : MonoBehaviour {
    public StageSetter stage;

    private bool active = false;

    private void OnEnable() {
        Adman.OnGetReward += GetReward;
    }

    private void OnDisable() {
        Adman.OnGetReward -= GetReward;
        stage.WaitToLoad();
    }

    public void ShowVideoReward() {
        AnalyticsManager.instance.SendEvent("VideoReward", "GetEnergyRecharge");

        if (!Adman.instance.CheckRewardedAdIsReady()) {
            return;
        }

        // Set only once an ad is confirmed ready, so completions of ads started elsewhere are
        // ignored.
        active = true;
        Adman.instance.ShowRewardedAd();
    }

    private void GetReward() {
        if (!active) {
            return;
        }

        active = false;
        EnergySetter.energyAmount++;
        gameObject.SetActive(false);
    }
}
