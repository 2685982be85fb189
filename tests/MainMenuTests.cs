/*
 * Drives the main menu and profile screens through the GameTest helpers. Each test builds objects
 * with Scene, runs frames with Host.Step or Play, presses buttons by invoking onClick or Tap, and
 * then asserts on active flags, label text and static game state such as GuiManager and
 * PlayerManager. A Host.Reset between phases lets a test check what outlives a relaunch. Static
 * values are set before Activate or Play, so the order of setup, activation and stepping matters.
 */
using System.Linq;
using EasyMobile;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void FirstLaunchOpensTheFighterChoiceAndYesSavesIt()
    {
        // Nothing is asserted until one Host.Step has run, because the panels are only expected to
        // settle after the scene's first frame.
        MainMenuScene s = MainMenuScene.Build().Activate();
        Host.Step();
        Assert.True(s.firstChoice.activeSelf);
        Assert.False(s.mainMenu.activeSelf);
        // offered keeps the slot order, and its index 1 is looked up again after Yes. A distinct
        // count of 3 rules out one fighter being offered twice.
        var offered = s.skins.Select(Shown).ToList();
        Assert.Equal(3, offered.Distinct().Count());

        // Picking the middle fighter darkens the other two through their black overlays, giving
        // true, false, true. It also opens the confirm group that holds yes[1].
        s.fighters[1].onClick.Invoke();
        Assert.Equal(new[] { true, false, true }, s.blacks.Select(b => b.activeSelf));
        Assert.True(s.yes[1].transform.parent.gameObject.activeSelf);
        // No must undo the whole preview: every overlay clears and the confirm group hides, so the
        // same fighter can be picked again straight away.
        s.no[1].onClick.Invoke();
        Assert.All(s.blacks, b => Assert.False(b.activeSelf));
        Assert.False(s.yes[1].transform.parent.gameObject.activeSelf);

        s.fighters[1].onClick.Invoke();
        s.yes[1].onClick.Invoke();
        // Assert.Same requires the selected item to be the very ItemInfo that Item returns for the
        // slot-1 name, not a copy with the same name.
        ItemInfo chosen = Item(offered[1]);
        Assert.True(chosen.unlocked);
        Assert.Same(chosen, GuiManager.GetSelectedItem());
        Assert.True(s.mainMenu.activeSelf);
        Assert.False(s.firstChoice.activeSelf);

        // A rebuilt scene after Reset must skip the choice and open the menu, so the pick has to
        // have been saved rather than kept in scene objects.
        Host.Reset();
        s = MainMenuScene.Build().Activate();
        Host.Step();
        Assert.True(s.mainMenu.activeSelf);
        Assert.False(s.firstChoice.activeSelf);
        Assert.True(Application.runInBackground);
    }
}

/// <summary>
/// Groups checks on the profile labels, name entry, settings toggles and internet panel, each built
/// directly under root.
/// </summary>
public class ProfileTests : GameTest
{
    [Fact]
    public void ProfileLabelsShowSavedValuesAndFollowChanges()
    {
        // Saving this flag first makes the menu open directly, as it does after the first test's
        // Yes.
        SerializationManager.SaveFile("FirstCharacterSelected", true);
        GuiManager.coins = 120;
        PlayerManager.playerName = "Rin";
        var picture = new Texture2D();
        GameServices.SignIn("Kim", picture);
        MainMenuScene s = MainMenuScene.Build();
        // The rival label is placed under mainMenu and set to player 2 before Activate, so it
        // reads RivalNameManager.currentName when the scene starts.
        Text rival = Scene.Label<OnlinePlayerNameSetter>("Player2", s.mainMenu);
        rival.GetComponent<OnlinePlayerNameSetter>().player = 2;
        RivalNameManager.currentName = "Zimes";
        s.Activate();
        Host.Step();
        // With only coins and names preset, the other labels show their defaults: 0 orbs, level 1,
        // 0 of 60 px, rank 0, team "New Team" and stage rank "+0".
        Assert.Equal(new[] { "120", "0", "1", "0/60", "0", "Rin", "New Team", "+0", "Zimes" },
            new[] { s.coins, s.orbs, s.level, s.px, s.rank, s.playerName, s.team, s.stageRank, rival }.Select(t => t.text));
        Assert.Same(picture, s.avatar.texture);

        // No Host.Step follows these writes, so the labels must refresh as soon as the static
        // values change, not on a later frame.
        GuiManager.coins += 5;
        GuiManager.hardCoins = 7;
        GuiManager.playerPx = 30;
        GuiManager.rank = 12;
        PlayerManager.teamName = "Owls";
        Assert.Equal(new[] { "125", "7", "30/60", "12", "Owls" }, new[] { s.coins, s.orbs, s.px, s.rank, s.team }.Select(t => t.text));
        // 30 of the 60 px needed gives a fill of 30 / 60 = 0.5.
        Assert.Equal(0.5f, s.pxBar.fillAmount);

        // 70 px passes the 60 needed at level 1, so the level becomes 2 and 70 − 60 = 10 carries
        // toward level 2's threshold of 143.
        GuiManager.playerPx = 70;
        Assert.Equal("2", s.level.text);
        Assert.Equal("10/143", s.px.text);

        // Signing out with nulls and re-enabling the menu must leave the last avatar in place
        // rather than clear it.
        GameServices.SignIn(null, null);
        s.mainMenu.SetActive(false);
        s.mainMenu.SetActive(true);
        Assert.Same(picture, s.avatar.texture);
    }

    [Fact]
    public void NameEntryOpensForANewPlayerAndSavesATypedName()
    {
        // The pop-up starts inactive, and Play must open it because no name has been saved yet.
        FieldNamesSetter field = Scene.Add<FieldNamesSetter>("NameEntry", root);
        field.popUp = Scene.Obj("PopUp", root, false);
        field.nameInput = Scene.Add<InputField>("Input", field.popUp);
        field.button = Scene.Add<Button>("Ok", field.popUp);
        field.buttonPanel = Scene.Add<Button>("Panel", field.popUp);
        Text shown = Scene.Label<PlayerNameSetter>("Name", root);
        Play();
        Assert.True(field.popUp.activeSelf);

        // Ok saves the typed name and shows it. The panel button with an empty input must then
        // leave the saved name unchanged.
        field.nameInput.text = "Rin";
        Tap(field.button);
        Assert.Equal("Rin", shown.text);
        field.nameInput.text = string.Empty;
        Tap(field.buttonPanel);
        Assert.Equal("Rin", PlayerManager.playerName);

        // For a signed-in player, the service name "Kim" becomes the player name and the pop-up
        // stays shut. This phase assigns no input field and uses one Button for both roles.
        Host.Reset();
        GameServices.SignIn("Kim", null);
        field = Scene.Add<FieldNamesSetter>("NameEntry", Scene.Obj("Scene"));
        field.popUp = Scene.Obj("PopUp", field.gameObject, false);
        field.button = field.buttonPanel = Scene.Add<Button>("Ok", field.popUp);
        // The parent is activated only after every field is assigned, so the entry starts with its
        // references in place.
        field.transform.parent.gameObject.SetActive(true);
        Host.Step();
        Assert.Equal("Kim", PlayerManager.playerName);
        Assert.False(field.popUp.activeSelf);
    }

    [Fact]
    public void SettingsTogglesFlipSaveAndMuteTheirAudio()
    {
        SettingsSetter settings = Scene.Add<SettingsSetter>("Settings", root);
        settings.musicButton = Scene.Add<Image>("Music", root, typeof(Button));
        settings.musicText = Scene.Add<Text>("MusicText", root);
        settings.sFxButton = Scene.Add<Image>("SFx", root, typeof(Button));
        settings.sFxText = Scene.Add<Text>("SFxText", root);
        AudioSource music = Scene.Add<AudioSource>("MusicSource", root);
        // Each AudioSetter's audioType decides which toggle mutes its source, so the music toggle
        // leaves the SFx source playing.
        music.gameObject.AddComponent<AudioSetter>().audioType = AudioSetter.AudioTypes.Music;
        AudioSource sound = Scene.Add<AudioSource>("SoundSource", root);
        sound.gameObject.AddComponent<AudioSetter>().audioType = AudioSetter.AudioTypes.SFx;
        Play();
        Assert.Equal("On", settings.musicText.text);
        Assert.Same(Art("ButtonGood"), settings.musicButton.sprite);

        // A tap flips the state, the label, the sprite and the mute together, and also writes
        // SettingsManager.music.
        Tap(settings.musicButton.GetComponent<Button>());
        Assert.Equal("Off", settings.musicText.text);
        Assert.Same(Art("ButtonBad"), settings.musicButton.sprite);
        Assert.True(music.mute);
        Assert.False(sound.mute);
        Assert.False(SettingsManager.music);

        Tap(settings.sFxButton.GetComponent<Button>());
        Assert.Equal("Off", settings.sFxText.text);
        Assert.True(sound.mute);
        // A second tap on music turns it back on without touching the SFx state set in between.
        Tap(settings.musicButton.GetComponent<Button>());
        Assert.False(music.mute);
        Assert.Equal("On", settings.musicText.text);
    }

    [Fact]
    public void InternetPanelFollowsTheNetworkEveryCheckTime()
    {
        InternetRequire check = Scene.Add<InternetRequire>("Internet", root);
        check.checkTime = 2f;
        // The panel starts in the wrong state for the real network, shown when online and hidden
        // when offline, so the first check visibly changes it.
        bool offline = Application.internetReachability == NetworkReachability.NotReachable;
        check.internetPanel = Scene.Obj("NoInternet", root, !offline);
        Play();
        // With checkTime 2, no check has fired by step 18, and by step 20 one has set the panel to
        // match the network.
        Host.Steps(18);
        Assert.Equal(!offline, check.internetPanel.activeSelf);
        Host.Steps(2);
        Assert.Equal(offline, check.internetPanel.activeSelf);
        // Putting the panel back in the wrong state and running 21 more steps shows that the check
        // repeats rather than running once.
        check.internetPanel.SetActive(!offline);
        Host.Steps(21);
        Assert.Equal(offline, check.internetPanel.activeSelf);
    }
}
