/*
 * Reveals an opened booster pack one item at a time. SetSkin fills the header, hides every card
 * and builds an ordered list. The list holds the coins card if any coins were won, then the
 * hard-coins card if any, then one slot per card entry. currentAmountOfCards counts the items left
 * to show. Each OpenNext call shows the next item and lowers the count; once it is zero, the next
 * call closes the pop-up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OpenSlotPopUpSetter : MonoBehaviour
{
    [Header("UI References")]
    public GameObject popUp;
    public Text title;
    public Image chestIcon;
    public Text coinsText, hardCoinsText, cardsText;
    public GameObject cardCoins, cardHardCoins;
    public List<CardSetter> cardSetters;

    private int currentAmountOfCards = 0;
    private List<GameObject> currentCards;

    void OnEnable()
    {
        BoosterPackInfo.OnOpenBoosterPack += SetSkin;
    }
    void OnDisable()
    {
        BoosterPackInfo.OnOpenBoosterPack -= SetSkin;
    }

    private void SetSkin(BoosterPackInfo.ContentInfo content)
    {
        popUp.SetActive(true);
        // Reset on every pack, so a new opening discards any items not yet revealed.
        currentAmountOfCards = 0;
        currentCards = new List<GameObject>();

        title.text = GuiManager.GetBoosterPackById(content.packId).packName;
        chestIcon.sprite = GuiManager.GetBoosterPackById(content.packId).icon;
        coinsText.text = "+" + content.coins.ToString();
        hardCoinsText.text = "+" + content.hardCoins.ToString();

        if (content.coins > 0)
        {
            currentAmountOfCards++;
            currentCards.Add(cardCoins);
        }
        if(content.hardCoins > 0)
        {
            currentAmountOfCards++;
            currentCards.Add(cardHardCoins);
        }
        if(content.cards.Count > 0)
        {
            // After this, the count equals the final length of currentCards.
            currentAmountOfCards += content.cards.Count;
        }

        cardsText.text = currentAmountOfCards.ToString();

        foreach (CardSetter cs in cardSetters)
        {
            cs.gameObject.SetActive(false);
        }
        cardCoins.SetActive(false);
        cardHardCoins.SetActive(false);

        // cardSetters needs at least as many slots as content.cards has entries; the slots are
        // filled here but stay hidden until OpenNext.
        for(int i = 0; i < content.cards.Count; i++)
        {
            cardSetters[i].card = content.cards[i].card;
            cardSetters[i].amountOfCards.text = "x" + content.cards[i].amount.ToString();
            currentCards.Add(cardSetters[i].gameObject);
        }
    }

    public void OpenNext()
    {
        // With nothing left, this call only closes the pop-up.
        if(currentAmountOfCards <= 0)
        {
            popUp.SetActive(false);
            return;
        }

        foreach(GameObject g in currentCards)
        {
            g.SetActive(false);
        }

        // Count minus remaining walks from the front: with coins, hard coins and 2 cards, Count is
        // 4 and remaining 4, 3, 2, 1 shows indices 0, 1, 2, 3.
        currentCards[currentCards.Count - currentAmountOfCards].SetActive(true);
        currentAmountOfCards--;
        cardsText.text = currentAmountOfCards.ToString();
    }
}
