// Stand-ins for the services the scripts call: Unity Ads (a plain stand-in that answers every
// show at once), Unity IAP (a billing stand-in that declines every purchase unless a test pays
// the next one) and the MotionBlur image effect of Unity's standard assets (a behaviour that is
// only enabled or not). None of them reaches a server.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>The result the next show answers with; it goes back to Finished after the show.</summary>
        public static ShowResult nextResult = ShowResult.Finished;
        public static void Initialize(string gameId) { }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
        }
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public bool availableToPurchase { get; internal set; }
    }

    public class ProductCollection
    {
        internal List<Product> list = new List<Product>();
        public Product WithID(string id) { return list.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; private set; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Answers OnInitialized at once with the products the builder added.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreController controller = new StoreController { listener = listener };
            foreach (ProductDefinition d in builder.products)
                controller.products.list.Add(new Product { definition = d, availableToPurchase = true });
            listener.OnInitialized(controller, controller);
        }
    }

    /// <summary>
    /// The store: every purchase is declined as unpaid, except the one purchase after a test's own
    /// call to PayNextPurchase.
    /// </summary>
    public class StoreController : IStoreController, IExtensionProvider
    {
        static bool nextPaid;
        internal IStoreListener listener;
        public ProductCollection products { get; } = new ProductCollection();

        public static void PayNextPurchase() { nextPaid = true; }

        public void InitiatePurchase(Product product)
        {
            bool paid = nextPaid;
            nextPaid = false;
            if (paid) listener.ProcessPurchase(new PurchaseEventArgs(product));
            else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>A camera effect; only whether it is enabled matters here.</summary>
    public class MotionBlur : MonoBehaviour { }
}
