/*
 * Static registry of interactive objects and reactors; UsedReactor takes an integer reactor id,
 * the kind of value IInteractiveReactor.ID holds, together with the using player's id.
 */
namespace CyreLor
{
    public interface IInteractiveContainer : IStatic
    {
        void UsedReactor(int id, int playerId);
        void AddReactor(IInteractiveReactor reactor);
        void RemoveReactor(IInteractiveReactor reactor);
        void AddInteractive(IInteractiveBehaviour interactive);
        void RemoveInteractive(IInteractiveBehaviour interactive);
    }
}
