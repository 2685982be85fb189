/*
 * Gives every test a fresh game. The constructor resets the host, points the save folder at a new
 * temporary directory, clears static settings and service stubs, and then builds an inactive scene
 * of managers through Launch. A test wires its own objects, calls Play to activate them and step
 * once, then drives the game. Dispose resets the host again and deletes the save folder. Small
 * helpers build card views and the championship panel, simulate taps and look up items or art.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ControlFreak2;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each test is a fresh launch on a new saved game; the game keeps static state, so tests run one
/// at a time.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>The test's scene, inactive until Play; it holds the managers the game reaches.</summary>
    protected GameObject root, coinsPanel, orbsPanel;
    /// <summary>
    /// The text the message manager writes to. Because it sits under the message pop-up, its
    /// activeInHierarchy shows whether a message is open.
    /// </summary>
    protected Text msg;

    protected GameTest()
    {
        Host.Reset();
        // The "N" format gives 32 hex digits with no hyphens, so each test saves into its own
        // folder and no save carries over.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Application.runInBackground = false;
        // These static settings outlive a test, so they are cleared before Launch builds the next
        // scene.
        GuiManager.boosterPacks = null;
        GuiManager.currentGameMode = GuiManager.GameModes.None;
        StageManager.showNewStage = false;
        UFE.mainMenuScreen = null;
        GameServices.SignIn(null, null);
        InAppPurchasing.SetPaidForTest(null);
        Notifications.CancelAllPendingLocalNotifications();
        Launch();
    }

    /// <summary>A new scene with the managers the game reaches; call after Host.Reset to relaunch.</summary>
    protected void Launch()
    {
        root = Scene.Obj("Scene");
        GameObject managers = Scene.Obj("Managers", root);
        managers.AddComponent<AnalyticsManager>();
        managers.AddComponent<GameServicesManager>();
        managers.AddComponent<Adman>();
        MsgManager msgManager = managers.AddComponent<MsgManager>();
        msgManager.popUp = Scene.Obj("MsgPopUp", root, false);
        msgManager.msgText = msg = Scene.Add<Text>("Msg", msgManager.popUp);
        CoinsPanels panels = managers.AddComponent<CoinsPanels>();
        // Both purchase panels start inactive, so a test can tell from activeSelf which panel a
        // failed purchase opened.
        panels.coinsPanel = coinsPanel = Scene.Obj("CoinsPanel", root, false);
        panels.hardCoinsPanel = orbsPanel = Scene.Obj("OrbsPanel", root, false);
    }

    protected void Play()
    {
        root.SetActive(true);
        // One step after activation lets the scene's components run their setup before the test
        // asserts.
        Host.Step();
    }

    protected static Button Tap(Button button)
    {
        // Invoking onClick directly calls the listeners even when the button is inactive or not
        // interactable. The button is returned so calls can be chained.
        button.onClick.Invoke();
        return button;
    }

    /// <summary>A card view: level, icon, type, bar (in its frame) and amount.</summary>
    protected static CardSetter Card(string name, GameObject parent, bool active = true)
    {
        CardSetter card = Scene.Obj(name, parent, active).AddComponent<CardSetter>();
        card.level = Scene.Add<Text>("Level", card.gameObject);
        card.icon = Scene.Add<Image>("Icon", card.gameObject);
        card.cardName = Scene.Add<Text>("Type", card.gameObject);
        // The bar sits inside its own frame object, not directly under the card.
        card.bar = Scene.Add<Image>("Bar", Scene.Obj("BarFrame", card.gameObject));
        card.amount = Scene.Add<Text>("Amount", card.gameObject);
        return card;
    }

    /// <summary>The championship panel and the battle's skill buttons, one per card type.</summary>
    protected StageSetter Championship(out List<SkillSetter> skills)
    {
        StageSetter stage = Scene.Add<StageSetter>("Championship", root);
        stage.loadingPanel = Scene.Obj("Loading", root, false);
        stage.stageName = Scene.Add<Text>("StageName", stage.gameObject);
        stage.stageLogo = Scene.Add<Image>("StageLogo", stage.gameObject);
        stage.stageIcon = Scene.Add<Image>("StageIcon", stage.gameObject);
        skills = new List<SkillSetter>();
        foreach (CardInfo.cardTypes type in Enum.GetValues(typeof(CardInfo.cardTypes)))
        {
            // Each skill button gets a sprite animator, which becomes its icon.
            SkillSetter skill = Scene.Add<SkillSetter>("Skill" + type, root, typeof(TouchButtonSpriteAnimator));
            skill.icon = skill.GetComponent<TouchButtonSpriteAnimator>();
            skill.level = Scene.Add<Text>("Level", skill.gameObject);
            skill.type = type;
            skills.Add(skill);
        }
        return stage;
    }

    protected static Sprite Art(string name) { return Resources.Load<Sprite>("UIReferences/" + name); }

    public void Dispose()
    {
        Host.Reset();
        InAppPurchasing.SetPaidForTest(null);
        // The save folder is removed with everything in it, but only if the test actually created
        // it.
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
    }

    /// <summary>
    /// First throws InvalidOperationException when no item has that name, and Shown likewise throws
    /// when no skin model is active.
    /// </summary>
    protected static ItemInfo Item(string name) { return GuiManager.items.First(i => i.itemName == name); }
    protected static string Shown(SkinSetter skin) { return skin.characters.First(c => c.activeSelf).name; }
}
