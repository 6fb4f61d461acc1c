/*
 * Static route store returning a random way or one by index.
 */
namespace CyreLor
{
    public interface IWays : IStatic
    {
        Way GetRandom();
        Way GetByIndex(int index);
    }
}
