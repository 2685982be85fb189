using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void FirstLaunchOpensTheFighterChoiceAndYesSavesIt()
    {
        MainMenuScene s = MainMenuScene.Build().Activate();
        Host.Step();
        Assert.True(s.firstChoice.activeSelf);
        Assert.False(s.mainMenu.activeSelf);
        var offered = s.skins.Select(Shown).ToList();
        Assert.Equal(3, offered.Distinct().Count());

        s.fighters[1].onClick.Invoke();
        Assert.Equal(new[] { true, false, true }, s.blacks.Select(b => b.activeSelf));
        Assert.True(s.yes[1].transform.parent.gameObject.activeSelf);
        s.no[1].onClick.Invoke();
        Assert.All(s.blacks, b => Assert.False(b.activeSelf));
        Assert.False(s.yes[1].transform.parent.gameObject.activeSelf);

        s.fighters[1].onClick.Invoke();
        s.yes[1].onClick.Invoke();
        ItemInfo chosen = Item(offered[1]);
        Assert.True(chosen.unlocked);
        Assert.Same(chosen, GuiManager.GetSelectedItem());
        Assert.True(s.mainMenu.activeSelf);
        Assert.False(s.firstChoice.activeSelf);

        Host.Reset();
        s = MainMenuScene.Build().Activate();
        Host.Step();
        Assert.True(s.mainMenu.activeSelf);
        Assert.False(s.firstChoice.activeSelf);
        Assert.True(Application.runInBackground);
    }
}
