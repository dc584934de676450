/*
 * Wraps GUI.Window so a dialog behaves modally. Each overload stores the caller's draw function in
 * a static field and draws ShowWin instead, which calls that function. ShowWin clears the hot
 * control when it belongs to a control drawn before the window. It then focuses the window and
 * brings it to the front on every pass.
 */
using System;
using System.Linq;
using UnityEngine;

public class ModalDialog
{
    private static int min;     //window区域上面
    private static int max;     //window区域下面
    private static bool isOpen = false;
    static GUI.WindowFunction winFun = null;

    public ModalDialog()
    {
    }

    public static Rect ShowModalDialog(Rect rects, GUIContent guiContent, GUI.WindowFunction windowFun)
    {
        winFun = windowFun;

        // The window id is taken from GetControlID on each call rather than being a fixed number.
        return GUI.Window(GUIUtility.GetControlID(FocusType.Passive),
            rects, ShowWin, guiContent);
    }

    public static Rect ShowModalDialog(Rect rects, string text, GUI.WindowFunction windowFun)
    {
        winFun = windowFun;

        return GUI.Window(GUIUtility.GetControlID(FocusType.Passive),
            rects, ShowWin, text);
    }

    public static Rect ShowModalDialog(Rect rects, Texture image, GUI.WindowFunction windowFun)
    {
        winFun = windowFun;

        return GUI.Window(GUIUtility.GetControlID(FocusType.Passive),
            rects, ShowWin, image);
    }

    public static Rect ShowModalDialog(Rect rects, GUIContent guiContent, GUIStyle guiStyle, GUI.WindowFunction windowFun)
    {
        winFun = windowFun;

        return GUI.Window(GUIUtility.GetControlID(FocusType.Passive),
            rects, ShowWin, guiContent, guiStyle);
    }

    public static Rect ShowModalDialog(Rect rects, string text, GUIStyle guiStyle, GUI.WindowFunction windowFun)
    {
        winFun = windowFun;

        return GUI.Window(GUIUtility.GetControlID(FocusType.Passive),
            rects, ShowWin, text, guiStyle);
    }

    public static Rect ShowModalDialog(Rect rects, Texture image, GUIStyle guiStyle, GUI.WindowFunction windowFun)
    {
        winFun = windowFun;

        return GUI.Window(GUIUtility.GetControlID(FocusType.Passive),
            rects, ShowWin, image, guiStyle);
    }

    /// <summary>
    /// 调用委托
    /// </summary>
    /// <param name="id"></param>
    private static void ShowWin(int id)
    {
        GUI.depth = 0;

        // Control ids taken inside the window come after min, so a hot control below min belongs
        // to something drawn earlier; resetting it to 0 stops that control from holding the mouse.
        min = GUIUtility.GetControlID(FocusType.Passive);

        if (GUIUtility.hotControl < min)
        {
            SetHotControl(0);
        }

        //执行弹出窗口内的相关方法
        winFun(id);

        max = GUIUtility.GetControlID(FocusType.Passive);

        // Focusing and raising the window on every pass keeps it above other windows.
        GUI.FocusWindow(id);
        GUI.BringWindowToFront(id);
    }

    private static void SetHotControl(int id)
    {
        // The hot control is cleared only when the mouse lies within the screen rect.
        if (new Rect(0, 0, Screen.width, Screen.height).Contains(GUIUtility.GUIToScreenPoint(Event.current.mousePosition)))
        {
            GUIUtility.hotControl = id;
        }
    }

    /// <summary>
    /// An instance property backed by a static field, so every instance reads and writes one shared
    /// flag.
    /// </summary>
    public bool IsOpen
    {
        get { return isOpen; }
        set { isOpen = value; }
    }
}
