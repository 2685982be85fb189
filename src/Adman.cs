using UnityEngine;
using EasyMobile;

/// <summary>
/// Rewarded ads. OnGetReward is raised when an ad completes, whoever showed it.
/// </summary>
public class Adman : MonoBehaviour {
	public static Adman instance;

	public delegate void EventHandler ();
	public static event EventHandler OnGetReward;

	void Awake () {
		instance = this;
	}

	void OnEnable () {
		Advertising.RewardedAdCompleted += NotifyGetReward;
	}

	void OnDisable () {
		Advertising.RewardedAdCompleted -= NotifyGetReward;
	}

	public bool CheckRewardedAdIsReady () {
		return Advertising.IsRewardedAdReady ();
	}

	public void ShowRewardedAd () {
		Advertising.ShowRewardedAd ();
	}

	static void NotifyGetReward () {
		if (OnGetReward != null)
			OnGetReward ();
	}
}
