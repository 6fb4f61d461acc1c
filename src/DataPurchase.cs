using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// How many times an in-app product was bought.
    /// </summary>
    public class DataPurchase : Data
    {
        public long Count { get; private set; }
        /// <summary>
        /// The store's price text of the product.
        /// </summary>
        public string FullPrice => StaticType.InApp.Instance<IInAppListener>().GetProductById(Id)?.Price;

        public void Increment(long count = 1)
        {
            Count += count;
            Send();
        }

        public override long GetDependence()
        {
            return Count;
        }

        public DataPurchase(string id, IReference reference) : base(id, reference) { }
        public DataPurchase(Dictionary<string, object> data) : base(data) { }
    }
}
