/*
 * Static rank lookup: the current rank, a rank by index, or a rank by experience; an int argument
 * binds to the index overload, so pass a double such as 1500.0 to look up by experience.
 */
namespace CyreLor
{
    public interface IRankSystem : IStatic
    {
        IRank Current { get; }

        IRank GetRank(int index);
        IRank GetRank(double expa);
    }
}
