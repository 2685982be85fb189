/*
 * Builds the main menu scene in code under one inactive root, adding each component and wiring its
 * fields before Activate switches the root on. The canvas's ShowMainMenu is handed the
 * first-fighter-choice screen, the main menu and a loading object. The public fields keep the
 * built objects so a caller can tap buttons and read labels afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu scene as Unity would load it: the managers, ShowMainMenu with the first fighter
/// choice and the main menu with its profile labels and championship panel, and the fighting
/// engine's main-menu screen, which carries OnEnableUFE.
/// </summary>
public class MainMenuScene
{
    public GameObject root, managers, canvas, mainMenu, loading, firstChoice, ufeScreen;
    public FirstCharacterSelection choice;
    /// <summary>
    /// These lists are per slot: index i of skins, fighters, blacks, yes and no all belong to Slot
    /// i. FirstCharacterSelection holds these same list objects, so what BuildFirstChoice adds
    /// after handing them over is what it sees.
    /// </summary>
    public List<SkinSetter> skins = new List<SkinSetter>();
    public List<Button> fighters = new List<Button>(), yes = new List<Button>(), no = new List<Button>();
    public List<GameObject> blacks = new List<GameObject>();
    public Text coins, orbs, level, px, rank, playerName, team, stageRank, stageName;
    public Image pxBar;
    public RawImage avatar;

    /// <summary>Builds the scene inactive; Activate loads it.</summary>
    public static MainMenuScene Build()
    {
        var s = new MainMenuScene();
        // With no parent the root starts inactive, so nothing beneath it starts up until Activate.
        s.root = Scene.Obj("MainMenuScene");
        s.managers = Scene.Obj("Managers", s.root);
        s.managers.AddComponent<AnalyticsManager>();
        s.managers.AddComponent<GameServicesManager>();
        s.managers.AddComponent<Adman>();
        s.managers.AddComponent<MyInitializations>();

        s.canvas = Scene.Obj("Canvas", s.root);
        ShowMainMenu show = s.canvas.AddComponent<ShowMainMenu>();
        show.firstCharacterSelection = s.firstChoice = s.BuildFirstChoice();
        show.mainMenu = s.mainMenu = s.BuildMainMenu();
        show.loadingInMainMenu = s.loading = Scene.Obj("Loading", s.canvas);

        s.ufeScreen = Scene.Obj("UFEMainMenuScreen", s.root);
        s.ufeScreen.AddComponent<OnEnableUFE>();
        // UFE.StartGame hides this object, and the after-battle screen's GoToMainMenu shows it
        // again.
        UFE.mainMenuScreen = s.ufeScreen;
        return s;
    }

    public MainMenuScene Activate()
    {
        root.SetActive(true);
        return this;
    }

    GameObject BuildFirstChoice()
    {
        // Built inactive, as the main menu is.
        GameObject screen = Scene.Obj("FirstCharacterSelection", canvas, false);
        choice = screen.AddComponent<FirstCharacterSelection>();
        choice.title = Scene.Obj("Title", screen);
        choice.skinSetters = skins;
        choice.characterButtons = fighters;
        choice.yesButtons = yes;
        choice.noButtons = no;
        choice.blacks = blacks;
        choice.speaks = new List<GameObject>();
        choice.renders = new List<RawImage>();
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = Scene.Obj("Slot" + i, screen);
            SkinSetter skin = Scene.Add<SkinSetter>("Models", slot);
            skin.characters = new List<GameObject>();
            // Each slot gets one child per item in GuiManager.items, named after the item; Program
            // reads the shown fighter as the first active one among them.
            foreach (ItemInfo item in GuiManager.items)
                skin.characters.Add(Scene.Obj(item.itemName, skin.gameObject));
            skins.Add(skin);
            fighters.Add(Scene.Add<Button>("Fighter", slot));
            blacks.Add(Scene.Obj("Black", slot));
            // Yes and No share this parent, so Program checks the Answer object to see whether the
            // pair is shown.
            GameObject answer = Scene.Obj("Answer", slot);
            yes.Add(Scene.Add<Button>("Yes", answer));
            no.Add(Scene.Add<Button>("No", answer));
            choice.speaks.Add(Scene.Obj("Speak", slot));
            choice.renders.Add(Scene.Add<RawImage>("Render", slot));
        }
        return screen;
    }

    GameObject BuildMainMenu()
    {
        GameObject menu = Scene.Obj("MainMenu", canvas, false);
        // Label adds the Text before the setter, so the setter already has its Text beside it when
        // it starts up.
        coins = Scene.Label<CoinsSetter>("Coins", menu);
        orbs = Scene.Label<HardCoinsSetter>("Orbs", menu);
        level = Scene.Label<PlayerLevelSetter>("Level", menu);
        px = Scene.Label<PlayerPxSetter>("Px", menu);
        pxBar = Scene.Add<PlayerPxBarSetter>("PxBar", menu, typeof(Image)).GetComponent<Image>();
        rank = Scene.Label<RankSetter>("Rank", menu);
        playerName = Scene.Label<PlayerNameSetter>("Name", menu);
        team = Scene.Label<PlayerTeamSetter>("Team", menu);
        stageRank = Scene.Label<CurrentStageRankSetter>("StageRank", menu);
        avatar = Scene.Add<AvatarSetter>("Avatar", menu, typeof(RawImage)).GetComponent<RawImage>();

        StageSetter stage = Scene.Add<StageSetter>("Championship", menu);
        // The loading panel starts hidden. The name Text is kept in this scene's field as well, so
        // Program can print the current stage.
        stage.loadingPanel = Scene.Obj("LoadingPanel", stage.gameObject, false);
        stage.stageName = stageName = Scene.Add<Text>("StageName", stage.gameObject);
        stage.stageLogo = Scene.Add<Image>("StageLogo", stage.gameObject);
        stage.stageIcon = Scene.Add<Image>("StageIcon", stage.gameObject);
        return menu;
    }
}
