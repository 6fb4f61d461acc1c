/*
 * Wraps a Unity IAP Product and passes its id, title, price and currency straight through; only
 * the transaction id is held here.
 */
namespace CyreLor
{
    using UnityEngine.Purchasing;

    /// <summary>
    /// A product of the store as the game sees it.
    /// </summary>
    public class InAppItem : IInAppItem
    {
        #region Properties
        public string ID => product.Id;
        public string Title => product.Title;
        public decimal LocalizedPrice => product.Price;
        public string Price => product.PriceString;
        public string ISO => product.Currency;
        /// <summary>
        /// Not taken from the product; stays null until it is assigned.
        /// </summary>
        public string TransactionID { get; set; }
        #endregion

        #region Fields
        private readonly Product product;
        #endregion

        public InAppItem(Product product)
        {
            this.product = product;
        }
    }
}
