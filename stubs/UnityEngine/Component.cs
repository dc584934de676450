// Part of the stand-in for the Unity engine: Component, Behaviour and Transform (the scene tree).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Transform places an object at its parent's position plus its local offset, leaving rotation
    /// and scale out, where Unity applies both.
    /// </summary>
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } internal set { go = value; } }
        public Transform transform { get { return go?.transform; } }
        public string tag { get { return go?.tag; } set { if (go != null) go.tag = value; } }
        public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (value && go != null && go.activeInHierarchy) Runtime.OnBehaviourEnabled(this);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition;

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Vector3 position
        {
            get { return parentValue == null ? _localPosition : parentValue.position + _localPosition; }
            set { _localPosition = parentValue == null ? value : value - parentValue.position; }
        }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentValue) return;
            Vector3 world = position;
            parentValue?.children.Remove(this);
            parentValue = Object.IsNull(p) ? null : p;
            parentValue?.children.Add(this);
            if (worldPositionStays) position = world;
        }
        public Transform root { get { Transform t = this; while (t.parentValue != null) t = t.parentValue; return t; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            // Unity throws for any index past the end; here an object with its made flag set first
            // grows children named Child0, Child1 and so on up to the index.
            if (index >= children.Count && go != null && go.made && index >= 0)
                while (children.Count <= index) Runtime.MakeChild(this, "Child" + children.Count);
            if (index < 0 || index >= children.Count) throw new IndexOutOfRangeException("Transform child out of bounds");
            return children[index];
        }

        /// <summary>
        /// Unlike Unity, which returns null for a missing child, each missing segment is made
        /// through Runtime.MakeChild and the walk goes on from it.
        /// </summary>
        public Transform Find(string path)
        {
            if (path == null) return null;
            Transform t = this;
            foreach (string seg in path.Split('/'))
            {
                if (seg.Length == 0) continue;
                Transform next = t.FindChildNamed(seg);
                t = next ?? Runtime.MakeChild(t, seg);
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }

        internal Transform FindChildNamed(string seg)
        {
            foreach (Transform c in children) if (!c.destroyed && c.go.name == seg) return c;
            return null;
        }

        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentValue) if (t == p) return true; return false; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
