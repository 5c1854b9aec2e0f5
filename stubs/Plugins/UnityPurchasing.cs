// Stand-in for Unity IAP (UnityEngine.Purchasing, UnityEngine.Purchasing.Security) and its generated
// GooglePlayTangle / AppleTangle: NOT the real billing plug-in, only the members IAPPruchasing calls.
// The store answers UNPAID; only a test's own call (StoreStandIn.Paid = true) makes it pay.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum PurchaseProcessingResult { Complete }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
        public ProductDefinition(string id, ProductType type) { this.id = id; storeSpecificId = id; this.type = type; }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public string receipt { get; internal set; }
        public Product(ProductDefinition definition, string receipt) { this.definition = definition; this.receipt = receipt; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }
    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StoreStandIn(listener);
            foreach (var d in builder.products) store.products[d.id] = new Product(d, null);
            // In this stub OnInitialized runs before Initialize returns and OnInitializeFailed is
            // never raised, whereas Unity IAP reports either one later, once the store answers.
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The stand-in store (not part of Unity IAP). Paid is set only by a test's own call.</summary>
    public class StoreStandIn : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public static bool Paid;
        static readonly Dictionary<string, string> issued = new Dictionary<string, string>(); // receipt -> product id
        internal readonly Dictionary<string, Product> products = new Dictionary<string, Product>();
        readonly IStoreListener listener;
        internal StoreStandIn(IStoreListener listener) { this.listener = listener; }

        public void InitiatePurchase(string productId)
        {
            Product product = products[productId];
            if (!Paid)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"ProductID\":\"" + productId + "\"}";
            lock (issued) issued[product.receipt] = productId;
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        internal static string IssuedProduct(string receipt)
        {
            lock (issued) return receipt != null && issued.TryGetValue(receipt, out string id) ? id : null;
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
        /// <summary>
        /// In this stub the callback is dropped, so deferred purchases are never reported; Unity
        /// calls it when an Ask to Buy purchase is deferred.
        /// </summary>
        public void RegisterPurchaseDeferredListener(Action<Product> callback) { }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
    }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public class CrossPlatformValidator
    {
        /// <summary>
        /// All three arguments are ignored here, while Unity's validator uses the keys and bundle
        /// id to check each receipt's signature and app.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        // Accepts only receipts the stand-in store issued in this process.
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            string id = StoreStandIn.IssuedProduct(unityIAPReceipt);
            if (id == null) throw new IAPSecurityException("Receipt not issued by this store");
            return new IPurchaseReceipt[] { new Receipt(id) };
        }

        class Receipt : IPurchaseReceipt
        {
            public string productID { get; private set; }
            public Receipt(string id) { productID = id; }
        }
    }

    // Generated key data in the real plug-in; no key is made here.
    public class GooglePlayTangle
    {
        public static byte[] Data() { return new byte[0]; }
    }

    public class AppleTangle
    {
        public static byte[] Data() { return new byte[0]; }
    }
}
