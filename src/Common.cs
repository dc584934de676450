/*
 * Shared static helpers for the clients. Common.Log writes to the Unity console and to a shared
 * buffer that the heartbeat thread also appends to. InitGameLevelConfig fills
 * GlobalClass.GameLevelConfig from Config.xml, and GetExperienceLevel and GetExperienceLevelHelp
 * read that table, so it must be loaded first. The rest are independent helpers: scene-tree
 * search, money scaling, button wiring, DNS lookup, taskbar flashing through user32, OnGUI masks,
 * prop textures on hand models, MD5 hashing, zip extraction and a memory check.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// 公用方法
/// </summary>
public static class Common
{
    /// <summary>
    /// Common.Log 记下的日志，由 CommonParent.savelog 写入文件
    /// </summary>
    public static readonly StringBuilder LogText = new StringBuilder();

    /// <summary>
    /// 调试日志，心跳线程也会调用
    /// </summary>
    public static void Log(string msg)
    {
        Debug.Log(msg);
        // StringBuilder is not thread-safe, so each append takes the lock on the builder itself;
        // Debug.Log stays outside the lock.
        lock (LogText)
        {
            LogText.AppendLine(DateTime.Now.ToString("HH:mm:ss.fff ") + msg);
        }
    }

    /// <summary>
    /// 在 parent 的所有子孙中按名字查找，找不到返回 null
    /// </summary>
    public static GameObject FindChild(GameObject parent, string name)
    {
        // This is a depth-first, pre-order search, and parent itself is never compared. Each
        // child's whole subtree is searched before the next sibling, so a deep match under an
        // earlier child wins over a direct child that comes later.
        foreach (Transform child in parent.transform)
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
            GameObject found = FindChild(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// 神奇币：服务器的整数值除以10
    /// </summary>
    public static float SQChu10(int raw)
    {
        // The division is done in float, so a raw value of 125 gives 12.5.
        return raw / 10f;
    }

    /// <summary>
    /// 设置3D按钮的点击事件；同一个委托可以反复传入，不会叠加
    /// </summary>
    public static void SetButtonEnable(GameObject button, ButtonAction.BtnEvents onClicked, bool enable)
    {
        ButtonAction action = button.GetComponent<ButtonAction>();
        if (action == null)
        {
            action = button.AddComponent<ButtonAction>();
        }
        // Assigning instead of using += keeps a single handler, and disabling clears it to null.
        // The ButtonAction component is added once and then reused.
        action.OnClicked = enable ? onClicked : null;
    }

    /// <summary>
    /// 关闭客户端
    /// </summary>
    public static void CloseClient()
    {
        Application.Quit();
    }

    /// <summary>
    /// 滚动条背景
    /// </summary>
    public static void ScrollBackGround(Rect rect, Texture2D texture)
    {
        GUI.DrawTexture(rect, texture);
    }

    /// <summary>
    /// 经验对应的等级（与 TelnenexGameConfigData.GetLevelAndExp 相同的算法）
    /// </summary>
    public static int GetExperienceLevel(int gameId, int experience)
    {
        int level = 0;
        int nextExp = 0;
        GetExperienceLevelHelp(gameId, experience, ref level, ref nextExp);
        return level;
    }

    /// <summary>
    /// 经验对应的等级，以及升到下一级的经验（经验条的分母）
    /// </summary>
    public static void GetExperienceLevelHelp(int gameId, int experience, ref int level, ref int nextExp)
    {
        List<ExperienceLevel> levels = GlobalClass.GameLevelConfig[gameId.ToString()];
        // Entries are scanned in table order and the first one whose Experience is above the
        // player's ends the loop. With thresholds 0, 100 and 300 and experience 150, i is 2, so
        // level comes from entry 1 and nextExp is 300. If experience reaches every threshold,
        // nothing is assigned and the caller's values stay.
        for (int i = 0; i < levels.Count; i++)
        {
            if (experience < levels[i].Experience)
            {
                int index = i - 1;
                level = levels[index >= 9 ? index - 1 : index].Level;
                nextExp = levels[i].Experience;
                break;
            }
        }
    }

    /// <summary>
    /// 域名解析为IPv4地址，IP直接返回
    /// </summary>
    public static string GetHostByUrl(string url)
    {
        // For an IP literal, GetHostAddresses returns that address. If only IPv6 addresses come
        // back, the input is returned unchanged, and a failed lookup throws to the caller.
        foreach (IPAddress address in Dns.GetHostAddresses(url))
        {
            if (address.AddressFamily == AddressFamily.InterNetwork)
            {
                return address.ToString();
            }
        }
        return url;
    }

    /// <summary>
    /// The field order and sequential layout must match the Win32 FLASHWINFO struct for marshaling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct FLASHWINFO
    {
        public uint cbSize;
        public IntPtr hwnd;
        public uint dwFlags;
        public uint uCount;
        public uint dwTimeout;
    }

    [DllImport("user32.dll")]
    private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

    /// <summary>
    /// 任务栏闪烁，直到窗口回到前台（只有 Windows 有任务栏按钮）
    /// </summary>
    public static void FlashWindow()
    {
        // user32 exists only on Windows, so the P/Invoke is never reached anywhere else.
        if (!OperatingSystem.IsWindows())
        {
            return;
        }
        FLASHWINFO info = new FLASHWINFO();
        // Win32 checks cbSize against the struct size it expects.
        info.cbSize = (uint)Marshal.SizeOf(info);
        info.hwnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
        info.dwFlags = 3 | 12;  //FLASHW_ALL | FLASHW_TIMERNOFG
        FlashWindowEx(ref info);
    }

    [DllImport("user32.dll")]
    public static extern IntPtr GetActiveWindow();

    [DllImport("user32.dll")]
    public static extern long GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    public static extern long SetWindowLong(IntPtr hWnd, int nIndex, long dwNewLong);

    [DllImport("user32.dll")]
    public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprc, IntPtr hrgn, int flags);

    /// <summary>
    /// 全屏遮罩；模式遮罩同时挡住下面的点击
    /// </summary>
    public static void ScrrenMask(bool modal = false)
    {
        Rect screen = new Rect(0, 0, Screen.width, Screen.height);
        // GUI calls work only inside OnGUI. The box is drawn across the whole screen.
        GUI.Box(screen, string.Empty);
        if (modal)
        {
            // The invisible button covers the screen and takes the mouse events, and its return
            // value is ignored.
            GUI.Button(screen, string.Empty, GUIStyle.none);
        }
    }

    /// <summary>
    /// 字符串的字节数：汉字等非ASCII字符按2个字节计
    /// </summary>
    public static int GetByteLengthOfString(string s)
    {
        int length = 0;
        foreach (char c in s)
        {
            // Any char above 127 counts 2, so "ab中" gives 4, and a surrogate pair counts 4.
            length += c > 127 ? 2 : 1;
        }
        return length;
    }

    /// <summary>
    /// 断开服务器连接
    /// </summary>
    public static void DisConnectServer()
    {
        SmartFox.DisConnectServer();
    }

    /// <summary>
    /// 读取各游戏的等级经验表
    /// </summary>
    public static void InitGameLevelConfig()
    {
        // The table is cleared first so that running this again replaces it instead of merging.
        // Keys are the id attribute strings, matching gameId.ToString() in GetExperienceLevelHelp,
        // and levels keep document order, which the lookup scans.
        GlobalClass.GameLevelConfig.Clear();
        foreach (XmlNode game in Config.GetInstance().GetNodes("Config/GameLevel/Game"))
        {
            List<ExperienceLevel> levels = new List<ExperienceLevel>();
            foreach (XmlNode level in game.SelectNodes("Level"))
            {
                // A missing attribute or a non-numeric value throws here.
                levels.Add(new ExperienceLevel(int.Parse(level.Attributes["level"].Value), int.Parse(level.Attributes["exp"].Value), level.Attributes["name"].Value));
            }
            GlobalClass.GameLevelConfig[game.Attributes["id"].Value] = levels;
        }
    }

    /// <summary>
    /// 聊天配置：快捷语写在各聊天窗口中，没有需要读取的配置
    /// </summary>
    public static void InitGameChatConfig()
    {
    }

    /// <summary>
    /// 读取聊天屏蔽字
    /// </summary>
    public static void InitGameFilter()
    {
        GlobalClass.GameFilter = Config.GetInstance().GetNodeValue("Config/GameFilter");
    }

    /// <summary>
    /// 纹身：道具贴图贴到手臂模型 mid 上
    /// </summary>
    public static void LoadWenSheng(string propName, GameObject parent, bool boyHand)
    {
        Texture texture = AssetsLoader.CoomonRes.images[propName] as Texture;
        SkinnedMeshRenderer renderer = parent.GetComponent<SkinnedMeshRenderer>();
        if (boyHand)
        {
            // Both .material and .materials give this renderer its own material copies, so other
            // hands sharing the material are unchanged.
            renderer.material.SetTexture("_DecalTex", texture);
        }
        else
        {
            renderer.materials[0].SetTexture("_DecalTex", texture);
        }
    }

    /// <summary>
    /// 指甲花：女手的每个指甲换成道具贴图
    /// </summary>
    public static void LoadFigernail(string propName)
    {
        // FindGameObjectsWithTag returns active objects only, so inactive nails keep their
        // texture.
        foreach (GameObject nail in GameObject.FindGameObjectsWithTag("fingernail"))
        {
            nail.GetComponent<MeshRenderer>().materials[0].SetTexture("_MainTex", AssetsLoader.CoomonRes.images[propName] as Texture);
        }
    }

    /// <summary>
    /// 创建商城里展示道具的男手或女手
    /// </summary>
    public static GameObject CreateHand(bool boy, Vector3 position, Quaternion rotation, bool active)
    {
        GameObject hand = (GameObject)GameObject.Instantiate(AssetsLoader.CoomonRes.prefab[boy ? "Hand_Boy" : "Hand_Girl"]);
        // Local values equal world values here because no parent is set.
        hand.transform.localPosition = position;
        hand.transform.localRotation = rotation;
        hand.SetActiveRecursively(active);
        return hand;
    }

    /// <summary>
    /// 网站验证码：MD5，小写十六进制
    /// </summary>
    public static string Encrypt(string s)
    {
        byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s));
        // BitConverter gives uppercase hex joined by dashes. Stripping the dashes and lowering
        // gives 32 lowercase hex chars.
        return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
    }

    /// <summary>
    /// 解压更新包（第三种解压方式）
    /// </summary>
    public static void UnzipItem(string zipPath, string destDir)
    {
        // true overwrites files that already exist in destDir.
        ZipFile.ExtractToDirectory(zipPath, destDir, true);
    }

    /// <summary>
    /// 内存不足 512MB 时不能登录
    /// </summary>
    public static bool CheckHard()
    {
        // The limit is 536,870,912 bytes, compared as long.
        return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >= 512L * 1024 * 1024;
    }
}
