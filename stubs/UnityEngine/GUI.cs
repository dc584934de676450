// Part of the stand-in for the Unity engine: immediate-mode GUI that draws nothing and answers with the host's input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        public delegate void WindowFunction(int id);

        internal static readonly List<string> pressed = new List<string>();
        internal static readonly Dictionary<string, string> fieldValues = new Dictionary<string, string>();
        static string nextControlName;
        static GUISkin _skin;

        public static GUISkin skin { get { return _skin ??= new GUISkin(); } set { _skin = value; } }
        public static Color color { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static int depth { get; set; }
        public static bool changed { get; set; }
        public static bool enabled { get; set; } = true;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        internal static void ResetState()
        {
            pressed.Clear(); fieldValues.Clear(); nextControlName = null; _skin = null;
            color = contentColor = backgroundColor = Color.white; depth = 0; changed = false; enabled = true;
            matrix = Matrix4x4.identity; GUIUtility.hotControl = 0;
        }

        /// <summary>
        /// A control reports a click only when the host has queued its exact text with
        /// Host.PressButton, and each queued entry answers one call; Unity instead answers mouse
        /// input inside the control's rect.
        /// </summary>
        internal static bool Pressed(string text)
        {
            nextControlName = null;
            if (text == null || !pressed.Remove(text)) return false;
            changed = true;
            return true;
        }
        /// <summary>
        /// A field returns the host's value only once, for the name set by the SetNextControlName
        /// call just before it, and otherwise hands its text back unchanged; Unity edits the text
        /// from keyboard input instead.
        /// </summary>
        internal static string Field(string text)
        {
            string n = nextControlName; nextControlName = null;
            if (n != null && fieldValues.TryGetValue(n, out string v)) { fieldValues.Remove(n); changed = true; return v; }
            return text;
        }
        static void Drawn() { nextControlName = null; }

        /// <summary>
        /// Labels, boxes and textures draw nothing here, unlike Unity; they only clear the name set
        /// for the next control.
        /// </summary>
        public static void Label(Rect position, string text) { Drawn(); }
        public static void Label(Rect position, string text, GUIStyle style) { Drawn(); }
        public static void Label(Rect position, Texture image) { Drawn(); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Drawn(); }
        public static void Label(Rect position, GUIContent content) { Drawn(); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { Drawn(); }
        public static void Box(Rect position, string text) { Drawn(); }
        public static void Box(Rect position, string text, GUIStyle style) { Drawn(); }
        public static void Box(Rect position, Texture image) { Drawn(); }
        public static void DrawTexture(Rect position, Texture image) { Drawn(); }

        public static bool Button(Rect position, string text) { return Pressed(text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(text); }
        /// <summary>
        /// Image buttons never report a click in this stub, since no text can be queued for them.
        /// </summary>
        public static bool Button(Rect position, Texture image) { return Pressed(null); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed(null); }
        public static bool Button(Rect position, GUIContent content) { return Pressed(content?.text); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Pressed(content?.text); }

        public static bool Toggle(Rect position, bool value, string text) { return Pressed(text) ? !value : value; }
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Pressed(text) ? !value : value; }

        public static string TextField(Rect position, string text) { return Field(text); }
        public static string TextField(Rect position, string text, int maxLength) { return Field(text); }
        public static string TextField(Rect position, string text, GUIStyle style) { return Field(text); }
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return Field(text); }
        public static string TextArea(Rect position, string text) { return Field(text); }
        public static string TextArea(Rect position, string text, GUIStyle style) { return Field(text); }
        public static string PasswordField(Rect position, string password, char maskChar) { return Field(password); }
        public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return Field(password); }
        public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style) { return Field(password); }

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return SelectionGrid(position, selected, texts, xCount, null); }
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style)
        {
            Drawn();
            // Returns the index of the first queued text, consuming it, or keeps the selection;
            // Unity picks the cell that was clicked.
            if (texts != null) for (int i = 0; i < texts.Length; i++) if (Pressed(texts[i])) return i;
            return selected;
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { Drawn(); return scrollPosition; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { Drawn(); return scrollPosition; }
        public static void EndScrollView() { }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return RunWindow(id, clientRect, func); }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return RunWindow(id, clientRect, func); }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image) { return RunWindow(id, clientRect, func); }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image, GUIStyle style) { return RunWindow(id, clientRect, func); }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) { return RunWindow(id, clientRect, func); }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style) { return RunWindow(id, clientRect, func); }
        /// <summary>
        /// The rect comes back unchanged, so a window never moves here, and DragWindow does
        /// nothing; in Unity, dragging changes the returned rect.
        /// </summary>
        static Rect RunWindow(int id, Rect rect, WindowFunction func)
        {
            Drawn();
            func?.Invoke(id);
            return rect;
        }
        public static void DragWindow() { }
        public static void DragWindow(Rect position) { }
        public static void BringWindowToFront(int windowID) { }
        public static void BringWindowToBack(int windowID) { }
        public static void FocusWindow(int windowID) { }

        public static void SetNextControlName(string name) { nextControlName = name; }
        public static void FocusControl(string name) { }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind; internal readonly float value;
        internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
    }

    public class GUILayout
    {
        public static GUILayoutOption Width(float w) { return new GUILayoutOption("Width", w); }
        public static GUILayoutOption Height(float h) { return new GUILayoutOption("Height", h); }
        public static GUILayoutOption MaxWidth(float w) { return new GUILayoutOption("MaxWidth", w); }
        public static GUILayoutOption MaxHeight(float h) { return new GUILayoutOption("MaxHeight", h); }
        /// <summary>
        /// GUILayout controls here ignore their options and draw nothing, unlike Unity, which lays
        /// them out.
        /// </summary>
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Pressed(text); }
        public static string TextField(string text, params GUILayoutOption[] options) { return GUI.Field(text); }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void Space(float pixels) { }
    }

    public sealed class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; wordWrap = other.wordWrap;
            alignment = other.alignment; imagePosition = other.imagePosition; stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight;
            richText = other.richText; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
            normal = other.normal.Copy(); hover = other.hover.Copy(); active = other.active.Copy(); focused = other.focused.Copy();
            onNormal = other.onNormal.Copy(); onHover = other.onHover.Copy(); onActive = other.onActive.Copy(); onFocused = other.onFocused.Copy();
            padding = other.padding.Copy(); margin = other.margin.Copy(); border = other.border.Copy(); overflow = other.overflow.Copy();
        }
        public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }
        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }

        public string name { get; set; } = "";
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public GUIStyleState focused { get; set; } = new GUIStyleState();
        public GUIStyleState onNormal { get; set; } = new GUIStyleState();
        public GUIStyleState onHover { get; set; } = new GUIStyleState();
        public GUIStyleState onActive { get; set; } = new GUIStyleState();
        public GUIStyleState onFocused { get; set; } = new GUIStyleState();
        public RectOffset padding { get; set; } = new RectOffset();
        public RectOffset margin { get; set; } = new RectOffset();
        public RectOffset border { get; set; } = new RectOffset();
        public RectOffset overflow { get; set; } = new RectOffset();
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; }
        public TextAnchor alignment { get; set; }
        public ImagePosition imagePosition { get; set; }
        public bool stretchWidth { get; set; }
        public bool stretchHeight { get; set; }
        public float fixedWidth { get; set; }
        public float fixedHeight { get; set; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
        internal GUIStyleState Copy() { return (GUIStyleState)MemberwiseClone(); }
    }

    public class RectOffset
    {
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public int vertical { get { return top + bottom; } }
        internal RectOffset Copy() { return (RectOffset)MemberwiseClone(); }
    }

    public sealed class GUIContent
    {
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
        public static GUIContent none { get { return new GUIContent(""); } }
        public string text { get; set; } = "";
        public Texture image { get; set; }
        public string tooltip { get; set; } = "";
    }

    public sealed class GUISkin : ScriptableObject
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
        public Font font { get; set; }
        public GUISettings settings { get; } = new GUISettings();
        public GUIStyle label { get { return GetStyle("label"); } set { styles["label"] = value; } }
        public GUIStyle button { get { return GetStyle("button"); } set { styles["button"] = value; } }
        public GUIStyle box { get { return GetStyle("box"); } set { styles["box"] = value; } }
        public GUIStyle window { get { return GetStyle("window"); } set { styles["window"] = value; } }
        public GUIStyle GetStyle(string styleName)
        {
            string key = styleName ?? "";
            lock (styles)
            {
                if (!styles.TryGetValue(key, out GUIStyle s)) styles[key] = s = new GUIStyle { name = key };
                return s;
            }
        }
    }

    public sealed class GUISettings
    {
        public Color cursorColor { get; set; } = Color.white;
        public Color selectionColor { get; set; } = Color.white;
    }

    public static class GUIUtility
    {
        static int nextId = 1000;
        public static int hotControl { get; set; }
        public static int GetControlID(FocusType focus) { return nextId++; }
        /// <summary>
        /// Returns the point unchanged, unlike Unity, which adds the offset of the enclosing groups
        /// and windows.
        /// </summary>
        public static Vector2 GUIToScreenPoint(Vector2 guiPoint) { return guiPoint; }
    }

    public sealed class Event
    {
        static Event _current;
        public static Event current { get { return _current ??= new Event(); } set { _current = value; } }

        public EventType type { get; set; } = EventType.Layout;
        public KeyCode keyCode { get; set; }
        public Vector2 mousePosition { get; set; }
        public int button { get; set; }
        public char character { get; set; }
        public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag || type == EventType.MouseMove; } }
        public void Use() { type = EventType.Used; }

        // Each OnGUI pass sees one event built from the host's one-frame input: a key, a mouse release, or a repaint.
        internal static void BeginFrame()
        {
            // GUI y runs downward, so the host's y is flipped against Screen.height; unlike Unity,
            // which runs OnGUI for layout, input and repaint events, each frame here has one
            // event.
            var e = new Event { mousePosition = new Vector2(Host.MousePosition.x, Screen.height - Host.MousePosition.y), type = EventType.Repaint };
            // A key press wins over a mouse release, and only the first key or button of the frame
            // becomes the event.
            foreach (KeyCode k in Input.keysDown) { e.type = EventType.KeyDown; e.keyCode = k; break; }
            if (e.type == EventType.Repaint) foreach (int b in Input.mouseUp) { e.type = EventType.MouseUp; e.button = b; break; }
            _current = e;
        }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12 }
    public enum FocusType { Passive = 0, Keyboard = 1 }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }
}
