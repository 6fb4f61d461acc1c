/*
 * Runs coroutines on this component, keyed by any sender object, so each sender has at most one
 * tracked coroutine. Starting a new one for a sender stops the one stored before it.
 * StopStaticCoroutine stops the stored one if there is one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public class Coroutines : StaticBehaviour, ICoroutines
    {
        Dictionary<object, Coroutine> coroutines;

        public override StaticType StaticType
        {
            get
            {
                return StaticType.Coroutines;
            }
        }

        public void StopStaticCoroutine(object sender)
        {
            Coroutine coroutine = null;
            if (coroutines != null && coroutines.TryGetValue(sender, out coroutine))
            {
                StopCoroutine(coroutine);
            }
        }

        public void StartStaticCoroutine(object sender, IEnumerator method)
        {
            if (coroutines == null)
            {
                coroutines = new Dictionary<object, Coroutine>();
            }

            Coroutine coroutine = null;
            if (coroutines.TryGetValue(sender, out coroutine))
            {
                if (coroutine !=null )
                    StopCoroutine(coroutine);
            }

            // The entry stays in the dictionary after the coroutine stops or finishes. The next
            // start for the same key replaces it.
            coroutines[sender] = StartCoroutine(method);
        }
    }
}
