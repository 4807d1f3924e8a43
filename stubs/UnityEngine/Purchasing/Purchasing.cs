// Stand-in for Unity IAP, the store's billing. Initialize hands the listener a controller with the
// builder's products, all available to purchase. Every purchase answers unpaid (OnPurchaseFailed)
// unless a test's own call to StoreController.ApproveNextPurchase lets the next one through to
// ProcessPurchase. RestoreTransactions answers false.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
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
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public enum ProductType { Consumable }

    public enum PurchaseProcessingResult { Complete }

    public enum InitializationFailureReason { }

    public enum PurchaseFailureReason { PaymentDeclined }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    // Store-specific ids of a product, by store name.
    public class IDs : IEnumerable
    {
        internal Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) byStore[store] = id;
        }

        public IEnumerator GetEnumerator() => byStore.GetEnumerator();
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // Keeps only the Google Play id. Unity IAP uses the id of whichever store is active.
            string storeId = storeIDs.byStore.TryGetValue(GooglePlay.Name, out string googleId) ? googleId : id;
            products.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = storeId }, availableToPurchase = true });
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal List<Product> all;

        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new StoreController { listener = listener, products = new ProductCollection { all = builder.products } };
            // Calls OnInitialized at once, inside Initialize; Unity IAP reports initialization
            // later, asynchronously.
            listener.OnInitialized(controller, controller);
        }
    }

    public class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
    {
        static bool approveNext;
        internal IStoreListener listener;

        public ProductCollection products { get; internal set; }

        // For tests only: the next purchase is paid.
        public static void ApproveNextPurchase() => approveNext = true;

        public void InitiatePurchase(Product product)
        {
            if (!approveNext)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            approveNext = false;
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        public void RestoreTransactions(Action<bool> callback) => callback(false);
    }
}
