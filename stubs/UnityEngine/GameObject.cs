// Part of the stand-in for the Unity engine: GameObject (components, activity, find by path, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool made;          // created to stand in for unwritten scene content: GetComponent adds what is asked for
        internal bool asset;         // a placeholder asset (prefab), not part of the scene
        internal bool dontDestroy;
        Transform _transform;
        string _tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool made, bool asset)
        {
            this.name = name;
            this.made = made;
            this.asset = asset;
            _transform = new Transform();
            _transform.gameObject = this;
            components.Add(_transform);
            if (!asset) Runtime.Register(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return _tag; } set { _tag = value; } }
        public int layer { get; set; }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                Transform p = _transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (!was && activeInHierarchy) Runtime.OnBecameActive(this);
            else if (was && !activeInHierarchy) Runtime.OnBecameInactive(this);
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform c in _transform.children.ToArray()) c.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return Runtime.AddComponent(this, type); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            // On a made object a missing component is added and returned, where Unity would give
            // null.
            if (made && !destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                return AddComponent(type);
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            if (made && !destroyed)
            {
                Type t = Runtime.FindComponentType(type);
                if (t != null) return AddComponent(t);
            }
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components) if (!c.destroyed && c is T t) list.Add(t);
            foreach (Transform child in go._transform.children) Collect(child.gameObject, includeInactive, list);
        }

        public void SendMessage(string methodName) { Runtime.SendMessage(this, methodName, null, false); }
        public void SendMessage(string methodName, object value) { Runtime.SendMessage(this, methodName, value, true); }

        /// <summary>
        /// A path that matches nothing makes placeholder objects here (see Runtime.FindGameObject)
        /// instead of the null Unity returns.
        /// </summary>
        public static GameObject Find(string name) { return Runtime.FindGameObject(name); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            // An unknown tag gives an empty array here, unlike Unity, which throws for a tag that
            // is not defined.
            foreach (GameObject go in Runtime.SceneObjects()) if (go.activeInHierarchy && go.tag == tag) list.Add(go);
            return list.ToArray();
        }
    }
}
