// Stand-in for Unity's purchasing service (UnityEngine.Purchasing), a billing service: a plain
// stand-in, not a rebuild. It keeps the products it was given, each at one plain price, and answers
// every purchase unpaid; only a test's own call may set PaysPurchases.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
    }

    public enum ProductType
    {
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedPriceString = "$0.99";
        public decimal localizedPrice = 0.99m;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public bool availableToPurchase = true;

        public Product(string id)
        {
            definition = new ProductDefinition { id = id, storeSpecificId = id };
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public class ProductCollection
    {
        internal readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

        public Product WithID(string id)
        {
            return byId.TryGetValue(id, out var product) ? product : null;
        }
    }

    public interface IPurchasingModule
    {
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
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule module)
        {
            // The module is ignored.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The type is ignored, and each product gets the fixed metadata and stays available,
            // where Unity fills these from the store.
            products.byId[id] = new Product(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Off: every purchase is answered unpaid. Only a test's own call may turn it on.
        public static bool PaysPurchases { get; set; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Initialization succeeds at once, inside this call; Unity's finishes later and can
            // fail.
            var store = new Store(listener, builder.products);
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener;

            public Store(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                if (PaysPurchases)
                {
                    // The purchase is answered within this call, with no store dialog.
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }
    }
}
