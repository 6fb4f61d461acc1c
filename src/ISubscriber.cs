namespace CyreLor
{
    /// <summary>
    /// Interface to object that can receive a message
    /// </summary>
    public interface ISubscriber
    {
        //!<summary>Описание</summary>
        string Description { get; set; }

        //!<summary>Receive a message</summary>
        //Lua: ISubscriber.Reaction = function(this, message_type, ...)
        //Note: Lua metatable __index is used to make this call for all inherites
        void Reaction(Message message, params object[] parameters);
    }
}
