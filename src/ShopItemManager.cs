/*
 * Holds one card offer in the shop: which card it sells, how many copies are left and the coin
 * total for all of them, each persisted through SerializationManager under a key suffixed with id.
 * SetItem fills the offer, while BuyOneCard and BuyAllStock spend GuiManager.coins and add copies
 * to the card, and each of these raises OnChangeProperties for the views. While enabled, the item
 * also forwards the sold card's amount and level changes as OnChangeProperties.
 */
using UnityEngine;

public class ShopItemManager : MonoBehaviour
{
    public delegate void EventHandler();
    public event EventHandler OnChangeProperties;

    public string id;
    public CardInfo.Rarities rarity;
    public int maxStock;

    public string cardId
    {
        get { return SerializationManager.ReadFileString("cardId_" + id, string.Empty); }
        // Before a new card id is stored, the handlers are removed from the previously stored
        // card, if there is one, so the old card's events stop reaching this item.
        set
        {
            if (SerializationManager.ReadFileString("cardId_" + id, string.Empty) != string.Empty)
            {
                Unsuscribe(GuiManager.GetCardById(SerializationManager.ReadFileString("cardId_" + id, string.Empty)));
            }

            SerializationManager.SaveFile("cardId_" + id, value);
            Suscribe(GuiManager.GetCardById(value));
        }
    }

    public int currentStock
    {
        get { return SerializationManager.ReadFileInt("stock_" + id, 0); }
        set { SerializationManager.SaveFile("stock_" + id, value); }
    }

    public int currentPriceStock
    {
        get { return SerializationManager.ReadFileInt("currentPriceStock_" + id, 0); }
        set { SerializationManager.SaveFile("currentPriceStock_" + id, value); }
    }

    public void NotifyChangeProperties()
    {
        if (OnChangeProperties != null)
        {
            OnChangeProperties();
        }
    }

    /// <summary>
    /// The price rises by one base card price for each copy already sold: base price 10, maxStock 3
    /// and currentStock 1 give 10 + 2×10 = 30.
    /// </summary>
    public int GetCurrentPriceForOneCard()
    {
        int finalPrice = GuiManager.GetCardById(cardId).price;
        int addition = finalPrice;

        for (int i = 0; i < maxStock - currentStock; i++)
        {
            finalPrice += addition;
        }

        return finalPrice;
    }

    /// <summary>
    /// Sums the prices of stock successive copies, the nth costing n times the base price: base 10
    /// and stock 3 give 10 + 20 + 30 = 60, while a stock of 0 or 1 returns the base price.
    /// </summary>
    private int GetCurrentPriceForTotalStock(int stock)
    {
        int finalPrice = GuiManager.GetCardById(cardId).price;
        int addition = finalPrice;
        int final = addition;

        for (int i = 0; i < stock - 1; i++)
        {
            finalPrice += addition;
            final += finalPrice;
        }

        return final;
    }

    public void BuyOneCard()
    {
        int price = GetCurrentPriceForOneCard();

        // With too few coins or no stock left, the coins panel is shown instead and nothing is
        // changed.
        if (GuiManager.coins < price || currentStock <= 0)
        {
            CoinsPanels.ShowCoins();
            return;
        }

        GuiManager.coins -= price;

        GuiManager.GetCardById(cardId).amount++;

        // Subtracting the one-copy price keeps currentPriceStock equal to the cost of the
        // remaining copies: from 60 with base 10, the first copy costs 10 and leaves 50 = 20 + 30.
        currentPriceStock -= price;
        currentStock--;

        NotifyChangeProperties();

        AnalyticsManager.instance.SendEvent("Shop", "BuyOne " + cardId, string.Empty, -1);
    }

    public void BuyAllStock()
    {      
        // Charges the stored total for the remaining copies rather than recomputing it, then sets
        // both counters to zero.
        if (GuiManager.coins < currentPriceStock || currentStock <= 0)
        {
            CoinsPanels.ShowCoins();
            return;
        }

        GuiManager.coins -= currentPriceStock;

        GuiManager.GetCardById(cardId).amount += currentStock;

        currentPriceStock = 0;
        currentStock = 0;

        NotifyChangeProperties();

        AnalyticsManager.instance.SendEvent("Shop", "BuyAll " + cardId, string.Empty, -1);
    }

    public void SetItem(CardInfo card)
    {
        // Assigning cardId also moves the event subscriptions to the new card; the full stock is
        // then priced, for example 60 for base 10 and maxStock 3.
        cardId = card.id;
        currentStock = maxStock;
        currentPriceStock = GetCurrentPriceForTotalStock(maxStock);

        NotifyChangeProperties();
    }

    private void Suscribe(CardInfo card)
    {
        card.OnChangeAmount += ChangeProperties;
        card.OnChangeLevel += ChangeProperties;
    }

    private void Unsuscribe(CardInfo card)
    {
        card.OnChangeAmount -= ChangeProperties;
        card.OnChangeLevel -= ChangeProperties;
    }

    private void ChangeProperties()
    {
        NotifyChangeProperties();
    }

    private void OnEnable()
    {
        // An item whose card id has never been saved reads back empty and does not subscribe.
        if (cardId != string.Empty)
        {
            Suscribe(GuiManager.GetCardById(cardId));
        }
    }

    private void OnDisable()
    {
        if (cardId != string.Empty)
        {
            Unsuscribe(GuiManager.GetCardById(cardId));
        }
    }
}
