/*
 * Runs a Unity OnGUI chat panel for a game room. A toggle button, or a blinking icon, opens a
 * draggable window whose text field, send button and channel selector feed SendBtn, which routes
 * text to public chat, to a private friend, or to the speaker (LABA) channel through the owning
 * CommonParent or SmartFox. Incoming traffic arrives through the Add*Message methods, which
 * timestamp, filter and truncate text, keep at most 15 ChatMessage entries, and make the closed
 * panel blink. Draw must run every OnGUI pass because it hosts the GUI.Window calls (ids 10–13),
 * whose callbacks share this instance's fields. huatuchat and GBChat are separate send paths that
 * read their text from NGUI UIInput widgets instead of the IMGUI field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PublicGameChat
{
    /// <summary>
    /// Holds only ChatMessage objects, oldest first. Each Add method drops index 0 once 15 entries
    /// exist, and ChatDropDown casts each element back to ChatMessage.
    /// </summary>
    private ArrayList messages = new ArrayList();
    /// <summary>
    /// Scroll offset of the message list. The Add methods set its y to a very large value so the
    /// clamped scroll view lands on the newest entry.
    /// </summary>
    private Vector2 TalkContentScrollPostion = new Vector2(0, 0);
    /// <summary>
    /// Text being composed. It is shared by the IMGUI fields in PublicChat and by SendBtn, and
    /// huatuchat and GBChat overwrite it from their UIInput on each call. SendBtn clears it after a
    /// successful send.
    /// </summary>
    public string TalkContent = string.Empty;
    /// <summary>
    /// Screen rectangle of window 10. GUI.Window returns the dragged position, and windows 11 and
    /// 13 are placed relative to it on every frame.
    /// </summary>
    private Rect PubChatRect;
    /// <summary>
    /// Position of the closed-state toggle button. The constructor stores left - 2 here and stores
    /// the constructor argument named right in posY.
    /// </summary>
    public int posX;
    public int posY;
    private GUIStyle PublicChatStyle;                //公共聊天
    private GUIStyle ImageStyle;                     //comboBox上文字类型
    private GUIStyle SystemStyle;                    //系统聊天
    private GUIStyle VIPNameStyle;                    //vip昵称
    private GUIStyle SystemNameStyle;                //系统昵称
    private GUIStyle SystemJiesuanNameStyle;            //结算昵称
    private GUIStyle SystemJiesuanStyle;                //结算
    private GUIStyle NormalNameStyle;                //普通昵称
    private GUIStyle LabaStyle;                      //Laba信息
    private GUIStyle PrivateChatStyle;               //私聊
    private GUIStyle LabaTipStyle;
    private GUIStyle UserEventStyle;
    /// <summary>
    /// Owner used for sending (SendGameChat, SendChatMessage, SendRoomSpeakerMsg). It also supplies
    /// the submit flag, the NGUI input ChatInput_ht and the TheTime counter that picks the blink
    /// frame.
    /// </summary>
    private CommonParent Form;
    public bool ShowFacesWindow = false;
    //显示聊天窗口
    public bool ShowChatWindow = false;
    //聊天频道
    public ChatEnum GameChatEnum = ChatEnum.PUBLIC_CHAT;
    //是否显示选择公聊私聊框
    private bool ShowSelectChatEnum = false;
    /// <summary>
    /// When true, Draw opens window 13, which lists tempFriendList so the private-chat target can
    /// be chosen.
    /// </summary>
    private bool ShowSelectFriends = false;
    /// <summary>
    /// Nickname of the private-chat target. SendBtn matches it against MyFriendList nicknames after
    /// trimming NUL padding.
    /// </summary>
    public string SelectFriendName = string.Empty;
    private Rect SelectFriendsRect;
    Vector2 SelectFriendScrollPostion = new Vector2(0, 0);
    //在线好友列表
    List<MessageStruct.FriendInfo> tempFriendList = new List<MessageStruct.FriendInfo>();

    /// <summary>
    /// Only width and height carry over between frames. Draw recomputes x and y from PubChatRect,
    /// so the message list follows the dragged background.
    /// </summary>
    private Rect ChatRect;
    /// <summary>
    /// Set by incoming public, private and speaker messages while the panel is closed. Draw then
    /// shows the animated toggle button until it is clicked.
    /// </summary>
    private bool ToBlink = false;
    /// <summary>
    /// One-shot request to move keyboard focus into the text field. PublicChat consumes it on its
    /// next pass.
    /// </summary>
    public bool SetFocusControl;
    /// <summary>
    /// True only when the constructor runs in the DdzMain scene. That switches to a width-dependent
    /// layout and drops the close button and drag strip.
    /// </summary>
    private bool DDZGame = false;

    //喇叭提示
    public bool bLaBaTip;
    /// <summary>
    /// Set by the pop-up's close button. While it is true the pop-up stays hidden even when
    /// bLaBaTip is set.
    /// </summary>
    public bool TipLb;
    public Rect LaBaTipRect;
    ChatMessage LaBaTipMessage;
    MyTimer LaBaTipTimer;
    /// <summary>
    /// Maximum widths of the header row (icon, name, time) and of the message row in ChatDropDown,
    /// chosen in the constructor.
    /// </summary>
    private float ScrollviewWidth1 = 0;
    private float ScrollviewWidth2 = 0;

    /// <summary>
    /// Channel used by SendBtn. The on-screen selector offers PUBLIC_CHAT and PRIVATE_CHAT; LABA is
    /// handled by SendBtn but not offered by the selector, and for BALANCE SendBtn returns without
    /// sending.
    /// </summary>
    public enum ChatEnum
    {
        PUBLIC_CHAT = 0,
        PRIVATE_CHAT = 1,
        LABA = 2,
        BALANCE = 3
    }

    /// <summary>
    /// Builds the layout from the given origin and size, then creates every text style. The DdzMain
    /// check must come first because it decides the list width. For example, width 400 in that
    /// scene gives a 380-wide list with rows 220 and 347; elsewhere the list is a fixed 373 wide
    /// with rows 200 and 350.
    /// </summary>
    public PublicGameChat(int left, int right, int width, int height, CommonParent form)
    {
        if (Application.loadedLevelName.Equals("DdzMain"))
        {
            DDZGame = true;
        }

        Form = form;
        posX = left - 2;
        posY = right;
        // Only the width (106) of this rectangle matters, because Draw repositions the friend
        // picker from PubChatRect on every frame.
        SelectFriendsRect = new Rect(left + 41, right + 41, 106, 100);
        PubChatRect = new Rect(left, right, width, height);
        if (DDZGame)
        {
            ChatRect = new Rect(left + 12, right + 23, width - 20, 113);
            ScrollviewWidth1 = PubChatRect.width - 180;
            ScrollviewWidth2 = PubChatRect.width - 53;
        }
        else
        {
            ChatRect = new Rect(left + 12, right + 23, 373, 113);
            ScrollviewWidth1 = 200;
            ScrollviewWidth2 = 350;
        }
        // Every style below loads the font stored under msyh in AssetsLoader.LoadingRes.Fonts. All
        // use size 12 except LabaTipStyle (13), and all anchor lower-left except ImageStyle and
        // LabaTipStyle.
        PublicChatStyle = new GUIStyle();
        PublicChatStyle.normal.textColor = new Color(160f / 255f, 170f / 255f, 1);
        PublicChatStyle.wordWrap = true;
        PublicChatStyle.alignment = TextAnchor.LowerLeft;
        PublicChatStyle.imagePosition = ImagePosition.ImageAbove;
        PublicChatStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        PublicChatStyle.fontSize = 12;
        PublicChatStyle.padding.top = 4;
        PublicChatStyle.padding.left = 5;

        VIPNameStyle = new GUIStyle();
        VIPNameStyle.normal.textColor = new Color(221 / 255f, 18 / 255f, 20 / 255f);
        VIPNameStyle.wordWrap = true;
        VIPNameStyle.alignment = TextAnchor.LowerLeft;
        VIPNameStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        VIPNameStyle.fontSize = 12;
        VIPNameStyle.padding.top = 4;
        VIPNameStyle.padding.left = 2;

        NormalNameStyle = new GUIStyle();
        NormalNameStyle.normal.textColor = new Color(30 / 255f, 130 / 255f, 90 / 255f);
        NormalNameStyle.wordWrap = true;
        NormalNameStyle.alignment = TextAnchor.LowerLeft;
        NormalNameStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        NormalNameStyle.fontSize = 12;
        NormalNameStyle.padding.top = 4;
        NormalNameStyle.padding.left = 2;

        LabaStyle = new GUIStyle();
        LabaStyle.normal.textColor = new Color(200 / 255f, 255f / 255f, 0);
        LabaStyle.wordWrap = true;
        LabaStyle.alignment = TextAnchor.LowerLeft;
        LabaStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        LabaStyle.fontSize = 12;
        LabaStyle.padding.top = 2;
        LabaStyle.padding.left = 2;

        PrivateChatStyle = new GUIStyle();
        PrivateChatStyle.normal.textColor = new Color(20 / 255f, 140 / 255f, 230 / 255f);
        PrivateChatStyle.wordWrap = true;
        PrivateChatStyle.alignment = TextAnchor.LowerLeft;
        PrivateChatStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        PrivateChatStyle.fontSize = 12;
        PrivateChatStyle.padding.top = 2;
        PrivateChatStyle.padding.left = 2;

        SystemNameStyle = new GUIStyle();
        SystemNameStyle.normal.textColor = new Color(219 / 255f, 18 / 255f, 174 / 255f);
        SystemNameStyle.wordWrap = true;
        SystemNameStyle.alignment = TextAnchor.LowerLeft;
        SystemNameStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        SystemNameStyle.fontSize = 12;
        SystemNameStyle.padding.top = 4;
        SystemNameStyle.padding.left = 2;

        SystemStyle = new GUIStyle();
        SystemStyle.normal.textColor = new Color(219 / 255f, 18 / 255f, 174 / 255f);
        SystemStyle.wordWrap = true;
        SystemStyle.alignment = TextAnchor.LowerLeft;
        SystemStyle.imagePosition = ImagePosition.ImageAbove;
        SystemStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        SystemStyle.fontSize = 12;
        SystemStyle.padding.top = 4;
        SystemStyle.padding.left = 3;

        SystemJiesuanNameStyle = new GUIStyle();
        SystemJiesuanNameStyle.normal.textColor = new Color(75f / 255f, 243f / 255f, 249f / 255f);
        SystemJiesuanNameStyle.wordWrap = true;
        SystemJiesuanNameStyle.alignment = TextAnchor.LowerLeft;
        SystemJiesuanNameStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        SystemJiesuanNameStyle.fontSize = 12;
        SystemJiesuanNameStyle.padding.top = 4;


        SystemJiesuanStyle = new GUIStyle();
        SystemJiesuanStyle.normal.textColor = new Color(75f / 255f, 243f / 255f, 249f / 255f);
        SystemJiesuanStyle.wordWrap = true;
        SystemJiesuanStyle.alignment = TextAnchor.LowerLeft;
        SystemJiesuanStyle.imagePosition = ImagePosition.ImageAbove;
        SystemJiesuanStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        SystemJiesuanStyle.fontSize = 12;
        SystemJiesuanStyle.padding.top = 4;
        SystemJiesuanStyle.padding.left = 3;

        // Completes SystemJiesuanNameStyle with the same left padding as the other name styles.
        SystemJiesuanNameStyle.padding.left = 2;

        UserEventStyle = new GUIStyle();
        UserEventStyle.normal.textColor = new Color(0.5f, 0.5f, 0.5f);
        UserEventStyle.wordWrap = true;
        UserEventStyle.alignment = TextAnchor.LowerLeft;
        UserEventStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        UserEventStyle.fontSize = 12;

        ImageStyle = new GUIStyle();
        ImageStyle.normal.textColor = new Color(0, 150f / 255f, 60f / 255f);
        ImageStyle.wordWrap = true;
        ImageStyle.alignment = TextAnchor.UpperLeft;
        ImageStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        ImageStyle.fontSize = 12;
        ImageStyle.imagePosition = ImagePosition.ImageLeft;

        // The speaker pop-up is placed relative to the toggle button, not to the panel.
        LaBaTipRect = new Rect(posX + 30, posY + 32, 281, 126);
        LabaTipStyle = new GUIStyle();
        LabaTipStyle.normal.textColor = new Color(200 / 255f, 255f / 255f, 0);
        LabaTipStyle.wordWrap = true;
        LabaTipStyle.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        LabaTipStyle.fontSize = 13;
    }

    /// <summary>
    /// Call once per OnGUI pass. With the panel open, it draws background window 10 behind the
    /// others and draws the message list as window 11 at a fixed offset inside it. With the panel
    /// closed, it draws the toggle button, animated while ToBlink is set. Clicking either button
    /// opens the panel on the public channel, requests text focus and dismisses the speaker pop-up.
    /// </summary>
    public void Draw()
    {
        if (ShowChatWindow)
        {
            UICommon.WindowAbs(ref PubChatRect);
            PubChatRect = GUI.Window(10, PubChatRect, PublicChat, string.Empty, "chat_bg");
            GUI.BringWindowToBack(10);
            // The returned position is stored, but the next frame overwrites x and y from
            // PubChatRect, so the list cannot be moved independently.
            ChatRect = GUI.Window(11, new Rect(PubChatRect.x + 12, PubChatRect.y + 23, ChatRect.width, ChatRect.height), ChatDropDown, string.Empty, "NoneStyle");
            if (ShowSelectChatEnum || ShowSelectFriends)
            {
                // Window 11 covers y 23 to 136 of the panel, which overlaps the alternate channel
                // button that PublicChat draws at y 117. Sending window 11 back keeps that button
                // clickable while a selector is open.
                GUI.BringWindowToBack(11);
            }
            Event Key = Event.current;
            if (Key.isKey)
            {
                // The key name is compared as text. Escape closes the panel except when the
                // current room's GameID is 10000300.
                String length = Key.keyCode.ToString();
                if (length == "Escape" && GlobalClass.CurrentRoomInfo.GameID !=10000300 )
                {
                    ShowChatWindow = false;
                }
            }
        }
        else if (ToBlink)
        {
            // The texture key is showChat0 followed by Form.TheTime, so the image changes with
            // that counter and the button appears to blink.
            if (GUI.Button(new Rect(posX, posY, 35, 180), AssetsLoader.CoomonRes.images["showChat0" + Form.TheTime.ToString()] as Texture, GUIStyle.none))
            {

                ToBlink = false;
                ShowChatWindow = true;
                GameChatEnum = ChatEnum.PUBLIC_CHAT;
                SetFocusControl = true;
                bLaBaTip = false;
            }
        }
        else if (GUI.Button(new Rect(posX, posY, 35, 180), string.Empty, "showChat"))
        {
            ShowChatWindow = true;
            GameChatEnum = ChatEnum.PUBLIC_CHAT;
            SetFocusControl = true;
            bLaBaTip = false;
        }
        // The pop-up shows only while the panel is closed and the user has not dismissed it with
        // its close button.
        if (bLaBaTip && !ShowChatWindow && !TipLb)
        {
            LaBaTipRect = GUI.Window(12, LaBaTipRect, LaBaTipWindow, string.Empty, "MJTMK");
        }

        if (ShowSelectFriends)
        {
            // The friend list is anchored below the panel's friend-name box and kept in front of
            // the panel windows.
            SelectFriendsRect = GUI.Window(13, new Rect(PubChatRect.x + 41, PubChatRect.y + 35, SelectFriendsRect.width, 100), ShowFriends, string.Empty, "friends_box");
            GUI.BringWindowToFront(13);
        }
    }

    /// <summary>
    /// 花束聊天
    /// </summary>
    public void huatuchat()
    {
        // Sends chat typed in Form.ChatInput_ht. It first raycasts from the mouse through
        // UICamera.mainCamera. Over an object tagged chatwindow it makes the HT sprites of
        // ChatWindow fully opaque; elsewhere it hides them unless ChatInput has focus. It then
        // submits on Return or when Form.isOnSubmit is set.
        RaycastHit hit;
        // 创建一条射线，这条射线的起点为摄像机，终点为鼠标在屏幕上的点击位置
        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
        // Looked up by name on every call, so this method depends on a scene object named
        // ChatWindow.
        GameObject ChatWindow = GameObject.Find("ChatWindow");

        // Only a hit within 1000 units changes sprite visibility. When nothing is hit, the sprites
        // keep their last alpha.
        if (Physics.Raycast(ray, out hit, 1000))
        {
            if (hit.transform.tag == "chatwindow")
            {
                Common.FindChild(ChatWindow, "HTSprite").GetComponent<UISprite>().alpha = 1;
                Common.FindChild(ChatWindow, "HTdown").GetComponent<UISprite>().alpha = 1;
                Common.FindChild(ChatWindow, "HTbg").GetComponent<UISprite>().alpha = 1;
                Common.FindChild(ChatWindow, "HTup").GetComponent<UISprite>().alpha = 1;
                Common.FindChild(ChatWindow, "HTsendBtn").GetComponent<UISprite>().alpha = 1;
                Common.FindChild(ChatWindow, "HTBG").GetComponent<UISprite>().alpha = 1;
            }
            else
            {
                // Keeps the sprites visible while the player is typing, even with the pointer
                // outside the window.
                if (!Common.FindChild(ChatWindow, "ChatInput").GetComponent<UIInput>().isSelected)
                {
                    Common.FindChild(ChatWindow, "HTSprite").GetComponent<UISprite>().alpha =0;
                    Common.FindChild(ChatWindow, "HTdown").GetComponent<UISprite>().alpha = 0;
                    Common.FindChild(ChatWindow, "HTbg").GetComponent<UISprite>().alpha = 0;
                    Common.FindChild(ChatWindow, "HTup").GetComponent<UISprite>().alpha = 0;
                    Common.FindChild(ChatWindow, "HTsendBtn").GetComponent<UISprite>().alpha =0;
                    Common.FindChild(ChatWindow, "HTBG").GetComponent<UISprite>().alpha = 0;
                }
            }
        }

        // Precedence groups this as (key event and Return) or isOnSubmit, so the submit flag from
        // the NGUI side sends even without a key event.
        if (UnityEngine.Event.current.isKey && UnityEngine.Event.current.keyCode == KeyCode.Return || Form.isOnSubmit)
        {
            // The flag is cleared before validation, so a rejected submit is dropped rather than
            // retried on the next call.
            Form.isOnSubmit = false;
            if (TalkContent.Length <= 0)
            {
                return;
            }
            // Text of 256 or more bytes, as counted by Common.GetByteLengthOfString, is refused
            // and the input is left as it is.
            if (Common.GetByteLengthOfString(TalkContent) >= 256)
            {
                return;
            }
            // Whitespace-only text is refused. The text that is sent and the sender's nickname are
            // both trimmed.
            if (string.IsNullOrEmpty(TalkContent.Trim()))
            {
                return;
            }
            Form.SendGameChat(TalkContent.Trim(), GlobalClass.CurrentPlayer.NickName.Trim());
            Debug.Log("========TalkContent=======" + TalkContent + "====Length====" + TalkContent.Length);
            TalkContent = string.Empty;
            Form.isOnSubmit = false;
            // The NGUI field must be cleared too, because the last line reloads TalkContent from
            // it.
            Form.ChatInput_ht.GetComponent<UIInput>().value = string.Empty;

        }

        // Runs on every call that does not return early. TalkContent thus mirrors the field, and
        // the next Return sends what is on screen.
        TalkContent = Form.ChatInput_ht.GetComponent<UIInput>().value;
    }

    /// <summary>
    /// 个拨聊天
    /// </summary>
    public void GBChat()
    {
        // Same submit rules as huatuchat, but the text lives in the scene object ChatInput_GB,
        // found with GameObject.Find on every call, and there is no pointer check.
        if (UnityEngine.Event.current.isKey && UnityEngine.Event.current.keyCode == KeyCode.Return || Form.isOnSubmit)
        {
            Form.isOnSubmit = false;
            if (TalkContent.Length <= 0)
            {
                return;
            }
            if (Common.GetByteLengthOfString(TalkContent) >= 256)
            {
                return;
            }
            if (string.IsNullOrEmpty(TalkContent.Trim()))
            {
                return;
            }
            Form.SendGameChat(TalkContent.Trim(), GlobalClass.CurrentPlayer.NickName.Trim());
            Debug.Log("========TalkContent=======" + TalkContent + "====Length====" + TalkContent.Length);
            TalkContent = string.Empty;
            Form.isOnSubmit = false;
            GameObject.Find("ChatInput_GB").GetComponent<UIInput>().value = string.Empty;

        }

        TalkContent = GameObject.Find("ChatInput_GB").GetComponent<UIInput>().value;
    }

    /// <summary>
    /// Window callback for id 10. Controls are placed relative to the window, with narrower fields
    /// in the DdzMain layout. Any return here ends drawing for that event, so the channel buttons
    /// below the send block are skipped for that pass when the text is empty or the room is a match
    /// room.
    /// </summary>
    private void PublicChat(int id)
    {
        if (!DDZGame)
        {
            if (GUI.Button(new Rect(375, 5, 12, 12), string.Empty, "bt_close"))
            {
                TalkContent = string.Empty;
                ShowChatWindow = false;
                ShowSelectFriends = false;
            }

            // Only the top 345 × 30 strip drags the window, which leaves the close button at x 375
            // clickable.
            GUI.DragWindow(new Rect(0, 0, 345, 30));
        }
        // Non-private channels get a wide text field at x 43. Private chat draws its own shorter
        // field further right.
        if (GameChatEnum != ChatEnum.PRIVATE_CHAT)
        {
            // The name lets FocusControl target this field below.
            GUI.SetNextControlName("txtMessage");
            if (DDZGame)
            {
                TalkContent = GUI.TextField(new Rect(43, 141, 193, 25), TalkContent, "NoneStyle");
            }
            else
            {
                TalkContent = GUI.TextField(new Rect(43, 141, 325, 25), TalkContent, "NoneStyle");
            }
            if (SetFocusControl)
            {
                SetFocusControl = false;
                // Consumes the one-shot request set when the panel opens and puts the caret in the
                // text field.
                GUI.FocusWindow(10);
                GUI.FocusControl("txtMessage");
            }
        }
        if (DDZGame)
        {
            // Return is read from the raw event, so pressing Enter in the field sends just as
            // clicking the arrow button does.
            if (GUI.Button(new Rect(240, 143, 20, 20), string.Empty, "chat_enter") || (Event.current.isKey && Event.current.keyCode == KeyCode.Return))
            {

                if (TalkContent.Length <= 0)
                {
                    return;
                }

                // Match rooms refuse chat. An information message is queued on GlobalClass.MsgBox
                // and the text stays in the field.
                if (GlobalClass.CurrentRoomInfo.bMatchRoom)
                {
                    MessageBufferStruct buff = new MessageBufferStruct();
                    buff.MsgType = MsgDialogType.Infomation;
                    buff.Msg = "比赛场不允许聊天！";
                    GlobalClass.MsgBox.AddToBuffer(buff);
                    return;
                }
                SendBtn();

            }
        }
        else if (GUI.Button(new Rect(369, 143, 20, 20), string.Empty, "chat_enter") || (Event.current.isKey && Event.current.keyCode == KeyCode.Return))
        {

            if (TalkContent.Length <= 0)
            {
                return;
            }

            if (GlobalClass.CurrentRoomInfo.bMatchRoom)
            {
                MessageBufferStruct buff = new MessageBufferStruct();
                buff.MsgType = MsgDialogType.Infomation;
                buff.Msg = "比赛场不允许聊天！";
                GlobalClass.MsgBox.AddToBuffer(buff);
                return;
            }
            SendBtn();
        }
        // Private layout: the message field sits right of the target box. The target box's
        // TextField result is discarded, so typing there changes nothing. A drop-down button next
        // to it picks the friend.
        if (GameChatEnum == ChatEnum.PRIVATE_CHAT)
        {
            if (DDZGame)
            {
                TalkContent = GUI.TextField(new Rect(153, 141, 85, 25), TalkContent, "NoneStyle");
            }
            else
            {
                TalkContent = GUI.TextField(new Rect(153, 141, 210, 25), TalkContent, "NoneStyle");
            }
            GUI.TextField(new Rect(41, 143, 86, 20), SelectFriendName, "friends_box");
            if (GUI.Button(new Rect(128, 143, 20, 20), string.Empty, "selectFriend_xiala"))
            {
                // The candidate list is rebuilt on each click: online friends minus anyone seated
                // at the current desk, matched by user ID. For example, three online friends with
                // one at this table leave two entries.
                tempFriendList.Clear();
                tempFriendList.AddRange(GlobalClass.OnlineFriends);
                UserInfo[] array = GlobalClass.CurrenDeskInfo.UserList;
                foreach (UserInfo user in array)
                {
                    if (user != null)
                    {
                        if (tempFriendList.Exists(item => item.userId == user.UserID))
                        {
                            tempFriendList.Remove(tempFriendList.Find(item => item.userId == user.UserID));
                        }
                    }
                }
                // With no candidates the picker is not opened, and this return also skips the
                // channel buttons for the pass.
                if (tempFriendList.Count <= 0)
                {
                    return;
                }
                // Toggles the picker, so a second click closes it.
                ShowSelectFriends = ShowSelectFriends ? false : true;
            }
            // Channel selector: the lower button shows the current channel and toggles
            // ShowSelectChatEnum. That reveals the other channel's button above it at y 117;
            // choosing that button switches channel and hides the selector.
            if (ShowSelectChatEnum)
            {
                if (GUI.Button(new Rect(12, 117, 24, 24), string.Empty, "publicchat"))
                {
                    // Leaving private chat also closes the friend picker.
                    GameChatEnum = ChatEnum.PUBLIC_CHAT;
                    ShowSelectChatEnum = false;
                    ShowSelectFriends = false;
                }
            }
            if (GUI.Button(new Rect(12, 141, 24, 24), string.Empty, "privatechat"))
            {
                GameChatEnum = ChatEnum.PRIVATE_CHAT;
                ShowSelectChatEnum = ShowSelectChatEnum ? false : true;
            }
        }
        if (GameChatEnum == ChatEnum.PUBLIC_CHAT)
        {
            if (ShowSelectChatEnum)
            {
                if (GUI.Button(new Rect(12, 117, 24, 24), string.Empty, "privatechat"))
                {
                    GameChatEnum = ChatEnum.PRIVATE_CHAT;
                    ShowSelectChatEnum = false;
                }
            }
            if (GUI.Button(new Rect(12, 141, 24, 24), string.Empty, "publicchat"))
            {
                GameChatEnum = ChatEnum.PUBLIC_CHAT;
                ShowSelectChatEnum = ShowSelectChatEnum ? false : true;
            }
        }
    }

    public void addHuaTuChat()
    {
    }

    private void LaBaTipWindow(int id)
    {
        if (LaBaTipMessage == null) return;
        GUI.Label(new Rect(10, 20, 13, 16), string.Empty, "labalaba");
        GUI.Label(new Rect(25, 15, 100, 20), LaBaTipMessage.name, VIPNameStyle);
        GUI.Label(new Rect(10, 50, 255, 50), LaBaTipMessage.message, LabaTipStyle);
        if (GUI.Button(new Rect(175, 20, 70, 22), string.Empty, "laba_close"))
        {
            TipLb = true;
        }
    }

    /// <summary>
    /// Sends TalkContent on the current channel after hiding the faces window and refusing empty
    /// text or text of 256 or more bytes. TalkContent is cleared only after a private, public or
    /// speaker send. A missing private target, or any other channel such as BALANCE, returns with
    /// the text kept. Match rooms are not checked here; PublicChat checks before calling.
    /// </summary>
    public void SendBtn()
    {
        ShowFacesWindow = false;
        if (TalkContent.Length <= 0)
        {
            return;
        }
        if (Common.GetByteLengthOfString(TalkContent) >= 256)
        {
            return;
        }
        if (GameChatEnum == ChatEnum.PRIVATE_CHAT)
        {
            MessageStruct.FriendInfo selectFriendInfo = new MessageStruct.FriendInfo();

            // Friend nicknames are NUL-padded char arrays, so each is turned into a string and
            // trimmed before it is compared with SelectFriendName.
            selectFriendInfo = GlobalClass.MyFriendList.Find(item => new string(item.userNick).Trim(new char[] { '\0' }).Equals(SelectFriendName.ToString()));

            // With no friend chosen, nothing is sent and the text is kept.
            if (SelectFriendName.Length <= 0)
            {
                return;
            }
            // Shows the outgoing text locally under the player's own nickname, passing it through
            // the same filter and 100-character cut as received messages.
            AddPrivateChatMessage(GlobalClass.CurrentPlayer.NickName, TalkContent, 0);

            SmartFox smartf = new SmartFox();
            // Uses SmartFox when its static IsConnected is true, otherwise the owner's
            // SendChatMessage. Both receive the friend's loginName.
            if (SmartFox.IsConnected)
            {
                SmartFox.SendChatMessage(TalkContent, selectFriendInfo.loginName);
            }
            else
            {
                Form.SendChatMessage(TalkContent, selectFriendInfo.loginName);
            }
        }
        else if (GameChatEnum == ChatEnum.PUBLIC_CHAT)
        {
            // In the HuaTuMain scene this path sends nothing, although TalkContent is still
            // cleared below.
            if (Application.loadedLevelName.Equals("HuaTuMain"))
            {
                Debug.Log("1111111111111111111");
            }
            else
            {
                Form.SendGameChat(TalkContent, GlobalClass.CurrentPlayer.NickName);
            }
            Debug.Log("2222222222222222222");
        }
        else if (GameChatEnum == ChatEnum.LABA)
        {
            // Speaker messages go out with the account rather than the nickname, and each send
            // decrements GlobalClass.LabaCount.
            Form.SendRoomSpeakerMsg(TalkContent, GlobalClass.CurrentPlayer.Account);
            GlobalClass.LabaCount--;
        }
        else
        {
            return;
        }
        TalkContent = string.Empty;
    }

    /// <summary>
    /// Window callback for id 11. Each message is a vertical group of two rows: a header (icon or
    /// spacer, name, time) capped at ScrollviewWidth1, and a body indented by a blank label at
    /// ScrollviewWidth2. JOIN and LEAVE draw a single grey line, and IGNORE draws an empty group.
    /// </summary>
    private void ChatDropDown(int id)
    {
        TalkContentScrollPostion = GUILayout.BeginScrollView(TalkContentScrollPostion);
        for (int i = 0; i < messages.Count; i++)
        {
            ChatMessage cm = (ChatMessage)messages[i];
            GUILayout.BeginVertical();
            switch (cm.type)
            {
                case ChatMessage.ChatType.JIESUAN:
                    GUILayout.BeginHorizontal(GUILayout.MaxWidth(ScrollviewWidth1));
                    GUILayout.Label(string.Empty, GUILayout.Width(5), GUILayout.Height(5));
                    GUILayout.Label(cm.name, SystemJiesuanNameStyle, GUILayout.Width(100));
                    GUILayout.Label(cm.time, SystemJiesuanNameStyle, GUILayout.Width(100));
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal(GUILayout.MaxWidth(ScrollviewWidth2));
                    GUILayout.Label(string.Empty, SystemJiesuanStyle, GUILayout.Width(14));
                    //如果是系统提示，则可以去查看详细
                    if (GUILayout.Button(cm.message, SystemJiesuanStyle))
                    {
                        // System and settlement texts are buttons that open, in the system
                        // browser, the address read from the UrlConfig node URlConfig/IndexUrl.
                        Application.OpenURL(UrlConfig.Instance.GetNode("URlConfig/IndexUrl"));
                    }
                    GUILayout.EndHorizontal();
                    break;
                case ChatMessage.ChatType.SYSTEM:
                    GUILayout.BeginHorizontal(GUILayout.MaxWidth(ScrollviewWidth1));
                    GUILayout.Label(string.Empty, GUILayout.Width(5), GUILayout.Height(5));
                    GUILayout.Label(cm.name, SystemNameStyle, GUILayout.Width(100));
                    GUILayout.Label(cm.time, SystemNameStyle, GUILayout.Width(100));
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal(GUILayout.MaxWidth(ScrollviewWidth2));
                    GUILayout.Label(string.Empty, SystemStyle, GUILayout.Width(14));
                    //如果是系统提示，则可以去查看详细
                    if (GUILayout.Button(cm.message, SystemStyle))
                    {
                        Application.OpenURL(UrlConfig.Instance.GetNode("URlConfig/IndexUrl"));
                    }
                    GUILayout.EndHorizontal();
                    break;
                case ChatMessage.ChatType.PUBLICCHAT:
                    GUILayout.BeginHorizontal(GUILayout.MaxWidth(ScrollviewWidth1));
                    GUILayout.Label(string.Empty, "chat_rentou", GUILayout.Width(16), GUILayout.Height(16));
                    // VIP senders, flagged from RoomUsersList in AddPublicChatMessage, get the red
                    // name style.
                    if (cm.IsVIP)
                    {
                        GUILayout.Label(cm.name, VIPNameStyle, GUILayout.Width(100));
                    }
                    else
                    {
                        GUILayout.Label(cm.name, NormalNameStyle, GUILayout.Width(100));
                    }
                    GUILayout.Label(cm.time, PublicChatStyle, GUILayout.Width(100));
                    GUILayout.EndHorizontal();
                    // Chat, private and speaker bodies use a fixed Width rather than MaxWidth, so
                    // long text wraps within ScrollviewWidth2.
                    GUILayout.BeginHorizontal(GUILayout.Width(ScrollviewWidth2));
                    GUILayout.Label(string.Empty, PublicChatStyle, GUILayout.Width(12));
                    GUILayout.Label(cm.message, PublicChatStyle);
                    GUILayout.EndHorizontal();
                    break;
                case ChatMessage.ChatType.PRIVATECHAT:
                    GUILayout.BeginHorizontal(GUILayout.MaxWidth(ScrollviewWidth1));
                    GUILayout.Label(string.Empty, "privatechat_flag", GUILayout.Width(14), GUILayout.Height(13));

                    if (cm.IsVIP)
                    {
                        GUILayout.Label(cm.name, PrivateChatStyle, GUILayout.Width(100));
                    }
                    else
                    {
                        GUILayout.Label(cm.name, PrivateChatStyle, GUILayout.Width(100));
                    }
                    GUILayout.Label(cm.time, PrivateChatStyle, GUILayout.Width(100));
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal(GUILayout.Width(ScrollviewWidth2));
                    GUILayout.Label(string.Empty, PrivateChatStyle, GUILayout.Width(14));
                    GUILayout.Label(cm.message, PrivateChatStyle);
                    GUILayout.EndHorizontal();
                    break;
                case ChatMessage.ChatType.LABA:
                    GUILayout.BeginHorizontal(GUILayout.MaxWidth(ScrollviewWidth1));
                    GUILayout.Label(string.Empty, "labalaba", GUILayout.Width(13), GUILayout.Height(16));
                    if (cm.IsVIP)
                    {
                        GUILayout.Label(cm.name, LabaStyle, GUILayout.Width(100));
                    }
                    else
                    {
                        GUILayout.Label(cm.name, LabaStyle, GUILayout.Width(100));
                    }
                    GUILayout.Label(cm.time, LabaStyle, GUILayout.Width(100));
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal(GUILayout.Width(ScrollviewWidth2));
                    GUILayout.Label(string.Empty, LabaStyle, GUILayout.Width(14));
                    GUILayout.Label(cm.message, LabaStyle);
                    GUILayout.EndHorizontal();
                    break;
                case ChatMessage.ChatType.JOIN:
                case ChatMessage.ChatType.LEAVE:
                    GUILayout.Label(cm.message, UserEventStyle, GUILayout.Height(25));
                    break;
            }
            GUILayout.EndVertical();
        }
        GUILayout.EndScrollView();
    }

    /// <summary>
    /// Window callback for id 13. Each friend is a 20-pixel button in a 100-pixel viewport, and the
    /// content grows by 20 for each friend beyond five. For example, 8 friends give 100 + 3 × 20 =
    /// 160 and the list scrolls; five or fewer give 100.
    /// </summary>
    private void ShowFriends(int id)
    {
        float height = 100 + (tempFriendList.Count == 0 ? 0 : (tempFriendList.Count <= 5 ? 0 : (tempFriendList.Count - 5) * 20));
        SelectFriendScrollPostion = GUI.BeginScrollView(new Rect(0, 0, 106, 100), SelectFriendScrollPostion, new Rect(0, 0, 90, height));
        for (int i = 0; i < tempFriendList.Count; i++)
        {
            if (GUI.Button(new Rect(0, i * 20, 90, 20), new string(tempFriendList[i].userNick).Trim(new char[] { '\0' }), "FriendName"))
            {
                // Stores the NUL-trimmed nickname that SendBtn later matches, then closes the
                // picker.
                SelectFriendName = new string(tempFriendList[i].userNick).Trim(new char[] { '\0' });
                ShowSelectFriends = false;
            }
        }
        GUI.EndScrollView();
    }

    /// <summary>
    /// 聊天消息加入聊天栏中
    /// </summary>
    public void AddSystemMessage(string message)
    {
        // Adds a system notice under a fixed name. The list is capped at 15: the oldest entry is
        // removed before the new one is added, so the count stays at 15 or below.
        if (messages.Count >= 15)
        {
            messages.RemoveAt(0);
        }
        ChatMessage cm = new ChatMessage();
        cm.type = ChatMessage.ChatType.SYSTEM;
        cm.name = "【系统消息】";

        // Builds a clock label from local time, with three leading spaces and zero-padded fields.
        // For example, 9:05:30 gives "   09:05:30".
        string time = "   ";
        time += DateTime.Now.Hour > 9 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
        time += ":";
        time += DateTime.Now.Minute > 9 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
        time += ":";
        time += DateTime.Now.Second > 9 ? DateTime.Now.Second.ToString() : "0" + DateTime.Now.Second.ToString();
        cm.time = time;

        // NUL padding is trimmed and every space is removed, not only the outer ones.
        cm.message = message.ToString().Trim(new char[] { '\0' }).Replace(" ", string.Empty);
        messages.Add(cm);
        TalkContentScrollPostion.y = 100000;
    }

    /// <summary>
    /// Adds a received public message. The sender's VIP flag comes from a nickname lookup in
    /// GlobalClass.RoomUsersList.
    /// </summary>
    public void AddPublicChatMessage(string name, string message)
    {
        if (messages.Count >= 15)
        {
            messages.RemoveAt(0);
        }
        UserInfo userinfo = new UserInfo();
        // Find yields null when no room user has this nickname; the VIP check below then leaves
        // IsVIP false.
        userinfo = GlobalClass.RoomUsersList.Find(item => item.NickName.Equals(name));
        ChatMessage cm = new ChatMessage();
        cm.type = ChatMessage.ChatType.PUBLICCHAT;

        string time = "   ";
        time += DateTime.Now.Hour > 9 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
        time += ":";
        time += DateTime.Now.Minute > 9 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
        time += ":";
        time += DateTime.Now.Second > 9 ? DateTime.Now.Second.ToString() : "0" + DateTime.Now.Second.ToString();
        cm.time = time;

        // In match rooms the sender is shown under a fixed placeholder name. Otherwise NUL padding
        // and all spaces are removed from the name.
        if (!GlobalClass.CurrentRoomInfo.bMatchRoom)
        {
            cm.name = name.ToString().Trim(new char[] { '\0' }).Replace(" ", string.Empty);
        }
        else
        {
            cm.name = "玩家";
        }

        //屏蔽过滤关键字
        string[] filters = GlobalClass.GameFilter.Split('|');
        // Applies each |-separated filter word in turn and replaces every occurrence with one
        // asterisk per character. With filters "bad|x", "a bad box" becomes "a *** bo*". Empty
        // entries, as from a doubled |, only trim NUL padding. Split always returns at least one
        // element, so cm.message is set even when GameFilter is empty.
        for (int i = 0; i < filters.Length; i++)
        {
            message = filters[i].Length == 0 ? message.ToString().Trim(new char[] { '\0' }) : message.ToString().Trim(new char[] { '\0' }).Replace(filters[i], new string('*', filters[i].Length));
            cm.message = message;
        }
        // Displayed text is cut to its first 100 characters and then trimmed.
        if (cm.message.Length > 100)
        {
            cm.message = cm.message.Substring(0, 100).Trim();
        }
        if (userinfo != null && userinfo.IsVIP > 0)
        {
            cm.IsVIP = true;
        }
        messages.Add(cm);
        TalkContentScrollPostion.y = 1000000;
        // A message that arrives while the panel is closed makes the toggle button blink.
        if (!ShowChatWindow)
        {
            ToBlink = true;
        }
    }

    /// <summary>
    /// Adds a private message, used both for received messages and for the local echo in SendBtn.
    /// It applies the same filter and 100-character cut as public chat, but keeps the name as given
    /// and sets no VIP flag.
    /// </summary>
    public void AddPrivateChatMessage(string name, String message, int flag)
    {
        if (messages.Count >= 15)
        {
            messages.RemoveAt(0);
        }
        ChatMessage cm = new ChatMessage();
        cm.type = ChatMessage.ChatType.PRIVATECHAT;
        cm.name = name;
        string time = "   ";
        time += DateTime.Now.Hour > 9 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
        time += ":";
        time += DateTime.Now.Minute > 9 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
        time += ":";
        time += DateTime.Now.Second > 9 ? DateTime.Now.Second.ToString() : "0" + DateTime.Now.Second.ToString();
        cm.time = time;

        //屏蔽过滤关键字
        string[] filters = GlobalClass.GameFilter.Split('|');
        for (int i = 0; i < filters.Length; i++)
        {
            message = filters[i].Length == 0 ? message.ToString().Trim(new char[] { '\0' }) : message.ToString().Trim(new char[] { '\0' }).Replace(filters[i], new string('*', filters[i].Length));
            cm.message = message;
        }
        Debug.Log("=====cm.message===111===" + cm.message + "==cm.message.Length=" + cm.message.Length);
        if (cm.message.Length > 100)
        {
            cm.message = cm.message.Substring(0, 100).Trim();
        }
        messages.Add(cm);
        TalkContentScrollPostion.y = 100000;
        if (!ShowChatWindow)
        {
            ToBlink = true;
        }
        Debug.Log("=====cm.message===222===" + cm.message + "==cm.message.Length=" + cm.message.Length);
    }

    /// <summary>
    /// 喇叭消息进入聊天消息栏
    /// </summary>
    /// <param name="name"></param>
    /// <param name="message"></param>
    public void AddLabaMessage(string name, string message)
    {
        // Adds a speaker message like a public one, without a VIP lookup or name cleanup. When
        // GameID is 20038400 or 20000400 and the panel is closed, it also raises the speaker
        // pop-up with this message.
        if (messages.Count >= 15)
        {
            messages.RemoveAt(0);
        }
        ChatMessage cm = new ChatMessage();
        cm.type = ChatMessage.ChatType.LABA;
        cm.name = name;
        string time = "   ";
        time += DateTime.Now.Hour > 9 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
        time += ":";
        time += DateTime.Now.Minute > 9 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
        time += ":";
        time += DateTime.Now.Second > 9 ? DateTime.Now.Second.ToString() : "0" + DateTime.Now.Second.ToString();
        cm.time = time;

        //屏蔽过滤关键字
        string[] filters = GlobalClass.GameFilter.Split('|');
        for (int i = 0; i < filters.Length; i++)
        {
            message = filters[i].Length == 0 ? message.ToString().Trim(new char[] { '\0' }) : message.ToString().Trim(new char[] { '\0' }).Replace(filters[i], new string('*', filters[i].Length));
            cm.message = message;
        }
        if (cm.message.Length > 100)
        {
            cm.message = cm.message.Substring(0, 100).Trim();
        }
        messages.Add(cm);
        TalkContentScrollPostion.y = 1000000;
        if (!ShowChatWindow)
        {
            ToBlink = true;
        }
        if (GlobalClass.CurrentRoomInfo.GameID == 20038400 || GlobalClass.CurrentRoomInfo.GameID == 20000400)
        {
            if (!ShowChatWindow)
            {
                // Stops any timer left from an earlier speaker message, so its timeout cannot hide
                // the new pop-up early.
                if (LaBaTipTimer != null)
                {
                    LaBaTipTimer.StopTimer();
                }
                LaBaTipMessage = cm;
                bLaBaTip = true;
                // A fresh timer of 5 starts for each message. Its timeout clears bLaBaTip, after
                // which Draw stops showing window 12.
                LaBaTipTimer = new MyTimer(5, false);
                LaBaTipTimer.OnTimeOut = delegate { bLaBaTip = false; };
                LaBaTipTimer.StartTimer();
            }
        }
    }

    /// <summary>
    /// 玩家进入
    /// </summary>
    /// <param name="message"></param>
    public void AddPlayerJoinMessage(string message)
    {
        // Join notices have no name or time and do not make the closed panel blink. ChatDropDown
        // shows them as a single grey line.
        if (messages.Count >= 15)
        {
            messages.RemoveAt(0);
        }
        messages.Add(new ChatMessage(ChatMessage.ChatType.JOIN, message));
        TalkContentScrollPostion.y = 1000000;
    }

    /// <summary>
    /// 玩家离开
    /// </summary>
    /// <param name="message"></param>
    public void AddPlayerLeftMessage(string message)
    {
        // Same as the join notice, but typed LEAVE.
        if (messages.Count >= 15)
        {
            messages.RemoveAt(0);
        }
        messages.Add(new ChatMessage(ChatMessage.ChatType.LEAVE, message));
        TalkContentScrollPostion.y = 1000000;
    }

    /// <summary>
    /// 结算信息
    /// </summary>
    /// <param name="message"></param>
    public void AddPublicJiesuanMessage(string message)
    {
        // Settlement notices are stored as given: no word filter, no NUL trimming, no
        // 100-character cut, and no blinking of the closed panel.
        if (messages.Count >= 15)
        {
            messages.RemoveAt(0);
        }
        ChatMessage cm = new ChatMessage();
        cm.type = ChatMessage.ChatType.JIESUAN;
        cm.name = "【结算信息】";
        string time = "   ";
        time += DateTime.Now.Hour > 9 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
        time += ":";
        time += DateTime.Now.Minute > 9 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();
        time += ":";
        time += DateTime.Now.Second > 9 ? DateTime.Now.Second.ToString() : "0" + DateTime.Now.Second.ToString();
        cm.time = time;
        cm.message = message.ToString();
        messages.Add(cm);
        TalkContentScrollPostion.y = 1000000;
    }

    /// <summary>
    /// One entry of the message list. type selects the row layout in ChatDropDown, and name and
    /// time hold strings already formatted by the Add methods.
    /// </summary>
    internal class ChatMessage
    {
        public enum ChatType
        {
            /// <summary>
            /// IGNORE is the default from the parameterless constructor, and ChatDropDown draws
            /// nothing for it.
            /// </summary>
            IGNORE, SYSTEM, PUBLICCHAT, PRIVATECHAT, LABA, JOIN, LEAVE, JIESUAN
        }

        public ChatType type;
        public string name;
        public string time;
        public string message;

        public int flag;
        public bool IsVIP;

        public ChatMessage()
        {
            type = ChatType.IGNORE;
            name = string.Empty;
            message = string.Empty;
            IsVIP = false;
        }

        /// <summary>
        /// Used for join and leave notices. A null message becomes empty, and time is left unset
        /// because JOIN and LEAVE rows do not show it.
        /// </summary>
        public ChatMessage(ChatType type, string message)
        {
            this.type = type;
            this.name = string.Empty;
            this.message = message ?? string.Empty;
            this.IsVIP = false;
        }
    }
}
