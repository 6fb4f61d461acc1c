/*
 * Coroutine contract for moving from start to target over time.
 */
using System.Collections;
using UnityEngine;

namespace CyreLor
{
    public interface IMover
    {
        IEnumerator Move(Vector3 start, Vector3 target, float time, float delay = 0);
    }
}
