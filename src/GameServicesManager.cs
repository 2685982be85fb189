using UnityEngine;
using EasyMobile;

/// <summary>
/// Leaderboard scores and achievements, sent only while a user is signed in.
/// </summary>
public class GameServicesManager : MonoBehaviour {
	public static GameServicesManager instance;

	void Awake () {
		instance = this;
	}

	public void SubmitScore (string leaderboard, int score) {
		if (GameServices.LocalUser != null)
			GameServices.ReportScore (score, leaderboard);
	}

	public void ReportAchievement (string id) {
		if (GameServices.LocalUser != null)
			GameServices.UnlockAchievement (id);
	}
}
