/*
 * Fills one in-app purchase shop tile with its amount label, icon and store price, and starts a
 * purchase of the product named by code when the tile's Button is clicked. The tile is redrawn on
 * enable and again whenever GuiManager raises OnChangeCoins while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using EasyMobile;

public class PurchaseItemShopSetter : MonoBehaviour
{
    [Header("Item Setup")]
    public int amount;
    public Sprite icon;
    public string code;

    [Header("UI References")]
    public Text amountLab;
    public Image iconImg;
    public Text price;

    private void OnEnable()
    {
        SetSkin();
        GuiManager.OnChangeCoins += SetSkin;
    }

    private void OnDisable()
    {
        GuiManager.OnChangeCoins -= SetSkin;
    }

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(BuyAction);
    }

    private void SetSkin()
    {
        amountLab.text = "+" + amount;
        iconImg.sprite = icon;

        // The price comes from the store's localized metadata, looked up by the Name that
        // InAppPurchaseManager returns for code; if no metadata comes back, price keeps its
        // previous text.
        ProductMetadata data = InAppPurchasing.GetProductLocalizedData(InAppPurchaseManager.instance.GetProductById(code).Name);

        if (data != null)
        {
            price.text = data.localizedPriceString;
        }
    }

    private void BuyAction()
    {
        InAppPurchaseManager.instance.Purchase(code);
    }
}
