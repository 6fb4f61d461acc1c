namespace CyreLor
{
    /// <summary>
    /// A service that builds objects from the prefabs registered with it.
    /// </summary>
    public interface IFactory : IStatic
    {
    }
}
