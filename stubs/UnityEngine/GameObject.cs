// Stand-in for Unity's engine (part: GameObject, Component, Transform), so the game's scripts run without Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform trans;
        bool active = true;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when a tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";

        // Give typeof(RectTransform) to make a UI object (its Transform is then a RectTransform).
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            trans = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            trans.go = this;
            this.components.Add(trans);
            Host.objects.Add(this);
            foreach (var t in components)
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public Transform transform => trans;
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (trans.par == null || trans.par.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // A destroyed object silently ignores SetActive here, while Unity throws a
            // MissingReferenceException.
            if (active == value || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // A UnityEngine.UI component or a Canvas turns the Transform into a RectTransform, as in Unity.
        public Component AddComponent(Type type)
        {
            if (type.Namespace == "UnityEngine.UI" || type == typeof(Canvas) || type == typeof(RectTransform)) MakeRect();
            if (type == typeof(RectTransform)) return trans;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Host.Added(c);
            return c;
        }

        void MakeRect()
        {
            if (trans is RectTransform) return;
            var r = new RectTransform { go = this, localPosition = trans.localPosition, localScale = trans.localScale, localRotation = trans.localRotation, par = trans.par };
            if (r.par != null) r.par.children[r.par.children.IndexOf(trans)] = r;
            r.children.AddRange(trans.children);
            foreach (var c in r.children) c.par = r;
            components[0] = trans = r;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        // A plain name matches any active object; "A/B/C" starts at a root object. Inactive objects are not found.
        public static GameObject Find(string name)
        {
            string[] p = name.TrimStart('/').Split('/', 2);
            foreach (var g in Host.objects)
            {
                if (!g.activeInHierarchy || g.name != p[0] || (p.Length > 1 && g.trans.par != null)) continue;
                if (p.Length == 1) return g;
                var t = g.trans.Find(p[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    // localPosition, localRotation and localScale are the truth; world values combine the parents'.
    public class Transform : Component
    {
        internal Transform par;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get => par; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        // The world position and rotation stay, unless worldPositionStays is false.
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (p == par) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            par?.children.Remove(this);
            par = p;
            p?.children.Add(this);
            // Only position and rotation are kept, and localScale is left as it was, so the world
            // scale changes under a scaled parent; Unity also adjusts the local scale to keep the
            // world scale.
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (was != gameObject.activeInHierarchy) Host.Refresh(gameObject);
        }

        // A relative path "a/b/c"; inactive children are found too.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        Vector3 lossyScale => par == null ? localScale : Vector3.Scale(par.lossyScale, localScale);

        public Vector3 position
        {
            get => par == null ? localPosition : par.position + par.rotation * Vector3.Scale(par.lossyScale, localPosition);
            set
            {
                if (par == null) { localPosition = value; return; }
                Vector3 s = par.lossyScale, v = Inverse(par.rotation) * (value - par.position);
                localPosition = new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
            }
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public Quaternion rotation
        {
            get => par == null ? localRotation : par.rotation * localRotation;
            set => localRotation = par == null ? value : Inverse(par.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
    }

    public class RectTransform : Transform { }
}
