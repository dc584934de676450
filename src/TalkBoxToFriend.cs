/*
 * Runs an IMGUI dialog for chatting with one friend, or, in admin mode, for showing system
 * messages with only a confirm button. Each Show call draws two windows. Window 10 holds the
 * friend's avatar, VIP badge, name, sex, age, city, current game, blacklist button and input box.
 * Window 60 is placed over it and holds the scrolling message list. Messages enter MessageList
 * only through AddChatMessage: lines typed here are added locally and also forwarded over SmartFox
 * or the parent form's client. Closing clears the parent form's PrivateDialogBox reference, and
 * the GUIStyles built in the constructor colour names by VIP status.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;

/// <summary>
/// 好友聊天与系统消息聊天界面
/// </summary>
public class TalkBoxToFriend
{
    /// <summary>
    /// Called when the blacklist button is clicked, just before the dialog closes. It may be null,
    /// in which case the dialog only closes.
    /// </summary>
    public delegate void OnAddToBlackListButtonClick();


    internal class ChatMessage
    {
        public ChatType type;
        public string name;
        public string time;
        public string message;
        public bool IsVIP;
        /// <summary>
        /// This parameterless constructor leaves name and time null. Chat shows a null or empty
        /// name as "系统管理员".
        /// </summary>
        public ChatMessage()
        {
            this.type = ChatType.IGNORE;
            this.message = string.Empty;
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
    // 好友聊天主界面的风格式
    private GUIStyle PublicChatStyle;//公聊的文字风格式
    private GUIStyle VIPNameStyle;//VIP用户昵称风格式
    private GUIStyle NormalNameStyle;//普通用户昵称风格式
    private GUIStyle ImageStyle;

    #region 字段

    /// <summary>
    /// 标识是否显示表情窗口
    /// </summary>
    private bool ShowFacesWindow;

    /// <summary>
    /// 聊天窗口所占的区域
    /// </summary>
    private Rect ChatWindowRect = new Rect(25, 300, 292, 131);

    /// <summary>
    /// 聊天窗口滚动条所在的位置
    /// </summary>
    private Vector2 ChatScrollPostion = new Vector2(0, 0);

    /// <summary>
    /// 输入的聊天内容
    /// </summary>
    private string TalkContent = string.Empty;

    /// <summary>
    /// 聊天窗口所占的区域
    /// </summary>
    private Rect TalkBoxWindowRect = new Rect((Screen.width - 335) / 2f, (Screen.height - 361) / 2f, 335, 361);

    /// <summary>
    /// 内容滚动框所在的位置
    /// </summary>
    private Vector2 TalkContentScrollPostion = new Vector2(0, 0);

    /// <summary>
    /// 消息列表
    /// </summary>
    public ArrayList MessageList = new ArrayList();

    /// <summary>
    /// 父窗口
    /// </summary>
    private CommonParent Form;

    /// <summary>
    /// 选择的好友
    /// </summary>
    public MessageStruct.FriendInfo SelectedFriendInfo;

    /// <summary>
    /// 将好友添加到黑名单按钮点击时的委托事件
    /// </summary>
    private OnAddToBlackListButtonClick BtnAddBlackListClick;

    /// <summary>
    /// 标识是否管理员消息
    /// </summary>
    private bool IsAdminMessage = false;
    #endregion


    /// <summary>
    /// 聊天窗口的构造函数
    /// </summary>
    /// <param name="fi"></param>
    /// <param name="form"></param>
    /// <param name="click"></param>
    public TalkBoxToFriend(MessageStruct.FriendInfo fi, CommonParent form, OnAddToBlackListButtonClick click)
        : this(fi, form, click, false)
    {

    }

    /// <summary>
    /// 主要用于系统消息显示
    /// </summary>
    /// <param name="fi"></param>
    /// <param name="form"></param>
    /// <param name="click"></param>
    /// <param name="isAdmin"></param>
    public TalkBoxToFriend(MessageStruct.FriendInfo fi, CommonParent form, OnAddToBlackListButtonClick click, bool isAdmin)
    {
        SelectedFriendInfo = fi;
        Form = form;
        BtnAddBlackListClick = click;
        // All four styles use the "msyh" font at size 12. Colours are 0–255 channel values divided
        // by 255, so (50, 70, 90) becomes about (0.196, 0.275, 0.353).
        PublicChatStyle = new GUIStyle();
        PublicChatStyle.normal.textColor = new Color(50f / 255f, 70f / 255f, 90f / 255f);
        PublicChatStyle.wordWrap = true;
        PublicChatStyle.alignment = TextAnchor.LowerLeft;
        PublicChatStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        PublicChatStyle.fontSize = 12;
        PublicChatStyle.padding.left = 4;
        PublicChatStyle.padding.top = 4;

        VIPNameStyle = new GUIStyle();
        VIPNameStyle.normal.textColor = new Color(245f / 255f, 0f / 255f, 0f / 255f);
        VIPNameStyle.wordWrap = true;
        VIPNameStyle.alignment = TextAnchor.UpperLeft;
        VIPNameStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        VIPNameStyle.fontSize = 12;
        VIPNameStyle.padding.top = 4;
        VIPNameStyle.padding.left = 2;

        NormalNameStyle = new GUIStyle();
        NormalNameStyle.normal.textColor = new Color(30f / 255f, 130f / 255f, 90f / 255f);
        NormalNameStyle.wordWrap = true;
        NormalNameStyle.alignment = TextAnchor.LowerLeft;
        NormalNameStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        NormalNameStyle.fontSize = 12;
        NormalNameStyle.padding.top = 4;
        NormalNameStyle.padding.left = 2;


        ImageStyle = new GUIStyle();
        ImageStyle.normal.textColor = new Color(0f / 255f, 150f / 255f, 60f / 255f);
        ImageStyle.wordWrap = true;
        ImageStyle.alignment = TextAnchor.UpperLeft;
        ImageStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        ImageStyle.fontSize = 12;
        ImageStyle.imagePosition = ImagePosition.ImageLeft;

        this.IsAdminMessage = isAdmin;
        // Admin mode draws neither the friend details nor the input box. So the main window
        // shrinks from 361 to 278 pixels high, and the list area grows from 131 to 151.
        if (isAdmin)
        {
            TalkBoxWindowRect.height -= 83;
            ChatWindowRect.height += 20;
        }
     
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void Show()
    {
       
        // Each mode uses a different window background style.
        string bg = "friend_TalkBoxBG";

        if (this.IsAdminMessage)
            bg = "message_admin_bg";

        UICommon.WindowAbs(ref TalkBoxWindowRect);
        // GUI.Window returns the rectangle after any drag, so storing it keeps the window where
        // the user moved it. The ids 10 and 60 must stay distinct.
        TalkBoxWindowRect = GUI.Window(10, TalkBoxWindowRect, ShowWidow, string.Empty, bg);
        GUI.BringWindowToFront(10);
        // The list window is placed 20 pixels right of the main window and 185 pixels down, or 58
        // in admin mode. Its position is recomputed on every call from TalkBoxWindowRect, so it
        // follows drags; only its width and height come from ChatWindowRect.
        int add = 185;

        if (this.IsAdminMessage)
            add = 58;

        ChatWindowRect = GUI.Window(60, new Rect(TalkBoxWindowRect.x + 20, TalkBoxWindowRect.y + add, ChatWindowRect.width, ChatWindowRect.height), this.Chat, string.Empty, GUIStyle.none);
        // Bringing window 60 forward after window 10 keeps the message list above the main
        // window's background.
        GUI.BringWindowToFront(60);
    }

    public void ShowWidow(int id)
    {
        // The close button returns at once, so nothing else in this window is drawn or handled in
        // that frame.
        if (GUI.Button(new Rect(306, 12, 16, 16), string.Empty, "bt_close"))
        {
            #region 按钮：点击关闭聊天窗口
            CloseTalkBox();
            return;
            #endregion
        }
        
        if (IsAdminMessage == false)
        {
            // Friend details are drawn only once GlobalClass.LastViewFriendDetail holds this
            // friend's userId. Until then the method returns before GUI.DragWindow, so the window
            // has no input box and cannot be dragged.
            if (GlobalClass.LastViewFriendDetail == null || GlobalClass.LastViewFriendDetail.Value.dwUserID != this.SelectedFriendInfo.userId)
                return;
            #region 用户头像与昵称颜色风格区分
            MessageStruct.GetUserInfoResult UserDetail = GlobalClass.LastViewFriendDetail.Value;

            GUI.contentColor = Color.white;
            GUI.Label(new Rect(23, 57, 80, 100), GlobalClass.LastFriendLogo);

            if (SelectedFriendInfo.isVip > 0)
            {
                string Label = "";
                // isVip 1 picks the "lanzuan" badge style, 2 picks "hongzuan", and any other
                // positive value picks "huangguan".
                Label = SelectedFriendInfo.isVip == 1 ? "lanzuan" : SelectedFriendInfo.isVip == 2 ? "hongzuan" : "huangguan";
                GUI.Label(new Rect(109, 65, 16, 16), string.Empty, Label);
            }

            // In the status 1 branch the name is red for VIP friends and green otherwise, and a
            // game label follows. Any other status draws the name in grey, one pixel further left,
            // with no game label.
            if (SelectedFriendInfo.status == 1)
            {
                if (SelectedFriendInfo.isVip > 0)
                {
                    GUI.contentColor = Color.red;
                    GUI.Label(new Rect(125, 59, 100, 25), new string(SelectedFriendInfo.userNick).Trim('\0'));
                    GUI.contentColor = Color.black;
                }
                else
                {
                    GUI.contentColor = new Color(30f / 255f, 130f / 255f, 90f / 255f, 255f / 255f);
                    GUI.Label(new Rect(125, 59, 100, 25), new string(SelectedFriendInfo.userNick).Trim('\0'));
                }

                GUI.contentColor = new Color(0.22f, 0.5f, 0.87f, 1f);
                if (SelectedFriendInfo.GameID > 0)
                {
                    string GameName = string.Empty;
                    try
                    {
                        // The game is matched by comparing each ID string with GameID.ToString().
                        // Single throws when no game or more than one game matches; the catch logs
                        // this and the label stays empty.
                        GameName = GlobalClass.AllGamesInfo.Single((GameInfo item) => item.ID == SelectedFriendInfo.GameID.ToString()).Name;

                    }
                    catch (System.Exception ex)
                    {
                        Common.Log(ex.Message);
                    }
                    GUI.Label(new Rect(184, 129, 100, 25), GameName);
                }
                else
                {
                    GUI.Label(new Rect(184, 129, 100, 25), "游戏大厅(闲逛)");
                }
            }
            else
            {
                GUI.contentColor = Color.gray;
                GUI.Label(new Rect(124, 59, 100, 25), new string(SelectedFriendInfo.userNick).Trim('\0'));
                GUI.contentColor = Color.black;
            }
            #endregion

            // bBoy 1 shows "男"; any other value shows "女".
            GUI.Label(new Rect(158, 76, 20, 25), SelectedFriendInfo.bBoy == 1 ? "男" : "女");
            GUI.Label(new Rect(230, 76, 20, 25), UserDetail.age.ToString());
            GUI.Label(new Rect(158, 101, 150, 25), new string(UserDetail.city).Trim('\0').Trim());

            #region btn_ToBlackList 按钮：点击拉入黑名单
            if (GUI.Button(new Rect(216, 155, 93, 20), string.Empty, "btn_ToBlackList"))
            {
                // Clicks are ignored while ShowFacesWindow is set.
                if (ShowFacesWindow)
                    return;

                if (this.BtnAddBlackListClick != null)
                {
                    this.BtnAddBlackListClick();
                }
                CloseTalkBox();
            }
            #endregion

            #region 聊天输入框
            GUI.contentColor = Color.white;
            GUI.Label(new Rect(19, 317, 297, 25), string.Empty, "private_chat_box");
            TalkContent = GUI.TextField(new Rect(23, 317, 263, 25), TalkContent, "private_chat_none");

            // Sending is triggered by the button or by a Return key-down event reaching this
            // window.
            if (GUI.Button(new Rect(293, 321, 16, 16), string.Empty, "chat_enter") ||
                (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return))
            {
                #region 按钮：点击发送消息
                // An empty input shows the parent form's tip and sends nothing. The text is not
                // trimmed here, so input made only of spaces is sent.
                if (TalkContent.Length <= 0)
                {
                    Form.ShowTips();
                    return;
                }
                // While Form.TipsCount is 2 or more, sends are dropped. Each send here increments
                // it and then calls Form.CountTips.
                if (Form.TipsCount >= 2)
                    return;

                // The line is added to the local list before any network call, so it appears even
                // when neither connection is up.
                this.AddChatMessage(GlobalClass.CurrentPlayer.NickName, TalkContent, true);
                SmartFox newClient = new SmartFox();
                // The static SmartFox connection is tried first, with Form.SmartClient as the
                // fallback. Both calls strip NUL characters from the ends and address the friend
                // by loginName.
                if (SmartFox.IsConnected)
                {
                    SmartFox.SendChatMessage(TalkContent.Trim('\0'), SelectedFriendInfo.loginName);
                    
                }
                else if (Form != null && Form.SmartClient.IsConnected())
                {
                    Form.SendChatMessage(TalkContent.Trim('\0'), SelectedFriendInfo.loginName);
                }
                TalkContent = string.Empty;
                Form.TipsCount++;
                Form.CountTips();
                #endregion
            }
            #endregion
        }
        else
        {
            // Admin mode draws only a confirm button, which closes the dialog.
            if (GUI.Button(new Rect(130, 237, 74, 27), string.Empty, "bt_confirm"))
            {
                #region 按钮：点击确定
                CloseTalkBox();
                return;
                #endregion
            }
        }

        // Called last, so controls drawn above it get clicks first and the rest of the window acts
        // as a drag handle.
        GUI.DragWindow();
    }

    /// <summary>
    /// 聊天滚动框
    /// </summary>
    /// <param name="id"></param>
    private void Chat(int id)
    {
        GUI.contentColor = Color.white;

        // The list is 130 pixels high with a custom scrollbar background in friend mode, and 154
        // pixels high in admin mode. The vertical scrollbar is always shown.
        int height = 130;
        if (!this.IsAdminMessage)
            Common.ScrollBackGround(new Rect(270, 0, 23, 129), AssetsLoader.LoadingRes.images["privately_scroll"] as Texture2D);
        else
            height = 154;

        TalkContentScrollPostion = GUILayout.BeginScrollView(TalkContentScrollPostion, false, true, GUILayout.Width(290), GUILayout.Height(height));
        // Each message takes two rows. The first holds an icon, the name in the VIP or normal
        // style, and the time. The second holds a 12-pixel indent and the message text.
        for (int i = 0; i < MessageList.Count; i++)
        {
            ChatMessage cm = (ChatMessage)(MessageList[i]);
            GUILayout.BeginHorizontal(GUILayout.MaxWidth(210));
            GUILayout.Label(string.Empty, "chat_rentou", GUILayout.Width(16), GUILayout.Height(16));
            if (cm.IsVIP)
                GUILayout.Label(string.IsNullOrEmpty(cm.name) ? "系统管理员" : cm.name, VIPNameStyle);
            else
                GUILayout.Label(string.IsNullOrEmpty(cm.name) ? "系统管理员" : cm.name, NormalNameStyle);
            GUILayout.Label(cm.time, PublicChatStyle);
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal(GUILayout.Width(260));
            GUILayout.Label(string.Empty, PublicChatStyle, GUILayout.Width(12));
            GUILayout.Label(cm.message, PublicChatStyle);
            GUILayout.EndHorizontal();
        }
        GUILayout.EndScrollView();

        #region Tips
        // The "don't send empty" tip is drawn over the list while Form.IsShowTips is set.
        if (Form.IsShowTips)
            GUI.Label(new Rect(25, 100, 214, 32), string.Empty, "Dontsendemptypopo");
        #endregion
    }

    /// <summary>
    /// 关闭聊天对话框
    /// </summary>
    private void CloseTalkBox()
    {
        // This clears the parent form's reference to this dialog. It is called by the close
        // button, the blacklist button and the admin confirm button.
        Form.PrivateDialogBox = null;
    }

    /// <summary>
    /// 添加聊天信息
    /// </summary>
    /// <param name="name"></param>
    /// <param name="message"></param>
    /// <param name="self"></param>
    public void AddChatMessage(string name, string message, bool self)
    {
        // MessageList has no size limit here. Time, filter and 100-character rules match the room
        // chat: a message sent at 14:03:09 is stamped "   14:03:09".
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

        string[] GameFilters = GlobalClass.GameFilter.Split('|');
        for (int i = 0; i < GameFilters.Length; i++)
        {
            message = message.ToString().Trim('\0').Replace(GameFilters[i], new string('*', GameFilters[i].Length));
            cm.message = message;
        }
        Debug.Log("=====cm.message===111==="+cm.message+ "=cm.message.Length=="+cm.message.Length);
        if (cm.message.Length > 100)
            cm.message = cm.message.Substring(0, 100).Trim();

        // The VIP flag does not look at the name. It comes from the current player when self is
        // true, and from the selected friend otherwise.
        if (self)
        {
            if (GlobalClass.CurrentPlayer.IsVIP > 0)
            {
                cm.IsVIP = true;
            }
        }
        else
        {
            if (SelectedFriendInfo.isVip > 0)
            {
                cm.IsVIP = true;
            }
        }
        MessageList.Add(cm);
        // A very large y value makes the next draw of the scroll view open at the bottom, so the
        // newest line is visible.
        TalkContentScrollPostion.y = 1000000f;

        Debug.Log("=====cm.message===222==="+cm.message+"==cm.message.Length=" + cm.message.Length);

    }
}
