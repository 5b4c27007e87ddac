// Stand-in for Unity's engine (part: Object, ScriptableObject, attributes), so the game's scripts run without Unity.
using System;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed; // set by Host.Reset: the object then compares equal to null

        public virtual string name { get => objName; set => objName = value; }

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Only a GameObject can be copied: any other Object makes Host.Clone throw
        /// NotSupportedException, while Unity also instantiates components and assets.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)Host.Clone(original);
    }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
}
