// Stand-in for the Unity player loop: EngineHost drives frames, messages, coroutines and destruction for the player and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static event Action<float> Tick;
        public static event Action<string> LogWritten;
        public static event Action OnReset;
        public static string ResourcesPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string PersistentDataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "save");
        public static string RemoteSettingsPath { get; set; } = Environment.GetEnvironmentVariable("CYRELOR_REMOTE_SETTINGS");
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;

        public static void Reset()
        {
            foreach (var go in Loop.objects.ToArray()) if (go.transform.parent == null) Loop.DestroyNow(go);
            Loop.objects.Clear(); Loop.behaviours.Clear(); Loop.coroutines.Clear();
            Loop.destroyQueue.Clear(); Loop.delayed.Clear(); Loop.suspend = 0;
            Time.Reset(); Input.Reset(); RemoteSettings.Reset(); Resources.Reset();
            Random.InitState(0); Application.targetFrameRate = -1; Cursor.visible = true; Cursor.lockState = CursorLockMode.None;
            DG.Tweening.DOTween.ResetAll();
            OnReset?.Invoke();
        }

        public static void Run(float seconds, float deltaTime = 1 / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime) RunFrame(deltaTime);
        }

        public static void RunFrame(float deltaTime = 1 / 30f)
        {
            Time.Advance(deltaTime);
            Loop.behaviours.RemoveAll(b => b.destroyed);
            for (int i = 0; i < Loop.behaviours.Count; i++)
            {
                var b = Loop.behaviours[i];
                if (b.destroyed || !b.onEnabled || b.started) continue;
                b.started = true;
                if (Loop.Send(b, "Start") is IEnumerator e) b.StartCoroutine(e);
            }
            // Only Update is sent each frame. Unity also sends FixedUpdate and LateUpdate, which
            // never run here.
            foreach (var b in Loop.behaviours.ToArray()) if (!b.destroyed && b.onEnabled && b.started) Loop.Send(b, "Update");
            foreach (var c in Loop.coroutines.ToArray())
            {
                if (c.done || c.frame == Time.frameCount) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.Ready) c.Step();
            }
            Loop.coroutines.RemoveAll(c => c.done);
            if (Tick != null)
                foreach (Action<float> tick in Tick.GetInvocationList())
                    try { tick(deltaTime); } catch (Exception e) { Debug.LogException(e); }
            foreach (var d in Loop.delayed.Where(d => d.time <= Time.time).ToArray()) { Loop.delayed.Remove(d); Loop.destroyQueue.Add(d.obj); }
            while (Loop.destroyQueue.Count > 0)
            {
                var queue = Loop.destroyQueue.ToArray();
                Loop.destroyQueue.Clear();
                foreach (var o in queue) Loop.DestroyNow(o);
            }
            Input.EndFrame();
        }

        public static void Pause(bool paused)
        {
            foreach (var b in Loop.behaviours.ToArray())
                if (!b.destroyed && b.awoken && b.gameObject.activeInHierarchy) Loop.Send(b, "OnApplicationPause", paused);
            if (!paused) RemoteSettings.Fetch();
        }

        public static void SetButton(string buttonName, bool down) => Input.SetButton(buttonName, down);
        public static void SetMouse(Vector3 position, int button = -1) => Input.SetMouse(position, button);
        public static void SetScroll(float value) => Input.SetScroll(value);

        // Live root objects of the scene, active or not.
        public static GameObject[] Roots() => Loop.objects.Where(g => g && g.transform.parent == null && g.InScene).ToArray();

        // The event system's click on a UI object: pointer down, up and click, bubbling to the first handler up the hierarchy; false when nothing could take it.
        public static bool Click(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            var s = go.GetComponent<UI.Selectable>();
            if (s != null && (!s.isActiveAndEnabled || !s.IsInteractable())) return false;
            var data = new PointerEventData();
            ExecuteEvents.ExecuteHierarchy<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            ExecuteEvents.ExecuteHierarchy<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            return ExecuteEvents.ExecuteHierarchy<IPointerClickHandler>(go, h => h.OnPointerClick(data)) != null;
        }

        // A drag of one object released over another.
        public static void Drop(GameObject dragged, GameObject target)
        {
            if (!dragged || !dragged.activeInHierarchy) return;
            var data = new PointerEventData();
            ExecuteEvents.ExecuteHierarchy<IBeginDragHandler>(dragged, h => h.OnBeginDrag(data));
            ExecuteEvents.ExecuteHierarchy<IDragHandler>(dragged, h => h.OnDrag(data));
            if (target && target.activeInHierarchy) ExecuteEvents.ExecuteHierarchy<IDropHandler>(target, h => h.OnDrop(data));
            ExecuteEvents.ExecuteHierarchy<IEndDragHandler>(dragged, h => h.OnEndDrag(data));
        }

        // The other object's collider enters the trigger: OnTriggerEnter on both sides, when both are active with an enabled collider.
        public static void TriggerEnter(GameObject trigger, GameObject other)
        {
            // Unlike Unity's physics, no Rigidbody or trigger flag is needed and nothing checks
            // where the objects are. Each side only needs one enabled collider on itself or a
            // child, and the message goes to the MonoBehaviours of the two given objects.
            var a = trigger.GetComponentsInChildren<Collider>().FirstOrDefault(c => c.enabled); var b = other.GetComponentsInChildren<Collider>().FirstOrDefault(c => c.enabled);
            if (a == null || b == null) return;
            foreach (var mb in trigger.GetComponents<MonoBehaviour>()) Loop.Send(mb, "OnTriggerEnter", b);
            foreach (var mb in other.GetComponents<MonoBehaviour>()) Loop.Send(mb, "OnTriggerEnter", a);
        }

        public static void MouseDown(GameObject go)
        {
            // Unity sends OnMouseDown only when the mouse presses over the object's collider. Here
            // it goes to each MonoBehaviour on the object, with no collider or pointer position
            // checked.
            if (!go || !go.activeInHierarchy) return;
            foreach (var mb in go.GetComponents<MonoBehaviour>()) Loop.Send(mb, "OnMouseDown");
        }

        internal static void Write(string line)
        {
            Console.WriteLine(line);
            LogWritten?.Invoke(line);
        }
    }

    internal static class Loop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(float time, Object obj)> delayed = new List<(float, Object)>();
        internal static int suspend;
        static readonly Assembly stubs = typeof(Object).Assembly;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Finds the message on the most-derived class that declares it, private or not.
        internal static object Send(Object target, string name, params object[] args)
        {
            if (!Object.Alive(target)) return null;
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = target.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(Declared).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            catch (ArgumentException e) { Debug.LogException(e); return null; }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var c in go.transform.children.ToArray()) if (Object.Alive(c)) foreach (var g in Tree(c.gameObject)) yield return g;
        }

        // Brings Awake/OnEnable/OnDisable up to date for the subtree (or one component) after a change.
        internal static void Activate(GameObject go, Component only = null)
        {
            if (suspend > 0 || !Object.Alive(go) || !go.InScene) return;
            foreach (var g in only != null ? new[] { go } : Tree(go).ToArray())
                foreach (var c in only != null ? new[] { only } : g.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    bool active = g.activeInHierarchy;
                    if (active && !mb.awoken)
                    {
                        mb.awoken = true;
                        Send(mb, "Awake");
                        if (mb.destroyed) continue;
                        active = g.activeInHierarchy;
                    }
                    if (!active) foreach (var co in coroutines) if (co.owner == mb) co.done = true;
                    bool on = active && mb.enabled;
                    if (on && !mb.onEnabled) { mb.onEnabled = true; Send(mb, "OnEnable"); }
                    else if (!on && mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
                }
        }

        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            if (o is GameObject go)
            {
                var all = Tree(go).ToList();
                foreach (var g in all) foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
                foreach (var g in all) foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
                foreach (var g in all) { foreach (var c in g.components) c.destroyed = true; g.destroyed = true; objects.Remove(g); }
                go.transform.parentT?.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroy of a Transform: destroy its GameObject instead"); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static bool Serialized(FieldInfo f) => !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
            && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));

        // Stands in for scene data: null serialized GameObject/Component fields get a placeholder child, arrays/lists/strings empty values.
        internal static void FillFields(Component c, HashSet<Type> stack)
        {
            var type = c.GetType();
            if (type.Assembly == stubs || !stack.Add(type)) return;
            for (var t = type; t != null && t.Assembly != stubs; t = t.BaseType)
                foreach (var f in t.GetFields(Declared).Where(Serialized))
                {
                    var v = f.GetValue(c);
                    if (v != null && !(v is Object uo && !uo)) continue;
                    var ft = f.FieldType;
                    // Unity leaves an object reference that is not set in the scene null. Here
                    // such a field is filled instead.
                    if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                    {
                        if (ft.IsAbstract || ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour) || ft.ContainsGenericParameters || stack.Contains(ft)) continue;
                        var child = new GameObject(f.Name);
                        child.transform.SetParent(c.transform, false);
                        f.SetValue(c, ft == typeof(GameObject) ? child : typeof(Transform).IsAssignableFrom(ft) ? (object)child.transform : child.AddComponent(ft, stack));
                    }
                    else if ((v = EmptyValue(ft, 0)) != null) f.SetValue(c, v);
                }
            stack.Remove(type);
        }

        static object EmptyValue(Type ft, int depth)
        {
            if (ft == typeof(string)) return "";
            if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            // Nested serializable classes are built only five levels deep here (depth 0 to 4).
            // Unity's serializer goes down ten levels.
            if (depth > 4 || !ft.IsClass || ft.IsAbstract || typeof(Object).IsAssignableFrom(ft) || typeof(Delegate).IsAssignableFrom(ft)
                || !ft.IsDefined(typeof(SerializableAttribute), false) || ft.GetConstructor(Type.EmptyTypes) == null || ft.Namespace?.StartsWith("System") == true) return null;
            var o = Activator.CreateInstance(ft);
            for (var t = ft; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Declared).Where(Serialized))
                    if (f.GetValue(o) == null && !typeof(Object).IsAssignableFrom(f.FieldType)) { var v = EmptyValue(f.FieldType, depth + 1); if (v != null) f.SetValue(o, v); }
            return o;
        }

        // Instantiate: serialized fields (all fields of engine components) are copied, references inside the copy remapped.
        internal static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map, bool all)
        {
            if (src is Behaviour bs) ((Behaviour)dst).enabledSelf = bs.enabledSelf;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                    if (!f.IsStatic && (all || Serialized(f))) f.SetValue(dst, CloneValue(f.GetValue(src), map, 0));
        }

        static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                // Delegates are shared with the copy. Unity does not serialize delegate fields, so
                // an instantiated copy has them null.
                case string _: case ValueType _: case Delegate _: return v;
                // A UnityEvent arrives empty in the copy. Unity's Instantiate keeps its persistent
                // listeners.
                case Events.UnityEventBase _: return Activator.CreateInstance(v.GetType());
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map, depth), i);
                    return na;
            }
            var t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) nl.Add(CloneValue(e, map, depth));
                return nl;
            }
            if (!t.IsDefined(typeof(SerializableAttribute), false) || depth > 8 || t.Namespace?.StartsWith("System") == true) return v;
            var n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (var f in bt.GetFields(Declared)) if (!f.IsStatic) f.SetValue(n, CloneValue(f.GetValue(v), map, depth + 1));
            return n;
        }
    }
}
