// Part of the stand-in for the Unity engine: assets (Resources, AssetBundle, textures, fonts, materials, clips) as blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Placeholder.Make(typeof(T), typeof(T).Name); }
    }

    internal static class Placeholder
    {
        // A blank asset of the asked type: a prefab-like GameObject for Object/GameObject/components, else an empty instance.
        internal static Object Make(Type type, string path)
        {
            string name = path == null ? "" : path.Substring(path.LastIndexOf('/') + 1);
            if (type == null || type == typeof(Object) || type == typeof(GameObject))
            {
                var go = new GameObject(name, true, true);
                if (Host.PrefabChildren.TryGetValue(name, out string[] children))
                    foreach (string child in children) go.transform.Find(child);
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type))
                return new GameObject(name, true, true).GetComponent(type);
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Host.ResourceTypes.TryGetValue(path.Substring(0, Math.Max(0, path.LastIndexOf('/'))), out Type type);
            return Placeholder.Make(type ?? typeof(Object), path);
        }
        public static Object Load(string path, Type systemTypeInstance) { return Placeholder.Make(systemTypeInstance, path); }
        public static T Load<T>(string path) where T : Object { return (T)Placeholder.Make(typeof(T), path); }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (Host.ResourceFolders.TryGetValue(path, out string[] names))
                return Array.ConvertAll(names, n => (T)Placeholder.Make(typeof(T), path + "/" + n));
            var o = (T)Placeholder.Make(typeof(T), path);
            return o == null ? new T[0] : new[] { o };
        }
    }

    public class AssetBundle : Object
    {
        public Object Load(string name) { return Placeholder.Make(typeof(Object), name); }
        public Object Load(string name, Type type) { return Placeholder.Make(type, name); }
        // The asset type the host names for the bundle's file name ("Sounds" for .../Sounds.u3d), else a prefab-like object.
        public Object LoadAsset(string name)
        {
            Host.ResourceTypes.TryGetValue(System.IO.Path.GetFileNameWithoutExtension(this.name ?? ""), out Type type);
            return Placeholder.Make(type ?? typeof(Object), name);
        }
        public Object LoadAsset(string name, Type type) { return Placeholder.Make(type, name); }
        public T LoadAsset<T>(string name) where T : Object { return (T)Placeholder.Make(typeof(T), name); }
        public bool Contains(string name) { return true; }
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; internal set; } = "";
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text ?? ""); } }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] data) { return true; }
    }

    public sealed class Font : Object { }
    public sealed class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }
    public sealed class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> eventList = new List<AnimationEvent>();
        // A clip lasts until its last event.
        public float length { get { float l = 0f; foreach (AnimationEvent e in eventList) l = Math.Max(l, e.time); return l; } }
        public void AddEvent(AnimationEvent evt) { eventList.Add(evt); eventList.Sort((a, b) => a.time.CompareTo(b.time)); }
    }

    // A call a clip makes to its object's scripts at a time into the clip.
    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public int intParameter { get; set; }
        public float time { get; set; }
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { if (source != null) { color = source.color; shader = source.shader; foreach (var kv in source.textures) textures[kv.Key] = kv.Value; } }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { }
        public void SetTextureScale(string propertyName, Vector2 scale) { }
    }
}
