using System;
using UnityEngine;

/// <summary>
/// A streak of daily claims, saved. A missed day fails the streak until it is restarted; the day
/// after its last one starts it over.
/// </summary>
public class DailyRewardManager : MonoBehaviour {
	public static DailyRewardManager instance;
	public GameObject dailyRewardPanel;
	public int days = 7;

	public delegate void EventHandlerInt (int day);
	public static event EventHandlerInt OnClaimReward;

	DateTime lastClaim {
		get { return (DateTime) SerializationManager.ReadFileObject ("lastDailyClaim", DateTime.MinValue); }
		set { SerializationManager.SaveFile ("lastDailyClaim", value); }
	}

	/// <summary>
	/// Days claimed in the streak; a finished streak reads 0 once a new day comes.
	/// </summary>
	public int poolDays {
		get {
			int claimed = SerializationManager.ReadFileInt ("poolDays");
			return claimed >= days && !rewardClaimed ? 0 : claimed;
		}
		set { SerializationManager.SaveFile ("poolDays", value); }
	}

	public bool rewardClaimed {
		get { return lastClaim.Date == DateTime.Today; }
	}

	public bool failed {
		get { return poolDays > 0 && lastClaim.Date < DateTime.Today.AddDays (-1); }
	}

	void Awake () {
		instance = this;
	}

	void Start () {
		if (!rewardClaimed)
			dailyRewardPanel.SetActive (true);
	}

	public void ClaimReward () {
		if (rewardClaimed)
			return;
		int day = poolDays + 1;
		poolDays = day;
		lastClaim = DateTime.Today;
		if (OnClaimReward != null)
			OnClaimReward (day);
	}

	public void ReStart () {
		poolDays = 0;
		lastClaim = DateTime.MinValue;
	}
}
