/*
 * Contract for a three-stage effect: Begin with free arguments, Apply, then End.
 */
namespace CyreLor
{
    public interface IImpact
    {
        void Begin(params object[] parameters);
        void Apply();
        void End();
    }
}
