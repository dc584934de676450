// Part of the stand-in for the Unity engine: built-in components (renderers, colliders, audio, animation, camera, text mesh); they keep values and play nothing; an animation sends its clip's events to its object's scripts as it plays.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material _material;
        public bool enabled { get; set; } = true;
        public Material material { get { return _material ??= new Material(); } set { _material = value; } }
        public Material sharedMaterial { get { return material; } set { _material = value; } }
        public Material[] materials { get { return new[] { material }; } set { _material = value != null && value.Length > 0 ? value[0] : null; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get { return false; } }
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    // Play marks the animation as playing until Stop.
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        string playing;
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        float playTime;
        int nextEvent, plays;
        public bool isPlaying { get { return playing != null; } }
        public bool Play() { return Play(clip?.name ?? ""); }
        public bool Play(string animation) { playing = animation ?? ""; playTime = 0f; nextEvent = 0; plays++; Runtime.Animate(this); return true; }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        // One frame of the playing clip: the events it has reached are sent to the object's scripts, in
        // order; a clip with no events left ends. Returns whether it still plays.
        internal bool Advance()
        {
            if (playing == null || destroyed || !gameObject.activeInHierarchy) return false;
            int play = plays;
            List<AnimationEvent> events = GetClip(playing).eventList;
            playTime += Time.deltaTime;
            // A script that stops or restarts the clip from an event ends this frame's sending.
            while (plays == play && playing != null && nextEvent < events.Count && events[nextEvent].time <= playTime)
            {
                AnimationEvent e = events[nextEvent++];
                Runtime.SendMessage(gameObject, e.functionName, e.intParameter, true);
            }
            if (plays == play && nextEvent >= events.Count) playing = null;
            return playing != null;
        }
        public AnimationClip GetClip(string name)
        {
            if (name == null) return null;
            if (!clips.TryGetValue(name, out AnimationClip c)) clips[name] = c = new AnimationClip { name = name };
            return c;
        }
        public IEnumerator GetEnumerator() { return new object[0].GetEnumerator(); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        // The triggers set, in order, so a host can see which animations were started.
        public readonly List<string> Triggers = new List<string>();
        public void SetTrigger(string name) { Triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var c = go.GetComponent<Camera>();
                    if (c != null) return c;
                }
                var cam = new GameObject("Main Camera") { tag = "MainCamera" };
                return cam.AddComponent<Camera>();
            }
        }
        public float orthographicSize { get; set; } = 1f;
        public float depth { get; set; }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, new Vector3(0, 0, 1)); }
    }
}
