/*
 * Defines a booster pack asset and rolls its contents: random coin and hard-coin amounts within
 * the configured ranges, plus one random unlocked card for each content entry, picked by rarity.
 * The rolled result is packed into a ContentInfo and sent through the static OnOpenBoosterPack
 * event. The pack itself grants nothing, so subscribers such as ContentSetter apply the reward. An
 * analytics event is sent after the listeners have run.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BoosterPackInfo", menuName = "CustomScriptables/BoosterPackInfo", order = 1)]
public class BoosterPackInfo : ScriptableObject {
	public string id;
	public string packName;
	public Sprite icon;
	public int hours;
	public int mins;
	public int secs;
	public int minCoins;
	public int maxCoins;
	public int minHardCoins;
	public int maxHardCoins;
	public List<ContentSetup> contentSetup;
	public int valueInCoins;
	public int costInHardCoins;
	
	public delegate void EventHandlerContent (ContentInfo content);
	public static event EventHandlerContent OnOpenBoosterPack;
	private static void NotifyOpenBoosterPack (ContentInfo content) {
		if (OnOpenBoosterPack != null)
			OnOpenBoosterPack (content);
	}

	public void OpenBoosterPack () {
		// Unity's integer Random.Range excludes the maximum, so minCoins 10 and maxCoins 20 yield
		// 10 to 19; equal bounds return the minimum.
		int coins = Random.Range (minCoins, maxCoins);
		int hardCoins = Random.Range (minHardCoins, maxHardCoins);
		List<CardSetup> cardSetup = new List<CardSetup> ();

		// Each entry becomes a single CardSetup that holds copies of one card: an entry of {Rare,
		// 3} gives one random unlocked rare card with amount 3, not three different cards.
		for (int i = 0; i < contentSetup.Count; i++) {
			CardSetup card = new CardSetup (GuiManager.GetRandomUnlockedCardByRarity (contentSetup [i].rarity), contentSetup [i].amount);
			cardSetup.Add (card);
		}

		ContentInfo content = new ContentInfo (id, coins, hardCoins, cardSetup);

		// The event is static and the pack keeps no copy, so if nothing is subscribed the rolled
		// content is discarded.
		NotifyOpenBoosterPack (content);
		AnalyticsManager.instance.SendEvent ("BoosterPack", "Open " + id);
	}

	/// <summary>
	/// Sums copies across entries: entries with amounts 3 and 1 give 4, and an empty list gives 0.
	/// </summary>
	public int GetAmountOfCards () {
		int result = 0;
		foreach (ContentSetup item in contentSetup) {
			result += item.amount;
		}
		return result;
	}

	[System.Serializable]
	public class ContentSetup {
		public CardInfo.Rarities rarity;
		public int amount;

		public ContentSetup (CardInfo.Rarities _rarity, int _amount) {
			rarity = _rarity;
			amount = _amount;
		}
	}

	/// <summary>
	/// Pairs a rolled card with the number of copies granted.
	/// </summary>
	public class CardSetup
	{
		public CardInfo card;
		public int amount;

		public CardSetup(CardInfo _card, int _amount) {
			card = _card;
			amount = _amount;
		}
	}

	public class ContentInfo
	{
		public string packId;
		public int coins;
		public int hardCoins;
		public List<CardSetup> cards;

		public ContentInfo(string _packId, int _coins, int _hardCoins, List<CardSetup> _cards) {
			packId = _packId;
			coins = _coins;
			hardCoins = _hardCoins;
			cards = _cards;
		}
	}
}
