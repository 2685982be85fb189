/*
 * Draws one CardInfo into whichever optional UI fields are assigned, so the same component serves
 * list cells, the upgrade popup and the pack-opening view. It redraws on enable and on the card's
 * level or amount events while enabled. The upgrade button opens the linked popup instance and
 * hands it this card, or upgrades directly when no popup is linked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class CardSetter : MonoBehaviour {

	[Header("Setup")]
	public CardInfo card;
	/// <summary>
	/// When set, the upgrade button opens this popup setter instead of upgrading directly.
	/// </summary>
	public CardSetter cardInPopUp;

    [Header("General UI References")]
	public Text level;
	public Image icon;
	public Text cardName;
	public Image bar;
	public Text amount;

	[Header("Upgrade UI References")]
	public Button upgradeButton;
	public Text upgradeCost;

	[Header("Upgrade PopUp UI References")]
	public Text cardNameLevel;
	public Text type;
	public Text damage;
	public Text upgradeDamage;
	public Text energyCost;
	public Text description;
	public Text upgradeButtonText;

    [Header("Open Pack UI References")]
    public Text cardNameTop;
    public Text cardRarity;
    public Text amountOfCards;

    // Use this for initialization
    void Start () {
		if (upgradeButton != null)
			upgradeButton.onClick.AddListener (UpgradeCard);
	}

	void OnEnable () {
		// Draws first, then subscribes to the current card's events. Unsuscribe detaches from the
		// card that is assigned at disable time.
		SetSkin ();
		Suscribe ();
	}

	void OnDisable () {
		Unsuscribe ();
	}

	void Suscribe () {
		if (card == null)
			return;
		card.OnChangeLevel += SetSkin;
		card.OnChangeAmount += SetSkin;
	}

	void Unsuscribe () {
		if (card == null)
			return;
		card.OnChangeLevel -= SetSkin;
		card.OnChangeAmount -= SetSkin;
	}

	void SetSkin () {
		// A missing card leaves the UI unchanged.
		if (card == null)
			return;
		icon.sprite = card.icon;
		// This label shows the card type. The card's name goes to cardNameTop and cardNameLevel.
		cardName.text = card.cardType.ToString ();
		bar.fillAmount = (float) card.amount / (float) card.GetRequiredAmount ();
		amount.text = card.amount + "/" + card.GetRequiredAmount ();
		// The progress bar is hidden only in plain list cells (no cardNameLevel and no
		// amountOfCards) when the card can upgrade, so the upgrade button appears in its place.
		bar.transform.parent.gameObject.SetActive (cardNameLevel != null || !card.CanUpgrade () || amountOfCards != null );

		level.text = card.level.ToString ();
		if (upgradeButton != null)
			upgradeButton.gameObject.SetActive (card.CanUpgrade ());
		if (upgradeCost != null) {
			upgradeCost.text = card.GetRequiredPrice () + "";
			upgradeCost.color = (GuiManager.coins < card.GetRequiredPrice () ? Color.red : Color.white);
		}

		if (cardNameLevel != null)
			cardNameLevel.text = card.cardName + " (Level " + card.level + ")";
		if (type != null)
			type.text = card.rarity.ToString ();
		if (damage != null)
			damage.text = Convert.ToString (card.damageBase + card.damageIncrease * card.level);
		if (upgradeDamage != null) {
			upgradeDamage.text = "+" + card.damageIncrease;
			upgradeDamage.gameObject.SetActive (card.CanUpgrade ());
		}
		if (energyCost != null)
			energyCost.text = card.energyCost.ToString ();
		if (description != null)
			description.text = card.description;
		if (upgradeButtonText != null) {
			// Matches the player-level check in CardInfo.Upgrade, so the button reads "Required
			// Level N" in red exactly when that check would refuse.
			upgradeButtonText.text = GuiManager.playerLevel < (card.level + 1) ? "Required Level " + Convert.ToInt32 (card.level + 1) : "Upgrade";
			upgradeButtonText.color = (GuiManager.playerLevel < (card.level + 1) ? Color.red : Color.white);
		}

        if (cardNameTop != null)
            cardNameTop.text = card.cardName;
        if (cardRarity != null)
            cardRarity.text = card.rarity.ToString();
	}

	/// <summary>
	/// With a linked popup the button only opens it; the popup's own button, which has no popup
	/// link, does the upgrade.
	/// </summary>
	void UpgradeCard () {
		if (cardInPopUp != null)
			OpenPopUp ();
		else
			card.Upgrade ();
	}
		
	public void OpenPopUp () {
		// The card is assigned before activation so that the popup's OnEnable draws this card and
		// subscribes to it.
		cardInPopUp.card = card;
		cardInPopUp.gameObject.SetActive (true);
	}

}
