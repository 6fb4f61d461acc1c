/*
 * An IMover that can also Draw a path from start to target.
 */
using System.Collections;
using UnityEngine;

namespace CyreLor
{
    public interface IDrawer : IMover
    {
        IEnumerator Draw(Vector3 start, Vector3 target, float time, float delay = 0);
    }
}
