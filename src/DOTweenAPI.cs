/*
 * Tween backend for scale and position. Each tween first snaps the transform to start and builds
 * an id through the base To call. The delay and completion callback are then attached to that id.
 */
namespace CyreLor
{
    using System;
    using DG.Tweening;
    using DG.Tweening.Core;
    using UnityEngine;

    public class DOTweenAPI : TweenAnimationBase
    {
        #region Properties

        public override StaticType StaticType => StaticType.DOTween;
        #endregion


        #region API
        /// <summary>
        /// Only Scale and Position are handled; any other parameter starts no tween and never
        /// invokes onEndCallback.
        /// </summary>
        public override void Tween(Transform transform, Action onEndCallback, TweenParameter parameter, Vector3 start, Vector3 target, float time, float delay, TweenMode mode, int cycles)
        {
            switch (parameter)
            {
                case TweenParameter.Scale:
                    {
                        // Setting the start value first means the tween runs from start even when
                        // the transform was elsewhere, including during the delay.
                        transform.localScale = start;
                        string id = To(() => { return transform.localScale; }, x => { transform.localScale = x; }, target, time);
                        SetDelay(id, delay);
                        OnComplete(id, onEndCallback);
                    }
                    break;
                case TweenParameter.Position:
                    {
                        // The position is local, so it is relative to the transform's parent.
                        transform.localPosition = start;
                        string id = To(() => { return transform.localPosition; }, x => { transform.localPosition = x; }, target, time);

                        SetDelay(id, delay);
                        OnComplete(id, onEndCallback);
                    }
                    break;
            }
        }
        #endregion
        #region Auxilary
        private long count;
        #endregion
    }
}
