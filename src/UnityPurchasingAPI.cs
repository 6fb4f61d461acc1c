/*
 * In-app purchase service. On ProfileLoaded it initializes the store with every id of the
 * Purchases data and keeps the returned products in a dictionary keyed by id. BuyPurchase hands an
 * id to the store; on success, OnPurchased increments the matching DataPurchase, records the
 * transaction id on the cached item and reports it to analytics. RestoreTransactions only logs how
 * many purchases were restored. Start subscribes to ProfileCommon and UI so their messages reach
 * Reaction, and OnDestroy removes both subscriptions.
 */
namespace CyreLor
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.Purchasing;

    /// <summary>
    /// In-app purchases (StaticType.InApp): after ProfileLoaded asks the store for the products of
    /// the Purchases data; a bought product adds to its DataPurchase and goes to analytics.
    /// RestoreTransactions comes through UI from the settings window.
    /// </summary>
    public class UnityPurchasingAPI : StaticBehaviour, IInAppListener
    {
        #region Properties
        public override StaticType StaticType => StaticType.InApp;
        /// <summary>
        /// This turns true once ProfileLoaded has filled the dictionary, even if the store returned
        /// no products.
        /// </summary>
        public bool IsInited => products != null;
        #endregion

        #region Fields
        private Dictionary<string, InAppItem> products;
        #endregion

        #region API
        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            if (message == Message.ProfileLoaded)
            {
                var ids = ReferenceType.Purchases.GetDatas<DataPurchases>().Items.Select(p => p.Id);
                // Each ProfileLoaded replaces the dictionary; ToDictionary throws
                // ArgumentException if the store returns the same id twice.
                products = Store.Initialize(ids).ToDictionary(p => p.Id, p => new InAppItem(p));
            }
            else if (message == Message.RestoreTransactions)
            {
                Store.RestoreTransactions(count => Debug.LogFormat("Purchases restored: {0}", count));
            }
        }
        public void BuyPurchase(string id)
        {
            // A failure is only logged with its reason; nothing is counted or retried.
            Store.Purchase(id, OnPurchased, (productId, reason) => Debug.LogWarningFormat("Purchase '{0}' failed: {1}", productId, reason));
        }
        public IInAppItem GetProductById(string id)
        {
            InAppItem item;
            // Null comes back before ProfileLoaded and for an id the store did not return.
            return products != null && products.TryGetValue(id, out item) ? item : null;
        }
        #endregion

        #region Auxilary
        private void Start()
        {
            this.AddSubscriber(StaticType.ProfileCommon);
            this.AddSubscriber(StaticType.UI);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.RemoveSubscriber(StaticType.ProfileCommon);
            this.RemoveSubscriber(StaticType.UI);
        }
        private void OnPurchased(Product product)
        {
            // The product must be one that Store.Initialize returned: before ProfileLoaded the
            // dictionary is null, and for an unknown id the indexer below throws
            // KeyNotFoundException.
            product.Id.GetData<DataPurchase>(ReferenceType.Purchases).Increment();
            var item = products[product.Id];
            // The transaction id is kept on the cached item, so the analytics event and later
            // lookups carry the latest transaction.
            item.TransactionID = product.TransactionId;
            StaticType.Analitycs.Instance<IAnalitycs>().SendPurchase(item);
        }
        #endregion
    }
}
