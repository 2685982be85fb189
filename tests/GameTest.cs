using System;
using System.IO;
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
    protected Text msg;

    protected GameTest()
    {
        Host.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Application.runInBackground = false;
        GuiManager.boosterPacks = null;
        GuiManager.currentGameMode = GuiManager.GameModes.None;
        StageManager.showNewStage = false;
        UFE.mainMenuScreen = null;
        GameServices.SignIn(null, null);
        InAppPurchasing.SetPaidForTest(null);
        Notifications.CancelAllPendingLocalNotifications();

        root = Scene.Obj("Scene");
        GameObject managers = Scene.Obj("Managers", root);
        managers.AddComponent<AnalyticsManager>();
        managers.AddComponent<GameServicesManager>();
        managers.AddComponent<Adman>();
        MsgManager msgManager = managers.AddComponent<MsgManager>();
        msgManager.popUp = Scene.Obj("MsgPopUp", root, false);
        msg = Scene.Add<Text>("Msg", msgManager.popUp);
        CoinsPanels panels = managers.AddComponent<CoinsPanels>();
        panels.coinsPanel = coinsPanel = Scene.Obj("CoinsPanel", root, false);
        panels.hardCoinsPanel = orbsPanel = Scene.Obj("OrbsPanel", root, false);
    }

    protected void Play()
    {
        root.SetActive(true);
        Host.Step();
    }

    protected static Text Label<T>(string name, GameObject parent) where T : Component
    {
        return Scene.Add<T>(name, parent, typeof(Text)).GetComponent<Text>();
    }

    protected static Button Tap(Button button)
    {
        button.onClick.Invoke();
        return button;
    }

    protected static Sprite Art(string name) { return Resources.Load<Sprite>("UIReferences/" + name); }

    public void Dispose()
    {
        Host.Reset();
        InAppPurchasing.SetPaidForTest(null);
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
    }

    protected static ItemInfo Item(string name) { return GuiManager.items.First(i => i.itemName == name); }
    protected static string Shown(SkinSetter skin) { return skin.characters.First(c => c.activeSelf).name; }
}
