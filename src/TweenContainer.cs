/*
 * Forwards sequence and tween calls to an ITweenAnimation instance that Start looks up by a
 * configurable StaticType. This lets the component register as TweenContainer while another
 * service does the work. Calls made before Start has run find no controller yet. Sequence ids and
 * loop counts pass through unchanged, with -1 as the default loop count in both create methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CyreLor
{
    public class TweenContainer : TweenAnimationBase
    {
        /// <summary>
        /// Selects which registered tween service receives the calls; the default is
        /// TweenAnimation.
        /// </summary>
        [SerializeField]
        private StaticType tweenType = StaticType.TweenAnimation;

        private ITweenAnimation tweenController;

        public override StaticType StaticType => StaticType.TweenContainer;

        void Start()
        {
            
            tweenController = ExtensionsBase.Instance<ITweenAnimation>(tweenType); 
        }
        
        public override void AppendInterval(string sequenceID, float time)
        {
            tweenController.AppendInterval(sequenceID, time);
        }

        public override string CreateSequence(List<string> tweens = null, int loops = -1)
        {
            return tweenController.CreateSequence(tweens, loops);
        }

        public override string CreateSequenceComplex(List<string> tweens = null, int loops = -1)
        {
            return tweenController.CreateSequenceComplex(tweens, loops);
        }

        public override void Tween(Transform transform, 
            Action onEndCallback,
            TweenParameter parameter,
            Vector3 start, 
            Vector3 target, 
            float time, 
            float delay, 
            TweenMode mode,
            int cycles)
        {
            tweenController.Tween(transform, onEndCallback, parameter, start, target, time, delay, mode, cycles);
        }
    }
}
