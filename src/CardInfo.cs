/*
 * Card asset whose level and owned amount are not stored on the asset. They are read from and
 * written to SerializationManager under keys built from the id, and each write raises an instance
 * event so views can redraw. Upgrade costs come from two tables indexed by level, with the price
 * index shifted by the card type. Upgrade checks the level cap, copies, coins and player level in
 * that order, then spends coins and copies and raises the level.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "CardInfo", menuName = "CustomScriptables/CardInfo", order = 2)]
public class CardInfo : ScriptableObject {

	public string id;
	public string cardName;
	[TextArea(1, 3)]
	public string description;
	public Sprite icon;
	public int price;
	public Rarities rarity;
	public cardTypes cardType;

	public ItemInfo itemOwner;

	#region stats
	[Header ("Stats")]
	public int damageBase ;
	public int damageIncrease;
	public int energyCost;
	#endregion

	public enum Rarities {Common, Rare, Epic, Legendary};
	public enum cardTypes {SHOT,SUPER,ULTIMATE,COMBO};

	public delegate void EventHandler ();
	public event EventHandler OnChangeLevel;
	public event EventHandler OnChangeAmount;

	public void NotifyChangeLevel () {
		if (OnChangeLevel != null)
			OnChangeLevel ();
	}

	public void NotifyChangeAmount () {
		if (OnChangeAmount != null)
			OnChangeAmount ();
	}

	/// <summary>
	/// Indexed by current level. With the default level 1, a card needs 2 copies to upgrade.
	/// </summary>
	private int[] amountTable = {0, 2, 4, 10, 20, 50, 100, 200, 400, 800, 1000, 2000, 5000, 8000, 10000};

	/// <summary>
	/// Indexed by level plus the cardType ordinal, so higher types cost more at the same level.
	/// </summary>
	private int[] priceTable = {0, 5, 20, 50, 150, 400, 1000, 2000, 4000, 8000, 20000, 50000, 100000, 250000, 500000};

    public bool IsUnlocked()
    {
        return itemOwner.unlocked;
    }

	/// <summary>
	/// Defaults to 1 when nothing is saved. The setter saves before notifying, so handlers read the
	/// new value.
	/// </summary>
	public int level {
		set {
			SerializationManager.SaveFile ("level_" + id, value);
			NotifyChangeLevel ();
		}
		get {
			return SerializationManager.ReadFileInt ("level_" + id, 1);
		}
	}

	public int amount {
		set {
			SerializationManager.SaveFile ("amount_" + id, value);
			NotifyChangeAmount ();
		}
		get {
			// With no saved value, a card counts as owning one copy when its owner is unlocked or
			// unlocked at start, and none otherwise. itemOwner must be set.
			return SerializationManager.ReadFileInt ("amount_" + id, (itemOwner.unlockedAtStart || itemOwner.unlocked) ? 1 : 0);
		}
	}

	public bool CanUpgrade ()
	{
		return (amount >= GetRequiredAmount ());
	}

	public int GetRequiredAmount ()
	{
		return GetRequiredAmount (level);
	}

	public int GetRequiredAmount (int currentLevel)
	{
		// Levels at or beyond the table length use the last entry: with 15 entries, both level 14
		// and level 20 need 10000.
		int result = amountTable [amountTable.Length - 1];

		if (currentLevel < amountTable.Length)
			result = amountTable [currentLevel];
		return result;
	}

	public int GetRequiredPrice ()
	{
		return GetRequiredPrice (level);
	}

	public int GetRequiredPrice (int currentLevel)
	{
		int result = priceTable [priceTable.Length - 1];

		// For example, level 2 with ULTIMATE (ordinal 2) reads index 4, which is 150. Level 13
		// with COMBO gives 16, which is past the end, so the last entry is used.
		if (currentLevel + (int)cardType < priceTable.Length)
			result = priceTable [(int)currentLevel + (int)cardType];
		return result;
	}

	public void Upgrade ()
	{
		// A card at or above the table length cannot be upgraded further. The checks after this
		// each stop with a message or the coins panel.
		if (level >= amountTable.Length)
			return;
		if (amount < GetRequiredAmount()) {
			MsgManager.SendMsg ("You don´t have enought cards.");
			return;
		}
		if (GuiManager.coins < GetRequiredPrice()) {
			CoinsPanels.ShowCoins ();
			return;
		}
		// The player's level must be at least the card's next level.
		if (GuiManager.playerLevel < level + 1) {
			MsgManager.SendMsg ("Sorry. You need level " + System.Convert.ToInt32 (level + 1) + " to upgrade this card.");
			return;
		}

		// Price and copies are taken before level++, because increasing the level first would
		// charge the next level's costs.
		GuiManager.coins -= GetRequiredPrice ();
		amount -= GetRequiredAmount ();
		level ++;
		AnalyticsManager.instance.SendEvent ("Cards", "Upgrade: " + id);
	}

}
