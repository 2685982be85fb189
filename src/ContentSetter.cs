/*
 * While enabled, applies opened booster pack contents: it adds the rolled coins and hard coins,
 * then adds each card entry's amount to that card's saved count.
 */
using UnityEngine;

public class ContentSetter : MonoBehaviour {

	void OnEnable () {
		BoosterPackInfo.OnOpenBoosterPack += SetContent;
	}

	void OnDisable () {
		BoosterPackInfo.OnOpenBoosterPack -= SetContent;
	}

	void SetContent (BoosterPackInfo.ContentInfo content) {
		GuiManager.coins += content.coins;
		GuiManager.hardCoins += content.hardCoins;
		foreach (BoosterPackInfo.CardSetup card in content.cards) {
			// Writing through CardInfo.amount saves the new count and raises OnChangeAmount.
			card.card.amount += card.amount;
		}
	}


}
