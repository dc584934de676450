// Part of the stand-in for the Unity engine: Host (the test/player-facing driver) and Runtime (frame loop, messages, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        public static void RegisterScene(string name, Action build) { Runtime.scenes[name] = build; }
        public static void Frame() { Runtime.Frame(); }
        public static void Frames(int n) { for (int i = 0; i < n && !Runtime.hasQuit; i++) Runtime.Frame(); }
        public static int FrameCount { get { return Runtime.frameCount; } }
        public static bool HasQuit { get { return Runtime.hasQuit; } }

        public static List<string> Log { get; } = new List<string>();
        public static List<string> OpenedUrls { get; } = new List<string>();
        public static List<KeyValuePair<string, Dictionary<string, string>>> Requests { get; } = new List<KeyValuePair<string, Dictionary<string, string>>>();
        internal static readonly Dictionary<string, string> replies = new Dictionary<string, string>();
        public static void SetWWWReply(string url, string text) { lock (replies) replies[url] = text; }

        // A click reaches only an active object whose collider is enabled, as the pointer's ray does.
        public static void Click(GameObject go)
        {
            Collider collider = go.activeInHierarchy ? go.GetComponent<Collider>() : null;
            if (collider == null || !collider.enabled) return;
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton", "OnClick" })
                Runtime.SendMessage(go, m, null, false);
        }

        public static void PressButton(string text) { GUI.pressed.Add(text); }
        public static void SetTextField(string controlName, string value) { GUI.fieldValues[controlName] = value; }
        public static void SetKeyDown(KeyCode k) { Input.keysDown.Add(k); }
        public static void SetKey(KeyCode k, bool down) { if (down) Input.keysHeld.Add(k); else Input.keysHeld.Remove(k); }
        public static void SetMouseButtonUp(int b) { Input.mouseUp.Add(b); }
        public static Vector3 MousePosition { get; set; }
        public static float BatteryLevel { get; set; } = 1f;
        // The asset names a Resources folder holds (the project's assets are not here): LoadAll returns one blank asset per name.
        public static Dictionary<string, string[]> ResourceFolders { get; } = new Dictionary<string, string[]>();
        // The asset type a Resources folder (or an asset bundle, by its file name) holds, for loads that do not name one.
        public static Dictionary<string, Type> ResourceTypes { get; } = new Dictionary<string, Type>();
        // The children (paths) a prefab holds, by the prefab's name: a blank placeholder of it is made with them.
        public static Dictionary<string, string[]> PrefabChildren { get; } = new Dictionary<string, string[]>();

        public static void Reset()
        {
            Runtime.Reset();
            lock (Log) Log.Clear();
            lock (OpenedUrls) OpenedUrls.Clear();
            lock (Requests) Requests.Clear();
            lock (replies) replies.Clear();
            PlayerPrefs.DeleteAll();
            Input.Clear();
            GUI.ResetState();
            Random.Reseed();
            MousePosition = Vector3.zero;
            BatteryLevel = 1f;
            ResourceFolders.Clear();
            ResourceTypes.Clear();
            PrefabChildren.Clear();
        }

        internal static void AddLog(string line)
        {
            lock (Log) Log.Add(line);
            Console.Out.WriteLine(line);
        }
    }

    internal static class Runtime
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeRec> invokes = new List<InvokeRec>();
        static readonly List<Animation> animations = new List<Animation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
        internal static int frameCount;
        internal static bool hasQuit;
        static bool inFrame, loading, quitRequested, quitCancelled;
        static string pendingLoad;
        static AsyncOperation pendingOp;

        class InvokeRec { public MonoBehaviour owner; public string name; public float due, repeat; public int frame; }

        internal static void Reset()
        {
            foreach (GameObject go in objects) MarkDestroyed(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); animations.Clear(); scenes.Clear();
            frameCount = 0; hasQuit = inFrame = loading = quitRequested = quitCancelled = false;
            pendingLoad = null; pendingOp = null;
            Application.loadedLevelName = "";
        }

        // ---- frame loop ----
        internal static void Frame()
        {
            if (hasQuit || inFrame) return;
            inFrame = true;
            frameCount++;
            try
            {
                if (pendingLoad != null) DoLoad();
                Compact();
                MonoBehaviour[] snap = behaviours.ToArray();
                foreach (MonoBehaviour mb in snap)
                    if (Live(mb) && !mb.started)
                    {
                        mb.started = true;
                        if (CallMessage(mb, "Start") is IEnumerator e) StartCoroutine(mb, e);
                    }
                foreach (MonoBehaviour mb in snap) if (Live(mb) && mb.started) CallMessage(mb, "FixedUpdate");
                foreach (MonoBehaviour mb in snap) if (Live(mb) && mb.started) CallMessage(mb, "Update");
                RunCoroutines();
                RunInvokes();
                RunAnimations();
                Event.BeginFrame();
                foreach (MonoBehaviour mb in snap) if (Live(mb) && mb.started) CallMessage(mb, "OnGUI");
                Input.EndFrame();
                if (pendingLoad != null) DoLoad();
                if (quitRequested) DoQuit();
            }
            finally { inFrame = false; }
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.go != null && mb.go.activeInHierarchy; }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        // ---- scenes and quit ----
        internal static AsyncOperation RequestLoad(string name)
        {
            if (pendingOp != null) pendingOp.isDone = true;
            pendingLoad = name ?? "";
            var op = pendingOp = new AsyncOperation();
            if (!inFrame && !loading) DoLoad();
            return op;
        }

        static void DoLoad()
        {
            loading = true;
            string name = pendingLoad;
            AsyncOperation op = pendingOp;
            pendingLoad = null; pendingOp = null;
            try
            {
                foreach (GameObject go in objects.ToArray())
                    if (!go.destroyed && go.transform.parentValue == null && !go.dontDestroy) DestroyGameObject(go);
                Compact();
                Application.loadedLevelName = name;
                if (scenes.TryGetValue(name, out Action build))
                {
                    try { build(); } catch (Exception e) { Debug.LogError(e); }
                }
                else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered (Host.RegisterScene)");
            }
            finally
            {
                loading = false;
                if (op != null) op.isDone = true;
            }
            if (pendingLoad != null && !inFrame) DoLoad();
        }

        internal static void RequestQuit()
        {
            quitRequested = true;
            if (!inFrame) DoQuit();
        }
        internal static void CancelQuit() { quitCancelled = true; }

        static void DoQuit()
        {
            quitRequested = false; quitCancelled = false;
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (!mb.destroyed) CallMessage(mb, "OnApplicationQuit");
            if (!quitCancelled) hasQuit = true;
            quitCancelled = false;
        }

        // ---- objects ----
        internal static void Register(GameObject go) { objects.Add(go); }

        internal static List<GameObject> SceneObjects()
        {
            var list = new List<GameObject>(objects.Count);
            foreach (GameObject go in objects) if (!go.destroyed) list.Add(go);
            return list;
        }

        internal static List<Object> FindObjects(Type type)
        {
            var list = new List<Object>();
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (Component c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list;
        }

        internal static Type FindComponentType(string name)
        {
            lock (componentTypes)
            {
                if (componentTypes.TryGetValue(name, out Type found)) return found;
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                        { found = t; break; }
                    if (found != null) break;
                }
                componentTypes[name] = found;
                return found;
            }
        }

        internal static Transform MakeChild(Transform parent, string name)
        {
            var go = new GameObject(name, true, parent.gameObject.asset);
            go.transform.parentValue = parent;
            parent.children.Add(go.transform);
            return go.transform;
        }

        internal static GameObject FindGameObject(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool absolute = path.StartsWith("/");
            string[] segs = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segs.Length == 0) return null;
            bool held = false;
            List<GameObject> all = SceneObjects();
            foreach (GameObject go in all)
            {
                if (go.name != segs[0]) continue;
                if (absolute && go.transform.parentValue != null) continue;
                Transform t = Walk(go.transform, segs);
                if (t == null) continue;
                if (t.gameObject.activeInHierarchy) return t.gameObject;
                held = true;
            }
            if (held) return null;
            Transform cur = null;
            foreach (GameObject go in all)
                if (go.transform.parentValue == null && go.name == segs[0] && (cur == null || go.activeInHierarchy && !cur.gameObject.activeInHierarchy))
                    cur = go.transform;
            if (cur == null) cur = new GameObject(segs[0], true, false).transform;
            for (int i = 1; i < segs.Length; i++) cur = cur.FindChildNamed(segs[i]) ?? MakeChild(cur, segs[i]);
            return cur.gameObject;
        }

        static Transform Walk(Transform t, string[] segs)
        {
            for (int i = 1; i < segs.Length && t != null; i++) t = t.FindChildNamed(segs[i]);
            return t;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform)) return go.transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb && !go.asset)
            {
                behaviours.Add(mb);
                if (go.activeInHierarchy) Awaken(mb);
            }
            return c;
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            CallMessage(mb, "Awake");
            if (!mb.destroyed && mb.enabled && mb.go.activeInHierarchy) CallMessage(mb, "OnEnable");
        }

        internal static void OnBecameActive(GameObject go)
        {
            if (go.asset) return;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>())
            {
                if (!mb.awoken) Awaken(mb);
                else if (mb.enabled) CallMessage(mb, "OnEnable");
            }
        }

        internal static void OnBecameInactive(GameObject go)
        {
            foreach (Coroutine co in coroutines)
                if (!co.done && co.owner.go != null && co.owner.transform.IsChildOf(go.transform)) co.done = true;
        }

        internal static void OnBehaviourEnabled(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.awoken && !mb.go.asset) CallMessage(mb, "OnEnable");
        }

        internal static void Destroy(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go) { DestroyGameObject(go); return; }
            if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'."); return; }
            if (obj is Component c)
            {
                c.go?.components.Remove(c);
                c.destroyed = true;
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            Transform p = go.transform.parentValue;
            if (p != null) p.children.Remove(go.transform);
            go.transform.parentValue = null;
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
        }

        internal static Object Instantiate(Object original)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                Object o = original.ShallowClone();
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<Object, Object>();
            var clones = new List<Component>();
            GameObject clone = CloneTree(srcGo, null, map, clones);
            clone.name = srcGo.name + "(Clone)";
            foreach (Component c in clones) Remap(c, map);
            foreach (Component c in clones)
                if (c is MonoBehaviour mb) behaviours.Add(mb);
            foreach (Component c in clones)
                if (c is MonoBehaviour mb && mb.go.activeInHierarchy) Awaken(mb);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> clones)
        {
            var go = new GameObject(src.name, src.made, false);
            go.tag = src.tag; go.layer = src.layer; go.activeSelfValue = src.activeSelfValue;
            map[src] = go; map[src.transform] = go.transform;
            Transform t = go.transform, st = src.transform;
            t.localPosition = st.localPosition; t.localScale = st.localScale; t.rotation = st.rotation; t.localRotation = st.localRotation;
            if (parent != null) { t.parentValue = parent; parent.children.Add(t); }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)c.ShallowClone();
                copy.go = go; copy.destroyed = false;
                if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                go.components.Add(copy);
                map[c] = copy;
                clones.Add(copy);
            }
            foreach (Transform child in st.children.ToArray()) CloneTree(child.gameObject, t, map, clones);
            return go;
        }

        // Fields of a cloned script that pointed inside the original hierarchy now point at the copies.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is Object v && map.TryGetValue(v, out Object nv) && f.FieldType.IsInstanceOfType(nv))
                        f.SetValue(c, nv);
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            lock (methods)
            {
                if (methods.TryGetValue(key, out MethodInfo m)) return m;
                for (Type t = type; t != null && m == null && t != typeof(object); t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == paramCount) { m = mi; break; }
                methods[key] = m;
                return m;
            }
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogError(e); return null; }
        }

        internal static object CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            return m == null ? null : Call(mb, m, null);
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
        {
            if (Object.IsNull(go) || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = hasValue ? FindMethod(c.GetType(), name, 1) ?? FindMethod(c.GetType(), name, 0) : FindMethod(c.GetType(), name, 0);
                if (m != null) Call(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.go != null && !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                MonoBehaviour o = co.owner;
                if (o.destroyed || (o.go != null && !o.go.activeInHierarchy)) { co.done = true; continue; }
                if (co.Ready) co.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float repeat)
        {
            invokes.Add(new InvokeRec { owner = owner, name = name, due = Time.time + delay, repeat = repeat, frame = frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            invokes.RemoveAll(r => r.owner == (object)owner && (name == null || r.name == name));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return invokes.Exists(r => r.owner == (object)owner && (name == null || r.name == name));
        }

        internal static void Animate(Animation a)
        {
            if (!animations.Contains(a)) animations.Add(a);
        }

        static void RunAnimations()
        {
            foreach (Animation a in animations.ToArray())
                if (!a.Advance()) animations.Remove(a);
        }

        static void RunInvokes()
        {
            foreach (InvokeRec r in invokes.ToArray())
            {
                if (!invokes.Contains(r)) continue;
                if (r.owner.destroyed) { invokes.Remove(r); continue; }
                if (frameCount <= r.frame || Time.time < r.due) continue;
                if (r.owner.go != null && !r.owner.go.activeInHierarchy) continue;
                if (r.repeat > 0f) { r.due += r.repeat; r.frame = frameCount; } else invokes.Remove(r);
                MethodInfo m = FindMethod(r.owner.GetType(), r.name, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + r.owner.GetType().Name + "." + r.name + " couldn't be called.");
                else Call(r.owner, m, null);
            }
        }
    }
}
