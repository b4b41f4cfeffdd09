// Stand-in for Unity IAP, the app store (billing stand-in): it knows the configured products and
// answers every purchase unpaid. Only tests build the store's paid answer, PurchaseEventArgs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseFailureReason { PaymentDeclined }

	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class AppleAppStore { public const string Name = "AppleAppStore"; }

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class IDs : IEnumerable {
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, string store) => ids[store] = id;
		public IEnumerator GetEnumerator() => ids.GetEnumerator();
	}

	public class ConfigurationBuilder {
		internal readonly List<Product> products = new List<Product>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) {
			products.Add(new Product(id));
			return this;
		}
	}

	public class ProductDefinition {
		public string id;
	}

	public class Product {
		public ProductDefinition definition { get; }
		public bool availableToPurchase => true;
		public Product(string id) => definition = new ProductDefinition { id = id };
	}

	public class ProductCollection {
		internal List<Product> all;
		public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct { get; }
		public PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;
	}

	public interface IExtensionProvider { }

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public static class UnityPurchasing {
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
			listener.OnInitialized(new Store { listener = listener, products = new ProductCollection { all = builder.products } }, new Store());
	}

	class Store : IStoreController, IExtensionProvider {
		internal IStoreListener listener;
		public ProductCollection products { get; internal set; }

		/// <summary>Nobody pays here: every purchase fails.</summary>
		public void InitiatePurchase(Product product) {
			Debug.Log("Store: " + product.definition.id + " not paid");
			listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}
}
