/*
 * Wraps DOTween behind string ids so callers never hold Tween objects. Each creator builds a tween
 * and stores it through Add, then returns the id that the setters resolve with Find. The table and
 * counter are static, so an id made through one subclass instance works on any other. Sequences
 * take their member tweens out of the table, so afterwards only the sequence id resolves.
 * Subclasses supply Tween; everything id-based is shared.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// ITweenAnimation on DOTween: every tween or sequence is kept under a string id that the
    /// setters (SetEase, SetDelay, OnComplete...) take. Ids are shared by every tween service, and
    /// an id is forgotten when its tween is killed or completes.
    /// </summary>
    public abstract class TweenAnimationBase : StaticBehaviour, ITweenAnimation
    {
        #region Fields
        /// <summary>
        /// Entries leave this table only through Kill, Take or the OnComplete wrapper set below.
        /// </summary>
        private static readonly Dictionary<string, Tween> tweens = new Dictionary<string, Tween>();
        /// <summary>
        /// Never reset; the first id is "tween1", the next "tween2", and so on.
        /// </summary>
        private static long lastId;
        #endregion

        #region ITweenAnimation
        public abstract void Tween(Transform transform, Action onEndCallback, TweenParameter parameter, Vector3 start, Vector3 target, float time, float delay, TweenMode mode, int cycles);

        public virtual void Stop(Transform transform)
        {
            // Kills every DOTween tween targeting this transform, which includes those tagged
            // through Target. Their ids stay in the table.
            DG.Tweening.DOTween.Kill(transform);
        }

        /// <summary>
        /// Each To overload reads and writes only through the caller's getter and setter, and
        /// returns the newly registered id.
        /// </summary>
        public virtual string To(CyreLorGetter<double> getter, Action<double> setter, double endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<float> getter, Action<float> setter, float endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<string> getter, Action<string> setter, string endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<Vector2> getter, Action<Vector2> setter, Vector2 endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<Vector4> getter, Action<Vector4> setter, Vector4 endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<Quaternion> getter, Action<Quaternion> setter, Vector3 endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<Rect> getter, Action<Rect> setter, Rect endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<RectOffset> getter, Action<RectOffset> setter, RectOffset endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<int> getter, Action<int> setter, int endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<Color> getter, Action<Color> setter, Color endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));
        public virtual string To(CyreLorGetter<uint> getter, Action<uint> setter, uint endValue, float duration) => Add(DG.Tweening.DOTween.To(() => getter(), x => setter(x), endValue, duration));

        /// <summary>
        /// Move helpers rebuild the whole localPosition each step from the current other axes, so
        /// only one axis changes. With snapping every axis is rounded, e.g. (1.4, 2.6, 0) becomes
        /// (1, 3, 0).
        /// </summary>
        public virtual string DOLocalMove(Transform target, Vector3 endValue, float duration, bool snapping = false) => Target(To(() => target.localPosition, x => target.localPosition = Snap(x, snapping), endValue, duration), target);
        public virtual string DOLocalMoveX(Transform target, float endValue, float duration, bool snapping = false) => Target(To(() => target.localPosition.x, x => target.localPosition = Snap(new Vector3(x, target.localPosition.y, target.localPosition.z), snapping), endValue, duration), target);
        public virtual string DOLocalMoveY(Transform target, float endValue, float duration, bool snapping = false) => Target(To(() => target.localPosition.y, x => target.localPosition = Snap(new Vector3(target.localPosition.x, x, target.localPosition.z), snapping), endValue, duration), target);
        public virtual string DOLocalMoveZ(Transform target, float endValue, float duration, bool snapping = false) => Target(To(() => target.localPosition.z, x => target.localPosition = Snap(new Vector3(target.localPosition.x, target.localPosition.y, x), snapping), endValue, duration), target);
        /// <summary>
        /// Scale helpers work like the move helpers but on localScale and without snapping. Target
        /// tags each tween with the transform so Stop can reach it.
        /// </summary>
        public virtual string DOScale(Transform target, Vector3 endValue, float duration) => Target(To(() => target.localScale, x => target.localScale = x, endValue, duration), target);
        public virtual string DOScaleX(Transform target, float endValue, float duration) => Target(To(() => target.localScale.x, x => target.localScale = new Vector3(x, target.localScale.y, target.localScale.z), endValue, duration), target);
        public virtual string DOScaleY(Transform target, float endValue, float duration) => Target(To(() => target.localScale.y, x => target.localScale = new Vector3(target.localScale.x, x, target.localScale.z), endValue, duration), target);
        public virtual string DOScaleZ(Transform target, float endValue, float duration) => Target(To(() => target.localScale.z, x => target.localScale = new Vector3(target.localScale.x, target.localScale.y, x), endValue, duration), target);

        /// <summary>
        /// The shortest way to the end angles.
        /// </summary>
        public virtual string DORotate(Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Target(To(() => target.rotation, x => target.rotation = x, endValue, duration), target);

        /// <summary>
        /// The tweens play one after the other; loops -1 repeats without end.
        /// </summary>
        public virtual string CreateSequence(List<string> tweens = null, int loops = -1)
        {
            Sequence sequence = DG.Tweening.DOTween.Sequence();
            // Tweens are appended in list order. Unknown ids are skipped after Find logs a
            // warning, and each found tween leaves the table through Take.
            if (tweens != null) tweens.ForEach(x => { if (Find(x) != null) sequence.Append(Take(x)); });
            // The sequence gets a fresh id. With the default of loops -1 it never ends and stays
            // listed until Kill.
            return Add(sequence.SetLoops(loops));
        }

        /// <summary>
        /// The tweens play together; loops -1 repeats without end.
        /// </summary>
        public virtual string CreateSequenceComplex(List<string> tweens = null, int loops = -1)
        {
            Sequence sequence = DG.Tweening.DOTween.Sequence();
            // Join puts every tween at the sequence's start, so they run side by side and the
            // sequence lasts as long as the longest one.
            if (tweens != null) tweens.ForEach(x => { if (Find(x) != null) sequence.Join(Take(x)); });
            return Add(sequence.SetLoops(loops));
        }

        /// <summary>
        /// Only an id holding a Sequence takes the interval; a plain tween id is ignored.
        /// </summary>
        public virtual void AppendInterval(string sequenceID, float time) => (Find(sequenceID) as Sequence)?.AppendInterval(time);
        /// <summary>
        /// Converts by member name, so both Ease enums must share names; an unmatched name makes
        /// Enum.Parse throw.
        /// </summary>
        public virtual void SetEase(string id, Ease ease) => Find(id)?.SetEase((DG.Tweening.Ease)Enum.Parse(typeof(DG.Tweening.Ease), ease.ToString()));
        public virtual void SetDelay(string id, float delay) => Find(id)?.SetDelay(delay);
        /// <summary>
        /// The wrapper drops the id before calling the action, so the id no longer resolves inside
        /// it.
        /// </summary>
        public virtual void OnComplete(string id, Action action) => Find(id)?.OnComplete(() => { tweens.Remove(id); action?.Invoke(); });
        public virtual void OnStart(string id, Action action) => Find(id)?.OnStart(() => action?.Invoke());

        public virtual void SetTimeScale(string id, float val)
        {
            Tween tween = Find(id);
            // Scales this tween alone, e.g. 0.5 plays it at half speed; GlobalTimeScale multiplies
            // on top of this.
            if (tween != null) tween.timeScale = val;
        }

        public virtual void Kill(string id)
        {
            Find(id)?.Kill();
            // The id is removed even if no tween was found, so a second Kill only logs Find's
            // warning.
            tweens.Remove(id);
        }

        public virtual void GlobalTimeScale(float val)
        {
            DG.Tweening.DOTween.timeScale = val;
        }
        #endregion

        #region Auxilary
        private static string Add(Tween tween)
        {
            string id = "tween" + (++lastId);
            tweens[id] = tween;
            return id;
        }

        private static Tween Find(string id)
        {
            Tween tween;
            // A null or unknown id logs and returns null, which the public setters absorb with ?.
            if (id != null && tweens.TryGetValue(id, out tween)) return tween;
            Debug.LogWarningFormat("No tween '{0}'", id);
            return null;
        }

        /// <summary>
        /// A tween moved into a sequence is played by it, no longer under its id.
        /// </summary>
        private static Tween Take(string id)
        {
            Tween tween = Find(id);
            tweens.Remove(id);
            return tween;
        }

        private static string Target(string id, Transform target)
        {
            // Relies on id coming straight from To, whose result Add has just registered.
            Find(id).SetTarget(target);
            return id;
        }

        private static Vector3 Snap(Vector3 value, bool snapping) => snapping ? new Vector3(Mathf.Round(value.x), Mathf.Round(value.y), Mathf.Round(value.z)) : value;
        #endregion
    }
}
