using UnityEngine;

/// <summary>
/// Opens the coins or the orbs shop panel through static calls on every enabled instance.
/// </summary>
public class CoinsPanels : MonoBehaviour {
	public GameObject coinsPanel;
	public GameObject hardCoinsPanel;

	private delegate void ShowHandler ();
	private static ShowHandler ShowerCoins;
	private static ShowHandler ShowerHardCoins;

	void OnEnable () {
		ShowerCoins += ShowCoinsPanel;
		ShowerHardCoins += ShowHardCoinsPanel;
	}

	void OnDisable () {
		ShowerCoins -= ShowCoinsPanel;
		ShowerHardCoins -= ShowHardCoinsPanel;
	}

	void ShowCoinsPanel () { coinsPanel.SetActive (true); }
	void ShowHardCoinsPanel () { hardCoinsPanel.SetActive (true); }

	public static void ShowCoins () {
		if (ShowerCoins != null)
			ShowerCoins ();
	}

	public static void ShowHardCoins () {
		if (ShowerHardCoins != null)
			ShowerHardCoins ();
	}
}
