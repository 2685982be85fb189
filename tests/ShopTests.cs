/*
 * Tests the shop, chests, energy, coin and orb exchanges and the store by building each screen
 * under root and then tapping its buttons. Prices, stock and rewards are checked through
 * GuiManager's balances and the labels, step by step, so each assertion depends on the purchases
 * before it. BuildShop fills shared fields for the shop test. Exchange configures either exchange
 * setter through dynamic field access, and Toggle re-runs a component's enable logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Set by BuildShop and used by the shop test, including after a relaunch.
    /// </summary>
    ShopManager shop;
    BuyPopUpSetter buy;
    Text timer;

    void BuildShop()
    {
        GameObject go = Scene.Obj("Shop", root);
        ClockManager clock = go.AddComponent<ClockManager>();
        shop = go.AddComponent<ShopManager>();
        shop.hours = 6;
        shop.items = new List<ShopItemManager>();
        // One tile per value of the Rarities enum, each capped at 3 copies. Every tile shares the
        // ClockManager that the timer label also reads, so restocking and the countdown follow one
        // clock.
        foreach (CardInfo.Rarities rarity in Enum.GetValues(typeof(CardInfo.Rarities)))
        {
            ShopItemManager tile = Scene.Add<ShopItemManager>("Tile" + rarity, go);
            tile.id = rarity.ToString();
            tile.rarity = rarity;
            tile.maxStock = 3;
            ShopItemSetter setter = tile.gameObject.AddComponent<ShopItemSetter>();
            setter.icon = Scene.Add<Image>("Icon", tile.gameObject);
            setter.cardName = Scene.Add<Text>("Type", tile.gameObject);
            setter.level = Scene.Add<Text>("Level", tile.gameObject);
            setter.amount = Scene.Add<Text>("Amount", tile.gameObject);
            setter.bar = Scene.Add<Image>("Bar", tile.gameObject);
            setter.price = Scene.Add<Text>("Price", tile.gameObject);
            setter.button = Scene.Add<Button>("Button", tile.gameObject);
            shop.items.Add(tile);
        }
        buy = Scene.Add<BuyPopUpSetter>("BuyPopUpSetter", root);
        buy.popUp = Scene.Obj("BuyPopUp", root, false);
        // The eight named Text fields of the pop-up are assigned by reflection, using each field
        // name as the object name.
        foreach (string field in new[] { "ownerName", "cardName", "level", "amount", "cardLeft", "buyAllCardLeft", "buyAllPrice", "buyOnePrice" })
            typeof(BuyPopUpSetter).GetField(field).SetValue(buy, Scene.Add<Text>(field, buy.popUp));
        buy.icon = Scene.Add<Image>("Icon", buy.popUp);
        buy.bar = Scene.Add<Image>("Bar", buy.popUp);
        buy.buttonBuyAll = Scene.Add<Button>("BuyAll", buy.popUp, typeof(Image));
        buy.buttonBuyOne = Scene.Add<Button>("BuyOne", buy.popUp, typeof(Image));
        timer = Scene.Label<ShopTimerSetter>("Timer", root);
        timer.GetComponent<ShopTimerSetter>().clock = clock;
    }

    [Fact]
    public void ShopFillsOnceSellsAtRisingPricesAndRestocks()
    {
        BuildShop();
        Play();
        // On the first fill every tile receives an unlocked card of its own rarity, at full stock.
        foreach (ShopItemManager tile in shop.items)
        {
            CardInfo card = GuiManager.GetCardById(tile.cardId);
            Assert.Equal(tile.rarity, card.rarity);
            Assert.True(card.IsUnlocked());
            Assert.Equal(3, tile.currentStock);
        }
        ShopItemManager common = shop.items[0];
        CardInfo sold = GuiManager.GetCardById(common.cardId);
        // Each copy costs more than the last: 2, 4, then 6, so buying all three costs 2 + 4 + 6 =
        // 12.
        Assert.Equal("2", common.GetComponent<ShopItemSetter>().price.text);
        Assert.StartsWith("New items will appear in 05:59:5", timer.text);

        Tap(common.GetComponent<ShopItemSetter>().button);
        Host.Step();
        Assert.True(buy.popUp.activeSelf);
        Assert.Equal(new[] { "Ember - Ember Shot", "x3", "2", "12" }, new[] { buy.ownerName, buy.cardLeft, buy.buyOnePrice, buy.buyAllPrice }.Select(t => t.text));
        // With 0 coins the buy-one button shows the bad sprite. A tap opens the coins panel and
        // leaves the stock at 3.
        Assert.Same(Art("ButtonBad"), buy.buttonBuyOne.GetComponent<Image>().sprite);
        Tap(buy.buttonBuyOne);
        Assert.True(coinsPanel.activeSelf);
        Assert.Equal(3, common.currentStock);

        GuiManager.coins = 20;
        // Twenty coins buy one copy for 2, leaving 18 and a stock of 2. The next copy costs 4, and
        // buying both remaining copies costs 4 + 6 = 10, leaving 8.
        Tap(buy.buttonBuyOne);
        Assert.Equal(new[] { 18, 2, 2 }, new[] { GuiManager.coins, sold.amount, common.currentStock });
        Assert.Equal(new[] { "x2", "4", "10", "2/2" }, new[] { buy.cardLeft, buy.buyOnePrice, buy.buyAllPrice, buy.amount }.Select(t => t.text));
        Assert.Equal("4", common.GetComponent<ShopItemSetter>().price.text);
        Tap(buy.buttonBuyAll);
        Assert.Equal(new[] { 8, 4, 0 }, new[] { GuiManager.coins, sold.amount, common.currentStock });
        coinsPanel.SetActive(false);
        // With the stock at 0, buy-all opens the coins panel instead of selling.
        Tap(buy.buttonBuyAll);
        Assert.True(coinsPanel.activeSelf);

        // The emptied stock survives a relaunch. Writing the current time under clock_Shop lets
        // the next step restock to 3 and restart the six-hour countdown.
        Host.Reset();
        Launch();
        BuildShop();
        Play();
        Assert.Equal(0, shop.items[0].currentStock);
        SerializationManager.SaveFile("clock_Shop", DateTime.Now.Ticks);
        Host.Step();
        Assert.Equal(3, shop.items[0].currentStock);
        Assert.StartsWith("New items will appear in 05:59:5", timer.text);
    }

    [Fact]
    public void ChestAndEnergyCostOrbsAndGrantTheirContents()
    {
        root.AddComponent<ContentSetter>();
        OpenSlotPopUpSetter open = Scene.Add<OpenSlotPopUpSetter>("OpenSetter", root);
        open.popUp = Scene.Obj("OpenPopUp", root, false);
        open.title = Scene.Add<Text>("Title", open.popUp);
        open.chestIcon = Scene.Add<Image>("Icon", open.popUp);
        open.coinsText = Scene.Add<Text>("Coins", open.popUp);
        open.hardCoinsText = Scene.Add<Text>("Orbs", open.popUp);
        open.cardsText = Scene.Add<Text>("Cards", open.popUp);
        open.cardCoins = Scene.Obj("CoinsCard", open.popUp);
        open.cardHardCoins = Scene.Obj("OrbsCard", open.popUp);
        open.cardSetters = Enumerable.Range(0, 3).Select(i => Card("Card" + i, open.popUp)).ToList();
        open.cardSetters.ForEach(c => c.amountOfCards = Scene.Add<Text>("Count", c.gameObject));
        ChestItemShopSetter chest = Scene.Add<ChestItemShopSetter>("Chest", root, typeof(Button));
        chest.pack = GuiManager.GetBoosterPackById("PackRare");
        chest.priceLab = Scene.Add<Text>("Price", chest.gameObject);
        chest.iconImg = Scene.Add<Image>("Icon", chest.gameObject);
        ClassicItemShopSetter energy = Scene.Add<ClassicItemShopSetter>("Energy", root, typeof(Button));
        energy.amount = 5;
        energy.price = 10;
        energy.amountLab = Scene.Add<Text>("Amount", energy.gameObject);
        energy.priceLab = Scene.Add<Text>("Price", energy.gameObject);
        energy.iconImg = Scene.Add<Image>("Icon", energy.gameObject);
        Text energyLabel = Scene.Label<EnergySetter>("EnergyLabel", root);
        Play();
        // The rare chest is priced at 30 orbs and its label is red while unaffordable. A tap with
        // 0 orbs opens the orbs panel.
        Assert.Equal(new[] { "30", "+5", "10", "0" }, new[] { chest.priceLab, energy.amountLab, energy.priceLab, energyLabel }.Select(t => t.text));
        Assert.Equal(Color.red, chest.priceLab.color);
        Tap(chest.GetComponent<Button>());
        Assert.True(orbsPanel.activeSelf);

        // Raising the balance turns both price labels white without a tap, so affordability
        // follows the balance directly.
        GuiManager.hardCoins = 45;
        Assert.Equal(new[] { Color.white, Color.white }, new[] { chest.priceLab.color, energy.priceLab.color });
        Tap(chest.GetComponent<Button>());
        // 45 − 30 leaves 15, so the range 16 to 17 means the chest itself adds one or two orbs,
        // along with between 50 and 119 coins.
        Assert.InRange(GuiManager.hardCoins, 16, 17);
        Assert.InRange(GuiManager.coins, 50, 119);
        Assert.Equal(new[] { 5, 3 }, Item("Ember").cards.Take(2).Select(c => c.amount));
        Assert.Equal(new[] { "Rare Chest", "4", "+" + GuiManager.coins }, new[] { open.title, open.cardsText, open.coinsText }.Select(t => t.text));
        var shown = new List<string>();
        // Each OpenNext reveals the next reward: coins, orbs, then cards. After five calls the
        // pop-up is closed.
        for (int i = 0; i < 5; i++)
        {
            open.OpenNext();
            shown.Add(string.Join(",", new[] { open.cardCoins, open.cardHardCoins }.Concat(open.cardSetters.Select(c => c.gameObject)).Where(g => g.activeSelf).Select(g => g.name)));
        }
        Assert.Equal(new[] { "CoinsCard", "OrbsCard", "Card0", "Card1", "Card1" }, shown);
        Assert.Equal("x4", open.cardSetters[0].amountOfCards.text);
        Assert.False(open.popUp.activeSelf);

        // Energy costs 10 orbs, so 15 leaves 5 and turns the price red. A second tap opens the
        // orbs panel and leaves the energy at 5.
        GuiManager.hardCoins = 15;
        Tap(energy.GetComponent<Button>());
        Assert.Equal(new[] { 5, 5 }, new[] { GuiManager.hardCoins, EnergySetter.energyAmount });
        Assert.Equal("You have obtained 5 energy recharge", msg.text);
        Assert.Equal("5", energyLabel.text);
        Assert.Equal(Color.red, energy.priceLab.color);
        orbsPanel.SetActive(false);
        Tap(energy.GetComponent<Button>());
        Assert.True(orbsPanel.activeSelf);
        Assert.Equal(5, EnergySetter.energyAmount);
    }

    [Fact]
    public void VideosAndTradesExchangeCoinsAndOrbs()
    {
        MoreCoinsSetter coins = Exchange<MoreCoinsSetter>("MoreCoins");
        MoreHardCoinsSetter orbs = Exchange<MoreHardCoinsSetter>("MoreOrbs");
        // The orbs setter starts inactive, so only the coins setter starts with Play. The orbs
        // setter starts later, when it is activated and stepped.
        orbs.gameObject.SetActive(false);
        Play();
        // A rewarded ad shown outside the watch button pays nothing; only the watch tap grants the
        // 100.
        Adman.instance.ShowRewardedAd();
        Assert.Equal(0, GuiManager.coins);
        Tap(coins.watchButton.GetComponent<Button>());
        Assert.Equal(100, GuiManager.coins);
        Assert.Equal("Congratulations, you have obtained 100 COINS.", msg.text);
        Tap(coins.changeButton.GetComponent<Button>());
        Assert.Equal(100, GuiManager.coins);
        Assert.Same(Art("ButtonBad"), coins.changeButton.sprite);
        GuiManager.hardCoins = 5;
        Assert.Same(Art("ButtonGood"), coins.changeButton.sprite);
        // With 5 orbs, the trade spends them all for 500 coins: 100 + 500 = 600 coins and 0 orbs.
        Tap(coins.changeButton.GetComponent<Button>());
        Assert.Equal(new[] { 600, 0 }, new[] { GuiManager.coins, GuiManager.hardCoins });

        coins.gameObject.SetActive(false);
        orbs.gameObject.SetActive(true);
        Host.Step();
        Adman.instance.ShowRewardedAd();
        Assert.Equal(0, GuiManager.hardCoins);
        Tap(orbs.watchButton.GetComponent<Button>());
        Assert.Equal(100, GuiManager.hardCoins);
        Assert.Equal("Congratulations, you have obtained 100 ORBS.", msg.text);
        Tap(orbs.changeButton.GetComponent<Button>());
        // The reverse trade spends 5 coins for 500 orbs: 600 − 5 = 595 coins and 100 + 500 = 600
        // orbs. With only 4 coins the trade is refused.
        Assert.Equal(new[] { 595, 600 }, new[] { GuiManager.coins, GuiManager.hardCoins });
        GuiManager.coins = 4;
        Assert.Same(Art("ButtonBad"), orbs.changeButton.sprite);
        Tap(orbs.changeButton.GetComponent<Button>());
        Assert.Equal(new[] { 4, 600 }, new[] { GuiManager.coins, GuiManager.hardCoins });
    }

    /// <summary>
    /// Both setter types are configured through dynamic access, because they share these field
    /// names but no common type is visible here.
    /// </summary>
    T Exchange<T>(string name) where T : Component
    {
        T setter = Scene.Add<T>(name, root);
        dynamic d = setter;
        d.watchAmount = 100;
        d.changeAmount = 500;
        d.changePrice = 5;
        d.watchAmountText = Scene.Add<Text>("WatchAmount", setter.gameObject);
        d.watchButton = Scene.Add<Image>("Watch", setter.gameObject, typeof(Button));
        d.changeAmountText = Scene.Add<Text>("ChangeAmount", setter.gameObject);
        d.changeButton = Scene.Add<Image>("Change", setter.gameObject, typeof(Button));
        d.changeButtonText = Scene.Add<Text>("ChangePrice", setter.gameObject);
        return setter;
    }

    [Fact]
    public void StoreAnswersUnpaidUnlessATestSetsItPaid()
    {
        InAppPurchaseManager iap = root.transform.GetChild(0).gameObject.AddComponent<InAppPurchaseManager>();
        iap.products = new List<InAppPurchaseManager.Product>
        {
            new InAppPurchaseManager.Product { id = "no_ads", Name = "NoAds", hardCoins = 20 },
            new InAppPurchaseManager.Product { id = "orbs100", Name = "Orbs100", hardCoins = 100 },
        };
        PurchaseItemShopSetter item = Scene.Add<PurchaseItemShopSetter>("Orbs100", root, typeof(Button));
        item.code = "orbs100";
        item.amountLab = Scene.Add<Text>("Amount", item.gameObject);
        item.iconImg = Scene.Add<Image>("Icon", item.gameObject);
        item.price = Scene.Add<Text>("Price", item.gameObject);
        item.price.text = "...";
        Text offerPrice = Scene.Add<Text>("OfferPrice", root);
        offerPrice.text = "NO ADS";
        offerPrice.gameObject.AddComponent<PriceSetter>();
        OpenPurchasePopUp opener = Scene.Add<OpenPurchasePopUp>("Opener", root);
        opener.popUp = Scene.Obj("OfferPopUp", root, false);
        GameObject noAdsButton = Scene.Add<HideBrunoButton>("NoAdsButton", root).gameObject;
        Play();
        Tap(item.GetComponent<Button>());
        // Before the store is set to paid, a tap grants nothing and both labels keep their
        // placeholder text. The offer pop-up opens after two re-enables.
        Assert.Equal(new[] { "...", "NO ADS" }, new[] { item.price.text, offerPrice.text });
        Assert.Equal(0, GuiManager.hardCoins);
        for (int i = 0; i < 2; i++) Toggle(opener.gameObject);
        Assert.True(opener.popUp.activeSelf);

        // Once the store answers with a paid price, re-enabling the item shows that price, and a
        // tap grants the product's 100 orbs.
        InAppPurchasing.SetPaidForTest("0,99 €");
        Toggle(item.gameObject);
        Assert.Equal("0,99 €", item.price.text);
        Tap(item.GetComponent<Button>());
        Assert.Equal(100, GuiManager.hardCoins);
        // Buying no_ads adds its 20 orbs, giving 120. Afterwards the offer pop-up no longer opens
        // and the no-ads button hides when re-enabled.
        iap.Purchase("no_ads");
        Assert.Equal(120, GuiManager.hardCoins);
        opener.popUp.SetActive(false);
        for (int i = 0; i < 3; i++) Toggle(opener.gameObject);
        Assert.False(opener.popUp.activeSelf);
        Toggle(noAdsButton);
        Assert.False(noAdsButton.activeSelf);
    }

    /// <summary>
    /// Deactivating and then reactivating an object re-runs its components' enable logic without
    /// rebuilding the object.
    /// </summary>
    static void Toggle(GameObject go)
    {
        go.SetActive(false);
        go.SetActive(true);
    }
}
