/*
 * Shop button that sells energy for hard coins, with amount, price and icon set per instance. The
 * price turns red while hard coins are short and refreshes on each hard-coin change. On click it
 * opens the hard-coin panel if the player cannot pay; otherwise it deducts the price, adds the
 * amount to EnergySetter.energyAmount, shows a message and sends analytics.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassicItemShopSetter : MonoBehaviour {

	[Header("Item Setup")]
	public int amount;
	public int price;
	public Sprite icon;

	[Header("UI References")]
	public Text amountLab;
	public Text priceLab;
	public Image iconImg;
	

	// Use this for initialization
	void Start () {
		// A Button must be on the same object.
		GetComponent<Button> ().onClick.AddListener(BuyAction);	
	}

	void OnEnable () {
		SetSkin ();
		GuiManager.OnChangeHardCoins += SetSkin;
	}

	void OnDisable () {
		 GuiManager.OnChangeHardCoins -= SetSkin;
	}

	void SetSkin () {
		amountLab.text = "+" + amount;
		priceLab.text = price + "";
		priceLab.color = (GuiManager.hardCoins < price ? Color.red : Color.white);
		iconImg.sprite = icon;
	}

	void BuyAction () {
		// The check uses strict less-than, so an exact balance can buy and leaves zero.
		if (GuiManager.hardCoins < price) {
			CoinsPanels.ShowHardCoins ();
			return;
		}
		GuiManager.hardCoins -= price;
		EnergySetter.energyAmount += amount;
		MsgManager.SendMsg ("You have obtained " + amount + " energy recharge");
		AnalyticsManager.instance.SendEvent ("BuyEnergy", "Amount: " + amount);
	}


}
