// Stand-in for Unity IAP (UnityEngine.Purchasing and .Extension), billing always unpaid:
// initialisation succeeds with the configured products, every InitiatePurchase fails back to
// OnPurchaseFailed, and a restore finds nothing. Only a test's own call to the listener's
// ProcessPurchase delivers a purchase (the public constructors below let a test build its
// PurchaseEventArgs).
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule
	{
	}
}

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Unity also has Subscription; only these two product types exist here.
	/// </summary>
	public enum ProductType { Consumable, NonConsumable }

	/// <summary>
	/// Unity also has Pending, for a purchase the game confirms later; only Complete exists here.
	/// </summary>
	public enum PurchaseProcessingResult { Complete }

	/// <summary>
	/// Unity has several more failure reasons; every failure here is PurchasingUnavailable.
	/// </summary>
	public enum PurchaseFailureReason { PurchasingUnavailable }

	// The stand-in never fails to initialise.
	public enum InitializationFailureReason { }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = id;
			this.type = type;
		}
	}

	public class ProductMetadata
	{
		public string localizedTitle { get; private set; }

		public ProductMetadata(string localizedTitle)
		{
			this.localizedTitle = localizedTitle;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }

		public Product(ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
			// Always true here, whereas in Unity it reflects what the store reports for the
			// product.
			this.availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();

		public Product WithID(string id)
		{
			return all.Find(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> products = new List<ProductDefinition>();

		/// <summary>
		/// The modules are ignored here, while Unity picks the store from them.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// Product ids InitiatePurchase was asked for, in call order (each failed unpaid).
		public static List<string> purchases = new List<string>();

		// Products are titled by their id; the stand-in answers at once.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			UnpaidStore store = new UnpaidStore();
			store.listener = listener;
			foreach (ProductDefinition d in builder.products) {
				store.products.all.Add(new Product(d, new ProductMetadata(d.id)));
			}
			Debug.Log("UnityPurchasing.Initialize: " + store.products.all.Count + " products");
			listener.OnInitialized(store, store);
		}
	}

	class UnpaidStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		internal IStoreListener listener;
		public ProductCollection products { get; } = new ProductCollection();

		public void InitiatePurchase(Product product)
		{
			Debug.Log("UnityPurchasing.InitiatePurchase " + product.definition.id + ": unpaid");
			UnityPurchasing.purchases.Add(product.definition.id);
			listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
		}

		public T GetExtension<T>()
		{
			return (T)(object)this;
		}

		public void RestoreTransactions(Action<bool> callback)
		{
			Debug.Log("IAppleExtensions.RestoreTransactions: nothing to restore");
			callback(true);
		}
	}
}
