/*
 * Fills in and shows a purchase popup for a shop card. Any code calls the static NotifyOpenPopUp,
 * and each enabled instance activates its popup and copies the card's owner, type, level,
 * progress, stock and prices into the UI. The two buy buttons pass the purchase to the stored
 * ShopItemManager and then rerun SetSkin, so stock, prices and button sprites show the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPopUpSetter : MonoBehaviour {

	[Header("UI References")]
	public GameObject popUp;
	public Text ownerName;
	public Text cardName;
	public Text level;
	public Image icon;
	public Text amount;
	public Image bar;
	public Text cardLeft;
	public Text buyAllCardLeft;
	public Text buyAllPrice;
	public Text buyOnePrice;
	public Button buttonBuyAll;
	public Button buttonBuyOne;

	/// <summary>
	/// Set by SetSkin; both buy buttons act on whichever item was shown last.
	/// </summary>
	private ShopItemManager currentShopItem;

	public delegate void EventHandlerSI (ShopItemManager shopItem);
	public static event EventHandlerSI OnOpenPopUp;

	public static void NotifyOpenPopUp (ShopItemManager shopItem) {
		if (OnOpenPopUp != null)
			OnOpenPopUp (shopItem);
	}
	

	// Use this for initialization
	void Start () {
		buttonBuyAll.onClick.AddListener (ButtonBuyAll);
		buttonBuyOne.onClick.AddListener (ButtonBuyOne);
	}

	void OnEnable () {
		// Only enabled instances receive open requests. The popUp object may start hidden, because
		// SetSkin activates it.
		OnOpenPopUp += SetSkin;
	}

	void OnDisable () {
		OnOpenPopUp -= SetSkin;
	}
	
	public void SetSkin (ShopItemManager shopItem) {
		popUp.SetActive (true);
		currentShopItem = shopItem;
		CardInfo card = GuiManager.GetCardById (shopItem.cardId);
		ownerName.text = card.itemOwner.itemName + " - " + card.cardName;
		cardName.text = card.cardType.ToString ();
		level.text = card.level.ToString ();
		amount.text = card.amount + "/" + card.GetRequiredAmount ();
		// The float casts avoid integer division: 3 of 10 copies fills 0.3 of the bar instead of
		// 0.
		bar.fillAmount = (float) card.amount / (float) card.GetRequiredAmount ();
		icon.sprite = card.icon;
		cardLeft.text = "x" + shopItem.currentStock;
		buyAllCardLeft.text = "Buy " + shopItem.currentStock + " Cards:";
		buyAllPrice.text = shopItem.currentPriceStock + "";
		buyOnePrice.text = shopItem.GetCurrentPriceForOneCard () + "";

		// Loads the bad sprite when the player's coins are below the full-stock price or no stock
		// is left, and the good sprite otherwise. The sprite is reloaded from Resources on every
		// refresh.
		Sprite resource = (GuiManager.coins < shopItem.currentPriceStock || shopItem.currentStock <= 0) ? Resources.Load<Sprite> ("UIReferences/ButtonBad") : Resources.Load<Sprite> ("UIReferences/ButtonGood");
		buttonBuyAll.GetComponent<Image> ().sprite = resource;

		// Same rule as the buy-all button, checked against the single-card price.
		resource = (GuiManager.coins < shopItem.GetCurrentPriceForOneCard () || shopItem.currentStock <= 0) ? Resources.Load<Sprite> ("UIReferences/ButtonBad") : Resources.Load<Sprite> ("UIReferences/ButtonGood");
		buttonBuyOne.GetComponent<Image> ().sprite = resource;
	}

	void ButtonBuyAll () {
		currentShopItem.BuyAllStock ();
		// Redraw after buying so the stock count, prices and sprites match the new state.
		SetSkin (currentShopItem);
	}

	void ButtonBuyOne () {
		currentShopItem.BuyOneCard ();
		SetSkin (currentShopItem);
	}
}
