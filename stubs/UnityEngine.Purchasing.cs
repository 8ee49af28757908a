// Stand-in for Unity IAP (UnityEngine.Purchasing), the phone's store: only the members that the game
// calls. The store prices the products it is asked for from store-catalog.txt beside the program,
// offers none that it has no price for, cannot be reached without a network and sells nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller);
        void OnInitializeFailed(InitializationFailureReason error);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
    }

    public class ProductDefinition
    {
        public String id;
    }

    public class ProductMetadata
    {
        public String localizedPriceString;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
    }

    public class ProductCollection
    {
        public Product[] all;
    }

    /// <summary>
    /// The platform's store: its catalog of prices, one "id price" line a product.
    /// </summary>
    public class StandardPurchasingModule
    {
        internal Dictionary<String, String> Prices;

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule
            {
                Prices = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "store-catalog.txt"))
                    .Select(line => line.Split(' ', 2)).ToDictionary(parts => parts[0], parts => parts[1])
            };
        }
    }

    public class ConfigurationBuilder
    {
        internal StandardPurchasingModule Module;
        internal List<String> ProductIds = new List<String>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder { Module = module };
        }

        public ConfigurationBuilder AddProduct(String id, ProductType type)
        {
            ProductIds.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        private class StoreController : IStoreController
        {
            public ProductCollection products { get; set; }
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }

            Product[] offered = builder.ProductIds.Where(id => builder.Module.Prices.ContainsKey(id))
                .Select(id => new Product
                {
                    definition = new ProductDefinition { id = id },
                    metadata = new ProductMetadata { localizedPriceString = builder.Module.Prices[id] }
                }).ToArray();

            if (offered.Length == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }

            listener.OnInitialized(new StoreController { products = new ProductCollection { all = offered } });
        }
    }
}
