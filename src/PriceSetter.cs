/*
 * On Awake, fills the attached Text with the localized price of the product looked up by productId
 * through InAppPurchaseManager and EasyMobile; when no metadata comes back, the existing text
 * stays.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using EasyMobile;

public class PriceSetter : MonoBehaviour {
    public string productId = "no_ads";
    private Text label;

    private void Awake()
    {
        label = GetComponent<Text>();
        SetText();
    }

    private void SetText()
    {
        ProductMetadata pmd = InAppPurchasing.GetProductLocalizedData(InAppPurchaseManager.instance.GetProductById(productId).Name);
        if (pmd != null)
        {
            label.text = "FOR ONLY " + pmd.localizedPriceString + "\nAND GET";
        }
    }
}
