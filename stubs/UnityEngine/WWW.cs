// Part of the stand-in for the Unity engine: WWW/WWWForm answered from Host.SetWWWReply, with no network.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates WWW with no network. Each request is queued in Host.Requests with a copy of its
    /// form fields, and its reply is looked up first by the full url and then by the url without
    /// its query.
    /// </summary>
    public sealed class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) { fields[fieldName] = value; }
        public void AddField(string fieldName, int i) { fields[fieldName] = i.ToString(); }
    }

    // Done on the frame after it was made; then carries the host's reply for the url, or an error.
    public sealed class WWW
    {
        readonly int frame;
        bool resolved;
        string _text = "", _error;
        AssetBundle _bundle;
        Texture2D _texture;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            frame = Host.FrameCount;
            var fields = form == null ? new Dictionary<string, string>() : new Dictionary<string, string>(form.fields);
            lock (Host.Requests) Host.Requests.Add(new KeyValuePair<string, Dictionary<string, string>>(url, fields));
        }

        public string url { get; }
        public bool isDone { get { return Host.FrameCount > frame; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { Resolve(); return _error; } }
        public string text { get { Resolve(); return _text; } }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
        public AssetBundle assetBundle { get { return _bundle ??= new AssetBundle { name = url }; } }
        public Texture2D texture { get { return _texture ??= new Texture2D(1, 1); } }
        public void Dispose() { }

        void Resolve()
        {
            if (resolved || !isDone) return;
            resolved = true;
            string u = url ?? "", reply;
            lock (Host.replies)
            {
                if (!Host.replies.TryGetValue(u, out reply))
                {
                    int q = u.IndexOf('?');
                    if (q >= 0) Host.replies.TryGetValue(u.Substring(0, q), out reply);
                }
            }
            if (reply != null) _text = reply;
            else _error = "stand-in: no reply for " + u;
        }
    }
}
