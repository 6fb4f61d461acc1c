// Stand-in for DOTween (DG.Tweening): a small tween engine (To, eases, delay, loops, sequences, time scale, kill/complete) advanced by EngineHost frames.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum LoopType { Restart, Yoyo, Incremental }
    // The eases the project's Ease names (matched by name).
    public enum Ease { Linear, InQuad, OutQuad, InOutQuad, OutCubic, OutBounce }

    /// <summary>
    /// Only six eases are evaluated here, and any value without a case falls back to linear;
    /// DOTween itself offers many more eases, such as sine, elastic and back.
    /// </summary>
    internal static class EaseCurve
    {
        static float BounceOut(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }
        public static float Evaluate(Ease e, float t)
        {
            switch (e)
            {
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.OutBounce: return BounceOut(t);
                default: return t;
            }
        }
    }

    public abstract class Tween
    {
        public float timeScale = 1;
        public object target;
        internal float delay, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool started, completed, killed;
        internal Sequence parent;
        internal TweenCallback onStart, onComplete;
        internal abstract float Duration { get; }
        internal float Full => loops < 0 ? float.PositiveInfinity : delay + Duration * loops;

        // Puts the tween at p seconds from its start (delay included).
        internal void Goto(float p)
        {
            if (p < delay && !started) return;
            if (!started) { started = true; Begin(); onStart?.Invoke(); }
            float d = Duration, local = Math.Max(0, p - delay), t; int loop;
            if (loops >= 0 && local >= d * loops) { loop = Math.Max(0, loops - 1); t = 1; }
            else if (d <= 0) { loop = 0; t = 1; }
            else { loop = (int)(local / d); t = (local - loop * d) / d; }
            Render(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - t : t, loopType == LoopType.Incremental ? loop : 0);
            if (!completed && p >= Full) { completed = true; onComplete?.Invoke(); }
        }
        internal virtual void Begin() { }
        internal abstract void Render(float t, int increment);

        internal void Update(float dt)
        {
            if (killed || parent != null) return;
            position += dt * timeScale;
            try { Goto(position); }
            catch (Exception e) { Debug.LogWarning("DOTween: tween stopped by an error: " + e.Message); Kill(); return; }
            if (completed) Kill();
        }

        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete) Complete();
            killed = true;
            DOTween.active.Remove(this);
        }
        public void Complete()
        {
            if (killed || loops < 0) return;
            position = Full;
            Goto(position);
            if (parent == null) Kill();
        }
    }

    public class Tweener : Tween
    {
        internal float duration;
        internal Action<float, int> render;
        internal Action begin;
        internal override float Duration => duration;
        internal override void Begin() => begin?.Invoke();
        internal override void Render(float t, int increment) => render(EaseCurve.Evaluate(ease, t), increment);
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float length, lastStart;
        internal Sequence() { ease = Ease.Linear; }
        internal override float Duration => length;
        internal override void Render(float t, int increment)
        {
            float p = EaseCurve.Evaluate(ease, t) * length;
            foreach (var (at, tw) in items) if (tw.started || p >= at) tw.Goto(Math.Max(0, Math.Min(p - at, tw.Full)));
        }
        Sequence Put(float at, Tween t)
        {
            if (t == null) return this;
            DOTween.active.Remove(t);
            t.parent = this;
            if (t.loops < 0) t.loops = 1;
            items.Add((at, t));
            length = Math.Max(length, at + t.Full);
            return this;
        }
        public Sequence Append(Tween t) { lastStart = length; return Put(length, t); }
        public Sequence Join(Tween t) => Put(lastStart, t);
        public Sequence AppendInterval(float interval) { lastStart = length; length += interval; return this; }
    }

    public static class DOTween
    {
        public static float timeScale = 1;
        internal static readonly List<Tween> active = new List<Tween>();
        /// <summary>
        /// Tweens advance only when EngineHost raises Tick; real DOTween updates from its own
        /// component on each Unity frame.
        /// </summary>
        static DOTween() { EngineHost.Tick += _ => Update(); }
        static void Update()
        {
            foreach (var t in active.ToArray()) t.Update(Time.deltaTime * timeScale);
        }
        internal static void ResetAll() { active.Clear(); timeScale = 1; }

        static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default;
            var t = new Tweener { duration = duration, ease = Ease.OutQuad };
            t.begin = () => start = getter();
            t.render = (x, loop) => setter(lerp(start, end, x + loop));
            active.Add(t);
            return t;
        }
        static int LerpRounded(int a, int b, float t) => (int)Math.Round(a + (b - a) * (double)t);
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Make(getter, setter, endValue, duration, Mathf.LerpUnclamped);
        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration) => Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) => Make(getter, setter, endValue, duration, LerpRounded);
        public static Tweener To(DOGetter<uint> getter, DOSetter<uint> setter, uint endValue, float duration) => Make(getter, setter, endValue, duration, (a, b, t) => (uint)Math.Round(a + ((double)b - a) * t));
        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) => Make(getter, setter, endValue, duration, Vector2.LerpUnclamped);
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => Make(getter, setter, endValue, duration, Vector3.LerpUnclamped);
        public static Tweener To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration) => Make(getter, setter, endValue, duration, Vector4.LerpUnclamped);
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) => Make(getter, setter, endValue, duration, Color.LerpUnclamped);
        public static Tweener To(DOGetter<Rect> getter, DOSetter<Rect> setter, Rect endValue, float duration) =>
            Make(getter, setter, endValue, duration, (a, b, t) => new Rect(Vector2.LerpUnclamped(a.position, b.position, t), Vector2.LerpUnclamped(a.size, b.size, t)));
        public static Tweener To(DOGetter<RectOffset> getter, DOSetter<RectOffset> setter, RectOffset endValue, float duration) =>
            Make(getter, setter, endValue, duration, (a, b, t) => new RectOffset(LerpRounded(a.left, b.left, t), LerpRounded(a.right, b.right, t), LerpRounded(a.top, b.top, t), LerpRounded(a.bottom, b.bottom, t)));
        // Characters of the end text replace those of the start text from the left.
        public static Tweener To(DOGetter<string> getter, DOSetter<string> setter, string endValue, float duration) =>
            Make(getter, setter, endValue ?? "", duration, (a, b, t) => { int n = Mathf.Clamp(Mathf.RoundToInt(b.Length * t), 0, b.Length); return b.Substring(0, n) + ((a ?? "").Length > n ? a.Substring(n) : ""); });
        // The end value is in Euler angles, reached the shortest way.
        public static Tweener To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            var t = To(() => 0f, x => setter(Quaternion.Euler(Vector3.LerpUnclamped(from, Near(from, endValue), x))), 1f, duration);
            var b = t.begin; t.begin = () => { from = getter().eulerAngles; b(); };
            return t;
        }
        static Vector3 Near(Vector3 a, Vector3 b) => new Vector3(a.x + Delta(a.x, b.x), a.y + Delta(a.y, b.y), a.z + Delta(a.z, b.z));
        static float Delta(float a, float b) { float d = Mathf.Repeat(b - a, 360); return d > 180 ? d - 360 : d; }

        public static Sequence Sequence() { var s = new Sequence(); active.Add(s); return s; }
        static IEnumerable<Tween> Matching(object targetOrId) => active.Where(t => t.target != null && t.target.Equals(targetOrId)).ToArray();
        /// <summary>
        /// Tweens are matched only by their target, since this stub has no ids; real DOTween's Kill
        /// matches a tween's id or its target.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false) { var m = Matching(targetOrId).ToList(); m.ForEach(t => t.Kill(complete)); return m.Count; }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

}
