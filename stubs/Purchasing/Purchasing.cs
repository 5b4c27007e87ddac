// Stand-in for Unity IAP (UnityEngine.Purchasing), answers every purchase unpaid; for running the game without Unity.
using System;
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
        Complete
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    // Store ids of a product, as { id, store } pairs.
    public class IDs : Dictionary<string, string>
    {
    }

    public class ProductDefinition
    {
        public string id;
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
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// The arguments are dropped and no product list is built, so InitiatePurchase below
        /// accepts any id, whereas Unity IAP fails a purchase of a product it was not configured
        /// with.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            return this;
        }
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : class;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    }

    public static class UnityPurchasing
    {
        // Test hook: the next purchase is paid (ProcessPurchase) instead of failing; cleared once used and on Host.Reset.
        public static bool PayNextPurchase;

        static UnityPurchasing()
        {
            Host.OnReset += () => PayNextPurchase = false;
        }

        // Initialises at once: the listener gets a store that answers purchases, and nothing to restore.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            listener.OnInitialized(new Store(listener), new Store(listener));
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;

            public Store(IStoreListener listener)
            {
                this.listener = listener;
            }

            /// <summary>
            /// The listener hears back before this call returns, whereas Unity IAP answers through
            /// the store later.
            /// </summary>
            public void InitiatePurchase(string productId)
            {
                Product product = new Product { definition = new ProductDefinition { id = productId } };
                if (PayNextPurchase)
                {
                    PayNextPurchase = false;
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
                }
            }

            public T GetExtension<T>() where T : class
            {
                return this as T;
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                callback(false);
            }
        }
    }
}
