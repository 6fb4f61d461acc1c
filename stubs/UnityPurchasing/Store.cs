// Stand-in for the in-app store (Unity IAP and the platform store behind it): it offers the asked products
// found in its catalog (Resources/StoreCatalog.txt, one "id|title|price|currency" a line), answers
// every purchase unpaid (the payment is declined) and restores nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public class Product
    {
        public string Id, Title, Currency, TransactionId;
        public decimal Price;
        public string PriceString => Price.ToString(CultureInfo.InvariantCulture) + " " + Currency;
    }

    public static class Store
    {
        public static List<Product> Initialize(IEnumerable<string> productIds)
        {
            var path = Path.Combine(EngineHost.ResourcesPath, "StoreCatalog.txt");
            var catalog = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('|')).Where(f => f.Length == 4) : Enumerable.Empty<string[]>();
            return catalog.Where(f => productIds.Contains(f[0])).Select(f => new Product
                { Id = f[0], Title = f[1], Price = decimal.Parse(f[2], CultureInfo.InvariantCulture), Currency = f[3] }).ToList();
        }
        public static void Purchase(string productId, Action<Product> onPurchased, Action<string, string> onFailed)
        {
            Debug.LogFormat("Store: purchase '{0}' declined", productId);
            onFailed?.Invoke(productId, "PaymentDeclined");
        }
        public static void RestoreTransactions(Action<int> onRestored) => onRestored?.Invoke(0);
    }
}
