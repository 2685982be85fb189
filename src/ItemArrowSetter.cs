/*
 * Fighter carousel. The arrow buttons step a wrapping index, and every assignment raises
 * OnChangeItem, which SetSkin listens to while enabled. SetSkin redraws the card slots, the name,
 * the render tint and the unlock panel. An unlocked fighter is selected as soon as it is shown; a
 * locked one shows its hard-coin price and, if allowed, a video unlock. Buying spends hard coins.
 * The video path sets a flag before showing the ad, so the shared Adman reward unlocks an item
 * only for an ad started here.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

public class ItemArrowSetter : MonoBehaviour
{
    [Header("Setup")]
    public List<ItemInfo> items;
    /// <summary>
    /// Backing field kept in 0 to items.Count-1 by the property setter.
    /// </summary>
    private int currentItemR;
    [Header("UI References")]
    public Text order;
    public Text fighterName;
    public RawImage render;
    public Button unlockButton;
    public Button buyButton;
    public GameObject or;
    public Text priceText;
    public GameObject unlockPanel;
    public Button arrowLeft, arrowRight;
    public List<CardSetter> cardSetters;

    //EVENTS
    public event EventHandler OnChangeItem;
    public delegate void EventHandler();
    public void NotifyChangeItem()
    {
        if (OnChangeItem != null)
        {
            OnChangeItem();
        }
    }

    //SET && GET
    public int currentItem{ 
            get{ 
                return currentItemR; } 
            set{ 
                // Wraps only across the ends: with 4 items, -1 becomes 3 and 4 becomes 0, but any
                // negative maps to the last index and any value at or above Count maps to 0.
                if (value < 0)
                {
                    currentItemR = items.Count - 1;
                }
                else if (value >= items.Count)
                {
                    currentItemR = 0;
                }
                else
                {
                    currentItemR = value;
                }

                // Fires on every assignment, even when the index does not change, so each arrow
                // press redraws.
                NotifyChangeItem();
            }
        }

    //AUTO
    void OnEnable()
    {
        OnChangeItem += SetSkin;
        Adman.OnGetReward += OnUnlock;
    }
    void OnDisable()
    {
        OnChangeItem -= SetSkin;
        Adman.OnGetReward -= OnUnlock;
    }
    void Start()
    {
        SetInitCurrentItem();

        unlockButton.onClick.AddListener(Unlock);
        buyButton.onClick.AddListener(Buy);
        arrowLeft.onClick.AddListener(Left);
        arrowRight.onClick.AddListener(Right);
    }

    //FUNCTIONS
    void SetInitCurrentItem()
    {
        ItemInfo aux = GuiManager.GetSelectedItem();
        // IndexOf returns -1 for an item not in the list, which the setter turns into the last
        // index; because Start follows OnEnable, this first assignment already draws the screen.
        currentItem = items.IndexOf(aux);
    }
    void SetSkin()
    {
        // Each item needs at least as many cards as there are slots; slots are hidden first and
        // shown again only for unlocked items.
        for(int i = 0; i < cardSetters.Count; i++)
        {
            cardSetters[i].gameObject.SetActive(false);
            cardSetters[i].card = items[currentItem].cards[i];
        }

        if (items[currentItem].unlocked)
        {
            render.color = Color.white;
            fighterName.text = items[currentItem].itemName;
            unlockPanel.SetActive(false);

            for (int i = 0; i < cardSetters.Count; i++)
            {
                cardSetters[i].gameObject.SetActive(true);
            }

            // Browsing onto an unlocked fighter also selects it.
            items[currentItem].SelectItem();
        }
        else
        {
            render.color = Color.black;
            fighterName.text = "???????";
            unlockPanel.SetActive(true);
            priceText.text = items[currentItem].priceInHardCoins.ToString();

            // The buy button art signals affordability: 50 hard coins against a price of 80 gives
            // the bad sprite.
            buyButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIReferences/" +
                (GuiManager.hardCoins < items[currentItem].priceInHardCoins ?
                "ButtonBad" :
                "ButtonGood"));

            unlockButton.gameObject.SetActive(items[currentItem].canBeUnlockedByVideo);
            or.SetActive(items[currentItem].canBeUnlockedByVideo);
        }

        // One-based position, e.g. index 0 of 5 items shows "1/5".
        order.text = (currentItem + 1) + "/" + items.Count;
    }

    void Left()
    {
        currentItem--;
    }
    void Right()
    {
        currentItem++;
    }

    //COINS
    private bool active = false;
    private void Unlock()
    {
        // With no ad ready nothing changes and the flag stays off.
        if (!Adman.instance.CheckRewardedAdIsReady()) return;

        active = true;
        Adman.instance.ShowRewardedAd();
        AnalyticsManager.instance.SendEvent("VideoReward", "UnlockFighter", string.Empty, -1);
    }

    private void OnUnlock()
    {
        // Adman.OnGetReward is raised for every rewarded ad, so the flag limits the unlock to ads
        // started by this carousel.
        if (!active) return;
        active = false;

        items[currentItem].unlocked = true;
        items[currentItem].SelectItem();
        unlockPanel.SetActive(false);
        for (int i = 0; i < cardSetters.Count; i++)
        {
            cardSetters[i].gameObject.SetActive(true);
        }
        // Redraws through SetSkin so the unlocked state shows.
        NotifyChangeItem();

        GameServicesManager.instance.ReportAchievement("UnlockFirstFighter");
    }

    private void Buy()
    {
        // When the player cannot afford it, opens the hard-coin panel and changes nothing else.
        if (GuiManager.hardCoins < items[currentItem].priceInHardCoins) {
            CoinsPanels.ShowHardCoins();
            return;
        }

        GuiManager.hardCoins -= items[currentItem].priceInHardCoins;
        items[currentItem].unlocked = true;
        items[currentItem].SelectItem();
        unlockPanel.SetActive(false);
        for (int i = 0; i < cardSetters.Count; i++)
        {
            cardSetters[i].gameObject.SetActive(true);
        }
        NotifyChangeItem();

        AnalyticsManager.instance.SendEvent("BoughtFighter", items[currentItem].itemName, string.Empty, -1);
    }
}
