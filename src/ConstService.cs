using DG.Tweening;

namespace CyreLor
{
    /// <summary>
    /// Holds a running tween that ExtensionMethods.Kill stops.
    /// </summary>
    public class ConstService
    {
        public Tween Value { get; set; }
    }
}
