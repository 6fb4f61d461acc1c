namespace CyreLor
{
    public interface ICrashableContainer : IStatic
    {
        void AddCrashableObject(ICrashable obj);
        /// <summary>
        /// Asks the network to destroy the object; false when the id is not registered.
        /// </summary>
        bool DestroyRequest(int id);
    }
}
