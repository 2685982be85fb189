/*
 * Draws one shop offer from the ShopItemManager on the same GameObject: the card's icon, type,
 * level, progress toward its required amount, and the current single-copy price. It redraws on
 * enable, once half a second after Start, and whenever the manager raises OnChangeProperties; a
 * click redraws and then hands the manager to BuyPopUpSetter.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemSetter : MonoBehaviour
{
    private ShopItemManager shopItem;

    [Header("UI References")]
    public Image icon;
    public Text cardName;
    public Text level;
    public Text amount;
    public Image bar;
    public Text price;
    public Button button;

    private void Awake()
    {
        shopItem = GetComponent<ShopItemManager>();

        button.onClick.AddListener(ButtonAction);
    }

    private void Start()
    {
        Invoke("SetSkin", 0.5f);
    }

    private void OnEnable()
    {
        SetSkin();

        shopItem.OnChangeProperties += SetSkin;
    }

    private void OnDisable()
    {
        shopItem.OnChangeProperties -= SetSkin;
    }

    private void SetSkin()
    {
        CardInfo card = GuiManager.GetCardById(shopItem.cardId);

        // Nothing is drawn while the offer has no card that GuiManager can find.
        if (card == null) return;

        icon.sprite = card.icon;
        cardName.text = card.cardType.ToString();
        level.text = card.level.ToString();
        amount.text = card.amount + "/" + card.GetRequiredAmount();
        // The fill is the ratio of owned to required copies, so 3 of 10 gives 0.3; Unity clamps
        // fillAmount to 0–1, so a value above 1 shows a full bar.
        bar.fillAmount = (float)card.amount / (float)card.GetRequiredAmount();
        price.text = shopItem.GetCurrentPriceForOneCard().ToString();
    }

    private void ButtonAction()
    {
        SetSkin();

        BuyPopUpSetter.NotifyOpenPopUp(shopItem);
    }
}
