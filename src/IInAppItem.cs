/*
 * Contract for an in-app product: id, title, price as a decimal and as text, an ISO string, and a
 * settable transaction id.
 */
namespace CyreLor
{
    public interface IInAppItem
    {
        string ID { get; }
        string Title { get; }
        decimal LocalizedPrice { get; }
        string Price { get; }
        string ISO { get; }
        string TransactionID { get; set; }
    }
}
