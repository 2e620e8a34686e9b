// Stand-in for Unity IAP (UnityEngine.Purchasing): the store initialises with the products it was given
// (title = product id, price string "US$ " + product id) and answers every purchase as not paid, unless a
// test has called UnityPurchasing.PayNextPurchase(productId) for that product; UnityPurchasing.FailNextInitialize()
// makes the next setup fail. Answers come before the call returns.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Unity IAP's ProductType also has Subscription, and its PurchaseProcessingResult also has
	/// Pending; this stub defines only these values.
	/// </summary>
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

	public interface IPurchasingModule { }
	public interface IExtensionProvider { }

	/// <summary>
	/// Unity IAP's IStoreController also offers calls such as ConfirmPendingPurchase and
	/// FetchAdditionalProducts; this stub has only products and InitiatePurchase.
	/// </summary>
	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	// The stand-in store knows products by their product id, so the stores' own ids are not kept.
	public class IDs
	{
		public void Add(string id, params string[] stores) { }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		private ConfigurationBuilder() { }

		/// <summary>
		/// The given modules are ignored here, unlike Unity IAP, where they set up the stores.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		/// <summary>
		/// storeIDs is ignored, unlike Unity IAP, which maps the product to each store's own id.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		internal ProductType type;
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; internal set; }
		public string localizedTitle { get; internal set; }
		public string localizedDescription { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		public string transactionID { get; internal set; }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public static class UnityPurchasing
	{
		private static readonly List<string> toPay = new List<string>();
		private static bool failNextInitialize;
		private static int transactions;

		// Test hook: the next purchase of this product is paid (once per call).
		public static void PayNextPurchase(string productId) { toPay.Add(productId); }

		// Test hook: the next Initialize answers OnInitializeFailed.
		public static void FailNextInitialize() { failNextInitialize = true; }

		internal static void ResetStandIn() { toPay.Clear(); failNextInitialize = false; transactions = 0; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (failNextInitialize)
			{
				failNextInitialize = false;
				Debug.Log("[Unity IAP] store setup failed");
				SdkAnswer.Run(() => listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable));
				return;
			}
			Controller controller = new Controller(listener);
			foreach (ProductDefinition d in builder.products)
			{
				ProductMetadata m = new ProductMetadata { localizedTitle = d.id, localizedPriceString = "US$ " + d.id, localizedDescription = string.Empty };
				controller.products.all.Add(new Product { definition = d, metadata = m });
			}
			SdkAnswer.Run(() => listener.OnInitialized(controller, controller));
		}

		private class Controller : IStoreController, IExtensionProvider
		{
			private readonly IStoreListener listener;
			public ProductCollection products { get; } = new ProductCollection();
			internal Controller(IStoreListener listener) { this.listener = listener; }

			public void InitiatePurchase(string productId)
			{
				Product p = products.WithID(productId);
				if (p == null) { SdkAnswer.Run(() => listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable)); return; }
				if (!toPay.Remove(productId))
				{
					Debug.Log("[Unity IAP] purchase of " + productId + " not paid");
					SdkAnswer.Run(() => listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined));
					return;
				}
				p.transactionID = "transaction-" + (++transactions);
				Debug.Log("[Unity IAP] purchase of " + productId + " paid (" + p.transactionID + ")");
				SdkAnswer.Run(() => listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p }));
			}
		}
	}
}
