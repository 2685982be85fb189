/*
 * Turns end-of-match glory points into rewards. Subscribed to GuiManager.OnEndGame, it computes
 * experience, coins, hard coins, a rank change and a possible booster pack, limited by the current
 * game mode. The pack goes into the first empty slot; if no slot is free, the player gets the
 * pack's coin value instead. Totals are added to GuiManager, glory points go to GloryRewardManager
 * when allowed, and OnGetReward sends the final data out for display.
 */
using UnityEngine;

public class RewardManager : MonoBehaviour {

	[Header("Boosters")]
	public BoosterPackInfo commonPack;
	public BoosterPackInfo rarePack;
	public BoosterPackInfo epicPack;

	[Header("Rates")]
	public int commonRate;
	public int rareRate;
	public int epicRate;

	[Header("Factors")]
	public int pxFactor;
	public int coinsFactor;
	public int hardCoinsFactor;
	public int rankFactor;

	/// <summary>
	/// Points to the most recently awakened instance.
	/// </summary>
	public static RewardManager instance;

	public delegate void EventHandlerRD (RewardData rewardData);
	public static event EventHandlerRD OnGetReward;
	public static void NotifyGetReward (RewardData rewardData) {
		if (OnGetReward != null)
			OnGetReward (rewardData);
	}

	void Awake () {
		instance = this;
	}

	void OnEnable () {
		GuiManager.OnEndGame += EndGame;
	}

	void OnDisable () {
		GuiManager.OnEndGame -= EndGame;
	}

	void EndGame (int points) {
		CalculateReward (points);
	}

	void CalculateReward (int gloryPoints) {
		int px = pxFactor * gloryPoints;
		// Two or more points are needed for coins: with coinsFactor 50, 3 points give 150 and 1
		// point gives 0.
		int coins = gloryPoints >= 2 ? coinsFactor * gloryPoints : 0;
		int hardCoins = gloryPoints >= 2 ? hardCoinsFactor * gloryPoints : 0;
		// Below 2 points, rank drops by half the factor for each missing point: with rankFactor
		// 20, 1 point gives -20, 0 points give -30, and 3 points give +60.
		int rank = gloryPoints >= 2 ? rankFactor * gloryPoints : (int) (-rankFactor * 0.5f * (3 - gloryPoints));

		BoosterPackInfo pack = null;
		if (gloryPoints >= 2) {
			// Rolls 1 to 100 against cumulative thresholds: with commonRate 60 and rareRate 90,
			// rolls 1–60 give common, 61–90 rare and 91–100 epic.
			int roll = Random.Range (1, 101);
			if (roll > 0 && roll <= commonRate)
				pack = commonPack;
			else if (roll > commonRate && roll <= rareRate)
				pack = rarePack;
			else if (roll > rareRate && roll <= 100)
				pack = epicPack;
		}

		RewardData rewardData = null;
		// Only Championship grants everything. QuickRace keeps only experience, and any other mode
		// keeps only the glory points.
		if (GuiManager.currentGameMode == GuiManager.GameModes.Championship)
			rewardData = new RewardData (px, coins, hardCoins, rank, gloryPoints, pack);
		else if (GuiManager.currentGameMode == GuiManager.GameModes.QuickRace)
			rewardData = new RewardData (px, 0, 0, 0, gloryPoints, null);
		else
			rewardData = new RewardData (0, 0, 0, 0, gloryPoints, null);

		GetReward (rewardData);
	}

	void GetReward (RewardData rewardData) {
		// Starts from the pack's coin value and resets it to 0 once the pack takes a slot, so the
		// player gets either the pack or its value, never both.
		rewardData.extraCoins = rewardData.pack != null ? rewardData.pack.valueInCoins : 0;
		rewardData.packSaved = false;

		foreach (SlotManager slot in SlotManager.slotList) {
			// With no pack there is nothing to store, so the slots are not checked.
			if (rewardData.pack == null)
				break;
			if (slot.slotState == SlotManager.slotStates.Empty) {
				rewardData.extraCoins = 0;
				slot.FillSlot (rewardData.pack);
				rewardData.packSaved = true;
				break;
			}
		}

		GuiManager.coins += rewardData.coins + rewardData.extraCoins;
		GuiManager.hardCoins += rewardData.hardCoins;
		GuiManager.rank += rewardData.rank;
		GuiManager.playerPx += rewardData.px;

		// Glory points accrue only while the glory reward is available and not yet ready to open.
		if (GloryRewardManager.instance.IsAvailable () && !GloryRewardManager.instance.CanOpen ())
			GloryRewardManager.instance.gloryPoints += rewardData.gloryPoints;

		NotifyGetReward (rewardData);
	}

	[System.Serializable]
	public class RewardData {
		public int px;
		public int coins;
		public int hardCoins;
		public int rank;
		public int gloryPoints;
		public BoosterPackInfo pack;
		public bool packSaved;
		public int extraCoins;

		/// <summary>
		/// packSaved and extraCoins have defaults, but GetReward overwrites both before use.
		/// </summary>
		public RewardData (int _px, int _coins, int _hardCoins, int _rank, int _gloryPoints, BoosterPackInfo _pack, bool _packSaved = true, int _extraCoins = 0) {
			px = _px;
			coins = _coins;
			hardCoins = _hardCoins;
			rank = _rank;
			gloryPoints = _gloryPoints;
			pack = _pack;
			packSaved = _packSaved;
			extraCoins = _extraCoins;
		}
	}
}
