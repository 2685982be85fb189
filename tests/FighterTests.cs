/*
 * Drives the fighter-select carousel, the card upgrade flow and the battle skill buttons through
 * taps, then checks texts, active flags, sprites, coins and saved unlocks. BuildCarousel wires the
 * carousel, badges and skin models to the shared item list and fills the three fields. It must run
 * before Play so that the components start with their references set. The upgrade test builds its
 * own card views, and the skill test uses the championship helper.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FighterTests : GameTest
{
    ItemArrowSetter carousel;
    AlertSetter alert;
    SkinSetter skin;

    /// <summary>
    /// Builds four card slots on the screen. The upgrade-bar badge is placed under the root rather
    /// than the screen. The skin setter gets one model per item, named by itemName, which is how
    /// Shown identifies the visible fighter.
    /// </summary>
    void BuildCarousel()
    {
        GameObject screen = Scene.Obj("Fighters", root);
        carousel = screen.AddComponent<ItemArrowSetter>();
        carousel.items = GuiManager.items;
        carousel.order = Scene.Add<Text>("Order", screen);
        carousel.fighterName = Scene.Add<Text>("Name", screen);
        carousel.render = Scene.Add<RawImage>("Render", screen);
        carousel.unlockPanel = Scene.Obj("Unlock", screen);
        carousel.unlockButton = Scene.Add<Button>("Video", carousel.unlockPanel);
        carousel.buyButton = Scene.Add<Button>("Buy", carousel.unlockPanel, typeof(Image));
        carousel.or = Scene.Obj("Or", carousel.unlockPanel);
        carousel.priceText = Scene.Add<Text>("Price", carousel.unlockPanel);
        carousel.arrowLeft = Scene.Add<Button>("Left", screen);
        carousel.arrowRight = Scene.Add<Button>("Right", screen);
        carousel.cardSetters = Enumerable.Range(0, 4).Select(i => Card("Card" + i, screen)).ToList();
        alert = screen.AddComponent<AlertSetter>();
        alert.boxer = carousel;
        alert.alertUpgradeBar = Scene.Obj("UpgradeBarBadge", root);
        alert.alertSelectBoxer = Scene.Obj("NewBadge", screen);
        skin = Scene.Add<SkinSetter>("Models", screen);
        skin.characters = GuiManager.items.Select(i => Scene.Obj(i.itemName, skin.gameObject)).ToList();
        skin.gameObject.AddComponent<SkinArrowSetter>().character = carousel;
    }

    [Fact]
    public void CarouselWrapsBuysAndUnlocksByVideo()
    {
        BuildCarousel();
        Play();
        // The carousel opens on the first fighter, Ember, shown as "1/3".
        Assert.Equal(new[] { "Ember", "1/3", "Ember" }, new[] { carousel.fighterName.text, carousel.order.text, Shown(skin) });
        Assert.Equal(Item("Ember").cards, carousel.cardSetters.Select(c => c.card));
        Assert.All(carousel.cardSetters, c => Assert.True(c.gameObject.activeSelf));

        // Going left from the first item wraps to the third, Gale. Gale is locked, so the unlock
        // panel shows the price 120, hides the video button, uses the "bad" buy sprite and hides
        // every card. Tapping buy without enough orbs only opens the orbs panel.
        Tap(carousel.arrowLeft);
        Assert.Equal(new[] { "???????", "3/3", "Gale", "120" }, new[] { carousel.fighterName.text, carousel.order.text, Shown(skin), carousel.priceText.text });
        Assert.True(carousel.unlockPanel.activeSelf);
        Assert.False(carousel.unlockButton.gameObject.activeSelf);
        Assert.Same(Art("ButtonBad"), carousel.buyButton.GetComponent<Image>().sprite);
        Assert.All(carousel.cardSetters, c => Assert.False(c.gameObject.activeSelf));
        Tap(carousel.buyButton);
        Assert.True(orbsPanel.activeSelf);
        Assert.False(Item("Gale").unlocked);

        // With 130 orbs, stepping right and back left redraws Gale so that the buy sprite turns
        // "good". Buying then spends 120, leaving 10, and the test expects Gale to be unlocked and
        // selected, its name shown, the new-fighter badge on and the upgrade-bar badge off.
        GuiManager.hardCoins = 130;
        Tap(carousel.arrowRight);
        Tap(carousel.arrowLeft);
        Assert.Same(Art("ButtonGood"), carousel.buyButton.GetComponent<Image>().sprite);
        Tap(carousel.buyButton);
        Assert.Equal(10, GuiManager.hardCoins);
        Assert.True(Item("Gale").unlocked);
        Assert.Same(Item("Gale"), GuiManager.GetSelectedItem());
        Assert.Equal("Gale", carousel.fighterName.text);
        Assert.True(alert.alertSelectBoxer.activeSelf);
        Assert.False(alert.alertUpgradeBar.activeSelf);

        // Left from Gale lands on Frost, where the video button and "or" are shown. Showing the ad
        // alone leaves Frost locked. Only the unlock tap unlocks and selects it and hides the
        // panel.
        Tap(carousel.arrowLeft);
        Assert.True(carousel.unlockButton.gameObject.activeSelf);
        Assert.True(carousel.or.activeSelf);
        Adman.instance.ShowRewardedAd();
        Assert.False(Item("Frost").unlocked);
        Tap(carousel.unlockButton);
        Assert.True(Item("Frost").unlocked);
        Assert.Same(Item("Frost"), GuiManager.GetSelectedItem());
        Assert.False(carousel.unlockPanel.activeSelf);
    }

    [Fact]
    public void AFighterUnlockedElsewhereKeepsItsBadgeUntilSeen()
    {
        BuildCarousel();
        Play();
        Assert.False(alert.alertUpgradeBar.activeSelf);
        Item("Gale").unlocked = true;
        // Setting unlocked twice still leaves a single entry in lastUnlockedBoxer, so a repeated
        // unlock is not queued twice.
        Item("Gale").unlocked = true;
        Assert.True(alert.alertUpgradeBar.activeSelf);
        Assert.Equal(new[] { "ItemInfoGale" }, AlertManager.lastUnlockedBoxer);

        // Relaunching keeps the same data folder. The upgrade-bar badge still showing afterwards
        // means the pending unlock is read back from the saved game.
        Host.Reset();
        Launch();
        BuildCarousel();
        Play();
        Assert.True(alert.alertUpgradeBar.activeSelf);
        // The first step right shows Frost and no badge. The second shows Gale, which brings the
        // badge up, clears the upgrade-bar badge and leaves Gale selected.
        Tap(carousel.arrowRight);
        Assert.False(alert.alertSelectBoxer.activeSelf);
        Tap(carousel.arrowRight);
        Assert.True(alert.alertSelectBoxer.activeSelf);
        Assert.False(alert.alertUpgradeBar.activeSelf);
        Assert.Same(Item("Gale"), GuiManager.GetSelectedItem());
    }

    [Fact]
    public void UpgradeChecksCardsCoinsAndLevelInOrderThenSpends()
    {
        CardInfo card = Item("Ember").cards[0];
        CardSetter slot = Card("Card", root);
        slot.card = card;
        slot.upgradeButton = Scene.Add<Button>("Upgrade", slot.gameObject);
        slot.upgradeCost = Scene.Add<Text>("Cost", slot.gameObject);
        CardSetter popUp = slot.cardInPopUp = Card("PopUp", root, false);
        popUp.upgradeButton = Scene.Add<Button>("Upgrade", popUp.gameObject);
        popUp.cardNameLevel = Scene.Add<Text>("NameLevel", popUp.gameObject);
        popUp.type = Scene.Add<Text>("Rarity", popUp.gameObject);
        popUp.damage = Scene.Add<Text>("Damage", popUp.gameObject);
        popUp.upgradeDamage = Scene.Add<Text>("UpgradeDamage", popUp.gameObject);
        popUp.energyCost = Scene.Add<Text>("Energy", popUp.gameObject);
        popUp.description = Scene.Add<Text>("Description", popUp.gameObject);
        popUp.upgradeButtonText = Scene.Add<Text>("UpgradeText", popUp.gameObject);
        Play();
        // A level-1 card holding 1 of the 2 needed shows a cost of 5 in red and no upgrade button.
        Assert.Equal(new[] { "1", "1/2", "5", "SHOT" }, new[] { slot.level.text, slot.amount.text, slot.upgradeCost.text, slot.cardName.text });
        Assert.Equal(Color.red, slot.upgradeCost.color);
        Assert.False(slot.upgradeButton.gameObject.activeSelf);

        // Reaching 2 of 2 refreshes the text and shows the button. The tap opens the pop-up, whose
        // texts are checked after one step.
        card.amount = 2;
        Assert.Equal("2/2", slot.amount.text);
        Assert.True(slot.upgradeButton.gameObject.activeSelf);
        Tap(slot.upgradeButton);
        Host.Step();
        Assert.True(popUp.gameObject.activeSelf);
        Assert.Equal(new[] { "Ember Shot (Level 1)", "Common", "12", "+2", "1", "A shot attack of fire.", "Required Level 2" },
            new[] { popUp.cardNameLevel, popUp.type, popUp.damage, popUp.upgradeDamage, popUp.energyCost, popUp.description, popUp.upgradeButtonText }.Select(t => t.text));

        // The checks run in a fixed order. With no coins, the coins panel opens and no message is
        // shown. With 5 coins, the level message appears. At player level 2 the upgrade goes
        // through: it spends all 5 coins and the card moves to level 2 with 0 of 4.
        Tap(popUp.upgradeButton);
        Assert.True(coinsPanel.activeSelf);
        Assert.False(msg.gameObject.activeInHierarchy);
        GuiManager.coins = 5;
        Tap(popUp.upgradeButton);
        Assert.Equal("Sorry. You need level 2 to upgrade this card.", msg.text);
        GuiManager.playerLevel = 2;
        Tap(popUp.upgradeButton);
        Assert.Equal(new[] { "2", "0/4" }, new[] { slot.level.text, slot.amount.text });
        Assert.Equal(0, GuiManager.coins);

        // With coins to spare but too few cards, the upgrade is refused and the 100 coins are left
        // untouched.
        GuiManager.coins = 100;
        Tap(popUp.upgradeButton);
        Assert.Equal("You don´t have enought cards.", msg.text);
        Assert.Equal(100, GuiManager.coins);
        // At level 15 the card stays at 15, even with plenty of cards and coins.
        card.level = 15;
        card.amount = 50000;
        Tap(popUp.upgradeButton);
        Assert.Equal(15, card.level);
    }

    [Fact]
    public void SkillButtonsShowTheSelectedFightersCardsByType()
    {
        // The helper creates one skill button per card type in enum order, so the buttons are
        // expected to match Frost's cards index for index.
        StageSetter stage = Championship(out var skills);
        Play();
        Item("Frost").unlocked = true;
        Item("Frost").SelectItem();
        Item("Frost").cards[2].level = 3;
        stage.LoadStage();
        Assert.Equal(Item("Frost").cards.Select(c => c.icon), skills.Select(s => s.icon.sprite));
        Assert.Equal(new[] { "1", "1", "3", "1" }, skills.Select(s => s.level.text));
        // The third card is at level 3, and its icon's sprite name carries that level as a suffix.
        Assert.Equal("CardFrost-3", skills[2].icon.sprite.name);
    }
}
