/*
 * Message-receiving object with a settable integer id that reacts when a player uses it.
 */
namespace CyreLor
{
    public interface IInteractiveReactor : ISubscriber
    {
        int ID { get; set; }
        string Name { get; }

        void Use(int playerId);
    }
}
