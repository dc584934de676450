/*
 * Handles the network side of a multiplayer table game scene: it receives server messages, passes
 * each one to a handler, and recovers from dropped connections. OnExtensionResponse turns each
 * message header into an enum member name and invokes the public method of that name on the
 * runtime object, so the handlers here and the overrides in subclasses are reached only through
 * that lookup. Losing the room connection during play starts a timed reconnect through ConnectRoom
 * and OnConnection; RoomLoginResult then either re-seats the player or sends them back to the room
 * scene. The BChangeDesk, BChangeRoom and BChangeRoomIng flags make the room login, desk list and
 * join-desk handlers chain into an automatic join without waiting for the player. Match
 * invitations flow from MatchBeginNotice or GameRoomList into MatchTip_isGaming, and these methods
 * share MatchRoom and isGamingTip.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Requests;

/// <summary>
/// Base for game scenes; subclasses override the empty public handlers and the hooks
/// LostConnectDeal, ChangeRoomClearSence and SendReady.
/// </summary>
public class GameParent : CommonParent
{
    /// <summary>
    /// Set just before the client is closed when a lost connection is given up, both in the in-game
    /// loss dialog and in the reconnect-failure dialog.
    /// </summary>
    public bool IsLostConnect = false;
    public Dictionary<string, Texture> ExpLevel_Textures; //  经验等级的图片资料池

    #region 事件
    public GameInvate GameInvateShow;
    protected LaBaInvate LaBaInvateShow;

    //重连相关
    public bool IsFullScrren;
    protected bool bGameReConnect = false; //标记 进行游戏中掉线重连
    /// <summary>
    /// Start of the five-second retry window checked in OnConnection; retries do not move it, only
    /// a new in-game loss or the failure dialog's OK does.
    /// </summary>
    private DateTime ReConnectTime;			//掉线重连的时间
    /// <summary>
    /// Reconnect overlay, created on the first in-game loss and afterwards only shown or hidden;
    /// RoomLoginResult hides it once the room login answers.
    /// </summary>
    private GameObject ReConnectObject;
    protected bool BChangeDesk = false;			  //自动换桌
    protected bool BChangeRoom = false;				//自动换房间
    protected GameRank gameRank;
    #endregion
    /// <summary>
    /// Decides how the next OnConnection result is handled: true means it answers the lobby
    /// reconnect started in OnConnectionLost, false means it answers a room connect. ConnectRoom
    /// clears it before connecting.
    /// </summary>
    private bool bHallConnceting = false;
    /// <summary>
    /// During a room change the first in-game loss only sets this; later losses find it set and
    /// reconnect to the room.
    /// </summary>
    private bool IsBigRoomConnect = false;

    protected GameObject JumpObject;
    protected GameObject Jumping_BG;

    protected GameObject MatchTip;
    protected GameObject MatchTip2;
    /// <summary>
    /// Receives the bodies of the four SystemMision handlers, so it must be assigned before any of
    /// those messages arrive.
    /// </summary>
    public GameTask RoomTaskInstance;
    public List<MessageStruct.FriendInfo> OnlineFriends = new List<MessageStruct.FriendInfo>();

    /// <summary>
    /// Set by Get_ServerReset when a reset arrives outside GameStatus.Ready; NoMoneyQuitRoom then
    /// runs the reset in place of its normal quit.
    /// </summary>
    private bool bServerReset;

    /// <summary>
    /// True while switching to a match room from MatchTip_isGaming; the room login, desk list and
    /// join-desk handlers treat it the same as BChangeRoom.
    /// </summary>
    protected bool BChangeRoomIng = false;
    /// <summary>
    /// Room the match invitation points to, set by MatchBeginNotice or GameRoomList; its LimitMoney
    /// is read when the invitation's confirm button is clicked, not when the window is built.
    /// </summary>
    private RoomInfo MatchRoom;
    /// <summary>
    /// Marks an invitation that arrived outside Ready and so was not shown yet; MatchTip_isGaming
    /// clears it.
    /// </summary>
    protected bool isGamingTip;

    /// <summary>
    /// A 428 by 153 rectangle centred on the screen size at the time the object is created; at
    /// 1280x720 its corner is (426, 284). It does not follow later resolution changes.
    /// </summary>
    protected Rect ExitRect = new Rect(Screen.width / 2 - 214, Screen.height / 2 - 76, 428, 153);

    /// <summary>
    /// Seat index of the last confirmed kick request; stays -1 until one is sent.
    /// </summary>
    public int KickUserDeskIndex = -1;

    #region 网络部分事件处理
    /// <summary>
    /// Which link dropped is told apart by SmartClient.IsConnected, the room link; the lobby
    /// reconnect path runs only while the room link is still up.
    /// </summary>
    public override void OnConnectionLost()
    {
        // A login from elsewhere ends the session, so no reconnect of either link is tried.
        if (bAnotherLogin) return;
        if (!SmartClient.IsConnected())
        {
            // Only a loss during Gameing or Begin is retried automatically; at any other status
            // the player is told to log in again and the client closes on OK.
            if (gameStatus == GameStatus.Gameing || gameStatus == GameStatus.Begin)
            {
                if (BChangeRoom || BChangeRoomIng) //非 SmartFox 掉线事件
                {
                    if (BChangeRoom || BChangeRoomIng) //非 SmartFox 掉线事件
                    {
                        // The first call in a room change only sets IsBigRoomConnect and returns;
                        // each later call finds it set and reconnects. The flag is set again right
                        // after the reset, so it stays true from then on.
                        if (IsBigRoomConnect)
                        {
                            ConnectRoom();
                            Debug.Log("===============ConnectRoom");
                            IsBigRoomConnect = false;
                        }
                    }
                    IsBigRoomConnect = true;
                    return;
                }
                // bGameReConnect blocks a second reconnect while one is running; it is set below.
                if (bGameReConnect) return;
                print("自动重连1");
                if (ReConnectObject == null)
                {
                    print("自动重连2");
                    // The overlay prefab is built once and kept, so later losses only reactivate
                    // it.
                    ReConnectObject = (GameObject)GameObject.Instantiate(AssetsLoader.CoomonRes.prefab["Reconnect"] as GameObject);

                    // The two red-ten games and DdzRoom get fixed world placements; any other game
                    // keeps the prefab's own transform.
                    if (GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.HS || GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.HS_Jilin)
                    {
                      
                        Vector3 scale = new Vector3(1.653408f,0,0.2785851f);
                        Vector3 pos = new Vector3(-0.7965565f, -0.4238913f, -6.402832f);
						Quaternion qua =new Quaternion();
						// A default Quaternion has all four components zero and is not the
						// identity rotation, so the 270-degree turn about X is set through
						// eulerAngles before it is assigned.
						qua.eulerAngles = new Vector3(270,0, 0);
                        ReConnectObject.transform.position = pos;
						ReConnectObject.transform.rotation = qua;
                        ReConnectObject.transform.localScale = scale;
                        print("自动重连333333333333333333333333333332333");
                    }
                    else if (GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.DdzRoom)
                    {
                        Vector3 scale = new Vector3(2f, 0, 0.3f);
                        Vector3 pos = new Vector3(-1.87f, 0.56f, -6.402832f);
						Quaternion qua =new Quaternion();
						qua.eulerAngles = new Vector3(270,0, 0);
						ReConnectObject.transform.position = pos;
						ReConnectObject.transform.rotation = qua;
						ReConnectObject.transform.localScale = scale;
                        print("自动重连444444444444444444444");
                    }
                }
                else
                {
                    ReConnectObject.active = true;
                }
                // LostConnectType 1 and the fresh ReConnectTime make OnConnection's failure branch
                // keep retrying for five seconds counted from this moment.
                bGameReConnect = true;
                GlobalClass.IsStartHeartSend = true;
                LostConnectType = 1;
                ReConnectTime = DateTime.Now;
                ConnectRoom();
            }
            else
            {
                savelog();
                MessageBufferStruct t = new MessageBufferStruct();
                t.MsgType = MsgDialogType.Infomation;
                Common.Log("游戏中监听到丢失连接,与游戏服务器断开连接。。。。。。。。");
                t.Msg = "您的网络不稳定，请尝试重新登陆......";
                t.style = "fwf_InfoBG";
                t.ZheZhao = 2;
                // OK marks IsLostConnect, drops the lobby connection and closes the client; this
                // path offers no retry.
                t.MsgOKCallback = delegate()
                {
                    IsLostConnect = true;
                    SmartFox.DisConnectServer();
                    Common.CloseClient();
                };
                GlobalClass.MsgBox.AddToBuffer(t);
                // Each queued dialog in this class is followed by this call; GameObject.Find only
                // finds active objects, so the scene needs an active object named PopupResultPanel
                // carrying HSShowResult.
                GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
            }
        }
        else
        {
            SmartFox smartfox = new SmartFox();

            // Room link still up: if the lobby link is down, reconnect it and set bHallConnceting
            // so OnConnection logs in instead of handling a room result.
            if (!SmartFox.IsConnected)
            {
                Debug.Log("大厅开始自动重连--------");
                bHallConnceting = true;
                SmartFox.ConnectServer(GlobalClass.HallInfo.lobbyIpAddr, GlobalClass.HallInfo.port);
            }
        }
    }

    /// <summary>
    /// Leaves the table in one of two ways. For a forced quit (isQiangtui) it only raises the
    /// caller's showExitDialog through ref; otherwise it clears the player's seat data, marks them
    /// off-desk in RoomUsersList and returns through GoBackToHall.
    /// </summary>
    protected void ProcessQuit(ref bool showExitDialog, string senceName, bool isQiangtui)
    {
        if (isQiangtui)
        {
            if (!showExitDialog) showExitDialog = true;
        }
        else
        {
            UserLeaveDataClear((int)GlobalClass.CurrentPlayer.DeskIndex, 4);
            // Matched by nickname; when no entry matches, the room list is left untouched and the
            // quit still goes ahead.
            UserInfo Temp = GlobalClass.RoomUsersList.Find(item => item.NickName == GlobalClass.CurrentPlayer.NickName);
            if (Temp != null)
            {
                Temp.DeskNumber = -1;
            }
            GlobalClass.IsLeaveDesktop = true;
            GoBackToHall(senceName);
        }
    }

    /// <summary>
    /// Result of a connect attempt, split by bHallConnceting into the room reconnect path and the
    /// lobby reconnect path.
    /// </summary>
    public override void OnConnection(bool success, string error)
    {
        if (!bHallConnceting)
        {
            if (success)
            {
                base.OnConnection(success, error);
            }
            else
            {
                Common.Log("重连失败--------------------");
                // Retries once a second until five seconds have passed since ReConnectTime.
                // Example: lost at 0 s, failures at 2 s and 3 s schedule retries at 3 s and 4 s; a
                // failure at 6 s opens the dialog instead.
                if (ReConnectTime.AddSeconds(5) > DateTime.Now)
                {
                    // Invoke finds ConnectRoom by its name string, so renaming that method breaks
                    // the retry.
                    Invoke("ConnectRoom", 1.0f);
                }
                else
                {
                    MessageBufferStruct t = new MessageBufferStruct();
                    t.MsgType = MsgDialogType.Question;
                    // ReConnectObject is only created on an in-game loss, so it may still be
                    // missing on this path.
                    if (ReConnectObject != null)
                        ReConnectObject.active = false;

                    t.Msg = "连接服务器失败,是否继续尝试连接？";
                    t.ZheZhao = 101;
                    UnityEngine.Debug.LogError("连接服务器失败444");
                    // OK restarts the five-second window and tries again; Esc gives up, drops the
                    // lobby link and closes the client.
                    t.MsgOKCallback = delegate ()
                    {
                        if (ReConnectObject != null)
                            ReConnectObject.active = true;
                        ReConnectTime = DateTime.Now;
                        LostConnectType = 1;
                        ConnectRoom();
                    };
                    t.MsgEscCallBack = delegate ()
                    {
                        IsLostConnect = true;
                        SmartFox.DisConnectServer();

                        Common.CloseClient();
                    };
                    GlobalClass.MsgBox.AddToBuffer(t);
                    GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
                }
            }
        }
        else
        {
            // Lobby reconnect result: on success log back in and clear the flag; on failure only a
            // log line is written and bHallConnceting stays set until ConnectRoom clears it.
            if (success)
            {
                SmartFox smartFox = new SmartFox();
                Debug.Log("大厅登录1");
                if (SmartFox.IsConnected)
                {
                    Debug.Log("大厅登录2");
                    LostConnectType = 0;
                    // Logs in on the lobby port with the current player's stored account and
                    // password; LostConnectType 0 is set first.
                    SmartFox.LoginIn("203.0.113.10:" + GlobalClass.HallInfo.port , GlobalClass.CurrentPlayer.Account, GlobalClass.CurrentPlayer.Pwd);

                    bHallConnceting = false;
                }
            }
            else
            {
                Debug.Log("大厅连接失败---------------");
            }
        }
    }

    /// <summary>
    /// Reconnects to the current room's server; clearing bHallConnceting first makes OnConnection
    /// treat the answer as a room result.
    /// </summary>
    private void ConnectRoom()
    {
        bHallConnceting = false;
        ConnectServer(GlobalClass.CurrentRoomInfo.ServiceIP, GlobalClass.CurrentRoomInfo.ServicePort);
    }
    /// <summary>
    /// With no current room it loads HSHall and asks for fresh hall data. A Yiquan room returns
    /// through BackToHall with LostConnectType 2 and loads no scene here; any other room switches
    /// the hall state to desk selection and loads senceName.
    /// </summary>
    public void  GoBackToHall(string senceName)
    {
        if (GlobalClass.CurrentRoomInfo == null)
        {
            GlobalClass.IsRequestHallData = false;
            UnityEngine.Application.LoadLevel("HSHall");
            return;
        }
        if (GlobalClass.CurrentRoomInfo.Yiquan)
        {
            LostConnectType = 2;
            BackToHall();
        }
        else
            GlobalClass.CurrentHallState = CurrentState.DeskSelect;
        if (!GlobalClass.CurrentRoomInfo.Yiquan)
            UnityEngine.Application.LoadLevel(senceName);
    }

    /// <summary>
    /// Follow-up quit after a round: a server reset held back by Get_ServerReset runs first and
    /// ends the call; otherwise KickUserTip 3 or 4, which KickUserResult records without leaving,
    /// now makes the player quit.
    /// </summary>
    public void NoMoneyQuitRoom(string senceName)
    {
            if (bServerReset)
            {
                base.Get_ServerReset(null);
                return;
            }
            if (GlobalClass.KickUserTip == 3 || GlobalClass.KickUserTip == 4)
            {
                bool showExitDialog = false;
                ProcessQuit(ref showExitDialog, senceName, false);
            }
    }

    /// <summary>
    /// Copies a seat's player record into otherPlayer, overwriting every field it sets. Fixed-size
    /// char fields become strings with padding NULs trimmed from both ends, so a nickname buffer
    /// "Tom\0\0\0" becomes "Tom"; a nonzero bBoy becomes true.
    /// </summary>
    protected void UpdateDeskOtherUserInfo(MessageStruct.PlayerList play, UserInfo otherPlayer)
    {
        string logoName = string.Empty;
        otherPlayer.UserID = play.userId;
        otherPlayer.NickName = new string(play.userNick).Trim(new char[] { (char)0 });
        otherPlayer.Sex = Convert.ToBoolean(play.bBoy);
        otherPlayer.WalletMoney = play.money;
        otherPlayer.ShenqiBi = Common.SQChu10(play.virtualMoney);
        otherPlayer.JiangJuan = play.Lottery;
        otherPlayer.IsVIP = play.vipPoint;
        otherPlayer.EscapeCount = play.uCutCount;
        otherPlayer.WinCount = play.uWinCount;
        otherPlayer.LoseCount = play.uLostCount;
        otherPlayer.MidCount = play.uMidCount;
        otherPlayer.Experience = play.experience;                       //  新增加的   经验等级                              
        logoName = new string(play.logoID).Trim(new char[] { (char)0 });
        otherPlayer.LogoName = logoName;
    }

    /// <summary>
    /// Processes both connections' queued events once per fixed step rather than once per frame.
    /// </summary>
    public override void FixedUpdate()
    {
        SmartClient.ProcessEventQueue();
        SmartFox.ProcessEventQueue();
    }

    /// <summary>
    /// Splits the payload into header and body, names the message from its main and assistant IDs,
    /// and calls the public method of that name with the body.
    /// </summary>
    public override void OnExtensionResponse(object data, string type)
    {
        byte[] mesageBody;
        byte[] header = DataParse.ReceiveData(data, out mesageBody);

        MessageStruct.NetMessageHead headStruct = DataParse.AnalysisData<MessageStruct.NetMessageHead>(header);

        object gameInstance = this;
        string content = string.Empty;
        // Main IDs 100 and 200 use AssistantID names, 300 uses RoomID names and 301 DeskID names;
        // any other main ID is named only in the two red-ten games, and elsewhere content stays
        // empty so no handler runs.
        if (headStruct.bMainID == 200 || headStruct.bMainID == 100)
            content = ((MessageID.AssistantID)headStruct.bAssistantID).ToString();
        else if (headStruct.bMainID == 300)
            content = ((RoomDeskID.RoomID)headStruct.bAssistantID).ToString();
        else if (headStruct.bMainID == 301)
        {
            content = ((RoomDeskID.DeskID)headStruct.bAssistantID).ToString();
            Debug.Log(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "桌子消息：" + content);
        }
        else
        {
            // Both red-ten games' messages carry TelnenexMessageID's numbers.
            if (GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.HS
                || GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.HS_Jilin)
            {
                content = ((TelnenexMessageID.ResponseID)headStruct.bAssistantID).ToString();
            }
            
            Debug.Log(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "游戏消息：" + content + "===========headStruct.bMainID ==="+ headStruct.bMainID);
        }
        // The lookup uses the runtime type, so subclass overrides and subclass-only handlers are
        // found; only public methods match. An assistant ID with no enum member turns into its
        // digits, which match no method, so the message is dropped; a name with several public
        // overloads makes GetMethod throw AmbiguousMatchException.
        System.Type objectType = gameInstance.GetType();
        System.Reflection.MethodInfo mInfo = objectType.GetMethod(content);
        if (mInfo != null)
        {
            mInfo.Invoke(gameInstance, new object[] { mesageBody });
        }
    }

    /// <summary>
    /// Empty default handlers reached only by name from OnExtensionResponse, so they must stay
    /// public; each receives the message body as a byte[] passed as object.
    /// </summary>
    public virtual void UserForceExit(object message)
    {

    }

    public virtual void UserJoin(object message)
    {

    }

    public virtual void UserLeave(object message)
    {

    }

    public virtual void UserCut(object message)
    {

    }

    public virtual void UserReady(object message)
    {

    }

    public virtual void UserReCome(object message)
    {

    }

    public override void UserEnterRoom(object message)
    {
        base.UserEnterRoom(message);
    }

    /// <summary>
    /// Removes a departing user from the room lists; the user leaves RoomUsersList only when found
    /// both there and in OtherUsersInRoom.
    /// </summary>
    public virtual void UserLeaveRoom(object message)
    {
        MessageStruct.RoomUserLeft RoomUserLeft = DataParse.AnalysisData<MessageStruct.RoomUserLeft>((byte[])message);
        UserInfo Temp = GlobalClass.RoomUsersList.Find(item => item.UserID == RoomUserLeft.userID);
        if (Temp == null)
            return;
        MessageStruct.FriendInfo udI = new MessageStruct.FriendInfo();

        try
        {
            // An InvalidOperationException raised here is logged and the removal from
            // RoomUsersList still happens.
            if (!GlobalClass.OtherUsersInRoom.Exists(item => item.userId == RoomUserLeft.userID))
                return;
            udI = GlobalClass.OtherUsersInRoom.Find(item => item.userId == RoomUserLeft.userID);
            GlobalClass.OtherUsersInRoom.Remove(udI);
        }
        catch (InvalidOperationException e)
        {
            Common.Log(e.Message);
        }
        GlobalClass.RoomUsersList.Remove(Temp);
    }

    public virtual void UserProp(object message)
    {

    }

    public override void ReceiveChatMessage(object message)
    {
        // 允许非好友用户私聊
        int modpract = UserPrefs.getInstance().IsAllowChatInSecret;
        // When the preference forbids private chat the message is dropped before it is parsed.
        if (modpract == (int)MsgModpractType.SecretChatPractNone)
            return;

        MessageStruct.ChatMessageResult messageStruct = DataParse.AnalysisData<MessageStruct.ChatMessageResult>((byte[])message);
        string sender = new string(messageStruct.loginname).Trim(new char[] { (char)0 });
        string msg = new string(messageStruct.msg).Trim(new char[] { (char)0 });

        string userNike = string.Empty;

        //系统管理员
        if (sender.Equals("admin"))
        {
            // The reserved sender name admin is shown under the fixed administrator label instead
            // of a nickname.
            userNike = "系统管理员";
        }
        else
        {
            // A sender not in the friend list is shown under the sender's own login name.
            userNike = sender;
            // Linear scan of the friend list; the first friend whose trimmed loginName equals the
            // sender supplies the displayed nickname.
            for (int i = 0; i < GlobalClass.MyFriendList.Count; i++)
            {
                string loginName = new string(GlobalClass.MyFriendList[i].loginName).Trim(new char[] { (char)0 });
                if (loginName.Equals(sender))
                {
                    userNike = new string(GlobalClass.MyFriendList[i].userNick).Trim(new char[] { (char)0 });
                    break;
                }
            }
        }

        PublicChat.AddPrivateChatMessage(userNike, msg, 1);
    }

    public override void RoomGeneralMsg(object message)
    {
        MessageStruct.ChatMessageResult messageStruct = DataParse.AnalysisData<MessageStruct.ChatMessageResult>((byte[])message);
        PublicChat.AddPublicChatMessage(new string(messageStruct.loginname).Trim(new char[] { (char)0 }), new string(messageStruct.msg).Trim(new char[] { (char)0 }));
    }

    /// <summary>
    /// Builds an announcement and sends its text both to the announcement view and to the chat as a
    /// system line.
    /// </summary>
    public override void ReceiveSystemAffiche(object message)
    {
        MessageStruct.Announcement recevicedData = DataParse.AnalysisData<MessageStruct.Announcement>((byte[])message);
        Announcement msgStruct = new Announcement();
        msgStruct.Id = recevicedData.id;
        // Copies only up to the first NUL, so text after an embedded NUL is dropped, unlike the
        // Trim used elsewhere, which strips NULs only at the ends.
        foreach (char c in recevicedData.message)
        {
            if (c == '\0') break;
            msgStruct.Message += c;
        }
        foreach (char c in recevicedData.url)
        {
            if (c == '\0') break;
            msgStruct.Url += c;
        }

        AnnouncementFrameView.AddNewAnnouncement(msgStruct);

        PublicChat.AddSystemMessage(msgStruct.Message);
    }

    //踢人
    public virtual void KickUserResult(object message)
    {
        // station is read as the kicker's seat (its user is stored in kickUser) and station2 as
        // the target's: a target with bResult other than 1 records the outcome, a kicker with
        // bResult 1 sees a failure message.
        MessageStruct.KickPlayerResult kickPlayer = DataParse.AnalysisData<MessageStruct.KickPlayerResult>((byte[])message);
        Debug.Log("踢人结果station2:" + kickPlayer.station2 + "_____resutl:" + kickPlayer.bResult);
        if (kickPlayer.station2 == (byte)(int)GlobalClass.CurrentPlayer.DeskIndex && kickPlayer.bResult != 1)
        {
            // bResult 0 becomes tip 1 and also remembers the kicker, 2 becomes 3, 3 becomes 2 and
            // 4 stays 4; any other value leaves KickUserTip unchanged.
            switch (kickPlayer.bResult)
            {
                case 0:
                    UserInfo ttUser = GlobalClass.CurrenDeskInfo.UserList[kickPlayer.station];
                    if (ttUser != null)
                        GlobalClass.kickUser = GlobalClass.CurrenDeskInfo.UserList[kickPlayer.station];
                    GlobalClass.KickUserTip = 1;
                    break;
                case 2:
                    GlobalClass.KickUserTip = 3;
                    break;
                case 3:
                    GlobalClass.KickUserTip = 2;
                    break;
                case 4:
                    GlobalClass.KickUserTip = 4;
                    break;
            }
            string packName = string.Empty;
            // Scene to return to for each game; both red-ten games also clear HasSelectedRole. A
            // game not listed gives an empty scene name.
            switch (GlobalClass.CurrentRoomInfo.GameID)
            {
                case (int)ConstantData.GameID.GBZ:
                    packName = "YbmjRoom";
                    break;
                case (int)ConstantData.GameID.DdzRoom:
                    packName = "DdzRoom";
                    break;
                case (int)ConstantData.GameID.HS:
                    packName = "HSRoom";
                    GlobalClass.CurrentPlayer.HasSelectedRole = false;
                    break;
                case (int)ConstantData.GameID.JLMJ:
                    packName = "JlmjRoom";
                    break;
                case (int)ConstantData.GameID.HS_Jilin:
                    packName = "JiLinHongShiRoom";
                    GlobalClass.CurrentPlayer.HasSelectedRole = false;
                    break;
                case (int)ConstantData.GameID.DZMJ:
                    packName = "DzmjRoom";
                    break;
                case (int)ConstantData.GameID.GB:
                    packName = "GBzRoom";
                    break;
            }

            // Tips 3 and 4 do not leave here; NoMoneyQuitRoom performs that quit later.
            if (GlobalClass.KickUserTip != 3 && GlobalClass.KickUserTip != 4)
            {
                bool showExitDialog = false;
                ProcessQuit(ref showExitDialog, packName, false);
            }
        }
        if (kickPlayer.station == (byte)(int)(GlobalClass.CurrentPlayer.DeskIndex)
            && kickPlayer.bResult == 1)
        {
            MessageBufferStruct mbs0 = new MessageBufferStruct();
            mbs0.MsgType = MsgDialogType.Infomation;
            mbs0.Msg = "踢人失败！";
            GlobalClass.MsgBox.AddToBuffer(mbs0);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    /// <summary>
    /// The four SystemMision handlers only forward the raw body to RoomTaskInstance.
    /// </summary>
    public virtual void SystemMision(object message)
    {
        RoomTaskInstance.ResponseRoomConfig(message);
    }

    public void SystemMisionType(object message)
    {
        RoomTaskInstance.ResponsePrizeType(message);
    }

    public void SystemMisionCount(object message)
    {
        RoomTaskInstance.ResponseGameCount(message);
    }

    public void SystemMisionGameCountLimit(object message)
    {
        RoomTaskInstance.ResponseMissionCount(message);
    }

    protected virtual void SendReady()
    {

    }

    /// <summary>
    /// Sends a desk public chat under main ID 301; nickname and text are trimmed and put into fixed
    /// 32- and 256-character fields, with ' ' passed as the fill character.
    /// </summary>
    public override void SendGameChat(string message, string nickname)
    {
        MessageStruct.ChatMessage cms = new MessageStruct.ChatMessage();
        cms.loginname = DataParse.InitCharArray(nickname.Trim().ToCharArray(), 32, ' ');
        cms.msg = DataParse.InitCharArray(message.Trim().ToCharArray(), 256, ' ');
        Debug.Log("发送游戏公聊-------------：" + message);
        SendData(cms, 301, (int)RoomDeskID.DeskID.客户端请求发起游戏桌公聊);
    }

    /// <summary>
    /// Asks for confirmation first; only OK records KickUserDeskIndex and sends the kick request
    /// for the captured deskindex, so cancelling sends nothing.
    /// </summary>
    public void SendKickUser(short deskindex)
    {
        MessageBufferStruct t = new MessageBufferStruct();
        t.MsgType = MsgDialogType.Question;
        t.Msg = "确定将此人踢出游戏？";
        t.ZheZhao = 100;
        t.MsgOKCallback = delegate ()
        {
            KickUserDeskIndex = deskindex;
            MessageStruct.KickPlayer kickp;
            kickp = new MessageStruct.KickPlayer();
            kickp.station = deskindex;
            SendData(kickp, 301, (int)RoomDeskID.DeskID.客户端请求桌长踢玩家操作);
        };
        GlobalClass.MsgBox.AddToBuffer(t);
        GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
    }

    /// <summary>
    /// Answer to the room login; on success it always requests the desk list before anything else.
    /// </summary>
    public void RoomLoginResult(object message)
    {
        MessageStruct.RoomLoginInfo roomLoginResult = DataParse.AnalysisData<MessageStruct.RoomLoginInfo>((byte[])message);
        if (roomLoginResult.resultID == 0)
        {
            SendData((int)MessageID.MainID.RoomDesk, (int)(RoomDeskID.RoomID.客户端请求房间桌子列表));
            // In a room change the flow stops here: the desk list reply in RoomDeskInfo goes on to
            // join a desk.
            if (BChangeRoom || BChangeRoomIng)
            {
                GlobalClass.IsStartHeartSend = false;
                return;
            }


            GlobalClass.IsQiangTuing = false;
            // The server's game ID replaces the local one and decides the scene names chosen
            // below.
            GlobalClass.CurrentRoomInfo.GameID = roomLoginResult.uNameID;
            GlobalClass.LabaCount = roomLoginResult.labaCount; //新增加 
            // deskId -1: the player holds no desk, so the reconnect state is dropped and the
            // dialog's OK returns to the game's room scene.
            if (roomLoginResult.deskId == -1)
            {
                GlobalClass.IsReconnect = false;
                MessageBufferStruct t = new MessageBufferStruct();
                t.MsgType = MsgDialogType.Infomation;
                ReConnectObject.active = false;
                t.Msg = "重连成功，游戏结束了或还未开始，请重新入桌";
                t.MsgOKCallback = delegate ()
                {
                    bool showExitDialog = false;

                    string packName = string.Empty;
                    switch (GlobalClass.CurrentRoomInfo.GameID)
                    {
                        case (int)ConstantData.GameID.GBZ:
                            // These scene names differ in case from KickUserResult ("ybmjRoom"
                            // against "YbmjRoom").
                            packName = "ybmjRoom";
                            break;
                        case (int)ConstantData.GameID.JLMJ:
                            packName = "JlmjRoom";
                            break;
                        case (int)ConstantData.GameID.HS:
                            packName = "HSRoom";
                            break;
                        case (int)ConstantData.GameID.DZMJ:
                            packName = "DzmjRoom";
                            break;
                        case (int)ConstantData.GameID.HS_Jilin:
                            packName = "JiLinHongShiRoom";
                            break;
                        case (int)ConstantData.GameID.DdzRoom:
                            packName = "DdzRoom";
                            break;
                        case (int)ConstantData.GameID.GB:
                            packName = "GBzRoom";
                            break;
                    }

                    GlobalClass.IsStartHeartSend = false;
                    ProcessQuit(ref showExitDialog, packName, false);
                };
                GlobalClass.MsgBox.AddToBuffer(t);
                GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
                return;
            }
            // Otherwise the player is back at desk deskId: LostConnectDeal lets the subclass reset
            // seat state, then the desk member list is requested.
            if (roomLoginResult.deskId != -1)
            {
                GlobalClass.IsReconnect = true;
                GlobalClass.Src_DeskNum = roomLoginResult.deskId;
                ReConnectObject.active = false;
                //重新连接进入游戏。重置用户头像信息，坐下，请求玩家信息
                LostConnectDeal();
                SendData(301, (int)RoomDeskID.DeskID.客户端获取桌子成员列表);
                GlobalClass.IsStartHeartSend = false;
            }
        }
        else
        {
            // A failed room login sets LostConnectType 3 and shows the numeric resultID in the
            // dialog.
            IsConnectIngAnotherServer = false;
            LostConnectType = 3;	//连接大厅
            MessageBufferStruct mbs = new MessageBufferStruct();
            mbs.MsgType = MsgDialogType.Infomation;
            mbs.Msg = "房间登陆失败，未知错误。ErrorType=" + roomLoginResult.resultID;
                GlobalClass.MsgBox.AddToBuffer(mbs);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    /// <summary>
    /// Rebuilds GlobalClass.RoomDeskList from the server's desk list and seats known users on each
    /// desk.
    /// </summary>
    public void RoomDeskInfo(object message)
    {
        GlobalClass.RoomDeskList.Clear();
        List<MessageStruct.DeskInfo> DeskList = DataParse.ByteListToStructList<MessageStruct.DeskInfo>((byte[])message);
        foreach (MessageStruct.DeskInfo desk in DeskList)
        {
            ClientDeskInfo tempDesk = null;
            
                // GB desks use the GB seat count; every other game gets four seats, as in RoomParent.
                if (GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.GB)
                {
                    tempDesk = new ClientDeskInfo((int)ConstantData.GameMaxPlayer.GB);
            }
            else
                {
                    tempDesk = new ClientDeskInfo(4);
                }
 
            tempDesk.DeskID = desk.deskId;
            tempDesk.deskPwd = desk.deskPwd;
            tempDesk.moneylimi = desk.moenylimi;
            tempDesk.deskStatus = desk.deskStatus;
            tempDesk.userCount = desk.userCount;
            // isGuiBin and bJiaBei are true only when the byte is exactly 1.
            if (desk.isGuiBin == 1)
            {
                tempDesk.guiBin = true;
            }
            else
            {
                tempDesk.guiBin = false;
            }

            if (desk.bJiaBei == 1)
            {
                tempDesk.bJiabei = true;
            }
            else
            {
                tempDesk.bJiabei = false;
            }
            string playerInfoString = new string(desk.deskPlayersInfo).Trim(new char[] { (char)0 });

            // deskPlayersInfo holds seat,userId,status entries each ending in ';'. The last
            // character is cut before splitting, so "0,17,s;2,40,s;" gives two entries seating
            // user 17 at index 0 and user 40 at index 2; IsReady is true only when the status
            // equals the numeric text of StatueReady.
            if (playerInfoString.Length > 0)
            {
                string[] Player = playerInfoString.Substring(0, playerInfoString.Length - 1).Split(';');
                foreach (string item in Player)
                {
                    string[] strSingleUser = item.Split(',');
                    UserInfo Temp = GlobalClass.RoomUsersList.Find(item1 => item1.UserID == int.Parse(strSingleUser[1]));
                    if (Temp == null)
                        continue;
                    Temp.DeskNumber = desk.deskId;
                    Temp.IsReady = strSingleUser[2] == ((int)MessageID.UserStatue.StatueReady).ToString() ? true : false;
                    Temp.DeskIndex = (DeskPosition)int.Parse(strSingleUser[0]);
                    tempDesk.UserList[int.Parse(strSingleUser[0])] = Temp;
                }
            }
            // A freshly built desk matches a listed one only if ClientDeskInfo overrides Equals;
            // the list was cleared at the start in any case.
            if (GlobalClass.RoomDeskList.Contains(tempDesk))
            {
                GlobalClass.RoomDeskList.Remove(tempDesk);
            }
            GlobalClass.RoomDeskList.Add(tempDesk);
        }

        // In a room change a quick join for 4 players is sent as soon as the list arrives;
        // JoinDeskResult continues from there.
        if (BChangeRoom || BChangeRoomIng)
        {
            MessageStruct.JoinDesk desc;
            desc = new MessageStruct.JoinDesk();
            desc.quickJoin = 1; // 请求默认打包规则
            desc.userNum = 4;
            SendData(desc, 300, (int)RoomDeskID.RoomID.客户端请求加入桌子);
            GlobalClass.IsStartHeartSend = false;
            GlobalClass.IsRequestDeskData = true;
        }
    }

    public void JoinDeskResult(object message)
    {
        MessageStruct.JoinGameDeskResult joindeskResult = DataParse.AnalysisData<MessageStruct.JoinGameDeskResult>((byte[])message);
        Common.Log("加入桌子结果：" + joindeskResult.result + "__桌子ID:" + joindeskResult.deskId);
        RoomDeskID.JoinDeskError resultInfo = (RoomDeskID.JoinDeskError)joindeskResult.result;
        // On success the desk becomes CurrenDeskInfo (null when it is not in RoomDeskList); in an
        // automatic change the seat is reset to Init and a sit-down request follows.
        if (resultInfo == RoomDeskID.JoinDeskError.成功坐下)
        {
            ClientDeskInfo tempDesk = GlobalClass.RoomDeskList.Find(item => item.DeskID == joindeskResult.deskId);


            GlobalClass.CurrenDeskInfo = tempDesk;
            if (BChangeDesk || BChangeRoom || BChangeRoomIng)
            {
                GlobalClass.CurrentPlayer.DeskIndex = DeskPosition.Init;

                SendData(301, (int)RoomDeskID.DeskID.客户端请求坐下坐到指定位置);
            }
        }
        else
        {
            MessageBufferStruct mbs = new MessageBufferStruct();
            mbs.MsgType = MsgDialogType.Infomation;
            // Results 65 and 53 get their own texts (blacklisted by a player at the desk, or a
            // player with the same IP already seated); any other failure shows the JoinDeskError
            // member name.
            if (joindeskResult.result == 65)
            {
                mbs.Msg = "对不起，本桌有玩家将您加入了黑名单，请选择其它桌就座。";
            }
                else if (joindeskResult.result == 53)
            {
                mbs.Msg = "此桌已有相同IP玩家，请选择其他游戏桌！";
            }else
            {
                mbs.Msg = resultInfo.ToString();
            }
           
                // OK on any failure leaves for the game's room scene, with the same game-to-scene
                // mapping as in RoomLoginResult.
                mbs.MsgOKCallback = delegate ()
                {
					bool showExitDialog = false;
                    string packName = string.Empty;
                    switch (GlobalClass.CurrentRoomInfo.GameID)
                    {
                        case (int)ConstantData.GameID.GBZ:
                            packName = "ybmjRoom";
                            break;
                        case (int)ConstantData.GameID.JLMJ:
                            packName = "JlmjRoom";
                            break;
                        case (int)ConstantData.GameID.HS:
                            packName = "HSRoom";
                            break;
                        case (int)ConstantData.GameID.DZMJ:
                            packName = "DzmjRoom";
                            break;
                        case (int)ConstantData.GameID.HS_Jilin:
                            packName = "JiLinHongShiRoom";
                            break;
                        case (int)ConstantData.GameID.DdzRoom:
                            packName = "DdzRoom";
                            break;
                        case (int)ConstantData.GameID.GB:
                            packName = "GBzRoom";
                            break;
                    }

                    ProcessQuit(ref showExitDialog, packName, false);
				}

            ;
                GlobalClass.MsgBox.AddToBuffer(mbs);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    /// <summary>
    /// Room speaker and big speaker messages (BigLabaMessage) are handled the same way: parsed as
    /// ChatMessage and added to the speaker chat.
    /// </summary>
    public override void RoomSpeakerMsg(object message)
    {
        MessageStruct.ChatMessage recevicedData = DataParse.AnalysisData<MessageStruct.ChatMessage>((byte[])message);
        PublicChat.AddLabaMessage(new string(recevicedData.loginname).Trim(new char[] { (char)0 }), new string(recevicedData.msg).Trim(new char[] { (char)0 }));
    }


    public override void BigLabaMessage(object message)
    {
        MessageStruct.ChatMessage recevicedData = DataParse.AnalysisData<MessageStruct.ChatMessage>((byte[])message);
        PublicChat.AddLabaMessage(new string(recevicedData.loginname).Trim(new char[] { (char)0 }), new string(recevicedData.msg).Trim(new char[] { (char)0 }));
    }

    /// <summary>
    /// Turns a completed-task broadcast into one scrolling message of type 3, copied up to the
    /// first NUL and appended after the queued messages; iBroadcastCount is set to 1.
    /// </summary>
    public override void CompleatMisssionMessage(object message) //收到完成系统任务广播
    {
        MessageStruct.taskSystemTip recevicedData = DataParse.AnalysisData<MessageStruct.taskSystemTip>((byte[])message);

        ScrollMsgStruct scrollMsg = new ScrollMsgStruct();


        StringBuilder messageText = new StringBuilder(string.Empty);
        foreach (char item in recevicedData.Content)
        {
            if (item == (char)0) break;
            messageText.Append(item);
        }
        Common.Log("content:" + messageText);


        scrollMsg.Type = 3;
        scrollMsg.Msg = messageText.ToString() ;
        AnnouncementView.iBroadcastCount = 1;
        AnnouncementView.ScrollMsgList.Add(scrollMsg);
    }

    public override void GetAnnouncement(object data)
    {
        Debug.Log("收到广播---------------------" + System.DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
        List<MessageStruct.ScrollMessage> Tems = DataParse.ByteListToStructList<MessageStruct.ScrollMessage>((byte[])data);
        foreach (MessageStruct.ScrollMessage item in Tems)
        {
            ScrollMsgStruct ScrollMsg = new ScrollMsgStruct();

            StringBuilder messageText = new StringBuilder();
            foreach (char c in item.message)
            {
                if (c == (char)0) break;
                messageText.Append(c);
            }

            ScrollMsg.Msg = messageText.ToString() ;
            Debug.Log("Message:" + ScrollMsg.Msg);

            // Type 1 messages go to the front of the scroll list and others to the end, so among
            // several type 1 items the last one ends up first; iBroadcastCount is set to 3 for
            // each item.
            ScrollMsg.Type = item.type;
            AnnouncementView.iBroadcastCount = 3;
            if (ScrollMsg.Type == 1)
            {
                AnnouncementView.ScrollMsgList.Insert(0, ScrollMsg);
            }
            else
            {
                AnnouncementView.ScrollMsgList.Add(ScrollMsg);
            }
        }
    }

    /// <summary>
    /// Applies a server reset at once only in Ready; at any other status it is stored in
    /// bServerReset and run later by NoMoneyQuitRoom.
    /// </summary>
    public override void Get_ServerReset(object message)
    {
        if (gameStatus == GameStatus.Ready)
        {
            base.Get_ServerReset(message);
        }
        else
        {
            bServerReset = true;
        }
    }

    /// <summary>
    /// Answer to the room list request that MatchBeginNotice sends for an unknown match room.
    /// </summary>
    public void GameRoomList(object message)
    {
        List<MessageStruct.GameRoomInfo> roomList = DataParse.ByteListToStructList<MessageStruct.GameRoomInfo>((byte[])message);

        // gri is the entry for the awaited match room; Find on a list of structs returns a default
        // entry when nothing matches.
        MessageStruct.GameRoomInfo gri = roomList.Find(item => item.uRoomID == MatchRoom.RoomID);

        // The invitation is built before the money check, so its confirm button later sees the
        // LimitMoney stored below.
        if (gameStatus == GameStatus.Ready)
        {
            Debug.Log("====MatchTip_isGaming===99999====");
            MatchTip_isGaming(true);
        }
        else
        {
            isGamingTip = true;
        }

        // Too little money: the limit is kept on MatchRoom for the confirm button and RoomList
        // stays as it was.
        if (GlobalClass.CurrentPlayer.WalletMoney < gri.limitMoney)
        {
            MatchRoom.LimitMoney = gri.limitMoney;
            return;
        }
        

        GlobalClass.RoomList.Clear();
        foreach (MessageStruct.GameRoomInfo item in roomList)
        {
            Common.Log("房间名称：___" + new string(item.szGameRoomName).Trim(new char[] { (char)0 }) + "IP：" + new string(item.szServiceIP).Trim(new char[] { (char)0 }) + "___Port：" + item.uServicePort + "___金币限制:" + item.limitMoney);
            RoomInfo TempRoomInfo = new RoomInfo();
            TempRoomInfo.Coin = item.coin;
            TempRoomInfo.GameID = item.uGameID;
            TempRoomInfo.Maxuser = item.maxRoomPlayers;
            TempRoomInfo.RoomID = item.uRoomID;
            TempRoomInfo.Yiquan = Convert.ToBoolean(item.isOneRound);
            TempRoomInfo.RoomName = new string(item.szGameRoomName).Trim(new char[] { (char)0 });
            TempRoomInfo.ServiceIP = new string(item.szServiceIP).Trim(new char[] { (char)0 });
            TempRoomInfo.ServicePort = item.uServicePort;
            TempRoomInfo.OnlineUser = item.uPeopleCount;
            TempRoomInfo.ApplyMoney = item.applyMoney;
            TempRoomInfo.LimitMoney = item.limitMoney;
            TempRoomInfo.Tax = item.serversMoney;
            TempRoomInfo.bMatchRoom = item.bMatchRoom == 1 ? true : false;
            TempRoomInfo.BeginTime = new string(item.beginTime).Trim(new char[] { (char)0 });
            TempRoomInfo.EndTime = new string(item.endTime).Trim(new char[] { (char)0 });

            // Match rooms lose the last five characters of their times, so a 19-character time
            // keeps its first 14; the last match room in the list becomes MatchRoom.
            if (TempRoomInfo.bMatchRoom)
            {
                TempRoomInfo.BeginTime=  TempRoomInfo.BeginTime.Substring(0, TempRoomInfo.BeginTime.Length - 5);
                TempRoomInfo.EndTime = TempRoomInfo.EndTime.Substring(0, TempRoomInfo.EndTime.Length - 5);
                MatchRoom =TempRoomInfo;
            }
          

            // Contains, Remove and Sort rely on RoomInfo's own equality and ordering; with default
            // reference equality each new entry is simply added.
            if (!GlobalClass.RoomList.Contains(TempRoomInfo))
            {
                GlobalClass.RoomList.Add(TempRoomInfo);
            }
            else //更新在线人数
            {
                GlobalClass.RoomList.Remove(TempRoomInfo);
                GlobalClass.RoomList.Add(TempRoomInfo);
            }
        }
        //根据排序
        GlobalClass.RoomList.Sort();
    }

    /// <summary>
    /// Hook called by RoomLoginResult when a reconnect finds the player still at a desk, before the
    /// desk member list is requested.
    /// </summary>
    protected virtual void LostConnectDeal()
    {
        // 重连网络时的处理
    }

    #endregion

    #region 按钮事件
    /// <summary>
    /// Runs only for a ready player in GameStatus.Ready, outside Yiquan play and with no desk
    /// change pending.
    /// </summary>
    public void ChangeDesk()
    {
        if (gameStatus == GameStatus.Ready && !BChangeDesk && GlobalClass.CurrentPlayer.IsReady && !GlobalClass.IsYiQuanSai)
        {
            //计算桌子上玩家数量

            int SitedUser = 0;

            // DdzRoom desks count only their first three seats.
            int index = GlobalClass.CurrenDeskInfo.UserList.Length;
            if (GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.DdzRoom)
                index = 3;
            for (int i = 0; i < index; i++)
            {
                if (GlobalClass.CurrenDeskInfo.UserList[i] != null)
                {
                    SitedUser++;
                }
            }
            //未坐满
            if (SitedUser < index)
            {
                // Searches from the fullest useful count down to the current one: with 4 seats and
                // 2 seated it first wants another desk with exactly 3 users, then 2. Desks in
                // play, the current desk and guiBin desks are skipped, and the first match in list
                // order wins.
                int currentUser = index - 1;
                bool bHave = false;
                int di = -1;
                for (; currentUser >= SitedUser; currentUser--)
                {
                    for (int i = 0; i < GlobalClass.RoomDeskList.Count; i++)
                    {
                        if (GlobalClass.RoomDeskList[i].deskStatus == (int)GameStatus.Gameing ||
                            GlobalClass.RoomDeskList[i].DeskID == GlobalClass.CurrenDeskInfo.DeskID)
                            continue;
                        int UserNum = 0;
                        for (int j = 0; j < GlobalClass.RoomDeskList[i].UserList.Length; j++)
                        {
                            if (GlobalClass.RoomDeskList[i].UserList[j] != null)
                            {
                                UserNum++;
                            }
                        }
                        if (UserNum == currentUser && !GlobalClass.RoomDeskList[i].guiBin)
                        {
                            bHave = true;
                            di = i;
                            break;
                        }
                    }
                    if (bHave)
                        break;
                }
                if (bHave)//有
                {
                    // The list position, not DeskID, is shown as a two-digit desk number: index 0
                    // gives "01", index 9 gives "10".
                    string str = (di < 9) ? ("0" + (di + 1)) : ((di + 1).ToString());

                    // The panel gets the desk number and the user count that was matched.
                    GameObject.Find("UI Root").GetComponent<HSGameUIButtons>().ShowShibujianruPanel(str, currentUser.ToString());
                }
                else
                {
                    //没有
                    GameObject.Find("UI Root").GetComponent<HSGameUIButtons>().HideShibujianruPanel();
                }
            }
        }
    }

    /// <summary>
    /// Sets BChangeDesk, which JoinDeskResult reads to sit down automatically and which also stops
    /// ChangeDesk from searching again.
    /// </summary>
    public void DoChangeDesk()
    {
        BChangeDesk = true;
        CloseHelp();
    }

    protected virtual void ChangeRoomClearSence()
    {

    }

    /// <summary>
    /// Starts the match invitation; a player already in a match room ignores it.
    /// </summary>
    public override void MatchBeginNotice(object message)
    {
        Debug.Log("====MatchBeginNotice===111111====");
        if (GlobalClass.CurrentRoomInfo.bMatchRoom)
        {
            return;
        }

        // In HS and GB the invitation needs one of the files checked by MJexitfile or
        // OldClientexitfile; without them the tip is still shown in Ready, and its confirm button
        // reports the missing download.
        if (GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.HS|| GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.GB)
        {
            if (!MJexitfile() && !OldClientexitfile())
            {
                if (gameStatus == GameStatus.Ready)
                {
                    MatchTip_isGaming(true);
                }
                return;
            }

        }

        MessageStruct.MatchBeginNotcie nb = DataParse.AnalysisData<MessageStruct.MatchBeginNotcie>((byte[])message);

        // An unknown room is stubbed with its IDs and the room list is requested; GameRoomList
        // then fills it in and shows the tip.
        MatchRoom = GlobalClass.RoomList.Find(item => item.RoomID == nb.roomid);

        if (MatchRoom == null)
        {
            MatchRoom = new RoomInfo();
            MatchRoom.RoomID = nb.roomid;
            MatchRoom.GameID = nb.gameid;
            MessageStruct.GameList gl;
            gl = new MessageStruct.GameList();
            gl.uGameID =nb.gameid;
			SmartFox.SendData(gl, (int)MessageID.MainID.System, (int)MessageID.AssistantID.SmartfoxReqGameRoomList);
            Debug.Log("====MatchBeginNotice===2222222====");
            return;
        }
        
        // Shown now in Ready; otherwise isGamingTip marks it as pending.
        if(gameStatus== GameStatus.Ready)
        {
            MatchTip_isGaming(true);
        }
        else
        {
            isGamingTip = true;
        }


    }

    /// <summary>
    /// Builds the invitation window once, only for HS, and sets up its buttons. In every other game
    /// MatchTip stays null and no window is shown.
    /// </summary>
    public void MatchTip_isGaming(bool MovePos)
    {
        Debug.Log("====MatchTip_isGaming===11111111====");
        // However it was reached, a pending invitation counts as handled from here.
        isGamingTip = false;

        if (MatchTip == null)     
        {
            if (GlobalClass.CurrentRoomInfo == null)
            {
                return;
            }
            switch (GlobalClass.CurrentRoomInfo.GameID)
            {
                case (int)ConstantData.GameID.HS:
                    MatchTip = (GameObject)GameObject.Instantiate(AssetsLoader.CoomonRes.Spare1["MatchTip_Window"] as GameObject);
                    MatchTip.transform.position = new Vector3(0.01167021f, 0.08271851f, -6.428593f);
                    MatchTip.transform.localScale = new Vector3(0.2972492f, 0.2286423f, 0.2691704f);
                    Debug.Log("====MatchTip_isGaming===TELNENEX_GameID====");                                                  
                    break;

                default:

                    break;
            }

          
        }
        if (MatchTip == null)
            return;
        GameObject confirm = Common.FindChild(MatchTip, "MatchTip_confirm");
        GameObject cancel = Common.FindChild(MatchTip, "MatchTip_cancel");
        Debug.Log("====MatchTip_isGaming===333====");
        // The confirm handler reads MatchRoom and the player's money at click time, not when the
        // window was built.
        confirm.GetComponent<ButtonAction>().OnClicked = delegate (){
            Debug.Log("====MatchTip_isGaming===444====");
            if (GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.HS)
            {
                       
                if (!MJexitfile() && !OldClientexitfile())
                {

                    MessageBufferStruct t = new MessageBufferStruct();
                    t.MsgType = MsgDialogType.Infomation;
                    t.Msg = "您还没有下载" + "麻将游戏" + "，请在选择游戏界面点击" + "麻将游戏";
                    GlobalClass.MsgBox.AddToBuffer(t);
                    Destroy(MatchTip);
                    return;
                }
            }
     
            // Not enough money for the match: the invitation closes and, in HS, a second window
            // offers the pay page.
            if (GlobalClass.CurrentPlayer.WalletMoney < MatchRoom.LimitMoney)
            {
                Debug.Log("====MatchTip_isGaming===55====");
                Destroy(MatchTip);
                if (MatchTip2 == null)
                {
                    Debug.Log("====MatchTip_isGaming===66====");
                    if (GlobalClass.CurrentRoomInfo == null)
                    {
                        return;
                    }
                    switch (GlobalClass.CurrentRoomInfo.GameID)
                    {
                        case (int)ConstantData.GameID.HS:
                            MatchTip2 = (GameObject)GameObject.Instantiate(TelnenexResourceInAssetsBundle.Spare1["MatchTip2_Window"] as GameObject);
                            MatchTip2.transform.position = new Vector3(0.08172017f, 0.07432556f,- 6.162735f);
                            MatchTip2.transform.localScale = new Vector3(0.2414601f, 0.2412008f, 0.1024364f);
                            Debug.Log("====MatchTip_isGaming===77====");
                            break;

                        default:
                            break;
                    }

                    GameObject confirm2 = Common.FindChild(MatchTip2, "MatchTip2_confirm");
                    GameObject cancel2 = Common.FindChild(MatchTip2, "MatchTip2_cancel");
                    Debug.Log("====MatchTip_isGaming===88====");
                    confirm2.GetComponent<ButtonAction>().OnClicked = delegate ()
                    {
                        // The pay page address is the configured index URL followed by the hall's
                        // pay-center path.
                        LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
                        Destroy(MatchTip2);
                    };
                    cancel2.GetComponent<ButtonAction>().OnClicked = delegate ()
                    {
                        Destroy(MatchTip2);
                    };
                }
            }
            else
            {
                // When either the current or the match game is HS, the room goes to
                // GlobalClass.JoinMatchRoom and CloseHelp takes over; otherwise the player
                // switches to MatchRoom without leaving the scene.
                if (GlobalClass.CurrentRoomInfo.GameID == (int)ConstantData.GameID.HS || MatchRoom.GameID == (int)ConstantData.GameID.HS)
                {
                    Debug.Log("====MatchTip_isGaming===2222222222====");
                    if (!MJexitfile() && !OldClientexitfile())
                    {
                        MessageBufferStruct t = new MessageBufferStruct();
                        t.MsgType = MsgDialogType.Infomation;
                        t.Msg = "您还没有下载" + "麻将游戏" + "，请在选择游戏界面点击" + "麻将游戏";
                        GlobalClass.MsgBox.AddToBuffer(t);
                        Destroy(MatchTip);
                        return;
                    }

                    GlobalClass.JoinMatchRoom = MatchRoom;


                    Debug.Log("====MatchTip_isGaming===55555====");
                    CloseHelp();
                    Debug.Log("====MatchTip_isGaming===66666====");
                    return;
                }
                else
                {
                    GlobalClass.isHSjumpMJ = true;
                    Debug.Log("====MatchTip_isGaming===333333333====");
                    // The room client is logged out and the room lists are cleared before
                    // BChangeRoomIng and the new CurrentRoomInfo are set; from then on
                    // RoomLoginResult, RoomDeskInfo and JoinDeskResult follow the automatic path.
                    SmartClient.Logout();
                    SmartClient.Disconnect();
                    GlobalClass.RoomUsersList.Clear();
                    GlobalClass.RoomDeskList.Clear();
                    GlobalClass.OtherUsersInRoom.Clear();
                    GlobalClass.IsRequestDeskData = false;
                    LostConnectType = (int)LoseConnectType.ByChangeRoom;//	自动换房
                    BChangeRoomIng = true;
                    GlobalClass.IsStartHeartSend = true;
                    GlobalClass.CurrentRoomInfo = MatchRoom;
                    Debug.Log("====MatchTip_isGaming===44444444444====");

                    // The old room's mission UI is destroyed when present, then the subclass
                    // clears its scene.
                    if (RoomTaskInstance.Mission_Button != null)
                        Destroy(RoomTaskInstance.Mission_Button);
                    if (RoomTaskInstance.Mission_Content != null)
                        Destroy(RoomTaskInstance.Mission_Content);
                    ChangeRoomClearSence();
                    Destroy(MatchTip);
                }
            }

        };
        // Cancel only closes the window; MatchRoom and the flags stay as they are.
        cancel.GetComponent<ButtonAction>().OnClicked = delegate () {
            Destroy(MatchTip);
        };
    }

 

    /// <summary>
    /// Coroutine that writes the desk title into ob's UILabel after time seconds. A jiabei desk
    /// shows the VIP label with double coins, and desk numbers count from 1, so Coin 50 and DeskID
    /// 4 show 100 coins and desk 5.
    /// </summary>
    public IEnumerator ChangDeskInfo(GameObject ob, float time)
    {
        yield return new WaitForSeconds(time);
        if (GlobalClass.CurrenDeskInfo.bJiabei)
		{
            ob.GetComponent<UILabel>().text = GlobalClass.CurrentRoomInfo.RoomName+ "-贵宾房" + GlobalClass.CurrentRoomInfo.Coin*2 + "金币场-" + (GlobalClass.CurrenDeskInfo.DeskID + 1) + "桌";
	}
        else
        {
            ob.GetComponent<UILabel>().text = GlobalClass.CurrentRoomInfo.RoomName + "-" + GlobalClass.CurrentRoomInfo.Coin + "金币场-" + (GlobalClass.CurrenDeskInfo.DeskID + 1) + "桌";
        }
    }
    #endregion



}
