using UnityEngine;
using System.Collections;
using System;

public class RoomChatWindow 
{
    internal class ChatMessage
    {
        public ChatType type;
        public string name;
        public string time;
        public string message;
        public bool IsVIP;
        /// <summary>
        /// The parameterless constructor sets type IGNORE and empty name and message, but leaves
        /// time null. The two-argument constructor sets only type and message.
        /// </summary>
        public ChatMessage()
        {
            this.type = ChatType.IGNORE;
            this.name = string.Empty;
            this.message = string.Empty;
            IsVIP = false;
        }
        public ChatMessage(ChatType type, string message)
        {
            this.type = type;
            this.message = message;
        }
        public enum ChatType
        {
            IGNORE = 0,
            SYSTEM = 1,
            PUBLICCHAT = 2,
            PRIVATECHAT = 3,
            LABA = 4,
            JOIN = 5,
            LEAVE = 6
        }
        public ChatType GetChatType()
        {
            return type;
        }
        public string GetMessage()
        {
            return message;
        }
    }

    private CommonParent Form;

    private enum ChatEnum
    {
        PUBLIC_CHAT = 0,
        PRIVATE_CHAT = 1,
        LABA = 2
    }

    private bool ShowFacesWindow;

    public bool ShowLabaWindow = false;


    /// <summary>
    /// Holds ChatMessage entries for all three Add methods. Each call removes at most one oldest
    /// entry before adding, so the list does not grow while calls keep arriving.
    /// </summary>
    private ArrayList messages = new ArrayList();

    private string newMessage = string.Empty;

    private string LabaMessage = string.Empty;

    private string msg;
    private string msg1;

    public RoomChatWindow(CommonParent from)
    {
        this.Form = from;
    }

    #region UI绘制
    private int Count = 90;
    private void SetStyle()
    {

    }

    public void AddSystemMessage(string message)
    {
        if (string.IsNullOrEmpty(message))
            return;

        // The limit is checked against the shared list. A system message that arrives while 10 or
        // more entries of any kind are held drops the oldest one. Chat and horn messages use 30
        // instead.
        if (messages.Count >= 10)
            messages.RemoveAt(0);

        ChatMessage cm = new ChatMessage();
        cm.type = ChatMessage.ChatType.SYSTEM;
        // The timestamp is three leading spaces and then zero-padded hours, minutes and seconds:
        // at 9:05:07 it reads "   09:05:07".
        string datetime = string.Empty + "   ";
        datetime += DateTime.Now.Hour > 9 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
        datetime += ":";
        datetime += DateTime.Now.Minute > 9 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
        datetime += ":";
        datetime += DateTime.Now.Second > 9 ? DateTime.Now.Second.ToString() : "0" + DateTime.Now.Second.ToString();
        cm.time = datetime;
        cm.name = "【系统消息】";
        // NUL characters are trimmed from both ends, and every space is removed from system text.
        cm.message = message.ToString().Trim('\0').Replace(" ", string.Empty);
        messages.Add(cm);
        AddMessageToList(cm);
    }
    public void AddChatMessage(string name1, string message)
    {
        // This method does not check for empty input. A null name1 throws at ToString, and a null
        // message throws in the filter loop.
        if (messages.Count >= 30)
            messages.RemoveAt(0);
        string name = name1.ToString();
        ChatMessage cm = new ChatMessage();
        cm.type = ChatMessage.ChatType.PUBLICCHAT;
        string datetime = string.Empty + "   ";
        datetime += DateTime.Now.Hour > 9 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
        datetime += ":";
        datetime += DateTime.Now.Minute > 9 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
        datetime += ":";
        datetime += DateTime.Now.Second > 9 ? DateTime.Now.Second.ToString() : "0" + DateTime.Now.Second.ToString();
        cm.time = datetime;
        cm.name = name;
        // Split always returns at least one element, so the loop runs and cm.message is always
        // set. Each filter term is replaced by as many stars as it has characters: the term "abc"
        // becomes "***".
        string[] GameFilters = GlobalClass.GameFilter.Split('|');
        for (int i = 0; i < GameFilters.Length; i++)
        {
            message = message.ToString().Trim('\0').Replace(GameFilters[i], new string('*', GameFilters[i].Length));
            cm.message = message;
        }
        Debug.Log(name);
        Debug.Log(cm.message);
        // Text over 100 characters is cut to its first 100 and then trimmed, so the stored text
        // may end up shorter than 100.
        if (cm.message.Length > 100)
            cm.message = cm.message.Substring(0, 100).Trim();
        // The VIP flag comes from the first room user whose NickName exactly equals the sender
        // name. No match, or IsVIP of 0, leaves it false.
        UserInfo user = GlobalClass.RoomUsersList.Find(item => item.NickName.Equals(name));
        if (user != null && user.IsVIP > 0)
        {
            cm.IsVIP = true;
        }
        messages.Add(cm);
        AddMessageToList(cm);
    }
    public void AddLabaMessage(string name, string message)
    {
        if (messages.Count >= 30)
            messages.RemoveAt(0);
        // Follows the same steps as AddChatMessage but with type LABA, and the name is stored
        // without ToString.
        ChatMessage cm = new ChatMessage();
        cm.type = ChatMessage.ChatType.LABA;
        cm.name = name;
        string datetime = string.Empty + "   ";
        datetime += DateTime.Now.Hour > 9 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
        datetime += ":";
        datetime += DateTime.Now.Minute > 9 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
        datetime += ":";
        datetime += DateTime.Now.Second > 9 ? DateTime.Now.Second.ToString() : "0" + DateTime.Now.Second.ToString();
        cm.time = datetime;
        string[] GameFilters = GlobalClass.GameFilter.Split('|');
        for (int i = 0; i < GameFilters.Length; i++)
        {
            message = message.ToString().Trim('\0').Replace(GameFilters[i], new string('*', GameFilters[i].Length));
            cm.message = message;
        }
        if (cm.message.Length > 100)
            cm.message = cm.message.Substring(0, 100).Trim();

        UserInfo user = GlobalClass.RoomUsersList.Find(item => item.NickName.Equals(name));
        if (user != null && user.IsVIP > 0)
        {
            cm.IsVIP = true;
        }

        messages.Add(cm);
        AddMessageToList(cm);
    }
    private void AddMessageToList(ChatMessage cM)
    {
        // The header is a colour tag, the name, four spaces and the time. The body closes the tag
        // with "[-]". SYSTEM, PUBLICCHAT and LABA differ only in colour. Any other type leaves msg
        // and msg1 with the previous call's values.
        switch (cM.type)
        {
            case ChatMessage.ChatType.SYSTEM:
                msg = "[d012a4]" + cM.name + "    " + cM.time;
                msg1 = cM.message + "[-]";
                break;
            case ChatMessage.ChatType.PUBLICCHAT:
                msg = "[9fa9fd]" + cM.name + "    " + cM.time;
                msg1 = cM.message + "[-]";
                break;
            case ChatMessage.ChatType.LABA:
                msg = "[b3e200]" + cM.name + "    " + cM.time;
                msg1 = cM.message + "[-]";
                break;
            default:
                break;
        }
        msg1.ToString().Trim('\0').Replace(" ", string.Empty);
        // "UI Root" is looked up by name on every call. If that object or its HSRoomUIController
        // is absent, this throws.
        GameObject.Find("UI Root").GetComponent<HSRoomUIController>().AddChatMessage(msg, msg1);
    }

    public void AddPlayerJoinMessage(string message)
    {
    }

    public void AddPlayerLeftMessage(string message)
    {
    }
    public void Draw()
    {

    }

    private void ShowChatWindow(int id)
    {

    }


    private void LabaWindow(int id)
    {
    }
    #endregion

    #region 辅助函数
    /// <summary>
    /// 字符串转unicode编码
    /// </summary>
    /// <param name="srcText"></param>
    /// <returns></returns>
    public string StringToUnicode(string srcText)
    {
        string dst = string.Empty;
        if (!string.IsNullOrEmpty(srcText))
        {
            for (int i = 0; i < srcText.Length; i++)
            {
                dst += "\\u" + ((int)srcText[i]).ToString("x");
            }
        }
        return dst;
    }

    /// <summary>
    /// unicode编码转字符串
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private string UnicodeToString(string str)
    {
        string dst = string.Empty;
        if (!string.IsNullOrEmpty(str))
        {
            string[] srt1 = str.Replace("\\", string.Empty).Split('u');
            for (int i = 1; i < srt1.Length; i++)
            {
                dst += (char)int.Parse(srt1[i], System.Globalization.NumberStyles.HexNumber);
            }
            return dst;
        }
        else
        {
            // Null or empty input yields the four-letter text "null", not an empty string.
            return "null";
        }
    }
    #endregion
}
