using System;
using UnityEngine.Purchasing;

namespace Assets.Scripts
{
    /// <summary>
    /// Connects the game to the store. Product ids are the names of IapPurchaseType.
    /// </summary>
    public class IapPurchaser : IStoreListener
    {
        public enum IapPurchaseType
        {
            gold100,
            gold50,
            gold25,
            gold10,
            gold5,
            gold2,
            gold1,
            spellbook2
        }

        /// <summary>
        /// Set when the store reports it is initialized; null until then.
        /// </summary>
        public static IStoreController StoreController = null;

        public static Boolean IsInitialized()
        {
            return StoreController != null;
        }

        /// <summary>
        /// Asks the store for one product per IapPurchaseType.
        /// </summary>
        public static void Initialize()
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            foreach (IapPurchaseType iap in Enum.GetValues(typeof(IapPurchaseType)))
            {
                builder.AddProduct(iap.ToString(), ProductType.Consumable);
            }

            UnityPurchasing.Initialize(new IapPurchaser(), builder);
        }

        public void OnInitialized(IStoreController controller)
        {
            StoreController = controller;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            DebugLogger.Log("Store is not available: " + error);
        }
    }
}
