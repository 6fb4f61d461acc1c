/*
 * Static tutorial state reporting whether it is complete.
 */
namespace CyreLor
{
    public interface ITutorial : IStatic
    {
        bool IsComplete { get; }
    }
}
