// Stand-in for Unity's engine (part: the player loop that runs the scripts), so the game's scripts run without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    // The host's side: reset, build a scene, run frames, press, send physics messages.
    // UI objects: new GameObject(name, typeof(RectTransform)); adding a UnityEngine.UI component or a Canvas also makes one.
    public static class Host
    {
        public static event Action OnReset;
        public static event Action<float> OnTick;
        public static bool PointerOverUI;
        public static SystemLanguage Language = SystemLanguage.English;
        public static Action<string> Log;                                      // where Debug output goes; null: nowhere
        public static readonly List<Exception> Errors = new List<Exception>(); // what the game's messages threw (Unity logs it and goes on)

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool silent;
        static float fixedAcc;
        const float Fixed = 0.02f, Eps = 1e-4f;

        // A relaunch (keepPrefs) keeps what the game saved, as a device keeps PlayerPrefs.
        public static void Reset(bool keepPrefs = false)
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); Errors.Clear();
            silent = false;
            fixedAcc = 0;
            if (!keepPrefs) PlayerPrefs.DeleteAll();
            Resources.cache.Clear();
            Time.Reset();
            Input.Clear();
            Random.InitState(1);
            PointerOverUI = false;
            Language = SystemLanguage.English;
            Application.targetFrameRate = -1;
            Screen.width = 1080;
            Screen.height = 1920;
            Application.quitCount = 0;
            Handheld.vibrations = 0;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            EventSystem.current = null;
            OnReset?.Invoke();
        }

        public static void BeginScene() { silent = true; }

        // Every Awake and OnEnable (object by object, in creation order) before any Start.
        public static void StartScene()
        {
            silent = false;
            foreach (var b in behaviours.ToArray()) Sync(b);
        }

        public static void Frame(float seconds = 1f / 60f)
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += seconds;
            float dt = seconds * Time.timeScale;
            Time.time += dt;
            Time.deltaTime = dt;

            foreach (var b in behaviours.ToArray())
                if (b.live && !b.started && !b.destroyed)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
                }

            for (fixedAcc += dt; fixedAcc >= Fixed - Eps; fixedAcc -= Fixed)
            {
                Time.deltaTime = Fixed;
                Each("FixedUpdate");
            }
            Time.deltaTime = dt;

            Each("Update");

            foreach (var p in invokes.ToArray())
                if (p.due <= Time.time + Eps && invokes.Remove(p) && !p.owner.destroyed) Call(p.owner, p.method);

            foreach (var co in coroutines.ToArray())
                if (!co.done && co.owner.gameObject.activeInHierarchy && Ready(co)) Step(co);
            coroutines.RemoveAll(c => c.done || !c.owner.gameObject.activeInHierarchy);

            OnTick?.Invoke(dt);
            Each("LateUpdate");
            Input.Clear();
        }

        // Frames of the given step until that much unscaled time has passed.
        public static void Run(float seconds, float step = 1f / 60f)
        {
            for (int n = (int)Math.Ceiling(seconds / step - 1e-3); n > 0; n--) Frame(step);
        }

        // Mouse button 0 down at that point, with one touch (finger 0) unless it is a mouse click, for the next frame.
        public static void Press(Vector3 screenPosition, bool touch = true) { Input.mouseDown = true; Input.touched = touch; Input.mousePosition = screenPosition; }
        public static void Key(KeyCode key) { Input.keys.Add(key); }

        // To every component on the target that declares the message, as the physics engine would
        // (OnTriggerEnter with the other Collider, OnCollisionEnter with new Collision(otherCollider)).
        public static void Send(GameObject target, string message, object argument = null)
        {
            foreach (var c in target.components.ToArray())
                if (c is MonoBehaviour b) Call(b, message, argument);
        }

        static void Each(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (b.live && b.started) Call(b, message);
        }

        static bool Ready(Coroutine co) => co.frame <= Time.frameCount && (co.waitFor == null || co.waitFor.done)
            && co.until <= Time.time + Eps && co.realUntil <= Time.realtimeSinceStartup + Eps;

        internal static void Step(Coroutine co)
        {
            co.waitFor = null; co.until = co.realUntil = 0;
            while (true)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Report(ex); co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                co.frame = Time.frameCount + 1;
                switch (top.Current)
                {
                    case WaitForSeconds w: co.until = Time.time + w.seconds; return;
                    case WaitForSecondsRealtime r: co.realUntil = Time.realtimeSinceStartup + r.seconds; return;
                    case IEnumerator e: co.stack.Push(e); continue;
                    case Coroutine c: if (c.done) continue; co.waitFor = c; return;
                    default: return;
                }
            }
        }

        // Messages are found by name on the class or its bases, private included, most derived first.
        internal static object Call(MonoBehaviour b, string name, object arg = null)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException ex) { Report(ex.InnerException); return null; }
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            return methods[(type, name)] = m;
        }

        static void Report(Exception ex)
        {
            Errors.Add(ex);
            Debug.LogError(ex);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b) { behaviours.Add(b); Sync(b); }
        }

        // Brings a behaviour in line with its object: Awake once, OnEnable and OnDisable on changes;
        // an object going inactive loses its coroutines.
        internal static void Sync(MonoBehaviour b)
        {
            if (silent || b.destroyed) return;
            if (b.gameObject.activeInHierarchy)
            {
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                if (b.enabled && !b.live && b.gameObject.activeInHierarchy) { b.live = true; Call(b, "OnEnable"); }
                else if (!b.enabled && b.live) { b.live = false; Call(b, "OnDisable"); }
            }
            else
            {
                foreach (var co in coroutines) if (co.owner == b) co.done = true;
                if (b.live) { b.live = false; Call(b, "OnDisable"); }
            }
        }

        // After an object's active state in the hierarchy changed: its behaviours, then its active children's.
        internal static void Refresh(GameObject g)
        {
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour b) Sync(b);
            foreach (var t in g.transform.children.ToArray()) if (t.gameObject.activeSelf) Refresh(t.gameObject);
        }

        // A copy of the object and its children with copies of their components; Awake and OnEnable
        // once it is all there. References between the copied components are not redirected.
        internal static Object Clone(Object original)
        {
            if (!(original is GameObject src)) throw new NotSupportedException("Instantiate of " + original);
            bool was = silent;
            silent = true;
            var copy = CloneTree(src, null);
            copy.name = src.name + "(Clone)";
            silent = was;
            if (copy.activeInHierarchy) Refresh(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent)
        {
            var g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes) { tag = src.tag };
            g.SetActive(src.activeSelf);
            var t = g.transform;
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            t.SetParent(parent, false);
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var k = c.Copy();
                k.go = g;
                if (k is MonoBehaviour b) b.awoken = b.started = b.live = false;
                g.components.Add(k);
                Added(k);
            }
            foreach (var ch in src.transform.children) CloneTree(ch.gameObject, t);
            return g;
        }
    }
}
