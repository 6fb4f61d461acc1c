using System.Collections;

namespace CyreLor
{
    /// <summary>
    /// Runs coroutines for objects that are not behaviours, at most one per sender.
    /// </summary>
    public interface ICoroutines : IStatic
    {
        void StartStaticCoroutine(object sender, IEnumerator method);
    }
}
