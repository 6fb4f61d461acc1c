/*
 * Static tip source returning a tip entity or tip text.
 */
namespace CyreLor
{
    public interface ITips : IStatic
    {
        ITipEntity GetTip();
        string GetTipText();
    }
}
