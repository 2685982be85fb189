using System;
using System.IO;
using System.Linq;
using EasyMobile;
using UnityEngine;

/// <summary>
/// Each test is a fresh launch on a new saved game; the game keeps static state, so tests run one
/// at a time.
/// </summary>
public abstract class GameTest : IDisposable
{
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
    }

    public void Dispose()
    {
        Host.Reset();
        InAppPurchasing.SetPaidForTest(null);
        Directory.Delete(Application.persistentDataPath, true);
    }

    protected static ItemInfo Item(string name) { return GuiManager.items.First(i => i.itemName == name); }
    protected static string Shown(SkinSetter skin) { return skin.characters.First(c => c.activeSelf).name; }
}
