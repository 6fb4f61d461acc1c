/*
 * Sends analytics events to Amplitude. The SDK is initialised in Start with the serialized key.
 * Purchases become a transaction event that goes through SendEvent, so the base handling runs for
 * it as well.
 */
namespace CyreLor
{
    using System.Collections.Generic;
    using UnityEngine;


    public class AmplitudeAPI : AnalitycsBase
    {
        #region Properties
        public override StaticType StaticType => StaticType.Amplitude;
        #endregion

        #region Fields
        /// <summary>
        /// Serialized, so the value set on the component replaces this initializer.
        /// </summary>
        [SerializeField] string id = "YOUR_AMPLITUDE_API_KEY";
        #endregion

        #region API
        private void Start()
        {
            Amplitude.Instance.Init(id);
        }
        public override void SendEvent(string eventName, Dictionary<string, object> data)
        {
            base.SendEvent(eventName, data);
            Amplitude.Instance.LogEvent(eventName, data);
        }

        public override void SendPurchase(IInAppItem item)
        {
            base.SendPurchase(item);

            var data = new Dictionary<string, object>();
            {
                data["inapp_id"] = item.ID;
                data["currency"] = item.ISO;
                // The localized price is cast to float, so a decimal price may lose precision.
                data["price"] = (float)item.LocalizedPrice;
                data["transaction_id"] = item.TransactionID;
            }

            SendEvent("transaction", data);
        }
        #endregion
    }
}
