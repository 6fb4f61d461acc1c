/*
 * Analytics service contract: sends named events with their data, and purchased items.
 */
namespace CyreLor
{
    using System.Collections.Generic;

    public interface IAnalitycs : IStatic
    {
        void SendEvent(string eventName, Dictionary<string, object> data);
        void SendPurchase(IInAppItem item);
    }
}
