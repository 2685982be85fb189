/*
 * Keeps the sibling Text showing GuiManager.coins, refreshing it on enable and on each
 * OnChangeCoins event while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsSetter : MonoBehaviour {

	Text myText;

	void Awake () {
		myText = GetComponent<Text> ();
	}

	void OnEnable () {
		SetValue ();
		GuiManager.OnChangeCoins += SetValue;
	}

	void OnDisable () {
		GuiManager.OnChangeCoins -= SetValue;
	}

	void SetValue () {
		myText.text = GuiManager.coins.ToString ();
	}
}
