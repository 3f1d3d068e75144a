using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The coin shop's store: it lists the five coin packs and the no-ads item with Unity IAP and adds
/// a pack's coins to the "coin" PlayerPrefs value once the store confirms the purchase.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
	public static Purchaser instance;

	public static string kProductIDConsumable_coin100 = "coin100";
	public static string kProductIDConsumable_coin300 = "coin300";
	public static string kProductIDConsumable_coin1000 = "coin1000";
	public static string kProductIDConsumable_coin2000 = "coin2000";
	public static string kProductIDConsumable_coin5000 = "coin5000";
	public static string kProductIDNonConsumable_noadd = "noadd";

	IStoreController storeController;

	void Start ()
	{
		instance = this;
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(kProductIDConsumable_coin100, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_coin300, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_coin1000, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_coin2000, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_coin5000, ProductType.Consumable);
		builder.AddProduct(kProductIDNonConsumable_noadd, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyConsumable (string productId)
	{
		BuyProductID(productId);
	}

	public void BuyNonConsumable (string productId)
	{
		BuyProductID(productId);
	}

	void BuyProductID (string productId)
	{
		// Until the store has answered Start's initialisation there is nothing to buy from.
		if (storeController != null)
		{
			storeController.InitiatePurchase(productId);
		}
		else
		{
			print("Purchase of " + productId + " failed: the store is not initialised");
		}
	}

	public void OnInitialized (IStoreController controller)
	{
		storeController = controller;
	}

	/// <summary>
	/// Called when the store confirms a purchase. The no-ads item only completes: nothing in the
	/// game reads it.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		string id = e.purchasedProduct.definition.id;
		if (id == kProductIDConsumable_coin100)
		{
			AddCoins(100);
		}
		else if (id == kProductIDConsumable_coin300)
		{
			AddCoins(300);
		}
		else if (id == kProductIDConsumable_coin1000)
		{
			AddCoins(1000);
		}
		else if (id == kProductIDConsumable_coin2000)
		{
			AddCoins(2000);
		}
		else if (id == kProductIDConsumable_coin5000)
		{
			AddCoins(5000);
		}
		return PurchaseProcessingResult.Complete;
	}

	// A failed purchase changes nothing.
	public void OnPurchaseFailed (Product product, PurchaseFailureReason reason)
	{
		print("Purchase of " + product.definition.id + " failed: " + reason);
	}

	void AddCoins (int coins)
	{
		PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + coins);
		PlayerPrefs.Save();
	}
}
