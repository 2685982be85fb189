using System.Collections.Generic;
using UnityEngine;
using EasyMobile;

/// <summary>
/// The store's products. A completed purchase adds the product's orbs; "no_ads" also saves the
/// "topsecret" flag that stops the offer popup.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour {
	public static InAppPurchaseManager instance;
	public List<Product> products;

	[System.Serializable]
	public class Product {
		public string id;
		public string Name;
		public int hardCoins;
	}

	void Awake () {
		instance = this;
	}

	void OnEnable () {
		InAppPurchasing.PurchaseCompleted += PurchaseCompleted;
	}

	void OnDisable () {
		InAppPurchasing.PurchaseCompleted -= PurchaseCompleted;
	}

	public Product GetProductById (string id) {
		Product productReturned = null;
		foreach (Product p in products) {
			if (p.id == id) {
				productReturned = p;
				break;
			}
		}
		return productReturned;
	}

	public void Purchase (string id) {
		InAppPurchasing.Purchase (GetProductById (id).Name);
	}

	void PurchaseCompleted (IAPProduct product) {
		foreach (Product p in products) {
			if (p.Name != product.Name)
				continue;
			GuiManager.hardCoins += p.hardCoins;
			if (p.id == "no_ads")
				SerializationManager.SaveFile ("topsecret", true);
		}
	}
}
