namespace CyreLor
{
    /// <summary>
    /// Delivers messages to a static one at a time, in the order they were queued.
    /// </summary>
    public interface IEventsQueue : IStatic
    {
        /// <summary>
        /// Queues the message for the receiver; first puts it ahead of those already waiting.
        /// </summary>
        void AddToQueue(StaticType receiver, Message message, bool first, params object[] parameters);
    }
}
