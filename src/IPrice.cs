using System;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Interface to PriceData
    /// </summary>
    public interface IPrice
    {
        /// <summary>
        /// Price description with display texts, icon and the resource it charges.
        /// </summary>
        string Id { get; }
        string TextRight { get; }
        string TextLeft { get; }
        string Icon { get; }
        string ResourceId { get; }
        Color Color { get; }

        //Transform icon value, specified for the type and quality
        string GetIcon(string type, string quality = "");

        //Input: IPayer item the check matches
        //Return true if price pays or false on fails
        bool Pay(IPayer payer, Action<bool> callback = null, long count = 1);

        //Using without asserting having enough money
        void Do(IPayer payer, Action<bool> callback = null, long count = 1);

        /// <summary>
        /// True when the payer can afford count units.
        /// </summary>
        bool Check(IPayer payer, long count = 1);
        string GetAmountString(IPayer payer);
        /// <summary>
        /// Total for count units as double.
        /// </summary>
        double GetAmount(IPayer payer, long count = 1);
        /// <summary>
        /// How many units the payer can afford.
        /// </summary>
        long GetMaximumCount(IPayer payer);
    }
}
