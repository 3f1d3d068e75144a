// Stands in for Unity IAP (UnityEngine.Purchasing) as a billing service that answers unpaid:
// initialising succeeds, and every purchase fails (OnPurchaseFailed, PaymentDeclined) unless a
// test's own call sets UnityPurchasing.pays, when the purchase is confirmed (ProcessPurchase).
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		ProductUnavailable,
		PaymentDeclined
	}

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}

	public class Product
	{
		public ProductDefinition definition;
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public static class UnityPurchasing
	{
		// Set only by a test's own call: while true, a purchase of a configured product is paid.
		public static bool pays;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// Calls OnInitialized at once, inside Initialize, unlike Unity IAP, which answers
			// asynchronously once the store has retrieved its products.
			listener.OnInitialized(new Store(listener, builder.products));
		}

		class Store : IStoreController
		{
			readonly IStoreListener listener;
			readonly List<ProductDefinition> products;

			public Store(IStoreListener listener, List<ProductDefinition> products)
			{
				this.listener = listener;
				this.products = products;
			}

			public void InitiatePurchase(string productId)
			{
				ProductDefinition definition = products.Find(d => d.id == productId);
				Product product = new Product { definition = definition ?? new ProductDefinition { id = productId } };
				if (definition == null)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				}
				else if (!pays)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
				else
				{
					// The result returned here is dropped, so Pending leaves nothing pending in
					// this stub, unlike Unity IAP, which holds such a purchase until it is
					// confirmed.
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				}
			}
		}
	}
}
