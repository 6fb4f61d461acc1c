/*
 * Static tween service that exposes DOTween-style calls through string handles: To and the DO
 * methods start a tween and return a string, the same kind of id that sequences, ease, delay,
 * callbacks, time scale and Kill take back. Callers keep that string to configure or stop a tween
 * later; Tween and Stop instead key by transform.
 */
using System.Collections.Generic;
using UnityEngine;
using CyreLor;

namespace CyreLor
{
    public interface ITweenAnimation : IStatic
    {
        /// <summary>
        /// Sets up a whole tween in one call, keyed by the transform, from start and target vectors
        /// with time, delay, mode and cycle count; Stop takes the same transform to halt it.
        /// </summary>
        void Tween(Transform transform, System.Action onEndCallback, TweenParameter parameter, Vector3 start, Vector3 target, float time, float delay, TweenMode mode, int cycles);
        void Stop(Transform transform);

        //From DOTween
        string To(CyreLorGetter<double> getter, System.Action<double> setter, double endValue, float duration);
        string To(CyreLorGetter<float> getter, System.Action<float> setter, float endValue, float duration);
        string To(CyreLorGetter<string> getter, System.Action<string> setter, string endValue, float duration);
        string To(CyreLorGetter<Vector2> getter, System.Action<Vector2> setter, Vector2 endValue, float duration);
        string To(CyreLorGetter<Vector3> getter, System.Action<Vector3> setter, Vector3 endValue, float duration);
        string To(CyreLorGetter<Vector4> getter, System.Action<Vector4> setter, Vector4 endValue, float duration);
        /// <summary>
        /// The Quaternion overload takes its end value as a Vector3, unlike every other To
        /// overload, whose end value matches the getter type.
        /// </summary>
        string To(CyreLorGetter<Quaternion> getter, System.Action<Quaternion> setter, Vector3 endValue, float duration);
        string To(CyreLorGetter<Rect> getter, System.Action<Rect> setter, Rect endValue, float duration);
        string To(CyreLorGetter<RectOffset> getter, System.Action<RectOffset> setter, RectOffset endValue, float duration);
        string To(CyreLorGetter<int> getter, System.Action<int> setter, int endValue, float duration);
        string To(CyreLorGetter<Color> getter, System.Action<Color> setter, Color endValue, float duration);
        string To(CyreLorGetter<uint> getter, System.Action<uint> setter, uint endValue, float duration);

        /// <summary>
        /// snapping defaults to false; the X, Y and Z variants move along a single local axis with
        /// a float end value.
        /// </summary>
        string DOLocalMove(Transform target, Vector3 endValue, float duration, bool snapping = false);
        string DOLocalMoveX(Transform target, float endValue, float duration, bool snapping = false);
        string DOLocalMoveY(Transform target, float endValue, float duration, bool snapping = false);
        string DOLocalMoveZ(Transform target, float endValue, float duration, bool snapping = false);

        string DOScale(Transform target, Vector3 endValue, float duration);
        string DOScaleX(Transform target, float endValue, float duration);
        string DOScaleY(Transform target, float endValue, float duration);
        string DOScaleZ(Transform target, float endValue, float duration);

        string DORotate(Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast);

        //From DOTween: Creating sequences
        string CreateSequence(List<string> tweens = null, int loops = -1);
        /// <summary>
        /// Both sequence builders default tweens to null and loops to -1, so they can be called
        /// with no arguments; AppendInterval then extends a sequence by its id.
        /// </summary>
        string CreateSequenceComplex(List<string> tweens = null, int loops = -1);

        void AppendInterval(string sequenceID, float time);
        void SetEase(string id, Ease ease);
        void SetDelay(string id, float delay);
        void OnComplete(string id, System.Action action);
        void OnStart(string id, System.Action action);

        /// <summary>
        /// SetTimeScale targets one id, while GlobalTimeScale takes no id.
        /// </summary>
        void SetTimeScale(string id, float val);
        void Kill(string id);
        void GlobalTimeScale(float val);
    }
}
