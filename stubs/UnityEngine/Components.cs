// Stand-in for Unity's scene components and assets: Camera, colliders, rigidbody, renderers, Animator, AudioSource, ParticleSystem, Sprite, AudioClip, Material.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { protected Sprite() { } }
    public class AudioClip : Object { protected AudioClip() { } }
    public class Material : Object { }
    public class Mesh : Object { }
    public class RuntimeAnimatorController : Object { }
    public enum AvatarIKGoal { }

    public struct GradientColorKey { public Color color; public float time; public GradientColorKey(Color col, float time) { color = col; this.time = time; } }
    public struct GradientAlphaKey { public float alpha, time; public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; } }
    [System.Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
        // Linear blend between the keys on each side of time.
        public Color Evaluate(float time)
        {
            Color c = Color.white; float a = 1;
            for (int i = 0; i < colorKeys.Length; i++)
            {
                var k = colorKeys[i];
                if (i == 0 && time <= k.time || i == colorKeys.Length - 1) { c = k.color; if (time <= k.time || i == colorKeys.Length - 1) break; }
                var n = colorKeys[i + 1];
                if (time <= n.time) { c = Color.Lerp(k.color, n.color, Mathf.InverseLerp(k.time, n.time, time)); break; }
            }
            for (int i = 0; i < alphaKeys.Length; i++)
            {
                var k = alphaKeys[i];
                if (i == alphaKeys.Length - 1 || time <= k.time) { a = k.alpha; break; }
                var n = alphaKeys[i + 1];
                if (time <= n.time) { a = Mathf.Lerp(k.alpha, n.alpha, Mathf.InverseLerp(k.time, n.time, time)); break; }
            }
            return new Color(c.r, c.g, c.b, a);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public float orthographicSize { get; set; } = 5;
        public float nearClipPlane { get; set; } = 0.3f;
        float UnitsPerPixel => orthographicSize * 2 / Screen.height;
        // A flat orthographic view centred on the camera: screen pixels scale to world units.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Unlike Unity, this ignores the camera's rotation, fieldOfView and projection mode.
            // Unity's ScreenToWorldPoint uses the real projection and, for a perspective camera,
            // reads p.z as the distance from the camera.
            var o = transform.position;
            return new Vector3(o.x + (p.x - Screen.width / 2f) * UnitsPerPixel, o.y + (p.y - Screen.height / 2f) * UnitsPerPixel, o.z + p.z);
        }
    }

    public class Collider : Component { public bool enabled { get; set; } = true; }
    public class Rigidbody : Component { public bool isKinematic { get; set; } }
    public class Renderer : Component { public bool enabled { get; set; } = true; public Material material { get; set; } }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } public Transform[] bones { get; set; } = new Transform[0]; }
    public class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public int positionCount
        {
            get => points.Count;
            set { while (points.Count < value) points.Add(Vector3.zero); if (points.Count > value) points.RemoveRange(value, points.Count - value); }
        }
        public bool useWorldSpace { get; set; } = true;
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public void SetPositions(Vector3[] positions) { for (int i = 0; i < positions.Length && i < points.Count; i++) points[i] = positions[i]; }
        public int GetPositions(Vector3[] positions) { int n = System.Math.Min(positions.Length, points.Count); points.CopyTo(0, positions, 0, n); return n; }
    }
    /// <summary>
    /// Clear does nothing here and no trail points are kept. Unity's Clear removes all points of
    /// the trail.
    /// </summary>
    public class TrailRenderer : Renderer { public bool emitting { get; set; } = true; public void Clear() { } }
    public class Animator : Behaviour { }

    // Logs what it plays.
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Only logs the clip's name. Unity plays the clip through this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { if (clip != null) Debug.Log("Audio: play " + clip.name); }
    }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public class ParticleSystem : Component
    {
        /// <summary>
        /// Play and Stop do nothing here. Unity's Play and Stop start and stop the particle
        /// emission.
        /// </summary>
        public void Play(bool withChildren = true) { }
        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting) { }
    }
}
