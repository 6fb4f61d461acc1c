using UnityEngine;

namespace CyreLor
{
    public interface ICursorController : IStatic
    {
        void EnableCursor(bool enable);
    }
}
