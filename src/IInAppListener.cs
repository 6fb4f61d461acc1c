/*
 * Static in-app purchase service: reports initialisation, starts purchases and looks up products
 * by id.
 */
namespace CyreLor
{
    public interface IInAppListener : IStatic
    {
        bool IsInited { get; }
        void BuyPurchase(string id);
        IInAppItem GetProductById(string id);
    }
}
