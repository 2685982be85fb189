/*
 * Plays the chest and reward screens on the engine host and checks what the player sees and owns:
 * booster slots with their timers and pop-up, the free, glory and daily rewards, and the
 * rewarded-video offers. Each test builds its objects under root, sets their serialized fields by
 * hand, calls Play, and then drives frames and taps. Skins reads which skin object of each slot is
 * showing, and Pending reads the titles of the scheduled local notifications through the
 * Notifications callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChestTests : GameTest
{
    /// <summary>
    /// Kept in creation order, so index i is the object "Slot" + i, and Skins and the assertions
    /// read slots by that position.
    /// </summary>
    List<SlotSetter> slots = new List<SlotSetter>();
    SlotPopUpSetter popUp;

    /// <summary>
    /// Each slot gets a ClockManager, a SlotManager whose slotId is its object name, one text, icon
    /// and button list entry, and five skin objects; the single pop-up and its fields are shared by
    /// all slots, with one arrow per slot.
    /// </summary>
    void BuildSlots(int count)
    {
        root.AddComponent<ContentSetter>();
        for (int i = 0; i < count; i++)
        {
            GameObject go = Scene.Obj("Slot" + i, root);
            go.AddComponent<ClockManager>();
            go.AddComponent<SlotManager>().slotId = go.name;
            SlotSetter slot = go.AddComponent<SlotSetter>();
            slot.totalTimeTexts = new List<Text> { Scene.Add<Text>("TotalTime", go) };
            slot.timeText = Scene.Add<Text>("Time", go);
            slot.priceText = Scene.Add<Text>("Price", go);
            slot.icons = new List<Image> { Scene.Add<Image>("Icon", go) };
            slot.buttons = new List<Button> { Scene.Add<Button>("Button", go) };
            slot.emptySkin = Scene.Obj("Empty", go);
            slot.openSkin = Scene.Obj("Claim", go);
            slot.lockedSkin = Scene.Obj("Locked", go);
            slot.startSkin = Scene.Obj("Start", go);
            slot.workingSkin = Scene.Obj("Working", go);
            slots.Add(slot);
        }
        popUp = Scene.Add<SlotPopUpSetter>("SlotPopUpSetter", root);
        popUp.popUp = Scene.Obj("SlotPopUp", root, false);
        popUp.title = Scene.Add<Text>("Title", popUp.popUp);
        popUp.actionButton = Scene.Add<Button>("Action", popUp.popUp);
        Scene.Add<Text>("Text", popUp.actionButton.gameObject);
        popUp.openNowButton = Scene.Add<Button>("OpenNow", Scene.Obj("OpenNowFrame", popUp.popUp), typeof(Image));
        popUp.openNowPrice = Scene.Add<Text>("OpenNowPrice", popUp.popUp);
        popUp.coinsText = Scene.Add<Text>("Coins", popUp.popUp);
        popUp.hardCoinsText = Scene.Add<Text>("Orbs", popUp.popUp);
        popUp.cardsText = Scene.Add<Text>("Cards", popUp.popUp);
        popUp.timeText = Scene.Add<Text>("Time", Scene.Obj("TimeFrame", popUp.popUp));
        popUp.arrows = Enumerable.Range(0, count).Select(i => Scene.Obj("Arrow" + i, popUp.popUp)).ToList();
    }

    string[] Skins()
    {
        // Single throws unless exactly one of the five skins is active, so each Skins call also
        // checks that no slot shows two skins or none.
        return slots.Select(s => new[] { s.emptySkin, s.openSkin, s.lockedSkin, s.startSkin, s.workingSkin }.Single(g => g.activeSelf).name).ToArray();
    }

    static string[] Pending()
    {
        NotificationRequest[] pending = null;
        // The callback must have run by the time GetPendingLocalNotifications returns; otherwise
        // pending is still null and Select throws.
        Notifications.GetPendingLocalNotifications(p => pending = p);
        return pending.Select(p => p.content.title).ToArray();
    }

    [Fact]
    public void AGivenPackFillsTheFirstEmptySlotRunsItsTimerAndOpens()
    {
        BoosterPackInfo quick = ScriptableObject.CreateInstance<BoosterPackInfo>();
        quick.id = "Quick";
        quick.packName = "Quick Chest";
        // A one-second timer, short enough that the Thread.Sleep(1100) below lets it run out on
        // the wall clock; frames of 0.1 s alone would not reach it.
        quick.secs = 1;
        quick.minCoins = quick.maxCoins = 10;
        quick.minHardCoins = 2;
        quick.maxHardCoins = 3;
        quick.contentSetup = new List<BoosterPackInfo.ContentSetup> { new BoosterPackInfo.ContentSetup(CardInfo.Rarities.Common, 2) };
        GuiManager.boosterPacks.Add(quick);
        BuildSlots(3);
        HackGetBooster hack = root.AddComponent<HackGetBooster>();
        Play();
        Assert.Equal(new[] { "Empty", "Empty", "Empty" }, Skins());
        hack.booster = quick;
        hack.getBooster = true;
        Host.Step();
        hack.booster = GuiManager.GetBoosterPackById("PackRare");
        hack.getBooster = true;
        Host.Step();
        // The custom pack fills slot 0 and PackRare the next empty one, slot 1, whose total time
        // reads "1h".
        Assert.Equal(new[] { "Start", "Start", "Empty" }, Skins());
        Assert.Equal("1h", slots[1].totalTimeTexts[0].text);

        Tap(slots[0].buttons[0]);
        Host.Step();
        Assert.Equal(new[] { "Quick Chest", "1secs", "10 - 10", "2 - 3", "x2", "Start" },
            new[] { popUp.title, popUp.timeText, popUp.coinsText, popUp.hardCoinsText, popUp.cardsText, popUp.actionButton.GetComponentInChildren<Text>() }.Select(t => t.text));
        // The arrow of the tapped slot, slot 0, is the only one shown.
        Assert.Equal(new[] { true, false, false }, popUp.arrows.Select(a => a.activeSelf));
        Tap(popUp.actionButton);
        // Starting slot 0 locks slot 1 while slot 0 runs, and schedules the chest's notification.
        Assert.Equal(new[] { "Working", "Locked", "Empty" }, Skins());
        Assert.Equal(new[] { "Your Chest is ready!" }, Pending());
        Tap(slots[0].buttons[0]);
        // Tapping a running slot shows the open-now frame in place of the action button.
        Assert.True(popUp.openNowButton.transform.parent.gameObject.activeSelf);
        Assert.False(popUp.actionButton.gameObject.activeSelf);
        Host.Step();
        Tap(slots[1].buttons[0]);
        Assert.Equal("1h", popUp.timeText.text);

        Thread.Sleep(1100);
        Host.Step();
        // After 1.1 s of real time slot 0 can be claimed and slot 1 is unlocked again.
        Assert.Equal(new[] { "Claim", "Start", "Empty" }, Skins());
        Tap(slots[1].buttons[0]);
        Tap(popUp.actionButton);
        Tap(slots[0].buttons[0]);
        Assert.Equal("Open", popUp.actionButton.GetComponentInChildren<Text>().text);
        Tap(popUp.actionButton);
        // Coins are exactly 10 since minCoins equals maxCoins; hard coins are expected to be 2 on
        // every run although the pack lists 2 - 3.
        Assert.Equal(new[] { 10, 2, 3 }, new[] { GuiManager.coins, GuiManager.hardCoins, Item("Ember").cards[0].amount });
        Assert.Equal(new[] { "Empty", "Working", "Empty" }, Skins());
        // Slot 0's notification is gone once opened; only the one for slot 1, started just before,
        // remains.
        Assert.Single(Pending());

        Tap(slots[1].buttons[0]);
        Host.Step();
        // The pop-up and the slot show the same open-now price, 4, for slot 1's hour-long timer.
        Assert.Equal("4", popUp.openNowPrice.text);
        Assert.Equal("4", slots[1].priceText.text);
        Tap(popUp.openNowButton);
        // With too few hard coins the open-now tap brings up the orbs panel and slot 1 keeps
        // working.
        Assert.True(orbsPanel.activeSelf);
        Assert.Equal("Working", Skins()[1]);
        GuiManager.hardCoins = 4;
        Tap(popUp.openNowButton);
        // With 4 hard coins the chest opens; the balance ends between 1 and 2, not at 4.
        Assert.InRange(GuiManager.hardCoins, 1, 2);
        Assert.Equal("Empty", Skins()[1]);
    }

    [Fact]
    public void FreeChestOpensThenWaitsForItsTimer()
    {
        GameObject go = Scene.Obj("FreeReward", root);
        go.AddComponent<ClockManager>();
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        go.AddComponent<FreeRewardManager>().boosterPack = GuiManager.GetBoosterPackById("PackCommon");
        FreeRewardSetter free = go.AddComponent<FreeRewardSetter>();
        free.nextInSkin = Scene.Obj("NextIn", go);
        free.openSkin = Scene.Obj("Open", go);
        free.openButton = button;
        free.time = Scene.Add<Text>("Time", go);
        root.AddComponent<ContentSetter>();
        Play();
        // Ten frames of 0.1 s are enough for the free chest to show as ready at launch.
        Host.Steps(10);
        Assert.True(free.openSkin.activeSelf);
        Assert.False(free.nextInSkin.activeSelf);
        Assert.Equal("RewardComplete", go.GetComponent<Image>().sprite.name);

        Tap(button);
        Assert.InRange(GuiManager.coins, 20, 49);
        Assert.Equal(4, Item("Ember").cards[0].amount);
        NotificationRequest[] pending = null;
        Notifications.GetPendingLocalNotifications(p => pending = p);
        Assert.Equal("Your free reward is ready!", pending.Single().content.title);
        // The next free reward is scheduled about 900 s, 15 minutes, ahead; the range leaves room
        // for the time spent since the tap.
        Assert.InRange((pending.Single().fireDate - DateTime.Now).TotalSeconds, 890, 902);
        Host.Steps(6);
        Assert.True(free.nextInSkin.activeSelf);
        Assert.Equal("RewardNone", go.GetComponent<Image>().sprite.name);
        // After six more frames, about 0.6 s, the countdown reads 14 minutes and some 50-odd
        // seconds, so it follows the wall clock.
        Assert.StartsWith("14m 5", free.time.text);
        Tap(button);
        // A tap during the cooldown gives no cards: Ember stays at 4.
        Assert.Equal(4, Item("Ember").cards[0].amount);
    }

    [Fact]
    public void GloryChestFillsFromMatchesThenCoolsDown()
    {
        BuildSlots(1);
        GameObject go = Scene.Obj("GloryReward", root);
        go.AddComponent<ClockManager>();
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        GloryRewardManager manager = go.AddComponent<GloryRewardManager>();
        manager.boosterPack = GuiManager.GetBoosterPackById("PackEpic");
        GloryRewardSetter glory = go.AddComponent<GloryRewardSetter>();
        glory.toOpenSkin = Scene.Obj("ToOpen", go);
        glory.nextInSkin = Scene.Obj("NextIn", go);
        glory.openSkin = Scene.Obj("Open", go);
        glory.openButton = button;
        glory.amount = Scene.Add<Text>("Amount", go);
        glory.time = Scene.Add<Text>("Time", go);
        root.AddComponent<RewardManager>();
        Play();
        Assert.Equal("0/5", glory.amount.text);
        Assert.True(glory.toOpenSkin.activeSelf);
        Assert.Equal("RewardActive", go.GetComponent<Image>().sprite.name);

        GuiManager.EndGame(3);
        Tap(button);
        GuiManager.EndGame(3);
        go.SetActive(false);
        go.SetActive(true);
        // EndGame(3) twice gives 3 + 3 = 6 points; the tap at 3/5 opened nothing, and toggling the
        // object off and on refreshes the shown amount.
        Assert.Equal("6/5", glory.amount.text);
        Assert.True(glory.openSkin.activeSelf);
        GuiManager.EndGame(3);
        // A third EndGame(3) adds nothing once the chest is full, so points stay at 6.
        Assert.Equal(6, manager.gloryPoints);

        Tap(button);
        Host.Steps(6);
        Assert.Equal(0, manager.gloryPoints);
        Assert.True(glory.nextInSkin.activeSelf);
        // Opening resets points to 0 and starts a cooldown that reads just under 3 hours; EndGame
        // during it adds no points.
        Assert.StartsWith("2h 59m", glory.time.text);
        Assert.Equal(7, Item("Ember").cards[0].amount);
        GuiManager.EndGame(3);
        Assert.Equal(0, manager.gloryPoints);
    }

    DailyRewardSetter daily;

    /// <summary>
    /// Reset unloads everything and restarts time; DateTime.MinValue saves no last claim, as on a
    /// first launch, before the panel and four day buttons are built again.
    /// </summary>
    void LaunchDaily(DateTime lastClaim)
    {
        Host.Reset();
        if (lastClaim != DateTime.MinValue) SerializationManager.SaveFile("lastDailyClaim", lastClaim);
        Launch();
        DailyRewardManager manager = root.AddComponent<DailyRewardManager>();
        manager.days = 4;
        manager.dailyRewardPanel = Scene.Obj("DailyPanel", root, false);
        daily = manager.dailyRewardPanel.AddComponent<DailyRewardSetter>();
        daily.codeRewards = new List<string> { "500Coins", "1000Coins", "10Gold", "Fighter" };
        daily.buttons = daily.codeRewards.Select(c => Scene.Add<Button>(c, manager.dailyRewardPanel)).ToList();
        daily.images = daily.buttons.Select(b => b.gameObject.AddComponent<Image>()).ToList();
        daily.labels = daily.buttons.Select(b => Scene.Add<Text>("Label", b.gameObject)).ToList();
        daily.sprOn = Art("ButtonGood");
        daily.sprOff = Art("ButtonBad");
        daily.failed = Scene.Obj("Failed", manager.dailyRewardPanel);
        Play();
    }

    /// <summary>
    /// Only labels on active objects count, so the result shows which day buttons are visible.
    /// </summary>
    string Labels() { return string.Join(",", daily.labels.Where(l => l.gameObject.activeInHierarchy).Select(l => l.text)); }

    [Fact]
    public void DailyRewardIsGrantedOnceADayAndAMissedDayRestarts()
    {
        LaunchDaily(DateTime.MinValue);
        Assert.True(daily.gameObject.activeSelf);
        Assert.Equal("Claim", Labels());
        Tap(daily.buttons[0]);
        Assert.Equal(500, GuiManager.coins);
        Assert.False(daily.gameObject.activeSelf);
        daily.gameObject.SetActive(true);
        Assert.Equal("Completed", Labels());
        Assert.Same(Art("ButtonGood"), daily.images[0].sprite);
        Tap(daily.buttons[0]);
        Assert.Equal(500, GuiManager.coins);

        // Each launch has yesterday as last claim and taps the newest visible day: day 2 adds 1000
        // (1500), day 3 gives 10 gold (1500), day 4 a fighter (1500), then the cycle wraps to day
        // 1 and adds 500 (2000).
        foreach (int coins in new[] { 1500, 1500, 1500, 2000 })
        {
            LaunchDaily(DateTime.Today.AddDays(-1));
            Tap(daily.buttons.Last(b => b.gameObject.activeSelf));
            Assert.Equal(coins, GuiManager.coins);
        }
        Assert.Equal(10, GuiManager.hardCoins);
        // Day 4's fighter reward unlocks exactly one of the two.
        Assert.Single(new[] { "Frost", "Gale" }, f => Item(f).unlocked);

        LaunchDaily(DateTime.Today.AddDays(-2));
        // A last claim two days back misses a day: the first button shows Completed, the second
        // Restart, and the failed notice appears.
        Assert.Equal("Completed,Restart", Labels());
        Assert.True(daily.failed.activeSelf);
        Tap(daily.buttons[1]);
        Assert.Equal("Claim", Labels());
        Assert.False(daily.failed.activeSelf);
        Tap(daily.buttons[0]);
        // After the restart, day 1 is claimable again and adds 500 to the 2000 from before.
        Assert.Equal(2500, GuiManager.coins);
    }

    [Fact]
    public void VideoRewardsActOnlyOnTheirOwnVideo()
    {
        root.AddComponent<ContentSetter>();
        LimitedReward limited = root.AddComponent<LimitedReward>();
        limited.pack = new List<BoosterPackInfo> { GuiManager.GetBoosterPackById("PackCommon") };
        StageSetter stage = Championship(out _);
        EnergyExtraReward energy = Scene.Add<EnergyExtraReward>("EnergyPanel", root);
        energy.stage = stage;
        Play();
        Adman.instance.ShowRewardedAd();
        // A rewarded ad shown with no offer having asked for it grants neither coins nor energy.
        Assert.Equal(new[] { 0, 0 }, new[] { GuiManager.coins, EnergySetter.energyAmount });
        limited.ShowVideoReward();
        Assert.InRange(GuiManager.coins, 20, 49);
        // The limited offer grants PackCommon, with the same coin range and Ember count as the
        // free chest.
        Assert.Equal(4, Item("Ember").cards[0].amount);

        energy.ShowVideoReward();
        Assert.Equal(1, EnergySetter.energyAmount);
        Assert.False(energy.gameObject.activeSelf);
        Assert.True(stage.loadingPanel.activeSelf);
        Host.Steps(19);
        // After the energy reward the fight loads with a delay: no player after 19 frames of 0.1
        // s, about 1.9 s, and Ember's clone after 21, about 2.1 s, with no cards added.
        Assert.Null(UFE.GetPlayer1());
        Host.Steps(2);
        Assert.Equal("Ember(Clone)", UFE.GetPlayer1().name);
        Assert.Equal(4, Item("Ember").cards[0].amount);
    }
}
