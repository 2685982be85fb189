/*
 * Holds global game state in static members. Coins, hard coins, rank, level and experience are
 * read from and written to SerializationManager on each access, and every setter raises its
 * matching change event. Booster packs, cards, items, skins and stages are loaded from Resources
 * on first access and cached. Lookup, random-pick and end-game helpers work on these cached lists.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GuiManager {
    public enum GameModes {
        None,
        Championship,
        QuickRace
    }

    public delegate void EventHandler();

    public delegate void EventHandlerInt(int i);

    /// <summary>
    /// These events are plain public fields, so any code can assign or raise them; each Notify
    /// method skips the call when no handler is attached.
    /// </summary>
    public static EventHandler OnChangeCoins = null;
    public static EventHandler OnChangeHardCoins;
    public static EventHandler OnChangePlayerLevel;
    public static EventHandler OnChangePlayerPx;
    public static EventHandler OnChangeRank;
    public static EventHandlerInt OnEndGame;

    public static GameModes currentGameMode;

    private static List<BoosterPackInfo> boosterPacksR;
    private static List<CardInfo> cardsR;
    private static List<ItemInfo> itemsR;
    private static List<SkinInfo> skinsR;
    private static List<StageInfo> stagesR;
    /// <summary>
    /// Set by SelectRandomCPU to the item whose character is sent to UFE as player 2.
    /// </summary>
    public static ItemInfo currentCPU;

    public static void NotifyEndGame(int i) {
        if (OnEndGame != null) {
            OnEndGame(i);
        }
    }

    public static void NotifyChangeCoins() {
        if (OnChangeCoins != null) {
            OnChangeCoins();
        }
    }

    public static void NotifyChangeHardCoins() {
        if (OnChangeHardCoins != null) {
            OnChangeHardCoins();
        }
    }

    public static void NotifyChangePlayerLevel() {
        if (OnChangePlayerLevel != null) {
            OnChangePlayerLevel();
        }
    }

    public static void NotifyChangePlayerPx() {
        if (OnChangePlayerPx != null) {
            OnChangePlayerPx();
        }
    }

    public static void NotifyChangeRank() {
        if (OnChangeRank != null) {
            OnChangeRank();
        }
    }

    /// <summary>
    /// Each read goes to storage with 0 as the default, so coins += 500 reads, adds, saves once and
    /// notifies.
    /// </summary>
    public static int coins {
        get { return SerializationManager.ReadFileInt("coins", 0); }
        set {
            SerializationManager.SaveFile("coins", value);
            NotifyChangeCoins();
        }
    }

    public static int hardCoins {
        get { return SerializationManager.ReadFileInt("hardCoins", 0); }
        set {
            SerializationManager.SaveFile("hardCoins", value);
            NotifyChangeHardCoins();
        }
    }

    /// <summary>
    /// Negative ranks are stored as 0. After saving, the stored rank is compared with the last
    /// stage's rankRequired and UnlockAllStages is reported on every set at or above it; this needs
    /// a non-empty stages list.
    /// </summary>
    public static int rank {
        get { return SerializationManager.ReadFileInt("rank", 0); }
        set {
            int rank = value;
            if (rank <= 0) {
                rank = 0;
            }
            SerializationManager.SaveFile("rank", rank);
            NotifyChangeRank();
            if (SerializationManager.ReadFileInt("rank", 0) >= stages[stages.Count - 1].rankRequired) {
                GameServicesManager.instance.ReportAchievement("UnlockAllStages");
            }
        }
    }

    public static int playerLevel {
        get { return SerializationManager.ReadFileInt("playerLevel", 1); }
        set {
            SerializationManager.SaveFile("playerLevel", value);
            NotifyChangePlayerLevel();
        }
    }

    /// <summary>
    /// Negative values are stored as 0, then CheckLevelUp runs and may set playerPx again.
    /// </summary>
    public static int playerPx {
        get { return SerializationManager.ReadFileInt("playerPx", 0); }
        set {
            int playerPx = value;
            if (value < 0) {
                playerPx = 0;
            }
            SerializationManager.SaveFile("playerPx", playerPx);
            NotifyChangePlayerPx();
            CheckLevelUp();
        }
    }

    /// <summary>
    /// Raises one level per call, but subtracting the cost goes back through the playerPx setter,
    /// so surplus experience cascades. E.g. level 1 with 500 px: level 2 costs 60, leaving 440;
    /// level 3 costs 143, leaving 297; level 4 costs 241, leaving 56; level 5 costs 349, so it
    /// stops at 4.
    /// </summary>
    public static void CheckLevelUp() {
        int nextLevel = CalculateRequirePx(playerLevel + 1);
        if (playerPx >= nextLevel) {
            playerLevel++;
            playerPx -= nextLevel;
        }
    }

    /// <summary>
    /// Cost for playerLevel + 1 using the overload's formula, log10(level) * level * 100 rounded to
    /// nearest by Convert.ToInt32 with ties to even; level 1 costs 0.
    /// </summary>
    public static int CalculateRequirePx() {
        int level = playerLevel + 1;
        float calc = Mathf.Log10(level) * level * 100;
        return System.Convert.ToInt32(calc);
    }

    public static int CalculateRequirePx(int level) {
        float calc = Mathf.Log10(level) * level * 100;
        return System.Convert.ToInt32(calc);
    }

    /// <summary>
    /// Loaded once from the BoosterPacks resources folder in LoadAll order; assigning null makes
    /// the next read reload.
    /// </summary>
    public static List<BoosterPackInfo> boosterPacks {
        get {
            if (boosterPacksR == null) {
                boosterPacksR = new List<BoosterPackInfo>();
                BoosterPackInfo[] bPacks = Resources.LoadAll<BoosterPackInfo>("BoosterPacks");
                for (int i = 0; i < bPacks.Length; i++) {
                    boosterPacksR.Add(bPacks[i]);
                }
            }
            return boosterPacksR;
        }
        set { boosterPacksR = value; }
    }

    public static List<CardInfo> cards {
        get {
            if (cardsR == null) {
                cardsR = new List<CardInfo>();
                CardInfo[] cardsList = Resources.LoadAll<CardInfo>("Cards");
                for (int i = 0; i < cardsList.Length; i++) {
                    cardsR.Add(cardsList[i]);
                }
            }
            return cardsR;
        }
        set { cardsR = value; }
    }

    public static List<ItemInfo> items {
        get {
            if (itemsR == null) {
                itemsR = new List<ItemInfo>();
                ItemInfo[] itens = Resources.LoadAll<ItemInfo>("Items");
                for (int i = 0; i < itens.Length; i++) {
                    itemsR.Add(itens[i]);
                }
            }
            return itemsR;
        }
        set { itemsR = value; }
    }

    public static List<SkinInfo> skins {
        get {
            if (skinsR == null) {
                skinsR = new List<SkinInfo>();
                SkinInfo[] skinList = Resources.LoadAll<SkinInfo>("Skins");
                for (int i = 0; i < skinList.Length; i++) {
                    skinsR.Add(skinList[i]);
                }
            }
            return skinsR;
        }
        set { skinsR = value; }
    }

    public static List<StageInfo> stages {
        get {
            if (stagesR == null) {
                stagesR = new List<StageInfo>();
                StageInfo[] stageList = Resources.LoadAll<StageInfo>("Stages");
                for (int i = 0; i < stageList.Length; i++) {
                    stagesR.Add(stageList[i]);
                }
            }
            return stagesR;
        }
        set { stagesR = value; }
    }

    /// <summary>
    /// Linear search returning the first matching id or null; cards and items use the same pattern.
    /// </summary>
    public static BoosterPackInfo GetBoosterPackById(string id) {
        BoosterPackInfo bPackReturned = null;
        foreach (BoosterPackInfo b in boosterPacks) {
            if (b.id == id) {
                bPackReturned = b;
                break;
            }
        }
        return bPackReturned;
    }

    public static CardInfo GetCardById(string id) {
        CardInfo cardReturned = null;
        foreach (CardInfo c in cards) {
            if (c.id == id) {
                cardReturned = c;
                break;
            }
        }
        return cardReturned;
    }

    public static ItemInfo GetItemById(string id) {
        ItemInfo itemReturned = null;
        foreach (ItemInfo i in items) {
            if (i.id == id) {
                itemReturned = i;
                break;
            }
        }
        return itemReturned;
    }

    /// <summary>
    /// There must be at least one unlocked card of that rarity, since with none Random.Range(0, 0)
    /// gives 0 and indexing the empty list throws.
    /// </summary>
    public static CardInfo GetRandomUnlockedCardByRarity(CardInfo.Rarities rarity) {
        List<CardInfo> rarities = new List<CardInfo>();
        foreach (CardInfo c in cards) {
            if (c.IsUnlocked() && c.rarity == rarity) {
                rarities.Add(c);
            }
        }
        return (rarities[Random.Range(0, rarities.Count)]);
    }

    /// <summary>
    /// Any item can be picked, locked or selected alike.
    /// </summary>
    public static void SelectRandomCPU() {
        int cpu = Random.Range(0, items.Count);
        currentCPU = items[cpu];
        // Set CPU
        UFE.SetPlayer2(currentCPU.character);
        UFE.SetCPU(2, true);
    }

    /// <summary>
    /// Returns the first item flagged selected, or null when none is.
    /// </summary>
    public static ItemInfo GetSelectedItem() {
        ItemInfo selectedItem = null;
        foreach (ItemInfo i in items) {
            if (i.selected) {
                selectedItem = i;
                break;
            }
        }
        return selectedItem;
    }

    public static void EndGame(int points) {
        NotifyEndGame(points);
    }
}
