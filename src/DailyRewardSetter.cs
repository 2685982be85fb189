/*
 * Drives a daily-reward panel whose rows match codeRewards, buttons, images and labels by index.
 * Every button shares one handler, which restarts, claims or closes the panel depending on
 * DailyRewardManager's failed and rewardClaimed flags. A claim comes back through OnClaimReward,
 * whose day number picks the reward code to grant. RewardPanelSetter repaints the rows after
 * enabling, restarting and granting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardSetter : MonoBehaviour {
    [Header("Setup")]
    public List<string> codeRewards;

    [Header("UI References")]
    public List<Button> buttons;

    public List<Image> images;
    public List<Text> labels;
    public Sprite sprOn;
    public Sprite sprOff;
    public GameObject failed;

    /// <summary>
    /// Paints the rows before subscribing, so the panel reflects the manager each time it is shown;
    /// unsubscribing in OnDisable stops a hidden panel from granting rewards.
    /// </summary>
    private void OnEnable() {
        RewardPanelSetter();
        DailyRewardManager.OnClaimReward += GetReward;
    }

    private void OnDisable() {
        DailyRewardManager.OnClaimReward -= GetReward;
    }

    private void Awake() {
        foreach (var btn in buttons) {
            btn.onClick.AddListener(ButtonAction);
        }
    }

    public void ButtonAction() {
        if (DailyRewardManager.instance.failed) {
            ButtonRestart();
        }else{
            if (!DailyRewardManager.instance.rewardClaimed) {
                ButtonClaim();
            } else {
                DailyRewardManager.instance.dailyRewardPanel.SetActive(false);
            }
        }
    }

    public void ButtonClaim() {
        DailyRewardManager.instance.ClaimReward();
    }

    public void ButtonRestart()
    {
        DailyRewardManager.instance.ReStart();
        RewardPanelSetter();
    }

    /// <summary>
    /// reward is a 1-based day number, so day 1 reads codeRewards[0]; a code matching no case
    /// grants nothing but still repaints and closes the panel.
    /// </summary>
    private void GetReward(int reward) {
        switch (codeRewards[reward - 1]) {
            case "500Coins":
                GuiManager.coins += 500;
                AnalyticsManager.instance.SendEvent("DailyReward", "500Coins");
                break;
            case "1000Coins":
                GuiManager.coins += 1000;
                AnalyticsManager.instance.SendEvent("DailyReward", "1000Coins");
                break;
            case "10Gold":
                GuiManager.hardCoins += 10;
                AnalyticsManager.instance.SendEvent("DailyReward", "10HardCoins");
                break;
            case "Fighter":
                ItemInfo i = GetRandomLockedItem();
                if (i != null) {
                    i.unlocked = true;
                }
                AnalyticsManager.instance.SendEvent("DailyReward", "Fighter");
                break;
        }
        RewardPanelSetter();
        DailyRewardManager.instance.dailyRewardPanel.SetActive(false);
    }

    /// <summary>
    /// Returns one item picked uniformly from those not yet unlocked, or null when every item is
    /// unlocked.
    /// </summary>
    private ItemInfo GetRandomLockedItem() {
        ItemInfo itemReturned = null;
        List<ItemInfo> lockedItems = new List<ItemInfo>();
        foreach (ItemInfo i in GuiManager.items) {
            if (!i.unlocked) {
                lockedItems.Add(i);
            }
        }
        if (lockedItems.Count > 0) {
            itemReturned = lockedItems[Random.Range(0, lockedItems.Count)];
        }
        return itemReturned;
    }

    /// <summary>
    /// Rows below poolDays show Completed with sprOn. The row at poolDays shows Restart or Claim,
    /// and its button is visible only while failed or unclaimed; later rows are hidden. E.g.
    /// poolDays 2, unclaimed: rows 0-1 Completed, row 2 Claim, row 3 hidden. The UI lists must be
    /// at least as long as codeRewards.
    /// </summary>
    private void RewardPanelSetter() {
        for (int i = 0; i < codeRewards.Count; i++) {
            labels[i].text = i < DailyRewardManager.instance.poolDays ? "Completed" : (DailyRewardManager.instance.failed ? "Restart" : "Claim");
            images[i].sprite = i < DailyRewardManager.instance.poolDays ? sprOn : sprOff;
            buttons[i].gameObject.SetActive(i < DailyRewardManager.instance.poolDays || (i <= DailyRewardManager.instance.poolDays && (DailyRewardManager.instance.failed || !DailyRewardManager.instance.rewardClaimed)));
        }
        failed.SetActive(DailyRewardManager.instance.failed);
    }
}
