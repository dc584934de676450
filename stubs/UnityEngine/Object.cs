// Part of the stand-in for the Unity engine: the root engine object, equality with "destroyed == null", create/destroy/find.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine's root object. A destroyed object compares equal to null and converts to
    /// false, and the create, destroy and find calls all hand off to Runtime.
    /// </summary>
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && destroyed;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }

        internal Object ShallowClone() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj) { Runtime.Destroy(obj); }
        /// <summary>
        /// This stub ignores the delay t and treats the call exactly like Destroy(obj), unlike
        /// Unity, which waits t seconds before destroying.
        /// </summary>
        public static void Destroy(Object obj, float t) { Runtime.Destroy(obj); }
        public static void DestroyImmediate(Object obj) { Runtime.Destroy(obj); }
        public static void DestroyObject(Object obj) { Runtime.Destroy(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!IsNull(go)) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Runtime.Instantiate(original); }
        public static Object Instantiate(Object original) { return Runtime.Instantiate(original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = (T)Runtime.Instantiate(original);
            Transform t = (clone as GameObject)?.transform ?? (clone as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return clone;
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate<Object>(original, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in Runtime.FindObjects(typeof(T))) return (T)o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = Runtime.FindObjects(typeof(T));
            var result = new T[found.Count];
            for (int i = 0; i < result.Length; i++) result[i] = (T)found[i];
            return result;
        }
        public static Object FindObjectOfType(Type type)
        {
            var found = Runtime.FindObjects(type);
            return found.Count > 0 ? found[0] : null;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideInInspector : Attribute { }
}
