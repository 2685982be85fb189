/*
 * Shop button for a booster pack bought with hard coins. It shows the pack's price and icon, with
 * the price in red while the player cannot afford it. On click it opens the hard-coin panel if the
 * player is short; otherwise it deducts the cost and opens the pack, whose contents are applied by
 * OnOpenBoosterPack subscribers.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestItemShopSetter : MonoBehaviour {
	[Header("Item Setup")]
	public BoosterPackInfo pack;

	[Header("UI References")]
	public Text priceLab;
	public Image iconImg;
	

	void Start () {
		// A Button must be on the same object.
		GetComponent<Button> ().onClick.AddListener(BuyAction);	
	}

	void OnEnable () {
		SetSkin ();
		// Hard coin changes refresh the colour of the hard-coin price.
		GuiManager.OnChangeHardCoins += SetSkin;
	}

	void OnDisable () {
		 GuiManager.OnChangeHardCoins -= SetSkin;
	}

	void SetSkin () {
		priceLab.text = pack.costInHardCoins + "";
		priceLab.color = (GuiManager.hardCoins < pack.costInHardCoins ? Color.red : Color.white);
		iconImg.sprite = pack.icon;
	}

	void BuyAction () {
		if (GuiManager.hardCoins < pack.costInHardCoins) {
			CoinsPanels.ShowHardCoins ();
			return;
		}
		// Cost is deducted before the pack rolls its contents.
		GuiManager.hardCoins -= pack.costInHardCoins;
		pack.OpenBoosterPack();
		AnalyticsManager.instance.SendEvent ("BuyChest", pack.packName);
	}


}
