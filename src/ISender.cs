using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// Interface to object that can transmit message
    /// </summary>
    public interface ISender
    {
        //!<summary>Description</summary>
        string Description { get; set; }

        //!<summary>Receivers list</summary>
        List<ISubscriber> Subscribers { get; }

        //!<summary>Add subscriber </summary>
        void AddSubscriber(ISubscriber subscriber);

        //!<summary>Delete subscriber</summary>
        void RemoveSubscriber(ISubscriber subscriber);

        //!<summary>Send a message</summary>
        //Lua: ISender.Event(message_type, ...)
        void Event(Message type, params object[] parameters);
    }
}
