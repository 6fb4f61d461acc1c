namespace CyreLor
{
    /// <summary>
    /// A scene object that the network can destroy; Restore brings it back.
    /// </summary>
    public interface ICrashable
    {
        int Id { get; }
        string Name { get; }
        void Death();
        void Restore();
    }
}
