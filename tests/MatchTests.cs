/*
 * Tests stage selection, match setup, the battle HUD and end-of-match rewards, using UFE events to
 * play matches without real input. BuildStages and BuildMatchEnd fill shared fields that the tests
 * read after Play. Fight replays a match by firing round-end and game-end events and then opening
 * the after-battle screen. Shown reports which reward rows are visible, by name. Launch and
 * Host.Reset split tests into sessions, so what must persist is checked after a fresh start.
 */
using System.Collections.Generic;
using System.Linq;
using ControlFreak2;
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
    /// <summary>
    /// Filled by BuildStages, then read after Play to see whether the new-stage announcement
    /// appeared.
    /// </summary>
    NewStageSetter newStage;

    /// <summary>
    /// Builds the new-stage panel hidden, with two item slots, so a test can see how many fighters
    /// a stage unlocks.
    /// </summary>
    void BuildStages()
    {
        newStage = Scene.Add<NewStageSetter>("NewStage", root);
        newStage.newStagePanel = Scene.Obj("NewStagePanel", root, false);
        newStage.stageName = Scene.Add<Text>("Name", newStage.newStagePanel);
        newStage.icon = Scene.Add<Image>("Icon", newStage.newStagePanel);
        newStage.logo = Scene.Add<Image>("Logo", newStage.newStagePanel);
        newStage.items = new List<Image> { Scene.Add<Image>("Item0", newStage.newStagePanel), Scene.Add<Image>("Item1", newStage.newStagePanel) };
    }

    [Fact]
    public void RankSetsTheStageWhichShowsOnceAndUnlocksItsFighters()
    {
        // Rank 35 is expected to place the player in stage 1, Temple, whose requirement reads
        // "30+".
        GuiManager.rank = 35;
        BuildStages();
        StageViewSetter view = Scene.Add<StageViewSetter>("StageView", root);
        view.stageName = Scene.Add<Text>("Name", view.gameObject);
        view.icon = Scene.Add<Image>("Icon", view.gameObject);
        view.logo = Scene.Add<Image>("Logo", view.gameObject);
        view.items = new List<Image> { Scene.Add<Image>("Item0", view.gameObject) };
        view.rankRequired = Scene.Add<Text>("Rank", view.gameObject);
        view.left = Scene.Add<Button>("Left", view.gameObject);
        view.right = Scene.Add<Button>("Right", view.gameObject);
        QuickStageSetter quick = Scene.Add<QuickStageSetter>("QuickStage", root);
        quick.loadingPanel = Scene.Obj("Loading", root, false);
        quick.stageName = Scene.Add<Text>("Name", quick.gameObject);
        quick.stageLogo = Scene.Add<Image>("Logo", quick.gameObject);
        quick.stageIcon = Scene.Add<Image>("Icon", quick.gameObject);
        quick.stageButton = Scene.Add<Button>("Play", quick.gameObject);
        quick.leftButton = Scene.Add<Button>("Left", quick.gameObject);
        quick.rightButton = Scene.Add<Button>("Right", quick.gameObject);
        Play();
        Assert.Equal(1, StageManager.currentStage);
        Assert.True(newStage.newStagePanel.activeSelf);
        Assert.Equal("Temple", newStage.stageName.text);
        // Only the first of the two slots is shown because Temple unlocks one fighter, Gale.
        // Showing the stage also unlocks Gale and puts Gale's icon in that slot.
        Assert.Equal(new[] { true, false }, newStage.items.Select(i => i.gameObject.activeSelf));
        Assert.Same(Item("Gale").icon, newStage.items[0].sprite);
        Assert.True(Item("Gale").unlocked);

        Assert.Equal(new[] { "Temple", "30+" }, new[] { view.stageName.text, view.rankRequired.text });
        // The stage view does not wrap: it hides right at Summit and left at Harbor. The quick
        // selector does wrap, so left from Harbor gives Summit, and index 2 is saved under
        // currentQuickStage.
        Tap(view.right);
        Tap(view.right);
        Assert.Equal("Summit", view.stageName.text);
        Assert.False(view.right.gameObject.activeSelf);
        for (int i = 0; i < 3; i++) Tap(view.left);
        Assert.Equal("Harbor", view.stageName.text);
        Assert.False(view.left.gameObject.activeSelf);

        Assert.Equal("Harbor", quick.stageName.text);
        Tap(quick.leftButton);
        Assert.Equal("Summit", quick.stageName.text);
        Assert.Equal(2, SerializationManager.ReadFileInt("currentQuickStage"));
        Tap(quick.rightButton);
        Tap(quick.rightButton);
        Assert.Equal("Temple", quick.stageName.text);
        // Play shows loading, sets QuickRace and loads the stage's scene. After one step the old
        // component is destroyed, and Unity's == null reports it as such.
        Tap(quick.stageButton);
        Assert.True(quick.loadingPanel.activeSelf);
        Assert.Equal(GuiManager.GameModes.QuickRace, GuiManager.currentGameMode);
        Host.Step();
        Assert.Equal("Temple", SceneManager.GetActiveScene().name);
        Assert.True(quick == null);

        // After a relaunch the announcement stays hidden, because Temple has already been shown
        // once.
        Launch();
        BuildStages();
        Play();
        Assert.False(newStage.newStagePanel.activeSelf);
    }

    [Fact]
    public void PlayingSetsUpTheMatchAndStartsIt()
    {
        // The out value of Championship is not used here; only the stage setter is.
        StageSetter stage = Championship(out _);
        EndPanelShower shower = Scene.Add<EndPanelShower>("EndPanelShower", root);
        shower.endPanel = Scene.Obj("EndPanel", root, false);
        shower.input = Scene.Obj("Inputs", root, false);
        CF2Input.activeRig = null;
        Play();
        Assert.Equal(new[] { "Harbor", "HarborLogo", "Harbor" }, new[] { stage.stageName.text, stage.stageLogo.sprite.name, stage.stageIcon.sprite.name });
        // LoadStage fills UFE from the current choices: Ember for player 1, the current CPU's
        // character for player 2 with cpu[2] set, the Harbor stage and a rival nick.
        stage.LoadStage();
        Assert.Same(Item("Ember").character, UFE.player1Character);
        Assert.Same(GuiManager.currentCPU.character, UFE.player2Character);
        Assert.True(UFE.cpu[2]);
        Assert.Equal("Harbor", UFE.stage);
        Assert.Equal(GuiManager.GameModes.Championship, GuiManager.currentGameMode);
        Assert.Contains(RivalNameManager.currentName, RivalNameManager.nicks);
        Assert.True(shower.input.activeSelf);
        Assert.True(stage.loadingPanel.activeSelf);
        Assert.Equal(new[] { 1, 2 }, new[] { UFE.GetPlayer1().playerNum, UFE.GetPlayer2().playerNum });
        Assert.Equal("Ember(Clone)", UFE.GetPlayer1().name);

        // Twelve accounts submit Rank scores 1 to 12. The next LoadStage is expected to take the
        // rival from the accounts scored 1 to 3.
        for (int i = 1; i <= 12; i++)
        {
            GameServices.SignIn("Player" + i, null);
            GameServicesManager.instance.SubmitScore("Rank", i);
        }
        stage.LoadStage();
        Assert.Contains(RivalNameManager.currentName, new[] { "Player1", "Player2", "Player3" });
    }

    [Fact]
    public void SpecialIconsLightByGaugeThirdsAndTheGaugeRefills()
    {
        ButtonsAppering hud = Scene.Add<ButtonsAppering>("Hud", root);
        hud.icons = Enumerable.Range(0, 3).Select(i => Scene.Add<TouchButtonSpriteAnimator>("Icon" + i, root)).ToList();
        hud.glows = Enumerable.Range(0, 3).Select(i => Scene.Obj("Glow" + i, root)).ToList();
        hud.blackBlock = Enumerable.Range(0, 3).Select(i => Scene.Obj("Black" + i, root)).ToList();
        hud.blackFill = Enumerable.Range(0, 3).Select(i => Scene.Add<Image>("Fill" + i, root)).ToList();
        BattleGuiHide gui = Scene.Add<BattleGuiHide>("BattleGui", root);
        gui.panel = Scene.Obj("BattlePanel", root);
        EndMusic end = Scene.Add<EndMusic>("EndMusic", root);
        end.music = end.gameObject.AddComponent<AudioSource>();
        Play();
        UFE.SetPlayer1(Item("Ember").character);
        UFE.SetPlayer2(Item("Frost").character);
        UFE.StartGame(0.5f);
        UFE.GetPlayer1ControlsScript().gameObject.AddComponent<InverseGauge>();
        Host.Step();
        UFE.FireRoundBegins(1);
        Host.Step();
        // At 300 gauge points all three glows are lit and each pressed sprite scales to 1.1.
        Assert.Equal(300, UFE.GetPlayer1().currentGaugePoints);
        Assert.All(hud.glows, g => Assert.True(g.activeSelf));
        Assert.Equal(1.1f, hud.icons[0].spritePressed.scale);

        // At 100 of 300 points only the third glow lights, and the first two icons stay blocked
        // with partial fills of 2/3 and 0.5.
        UFE.GetPlayer1().currentGaugePoints = 100;
        UFE.FireRoundBegins(2);
        Host.Step();
        Assert.Equal(new[] { false, false, true }, hud.glows.Select(g => g.activeSelf));
        Assert.Equal(new[] { true, true, false }, hud.blackBlock.Select(g => g.activeSelf));
        Assert.Equal(0.5f, hud.blackFill[1].fillAmount, 3);
        Assert.Equal(2f / 3, hud.blackFill[0].fillAmount, 3);
        // Twenty more steps raise the gauge by only about 2.5 points, so the refill is slow and
        // continuous.
        Host.Steps(20);
        Assert.InRange(UFE.GetPlayer1().currentGaugePoints, 102.2f, 102.8f);

        BattleGuiHide.Hide();
        Assert.False(gui.panel.activeSelf);
        BattleGuiHide.Show();
        Assert.True(gui.panel.activeSelf);
        // EndMusic reacts to the clip name on the next step: BattleWon plays once at full volume,
        // and the looped theme loops at half volume.
        end.music.clip = new AudioClip { name = "BattleWon" };
        Host.Step();
        Assert.Equal((false, 1f), (end.music.loop, end.music.volume));
        end.music.clip = new AudioClip { name = "Time of Heroes_looped_short" };
        Host.Step();
        Assert.Equal((true, 0.5f), (end.music.loop, end.music.volume));
    }

    /// <summary>
    /// These fields are set by BuildMatchEnd and read by Fight, Shown and the reward tests.
    /// </summary>
    EndPanelSetter end;
    EndPanelShower shower;
    GameObject afterBattle;

    void BuildMatchEnd()
    {
        Scene.Add<ResultData>("BattleGui", root);
        // With both drop rates at 100 and small factors, rewards are predictable. For example, two
        // rounds won give px 2 × 20 = 40, rank and coins 2 × 10 = 20, and orbs 2 × 1 = 2.
        RewardManager rewards = root.AddComponent<RewardManager>();
        rewards.commonPack = GuiManager.GetBoosterPackById("PackCommon");
        rewards.commonRate = rewards.rareRate = 100;
        rewards.pxFactor = 20;
        rewards.coinsFactor = 10;
        rewards.hardCoinsFactor = 1;
        rewards.rankFactor = 10;
        GameObject slot = Scene.Obj("Slot0", root);
        slot.AddComponent<ClockManager>();
        slot.AddComponent<SlotManager>().slotId = "Slot0";
        GameObject glory = Scene.Obj("GloryReward", root);
        glory.AddComponent<ClockManager>();
        glory.AddComponent<GloryRewardManager>().boosterPack = GuiManager.GetBoosterPackById("PackEpic");
        shower = Scene.Add<EndPanelShower>("EndPanelShower", root);
        shower.endPanel = Scene.Obj("EndPanel", root, false);
        shower.input = Scene.Obj("Inputs", root);
        end = shower.endPanel.AddComponent<EndPanelSetter>();
        end.popUp = Scene.Obj("PopUp", shower.endPanel, false);
        // Reflection gives every public Text and GameObject field of EndPanelSetter its own object
        // named after the field, which is why Shown returns field names. popUp is skipped because
        // it is the parent of all of them.
        foreach (var field in typeof(EndPanelSetter).GetFields())
        {
            if (field.FieldType == typeof(Text)) field.SetValue(end, Scene.Add<Text>(field.Name, end.popUp));
            if (field.FieldType == typeof(GameObject) && field.Name != "popUp") field.SetValue(end, Scene.Obj(field.Name, end.popUp));
        }
        // Moving extraCoinsText under resourcePack means it only counts as shown while the pack
        // row is active, because Shown tests activeInHierarchy.
        end.extraCoinsText.transform.SetParent(end.resourcePack.transform);
        end.stars = Enumerable.Range(0, 3).Select(i => Scene.Add<Toggle>("Star" + i, end.popUp)).ToList();
        end.packIcon = Scene.Add<Image>("PackIcon", end.popUp);
        end.button = Scene.Add<Button>("Continue", end.popUp);
        afterBattle = Scene.Obj("AfterBattle", root, false);
        afterBattle.AddComponent<DefaultVersusModeAfterBattleScreen>();
        afterBattle.AddComponent<EndGameSetter>();
        Scene.Add<MainMenuButtonSetter>("MainMenu", afterBattle, typeof(Button));
        UFE.mainMenuScreen = Scene.Obj("UFEMainMenu", root, false);
        Play();
        // The mode is set after Play, so whatever start-up runs cannot overwrite Championship.
        GuiManager.currentGameMode = GuiManager.GameModes.Championship;
    }

    /// <summary>A match of the given round winners (1 or 2), then the after-battle screen.</summary>
    void Fight(params int[] roundWinners)
    {
        // Switching BattleGui off and on re-enables its ResultData before each match, so repeated
        // calls to Fight start from the same point.
        GameObject battleGui = root.GetComponentInChildren<ResultData>().gameObject;
        battleGui.SetActive(false);
        battleGui.SetActive(true);
        UFE.SetPlayer1(Item("Ember").character);
        UFE.SetPlayer2(Item("Frost").character);
        UFE.StartGame(0.5f);
        // Index 0 is null so that a winner of 1 or 2 indexes directly, and 3 − w picks the other
        // player.
        CharacterInfo[] players = { null, UFE.GetPlayer1(), UFE.GetPlayer2() };
        foreach (int w in roundWinners) UFE.FireRoundEnds(players[w], players[3 - w]);
        // The winner of the last listed round is passed as the game winner.
        UFE.FireGameEnds(players[roundWinners.Last()], players[3 - roundWinners.Last()]);
        afterBattle.SetActive(true);
        Host.Step();
    }

    string[] Shown() { return new[] { end.resourcePx, end.resourceRank, end.resourceCoins, end.resourceHardCoins, end.resourcePack, end.extraCoinsText.gameObject, end.advice.gameObject }.Where(g => g.activeInHierarchy).Select(g => g.name).ToArray(); }

    [Fact]
    public void AWonMatchPaysRewardsSavesThePackAndGoesBackToTheMenu()
    {
        GameServices.SignIn("Kim", null);
        BuildMatchEnd();
        // Rounds 2, 1, 1 give player 1 two rounds against one, which yields the two stars and the
        // doubled factors asserted below. The submitted Rank score of 20 equals the new rank.
        Fight(2, 1, 1);
        Assert.Equal(new[] { 2, 1, 1 }, new[] { ResultData.player1rounds, ResultData.player2rounds, ResultData.playerWinner });
        Assert.True(end.popUp.activeSelf);
        Assert.False(shower.input.activeSelf);
        Assert.Equal(new[] { "YOU WIN", "+40", "+20", "+20", "+2", "Common Chest" }, new[] { end.result, end.pxText, end.rankText, end.coinsText, end.hardCoinsText, end.packText }.Select(t => t.text));
        Assert.Equal(new[] { true, true, false }, end.stars.Select(t => t.isOn));
        Assert.Equal(new[] { "resourcePx", "resourceRank", "resourceCoins", "resourceHardCoins", "resourcePack" }, Shown());
        Assert.Equal(new[] { 20, 2, 20, 40, 2 }, new[] { GuiManager.coins, GuiManager.hardCoins, GuiManager.rank, GuiManager.playerPx, GloryRewardManager.instance.gloryPoints });
        Assert.Equal("PackCommon", SlotManager.slotList[0].boosterPackInfoId);
        IScore[] scores = null;
        GameServices.LoadScores("Rank", 1, 10, TimeScope.Today, UserScope.Global, (name, s) => scores = s);
        Assert.Equal(20, scores.Single(x => x.userID == "Kim").value);

        // The menu button on the after-battle screen hides it and the end panel and shows UFE's
        // main menu screen.
        Tap(afterBattle.GetComponentInChildren<Button>());
        Assert.False(afterBattle.activeSelf);
        Assert.False(shower.endPanel.activeSelf);
        Assert.True(UFE.mainMenuScreen.activeSelf);

        // A second win adds an extra coins row of +50 and greys the pack icon. Coins, level and px
        // are checked after both wins.
        Fight(1, 1);
        Assert.Equal(new[] { "resourcePx", "resourceRank", "resourceCoins", "resourceHardCoins", "resourcePack", "extraCoinsText" }, Shown());
        Assert.Equal("+50", end.extraCoinsText.text);
        Assert.Equal(Color.grey, end.packIcon.color);
        Assert.Equal(new[] { 100, 2, 40 }, new[] { GuiManager.coins, GuiManager.playerLevel, GuiManager.playerPx });
    }

    [Fact]
    public void ALostMatchLowersTheRankToNoLessThanZeroAndRewardsFollowTheMode()
    {
        BuildMatchEnd();
        // Rank 4 minus 15 would be −11, so the rank is expected to stop at 0 while the label still
        // reads "-15".
        GuiManager.rank = 4;
        Fight(2, 2);
        Assert.Equal("YOU LOSE", end.result.text);
        Assert.Contains(end.advice.text, end.advices);
        Assert.Equal(new[] { "resourceRank", "advice" }, Shown());
        Assert.Equal("-15", end.rankText.text);
        Assert.Equal(0, GuiManager.rank);
        Assert.All(end.stars, t => Assert.False(t.isOn));

        // Outside Championship, EndGame(3) pays no coins, orbs or rank. Its 3 × 20 = 60 px is
        // exactly the 60 needed at level 1, leaving level 2 with 0 px.
        GuiManager.currentGameMode = GuiManager.GameModes.QuickRace;
        GuiManager.EndGame(3);
        Assert.Equal(new[] { 0, 0, 0, 2, 0 }, new[] { GuiManager.coins, GuiManager.hardCoins, GuiManager.rank, GuiManager.playerLevel, GuiManager.playerPx });
        // 143 finishes level 2 and 241 finishes level 3, leaving 5 px at level 4.
        GuiManager.playerPx += 143 + 241 + 5;
        Assert.Equal(new[] { 4, 5 }, new[] { GuiManager.playerLevel, GuiManager.playerPx });

        // Both BackMenu and the continue button restore Time.timeScale to 1. The button then loads
        // MainMenu on the next step, destroying the end panel.
        Time.timeScale = 0;
        new GameObject("Pause").AddComponent<InGameButtons>().BackMenu();
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        Tap(end.button);
        Assert.Equal(1, Time.timeScale);
        Host.Step();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.True(end == null);
    }
}
