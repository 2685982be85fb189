/*
 * Runs the main menu scene once, doing the host's part. It builds and activates the scene and lets
 * the host step once. If the first-fighter screen is up, it taps the first fighter and confirms
 * with Yes, then prints the screen, the chosen fighter and the menu's labels.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: Unity would load the main menu scene; this does the host's part. The saved game
/// lives in the folder given as the argument, a new temporary folder by default.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Saved state is one file per key in this folder. A new folder, named "game-" plus a new
        // GUID's 32 hex digits, has nothing saved, so every read returns its default; an earlier
        // folder resumes that save.
        Application.persistentDataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
        Console.WriteLine("Saved game: " + Application.persistentDataPath);

        MainMenuScene scene = MainMenuScene.Build().Activate();
        Host.Step();

        if (scene.firstChoice.activeSelf)
        {
            Console.WriteLine("Screen: first fighter choice");
            Console.WriteLine("Fighters offered: " + string.Join(", ", scene.skins.Select(ShownModel)));
            scene.fighters[0].onClick.Invoke();
            Console.WriteLine("Tapped " + ShownModel(scene.skins[0]) + "; others blacked out: " + scene.blacks.Skip(1).All(b => b.activeSelf) + "; Yes shown: " + scene.yes[0].transform.parent.gameObject.activeSelf);
            scene.yes[0].onClick.Invoke();
            Host.Step();
        }

        Console.WriteLine("Screen: " + (scene.mainMenu.activeSelf ? "main menu" : "first fighter choice"));
        Console.WriteLine("Fighter: " + GuiManager.GetSelectedItem().itemName);
        Console.WriteLine("Coins: " + scene.coins.text + "  Orbs: " + scene.orbs.text + "  Level: " + scene.level.text + "  Px: " + scene.px.text);
        Console.WriteLine("Rank: " + scene.rank.text + "  Name: " + scene.playerName.text + "  Team: " + scene.team.text);
        Console.WriteLine("Current stage: " + scene.stageName.text + " (rank " + scene.stageRank.text + ")");
        Console.WriteLine("Run in background: " + Application.runInBackground);
        Host.Reset();
    }

    static string ShownModel(SkinSetter skin)
    {
        // First throws if no model in the slot is active.
        return skin.characters.First(c => c.activeSelf).name;
    }
}
