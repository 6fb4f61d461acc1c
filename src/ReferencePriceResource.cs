/*
 * Every operation finds the payer's DataResource by ResourceId in the Resources collection and
 * treats the cost as Amount times count. Pay checks the balance before deducting; Do deducts
 * without checking.
 */
using System;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A price of Amount units of the resource ResourceId, paid from the payer's DataResources.
    /// </summary>
    public class ReferencePriceResource : Reference, IPrice
    {
        #region Properties
        public string ResourceId { get; set; }
        public double Amount { get; set; }
        public string Icon { get; set; }
        public string TextLeft { get; set; }
        public string TextRight { get; set; }
        public Color Color { get; set; }
        #endregion

        #region IPrice
        public string GetIcon(string type, string quality = "")
        {
            return Icon;
        }

        public bool Pay(IPayer payer, Action<bool> callback = null, long count = 1)
        {
            var result = Check(payer, count);
            // With Amount 10 and count 3 the resource is incremented by -30.
            if (result) Resource(payer).Increment(-GetAmount(payer, count));
            // The callback runs on failure too, with false.
            callback?.Invoke(result);
            return result;
        }

        public void Do(IPayer payer, Action<bool> callback = null, long count = 1)
        {
            Resource(payer).Increment(-GetAmount(payer, count));
            callback?.Invoke(true);
        }

        public bool Check(IPayer payer, long count = 1)
        {
            return Resource(payer).Value >= GetAmount(payer, count);
        }

        public string GetAmountString(IPayer payer)
        {
            return GetAmount(payer).ToString();
        }

        public double GetAmount(IPayer payer, long count = 1)
        {
            return Amount * count;
        }

        public long GetMaximumCount(IPayer payer)
        {
            // With a balance of 95 and Amount 10 this gives 9; an Amount of zero or below gives
            // long.MaxValue.
            return Amount > 0 ? (long)(Resource(payer).Value / Amount) : long.MaxValue;
        }
        #endregion

        #region Auxilary
        private DataResource Resource(IPayer payer)
        {
            // Relies on the payer having a Resources collection that contains ResourceId.
            return payer.GetDatas<DataResources>(ReferenceType.Resources).GetItem<DataResource>(ResourceId);
        }
        #endregion
    }
}
