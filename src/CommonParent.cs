/*
 * Runs as a Unity MonoBehaviour base that owns the SmartFox client connection, binds the SmartFox
 * event callbacks to itself, and turns each extension response into a reflective call on a public
 * handler method named after the message ID. Outgoing messages are framed as a 20-byte header
 * followed by a packed struct body, Base64-encoded and sent as a string extension message.
 * Handlers parse the body bytes through DataParse and update shared static state in GlobalClass
 * (room users, desks, friend and black lists, chat history, the current player), queueing dialogs
 * on GlobalClass.MsgBox. Many handlers are virtual or empty so scene-specific subclasses can
 * extend them, and FixedUpdate must keep pumping the client's event queue for the callbacks to
 * run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using EvvaNor;
using MessageStruct;
using System.IO;
using System.Reflection;
using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;
using System.Net.Sockets;
using cn.sharesdk.unity3d;
/// <summary>
/// Dispatch uses GetType(), so a public handler declared only in a subclass is found as well;
/// subclasses fill in the empty virtual hooks below.
/// </summary>
public class CommonParent : MonoBehaviour
{
    public GameStatus gameStatus;

    public PublicGameChat PublicChat;
    public TELNENEX_Chat PublicTELNENEX_Chat;
    public GUISkin ChatSkin;
    public int TheTime = 0;   //聊天间隔
    public int index = 0;     //显示在哪一页

    /// <summary>
    /// Taken from SmartFox.Connection in the constructor; most connect, login and send calls here
    /// go through it, while some paths use the static SmartFox members instead.
    /// </summary>
    public SmartFoxClient SmartClient;

    public float changeInterval = 0.33f;

    /// <summary>
    /// 0 marks a normal connection. ReConnectServer stores its caller's value here, OnConnection
    /// re-logs in only when it is non-zero, and BackToHall and LobbyLoginSuccess treat 2 (and 3 in
    /// BackToHall) as cases that clear room state before resetting it to 0.
    /// </summary>
    public byte LostConnectType = 0;

    public static string fenxiang_content = string.Empty;//分享内容
   
    public static string fenxiang_ImgUrl = string.Empty;//分享图片
    
    public TalkBoxToFriend PrivateDialogBox;

    /// <summary>
    /// Set true while ReConnectServer probes a new endpoint; cleared by a failed probe, a failed
    /// connection in OnConnection, or LobbyLoginSuccess.
    /// </summary>
    public bool IsConnectIngAnotherServer = false;
    /// <summary>
    /// ReConnectIP and ReConnectPort are stored by ConnectServer and ReConnectServer;
    /// ReconectServer needs both set (non-empty, non-zero) to reconnect, and ReLoginServer uses
    /// them joined as 'host:port' for the zone name.
    /// </summary>
    public string ReConnectIP = string.Empty;
    public int ReConnectPort = 0;

    protected GUISkin PublicSkin;

    public ShowRightItems RightItems;

    /// <summary>
    /// ReceivePresent appends a gift and removes the entry at index 0 in the same call, so starting
    /// from an empty list the gift it adds is consumed before it returns.
    /// </summary>
    public List<ReceivedPresent> Present = new List<ReceivedPresent>();
    /// <summary>
    /// Set true by AnotherLogin and Get_ServerReset when the client is forced offline; protected so
    /// subclasses can read it.
    /// </summary>
    protected bool bAnotherLogin = false;

    public static string androidbuy_str =string.Empty;

    #region 游戏消息命令
    // 游戏消息命令(用于对外提供登陆，心跳，查询信息等一些操作)
    private const string UV_SET_USER_ID = "usui";
    private const string UV_USER_ID = "uid";
    private const string BROAD_BOT_INFO = "bbi";
    // 游戏消息命令 {CmdType:"ubi", }
    private const string UV_BOT_INFO = "ubi";
    private const string UV_UPDATE_USER_STATE = "uuus";
    private const string UV_USER_STATE = "uus";
    #endregion


    /// <summary>
    /// Runs when Unity creates the component, so the static SFSEvent callbacks are pointed at this
    /// instance; because each is assigned with '=', the most recently constructed CommonParent
    /// replaces any earlier binding. It also replaces GlobalClass.MsgBox with a new MessageDialog.
    /// </summary>
    public CommonParent()
    {
        SmartClient = SmartFox.Connection;
        SFSEvent.onConnection = OnConnection;
        SFSEvent.onExtensionResponse = OnExtensionResponse;
        SFSEvent.onRoomListUpdate = OnRoomList;
        SFSEvent.onDebugMessage = OnDebugMessage;
        SFSEvent.onJoinRoom = OnJoinRoom;
        SFSEvent.onUserCountChange = OnUserCountChange;
        SFSEvent.onConnectionLost = OnConnectionLost;
        SFSEvent.onUserLeaveRoom = OnUserExitRoom;
        SFSEvent.onLogin = OnLogin;
        SFSEvent.onLogout = OnLogout;
        GlobalClass.MsgBox = new MessageDialog(100);
    }


    /// <summary>
    /// Repeats the constructor's callback bindings without recreating MsgBox; call it when another
    /// instance has taken over the static SFSEvent callbacks and this one must receive events
    /// again.
    /// </summary>
    public void registerSFSEvent()
    {
        SFSEvent.onConnection = OnConnection;
        SFSEvent.onExtensionResponse = OnExtensionResponse;
        SFSEvent.onRoomListUpdate = OnRoomList;
        SFSEvent.onDebugMessage = OnDebugMessage;
        SFSEvent.onJoinRoom = OnJoinRoom;
        SFSEvent.onUserCountChange = OnUserCountChange;
        SFSEvent.onConnectionLost = OnConnectionLost;
        SFSEvent.onUserLeaveRoom = OnUserExitRoom;
        SFSEvent.onLogin = OnLogin;
        SFSEvent.onLogout = OnLogout;
    }

    /// <summary>
    /// Port 9335 takes a special branch unless GlobalClass.isHSjumpMJ is set or the
    /// release_Data/level0 file exists: with the YBMJ bundle on disk it loads the bundle and
    /// connects one second later; without it only an information dialog is queued and no connection
    /// is made. Every other case records the endpoint for later reconnects, resolves the host
    /// through Common.GetHostByUrl and connects at once.
    /// </summary>
    public void ConnectServer(string serverIP, int serverPort)
    {
        Common.Log("连接服务器......" + serverIP + "___" + serverPort+"=GlobalClass.isHSjumpMJ=="+GlobalClass.isHSjumpMJ);
        if (serverPort == 9335 && !GlobalClass.isHSjumpMJ && !OldClientexitfile())
        {
            if (MJexitfile())
            {
                Common.Log("====ConnectServer===serverPort====");
                // The two coroutines run side by side; the delayed connect does not wait for the
                // bundle load to finish, it only waits one second.
                StartCoroutine(loadMJlevel());
                StartCoroutine(delayentermatchroom(serverIP, serverPort));
            }
            else
            {
                MessageBufferStruct tempBufferStruct = new MessageBufferStruct();
                tempBufferStruct.MsgType = MsgDialogType.Infomation;
                tempBufferStruct.Msg = "您还没有下载麻将游戏，请在选择游戏界面点击麻将游戏";
                GlobalClass.MsgBox.AddToBuffer(tempBufferStruct);
            }
        }
        else
        {
            ReConnectIP = serverIP;
            ReConnectPort = serverPort;
            string connectIp = Common.GetHostByUrl(serverIP);
            SmartClient.Connect(connectIp, serverPort);
            // Clearing the flag after connecting makes the 9335 bypass apply to a single
            // ConnectServer call.
            GlobalClass.isHSjumpMJ = false;
        }

    }

    /// <summary>
    /// Same steps as the direct branch of ConnectServer, run one second after the bundle load was
    /// started, and it also clears isHSjumpMJ once it has connected.
    /// </summary>
    IEnumerator delayentermatchroom(string serverIP, int serverPort)
    {
        Common.Log("====delayentermatchroom====1111111===");
        yield return new WaitForSeconds(1.0f);
        ReConnectIP = serverIP;
        ReConnectPort = serverPort;
        string connectIp = Common.GetHostByUrl(serverIP);
        SmartClient.Connect(connectIp, serverPort);
        GlobalClass.isHSjumpMJ = false;
        Common.Log("====delayentermatchroom====22222222===");
    }

    /// <summary>
    /// 登陆服务器
    /// </summary>
    /// <param name="zoneName"></param>
    public void LoginIn(string zoneName, string userName, string userPwd)
    {
        // The password goes through DataParse.Encrypt before login; ReLoginServer passes the
        // stored CurrentPlayer.Pwd here, so it is encrypted on each re-login.
        SmartClient.Login(zoneName, userName, DataParse.Encrypt(userPwd));
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="mainId"></param>
    /// <param name="assistantID"></param>
    public void SendData(int mainId, int assistantID)
    {
        Debug.Log("######" + mainId + "    " + assistantID);
        NetMessageHead head = new NetMessageHead();
        // 20 is the header length assumed by all three SendData overloads; the generic ones copy
        // exactly 20 header bytes, so the packed NetMessageHead must be at least 20 bytes long.
        head.uMessageSize = 20;
        head.bMainID = mainId;
        head.bAssistantID = assistantID;
        byte[] headBy = DataParse.DataPackage<NetMessageHead>(head);
        string bs = System.Convert.ToBase64String(headBy);
        SmartClient.SendXtMessage(Config.GetInstance().GetNodeValue("Config/Hall/ExtentionName"), bs, null, "str");
    }

    /// <summary>
    /// Packs the body, then builds a buffer of 20 + body length whose first 20 bytes come from the
    /// packed header and the rest from the body. Example: a 12-byte body gives a 32-byte buffer,
    /// uMessageSize 32, and dates[20] = by[0] through dates[31] = by[11].
    /// </summary>
    public void SendData<T>(T t, int mainId, int assistantID) where T : struct
    {
        Debug.Log("######" + mainId + "    " + assistantID);
        string bs;
        byte[] by = DataParse.DataPackage<T>(t);
        int fLen = 20 + by.Length;
        byte[] dates = new byte[fLen];

        NetMessageHead head = new NetMessageHead();
        head.uMessageSize = 20 + by.Length;
        head.bMainID = mainId;
        head.bAssistantID = assistantID;
        byte[] headBy = DataParse.DataPackage<NetMessageHead>(head);
        for (int i = 0; i < fLen; i++)
        {
            if (i < 20)
            {
                dates[i] = headBy[i];
            }
            else
            {
                dates[i] = by[i - 20];
            }
        }
        bs = System.Convert.ToBase64String(dates);
        SmartClient.SendXtMessage(Config.GetInstance().GetNodeValue("Config/Hall/ExtentionName"), bs, null, "str");
    }

    /// <summary>
    /// Same framing as the previous overload, but the body is packed by DataParse.DataPackage with
    /// the caller's len; uMessageSize follows the length of whatever array that call returns.
    /// </summary>
    public void SendData<T>(T t, int mainId, int assistantID,int len) where T : struct
    {
        Debug.Log("######" + mainId + "    " + assistantID);
        string bs;
        byte[] by = DataParse.DataPackage<T>(t,len);
        int fLen = 20 + by.Length;
        byte[] dates = new byte[fLen];

        NetMessageHead head = new NetMessageHead();
        head.uMessageSize = 20 + by.Length;
        head.bMainID = mainId;
        head.bAssistantID = assistantID;
        byte[] headBy = DataParse.DataPackage<NetMessageHead>(head);
        for (int i = 0; i < fLen; i++)
        {
            if (i < 20)
            {
                dates[i] = headBy[i];
            }
            else
            {
                dates[i] = by[i - 20];
            }
        }
        bs = System.Convert.ToBase64String(dates);
        SmartClient.SendXtMessage(Config.GetInstance().GetNodeValue("Config/Hall/ExtentionName"), bs, null, "str");
    }
    /// <summary>
    /// 更新指定的桌子数据
    /// </summary>
    /// <param name="message"></param>
    public virtual void UpdateDeskData(object message)
    {
        if (GlobalClass.IsReconnect)
            return;
        DeskInfo deskinfo = DataParse.AnalysisData<DeskInfo>((byte[])message);
        if (!GlobalClass.RoomDeskList.Exists(item =>
        {
            return item.DeskID == deskinfo.deskId;    //玩家断线重连，服务器通知更新桌子列表，此时全部数据已经发送，无需再次处理
        }))
            return;
        ClientDeskInfo client_desk = GlobalClass.RoomDeskList.Find(item =>
        {
            return item.DeskID == deskinfo.deskId;
        });
        client_desk.deskStatus = deskinfo.deskStatus;

        // deskPlayersInfo is a fixed char array; trimming the NUL padding turns an empty desk into
        // an empty string, which skips the parsing below.
        string deskUserString = new string(deskinfo.deskPlayersInfo).Trim('\0');
        if (deskinfo.isGuiBin==1)
            client_desk.guiBin = true;
        else
            client_desk.guiBin = false;
        if (deskinfo.bJiaBei == 1) {
            client_desk.bJiabei = true;
        } else
            client_desk.bJiabei = false;
        client_desk.deskPwd = deskinfo.deskPwd;
        client_desk.moneylimi = deskinfo.moenylimi;
        client_desk.userCount = deskinfo.userCount;
        if ((short)GlobalClass.CurrenDeskInfo.DeskID == deskinfo.deskId)
            Common.Log("==============desk message" + deskUserString+"____deskNO:"+deskinfo.deskId);
        if (deskUserString.Length > 0)
        {
            // The last character is dropped before splitting, which expects the text to end with
            // ';'. Example: '0,1001,3;2,1002,1;' becomes '0,1001,3;2,1002,1' and splits into two
            // entries: seat 0, user 1001, state 3, and seat 2, user 1002, state 1.
            string[] deskUsers = deskUserString.Substring(0, deskUserString.Length-1).Split(';');
            foreach (var u in deskUsers)
            {
                // Each entry is read by position as seat index, user ID and player state;
                // int.Parse throws on a non-numeric field, and user IDs missing from RoomUsersList
                // are skipped.
                string[] user = u.Split(',');
                int userid = int.Parse(user[1]);
                UserInfo otheruser = GlobalClass.RoomUsersList.Find(item =>
                {
                    return item.UserID == userid;
                });
                FriendInfo otheruser2 = GlobalClass.OtherUsersInRoom.Find(item =>
                {
                    return item.userId == userid;
                });

                if (otheruser != null)
                {
                    int index = int.Parse(user[0]);
                    otheruser.UserState = (PlayerState)(int.Parse(user[2]));

                    if (otheruser.UserState != PlayerState.USER_LOOK_STATE && otheruser.UserState != PlayerState.USER_WATCH_GAME
                        && otheruser.UserState != PlayerState.USER_NO_STATE)
                    {
                        otheruser.DeskNumber = deskinfo.deskId;
                        otheruser.IsReady = (otheruser.UserState == PlayerState.USER_ARGEE) ? true : false;
                        otheruser.DeskIndex = (DeskPosition)index;
                        // The seat holds a Clone() of the room user rather than the room user
                        // object itself.
                        UserInfo ui = (UserInfo)otheruser.Clone();
                        client_desk.UserList[index] = ui;
                        otheruser2.deskid = deskinfo.deskId;

                    }
                    else
                    {
                        // -1 marks a user with no desk; the seat at the reported index is emptied
                        // as well.
                        otheruser.DeskNumber = -1;
                        otheruser2.deskid = -1;
                        otheruser.DeskIndex = DeskPosition.Init;

                        index = int.Parse(user[0]);
                        client_desk.UserList[index] = null;
                    }
                    // Removing the friend entry and adding it back moves this user to the end of
                    // OtherUsersInRoom.
                    GlobalClass.OtherUsersInRoom.Remove(GlobalClass.OtherUsersInRoom.Find(item =>
                    {
                        return item.userId == otheruser2.userId;
                    }));
                    GlobalClass.OtherUsersInRoom.Add(otheruser2);
                }

            }
        }

        // The write-back indexes RoomDeskList by DeskID, so each desk must sit at the list
        // position equal to its ID.
        GlobalClass.RoomDeskList[client_desk.DeskID] = client_desk;
    }
    /// <summary>
    /// 处理单个桌子的状态和单个用户的状态  
    /// </summary>
    /// <param name="message"></param>
    public virtual void UpdateSigleDesk(object message)
    {
        if (GlobalClass.IsReconnect)
            return;
        OnePersonDeskInfo deskinfo = DataParse.AnalysisData<OnePersonDeskInfo>((byte[])message);
        if (!GlobalClass.RoomDeskList.Exists(item => { return item.DeskID == deskinfo.deskId; }))
        {
            return;
        }
        ClientDeskInfo client_desk = GlobalClass.RoomDeskList.Find(item => { return item.DeskID == deskinfo.deskId; });
        client_desk.deskStatus = deskinfo.deskStatus;
        if (deskinfo.guiBin == 1)
            client_desk.guiBin = true;
        else
            client_desk.guiBin = false;
        if(deskinfo.bJiabei==1){
            client_desk.bJiabei = true;
        }else
            client_desk.bJiabei = false;
        client_desk.deskPwd = deskinfo.deskPwd;
        client_desk.moneylimi = deskinfo.moenylimi;
        if ((short)GlobalClass.CurrenDeskInfo.DeskID == deskinfo.deskId)
            Debug.Log("UpdateSigleDesk:" + deskinfo.deskStatus + "____deskIndex:" + deskinfo.station + "___state:" + deskinfo.userState + "____deskNo:" + deskinfo.deskId);
        // station is compared through its text form, so this matches a value of -1 whatever
        // numeric type station has.
        if (deskinfo.station.ToString() == "-1")
            return;
        UserInfo user = GlobalClass.RoomUsersList.Find(item => { return item.UserID == deskinfo.userId; });
        if (user == null)
        {
            return;
        }
        FriendInfo otheruser = GlobalClass.OtherUsersInRoom.Find(item => { return item.userId == user.UserID; });
        user.UserState = (PlayerState)deskinfo.userState;
        if (user.UserState != PlayerState.USER_LOOK_STATE && user.UserState != PlayerState.USER_WATCH_GAME
            && user.UserState != PlayerState.USER_NO_STATE)
        {
            user.DeskNumber = deskinfo.deskId;
            user.IsReady = (user.UserState == PlayerState.USER_ARGEE) ? true : false;
            user.DeskIndex = (DeskPosition)deskinfo.station;
            UserInfo ui = (UserInfo)user.Clone();
            client_desk.UserList[(int)deskinfo.station] = ui;
            otheruser.deskid = deskinfo.deskId;
        }
        else
        {//如果用户不在此桌子，清除信息
            user.DeskNumber = -1;
            otheruser.deskid = -1;
            user.DeskIndex = DeskPosition.Init;
            client_desk.UserList[(int)deskinfo.station] = null;
        }
        // The old friend entry is removed first so the insert below leaves only one entry for this
        // user.
        GlobalClass.OtherUsersInRoom.Remove(GlobalClass.OtherUsersInRoom.Find(item => { return item.userId == otheruser.userId; }));
        if (otheruser.userId == GlobalClass.CurrentPlayer.UserID)
            GlobalClass.OtherUsersInRoom.Insert(0, otheruser);
        else
        {
            // isSingle is true here, so a VIP user is placed among the VIP entries instead of
            // being appended.
            SortSingle(otheruser, true);
        }

        GlobalClass.RoomDeskList[client_desk.DeskID] = client_desk;
    }

    /// <summary>
    /// debug信息
    /// </summary>
    /// <param name="message"></param>
    public void OnDebugMessage(string message)
    {
    }
    /// <summary>
    /// 拓展信息返回处理
    /// </summary>
    /// <param name="data"></param>
    /// <param name="type"></param>

    public virtual void OnExtensionResponse(object data, string type)
    {
        byte[] strByte;
        byte[] byValue = DataParse.ReceiveData(data, out strByte);
        NetMessageHead netPackage = DataParse.AnalysisData<NetMessageHead>(byValue);
        string method = string.Empty;
        if (netPackage.bMainID == 200 || netPackage.bMainID == 100)
        {
            method = ((MessageID.AssistantID)netPackage.bAssistantID).ToString();
        } 
        else if (netPackage.bMainID == 300)
        {
            method = ((RoomDeskID.RoomID)netPackage.bAssistantID).ToString();
        } else {
            method = ((RoomDeskID.DeskID)netPackage.bAssistantID).ToString();
        }
        //通过反射找到方法
        Type type2 = this.GetType();
        // GetMethod(string) searches public members only and throws AmbiguousMatchException when
        // the name is overloaded, so each handler name must be public and unique on the runtime
        // type.
        MethodInfo mi2 = type2.GetMethod(method);
        if (mi2 != null)
        {
            // Handlers must take exactly one parameter that accepts a byte array; exceptions
            // thrown inside them come out of Invoke wrapped in TargetInvocationException.
            mi2.Invoke(this, new object[] { strByte }); // 声明的参数列表
        }
    }

    /// <summary>
    /// 获取游戏中需要机器人信息
    /// </summary>
    /// <param name="str"></param>
    private void setSingleBotInfo(string str)
    {
        string[] onebot = str.Split(',');
        int uid = Convert.ToInt32(onebot[0]);
        BotInfoClass origin = GlobalEngin.botsInfo.Find(item => { return item.gameUserId == uid; });
        if (origin == null)
        {
            origin = new BotInfoClass();
            GlobalEngin.botsInfo.Add(origin);
        }
        origin.gameUserId = uid;
        origin.dbUserId = Convert.ToInt32(onebot[1]);
        origin.name = onebot[2];
        origin.nickName = onebot[3];
        origin.sex = Convert.ToBoolean(onebot[4]);
        origin.money = Convert.ToInt32(onebot[5]);
        origin.vip = Convert.ToInt32(onebot[6]);
        origin.exp = Convert.ToInt32(onebot[7]);
        origin.winCount = Convert.ToInt32(onebot[8]);
        origin.lostCount = Convert.ToInt32(onebot[9]);
        origin.midCount = Convert.ToInt32(onebot[10]);
        origin.cutCount = Convert.ToInt32(onebot[11]);
        origin.roomId = Convert.ToInt32(onebot[12]);
        origin.siteNum = Convert.ToInt32(onebot[13]);
        // A room ID of -1 means not in a room: field 14 is not read and isPlaying is forced false,
        // so such a record needs only 14 fields.
        if (origin.roomId != -1)
            origin.isPlaying = Convert.ToBoolean(onebot[14]);
        else
            origin.isPlaying = false;
    }

    /// <summary>
    /// 获取游戏中需要的单个人的信息
    /// </summary>
    /// <param name="str"></param>
    private void setSingleUserInfo(string str)
    {
        string[] oneuser = str.Split(',');
        int uid = Convert.ToInt32(oneuser[1]);
        UserInfo origin = GlobalClass.RoomUsersList.Find(item => { return item.UserID == uid; });
        if (origin == null)
        {
            origin = new UserInfo();
            GlobalClass.RoomUsersList.Add(origin);
        }
        origin.UserID = uid;
        origin.NickName = oneuser[3];
        origin.Sex = Convert.ToBoolean(oneuser[4]);
        origin.WalletMoney = Convert.ToInt32(oneuser[5]);
        origin.IsVIP = Convert.ToInt32(oneuser[6]);
        origin.Experience = Convert.ToInt32(oneuser[7]);
        origin.WinCount = Convert.ToInt32(oneuser[8]);
        origin.LoseCount = Convert.ToInt32(oneuser[9]);
        origin.MidCount = Convert.ToInt32(oneuser[10]);
        origin.EscapeCount = Convert.ToInt32(oneuser[11]);
        origin.DeskNumber = Convert.ToInt32(oneuser[12]);
        origin.DeskIndex = (DeskPosition)Convert.ToInt32(oneuser[13]);
        if (origin.DeskNumber != -1)
            origin.IsGaming = Convert.ToBoolean(oneuser[14]);
        else
            origin.IsGaming = false;
    }

    /// <summary>
    /// 从服务器发来的重连命令中获取对应的重连IP和端口号，侦听到极斗地主的IP
    /// </summary>
    public IEnumerator ReConnectServer(string ip, int port, string username, string pwd, byte lostServerType)
    {
        IsConnectIngAnotherServer = true;
        TcpClient tempClient = null;
        try
        {
            tempClient = new TcpClient();
            // TcpClient.Connect is synchronous, so the Unity thread waits here until the connect
            // succeeds or fails.
            tempClient.Connect(ip, port);
        }
        catch
        {
            IsConnectIngAnotherServer = false;
            MessageBufferStruct tempBufferStruct = new MessageBufferStruct();
            tempBufferStruct.MsgType = MsgDialogType.Infomation;
            tempBufferStruct.Msg = "连接服务器失败.........";
            Debug.LogError("连接服务器失败222");
            GlobalClass.MsgBox.AddToBuffer(tempBufferStruct);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
            yield break;
        }
        finally
        {
            // Runs on both paths; only a probe that reports Connected is shut down and closed.
            if (tempClient != null)
            {
                if (tempClient.Connected)
                {
                    tempClient.Client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    tempClient.Client.Close();
                    tempClient = null;
                }
            }
        }

        ReConnectIP = ip;
        ReConnectPort = port;
        LostConnectType = lostServerType;
        SendData(200, 221);
    }

    /// <summary>
    /// 当极斗地主域名服务器侦听接收到连接申请之后，重连
    /// </summary>
    private void ReconectServer()
    {
        if (!SmartClient.IsConnected())
        {
            if (ReConnectIP != string.Empty && ReConnectPort != 0)
            {
                Common.Log("重新连接服务器.......");
                ConnectServer(ReConnectIP, ReConnectPort);
            }
        }
    }

    /// <summary>
    /// 当登陆else服务器之后，如果是极斗地主发过来的请求则不进行登陆，其余还是登陆
    /// </summary>
    private void ReLoginServer()
    {
        if (SmartClient.IsConnected())
        {
            Common.Log("重新登陆服务器.......");
            LoginIn(ReConnectIP + ":" + ReConnectPort, GlobalClass.CurrentPlayer.Account, GlobalClass.CurrentPlayer.Pwd);
        }
    }

    /// <summary>
    /// Merges a batch of friend records: groupid 1 goes to MyFriendList and any other group to
    /// MyBlackList, with an equal existing entry removed and re-added so the newer record replaces
    /// it, and both lists are then sorted. Afterwards every friend with status 1 is put into
    /// OnlineFriends the same way. What counts as equal is decided by FriendInfo's own Equals; an
    /// empty batch skips the merge but still refreshes OnlineFriends.
    /// </summary>
    public void ReceiveFriendList(object data)
    {
        List<FriendInfo> list = DataParse.ByteListToStructList<FriendInfo>((byte[])data);
        if (list.Count > 0)
        {
            foreach (FriendInfo f in list)
            {

                if (f.groupid == 1)
                {
                    if (!GlobalClass.MyFriendList.Contains(f))
                    {
                        GlobalClass.MyFriendList.Add(f);
                    }
                    else
                    {
                        GlobalClass.MyFriendList.Remove(f);
                        GlobalClass.MyFriendList.Add(f);
                    }
                }
                else
                {
                    if (!GlobalClass.MyBlackList.Contains(f))
                    {
                        GlobalClass.MyBlackList.Add(f);
                    }
                    else
                    {
                        GlobalClass.MyBlackList.Remove(f);
                        GlobalClass.MyBlackList.Add(f);
                    }
                }
            }
            GlobalClass.MyFriendList.Sort();
            GlobalClass.MyBlackList.Sort();
        }
        foreach (FriendInfo f in GlobalClass.MyFriendList)
        {
            if (f.status == 1)
            {
                if (GlobalClass.OnlineFriends.Contains(f))
                {
                    GlobalClass.OnlineFriends.Remove(f);
                }
                GlobalClass.OnlineFriends.Add(f);
            }
        }
    }

    /// <summary>
    /// 收到好友详细信息
    /// </summary>
    /// <param name="data"></param>
    public void ReceiveFriendDetailInfo(object data)
    {
        // Stores the reply as the last viewed detail; UserOtherInfo later compares its reply's
        // user ID against this stored value. bBoy 1 is passed to LogoLoad.GetLogo as true.
        GetUserInfoResult friendInfo = DataParse.AnalysisData<GetUserInfoResult>((byte[])data);
        GlobalClass.LastViewFriendDetail = friendInfo;
        GlobalClass.LastFriendLogo = LogoLoad.GetLogo(new string(friendInfo.Logo).Trim('\0'), friendInfo.dwUserID, friendInfo.bBoy==1?true:false);
    }

    /// <summary>
    /// 将好友加入黑名单返回值
    /// </summary>
    /// <param name="data"></param>
    public void ReceiveFriendToBlackList(object data)
    {
        AddToBlackListResult result = DataParse.AnalysisData<AddToBlackListResult>((byte[])data);
        if (result.result == 1)
        {
            FriendInfo newF = new FriendInfo();
            try
            {
                if (GlobalClass.MyFriendList.Exists(item => { return item.userId == result.destUserID; }))
                {
                    // Single throws InvalidOperationException when more than one friend has this
                    // ID, which lands in the catch below.
                    newF = GlobalClass.MyFriendList.Single<FriendInfo>(item => { return item.userId == result.destUserID; });
                    GlobalClass.MyFriendList.Remove(newF);
                    GlobalClass.MyFriendList.Sort();
                }
                else
                {
                    UserInfo currentuser = GlobalClass.RoomUsersList.Single<UserInfo>(item => { return item.UserID == result.destUserID; });
                    newF = new FriendInfo(currentuser);
                }
            }
            catch (Exception e)
            {
                Common.Log("加入黑名单出错" + e.Message);
            }
            finally
            {
                GlobalClass.MyBlackList.Add(newF);
                GlobalClass.MyBlackList.Sort();
            }

        }
    }

    /// <summary>
    /// 删除好友收到返回值
    /// </summary>
    /// <param name="data"></param>
    public void ReceiveDelFriend(object data)
    {
        DelFriendResult result = DataParse.AnalysisData<DelFriendResult>((byte[])data);
        if (result.result == 1)
        {
            try
            {
                FriendInfo newF = GlobalClass.MyFriendList.Single<FriendInfo>(item => { return item.userId == result.destUserID; });
                GlobalClass.MyFriendList.Remove(newF);
                GlobalClass.MyFriendList.Sort();
                GlobalClass.OnlineFriends.Remove(GlobalClass.OnlineFriends.Find(item => { return item.userId == result.destUserID; }));
            }
            catch (System.InvalidOperationException e)
            {
                try
                {
                    FriendInfo newF = GlobalClass.MyBlackList.Single<FriendInfo>(item => { return item.userId == result.destUserID; });
                    GlobalClass.MyBlackList.Remove(newF);
                    GlobalClass.MyBlackList.Sort();
                }
                catch (System.InvalidOperationException e1) { throw e1; }
                Common.Log(e.Message);
            }
        }
    }

    /// <summary>
    /// 发送添加好友请求
    /// </summary>
    /// <param name="data"></param>
    public void ReceiveAddFriendOK(object data)
    {
        AddFriendRequestSuccess result = DataParse.AnalysisData<AddFriendRequestSuccess>((byte[])data);
        if (result.result == 1)
        {
            MessageBufferStruct sendMsg = new MessageBufferStruct();
            sendMsg.Msg = "已经给玩家【" + new string(result.nickName).Trim('\0') + "】发送好友申请，\r\n请等候回应。";
            sendMsg.MsgType = MsgDialogType.Infomation;
            GlobalClass.MsgBox.AddToBuffer(sendMsg);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
        else if (result.result == 2)
        {
            MessageBufferStruct sendMsg = new MessageBufferStruct();
            sendMsg.Msg = "您的好友数量已达到上限。";
            sendMsg.MsgType = MsgDialogType.Alert;
            GlobalClass.MsgBox.AddToBuffer(sendMsg);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
        else if (result.result == 3)
        {
            MessageBufferStruct sendMsg = new MessageBufferStruct();
            sendMsg.Msg = "您要添加的玩家不存在！！";
            sendMsg.MsgType = MsgDialogType.Alert;
            GlobalClass.MsgBox.AddToBuffer(sendMsg);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
        else if (result.result == 4)
        {
            MessageBufferStruct sendMsg = new MessageBufferStruct();
            sendMsg.Msg = "您已被对方列为黑名单！";
            sendMsg.MsgType = MsgDialogType.Alert;
            GlobalClass.MsgBox.AddToBuffer(sendMsg);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    /// <summary>
    /// 接到添加成为好友的请求
    /// </summary>
    /// <param name="data"></param>
    public void ReceiveAskForYou(object data)
    {
        FriendUpdateYou fuy = DataParse.AnalysisData<FriendUpdateYou>((byte[])data);
        if (fuy.opFlag == 1)//添加好友
        {
            MessageBufferStruct sendMsg = new MessageBufferStruct();
            Common.FlashWindow();
            sendMsg.Msg = "【" + new string(fuy.nickName).Trim('\0') + "】要添加您为好友。\r\n同意请点击“确定”按钮。" ;
            sendMsg.MsgType = MsgDialogType.Question;
            sendMsg.ZheZhao = 106;
            sendMsg.MsgOKCallback = delegate()
            {
                SendAnswerFriendRequest(fuy.friendID, true);
            };
            sendMsg.MsgEscCallBack = delegate()
            {
                SendAnswerFriendRequest(fuy.friendID, false);
            };
            if (PrivateDialogBox != null)//解决当正在聊天时，别人发来请求时，没有弹出消息框的问题
            {
                PrivateDialogBox = null;
            }
            GlobalClass.MsgBox.AddToBuffer(sendMsg);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }


        // A separate if rather than else-if, but since opFlag holds one value at most one of the
        // 1, 2 and 3 branches runs.
        if (fuy.opFlag == 2)//删除好友
        {
            FriendInfo newF = new FriendInfo();
            try
            {
                newF = GlobalClass.MyFriendList.Single<FriendInfo>(item => { return item.userId == fuy.friendID; });
                GlobalClass.MyFriendList.Remove(newF);
                GlobalClass.MyFriendList.Sort();
                GlobalClass.OnlineFriends.Remove(GlobalClass.OnlineFriends.Find(item => { return item.userId == fuy.friendID; }));
            }
            catch (System.InvalidOperationException e)
            {
                try
                {
                    newF = GlobalClass.MyBlackList.Single<FriendInfo>(item => { return item.userId == fuy.friendID; });
                    GlobalClass.MyBlackList.Remove(newF);
                    GlobalClass.MyBlackList.Sort();
                }
                catch (System.InvalidOperationException e1) { Common.Log(e1.Message); Common.Log(e.Message); }
            }
        }
        else if (fuy.opFlag == 3)//移到黑名单
        {
            FriendInfo newF = new FriendInfo();
            try
            {
                newF = GlobalClass.MyFriendList.Single<FriendInfo>(item => { return item.userId == fuy.friendID; });
                GlobalClass.MyFriendList.Remove(newF);
                GlobalClass.MyFriendList.Sort();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// 反馈好友请求
    /// </summary>
    /// <param name="friendID"></param>
    /// <param name="isAgree"></param>
    private void SendAnswerFriendRequest(int friendID, bool isAgree)
    {
        AgreeOrRefuseFriendRequest aorfr = new AgreeOrRefuseFriendRequest();
        aorfr.friendID = friendID;
        aorfr.opFlag = (byte)(isAgree == true ? 1 : 2);
        SmartFox smartFox = new SmartFox();
        if (SmartFox.IsConnected)
        {
            SmartFox.SendData<AgreeOrRefuseFriendRequest>(aorfr, 200, 414);
        }
        else
        {
            this.SendData<AgreeOrRefuseFriendRequest>(aorfr, 200, 414);
        }
    }

    /// <summary>
    /// 添加好友返回值...
    /// </summary>
    /// <param name="data"></param>
    public void ReceiveAddFriendResult(object data)
    {
        AddFriendResult result = DataParse.AnalysisData<AddFriendResult>((byte[])data);
        MessageBufferStruct tmpMessage = new MessageBufferStruct();
        tmpMessage.MsgType = MsgDialogType.Infomation;
        if (result.result == 1 || result.result == 5)
        {
            FriendInfo f = new FriendInfo();
            f.bBoy = result.bBoy;
            f.deskid = result.deskid;
            f.groupid = result.groupid;
            f.isVip = result.isVip;
            f.loginName = result.loginName;
            f.roomid = result.roomid;
            f.status = result.status;
            f.userId = result.userId;
            f.userNick = result.userNick;
            f.GameID = GlobalClass.CurrentRoomInfo.GameID;

            if (!GlobalClass.MyFriendList.Contains(f))
            {
                GlobalClass.MyFriendList.Add(f);
                GlobalClass.MyFriendList.Sort();
            }
            tmpMessage.Msg = "玩家【" + new string(result.userNick).Trim('\0') + "】同意加好友。";
            if (result.result == 1){
                GlobalClass.MsgBox.AddToBuffer(tmpMessage);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
            }
            if (result.status == 1)
            {
                if (GlobalClass.OnlineFriends.Contains(f))
                {
                    GlobalClass.OnlineFriends.Remove(f);
                }
                GlobalClass.OnlineFriends.Add(f);
            }
        }
        else if (result.result == 4)
        {
            tmpMessage.Msg = "玩家【" + new string(result.userNick).Trim('\0') + "】拒绝加好友。";
            GlobalClass.MsgBox.AddToBuffer(tmpMessage);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    /// <summary>
    /// 当好友状态更新
    /// </summary>
    /// <param name="message"></param>
    public void FriendStateUpdate(object message)
    {
        FriendStatusUpdate friendupdate = DataParse.AnalysisData<FriendStatusUpdate>((byte[])message);
        //我的好友列表中的状态
        FriendInfo friend = GlobalClass.MyFriendList.Find(item => { return item.userId == friendupdate.userid; });
        //在线好友中的状态
        friend.status = friendupdate.onOrOffline;
        friend.GameID = friendupdate.GameID;
        friend.deskid = friendupdate.deskID;

        GlobalClass.MyFriendList.Remove(friend);
        GlobalClass.MyFriendList.Add(friend);
        GlobalClass.MyFriendList.Sort();

        if (!GlobalClass.OnlineFriends.Exists(item => { return item.userId == friendupdate.userid; }))
        {
            if (GlobalClass.OnlineFriends.Contains(friend))
            {
                GlobalClass.OnlineFriends.Remove(friend);
            }
            GlobalClass.OnlineFriends.Add(friend);
        }
        else
        {
            FriendInfo friendInOnlineList = GlobalClass.OnlineFriends.Find(item => { return item.userId == friendupdate.userid; });
            friendInOnlineList.status = friendupdate.onOrOffline;
            friendInOnlineList.GameID = friendupdate.GameID;
            friendInOnlineList.deskid = friendupdate.deskID;
            GlobalClass.OnlineFriends.Remove(friendInOnlineList);
            if (friendupdate.onOrOffline == 1)
            {
                if (GlobalClass.OnlineFriends.Contains(friendInOnlineList))
                {
                    GlobalClass.OnlineFriends.Remove(friendInOnlineList);
                }
                GlobalClass.OnlineFriends.Add(friendInOnlineList);
            }
        }
    }

    public void AllPlayerCountsUpdate(object message)
    {
        onlinePlayerCount countInfo = DataParse.AnalysisData<onlinePlayerCount>((byte[])message);
        GlobalClass.HallInfo.onlinePlayers = countInfo.playerCount;
    }

    /// <summary>
    /// Each reported count is written to every RoomInfo with the same room ID; rooms missing from
    /// GlobalClass.RoomList are ignored.
    /// </summary>
    public void RoomPlayerCountsUpdate(object message)
    {
        List<roomPlayerCount> roomPlayerCountLst = DataParse.ByteListToStructList<roomPlayerCount>((byte[])message);
        foreach (roomPlayerCount room in roomPlayerCountLst)
        {
            foreach (RoomInfo roomInfo in GlobalClass.RoomList)
            {
                if (roomInfo.RoomID == room.roomID)
                {
                    roomInfo.OnlineUser = room.playerCount;
                }
            }
        }
    }

    /// <summary>
    /// 餐用金币排行
    /// </summary>
    /// <param name="message"></param>
    public void MoneyRank(object message)
    {
        List<TopListResult> ranks = DataParse.ByteListToStructList<TopListResult>((byte[])message);
        int index = 1;
        GlobalClass.HallMoneyRank.Clear();
        foreach (TopListResult r in ranks)
        {
            if (GlobalClass.HallMoneyRank.Contains(r))
            {
                GlobalClass.HallMoneyRank.Remove(r);
            }
            GlobalClass.HallMoneyRank.Add(r);
            index++;
        }
    }

    /// <summary>
    /// Updates or creates the user record, adds their friend entry with VIP placement, and
    /// refreshes the room UI when the UI Root object has an HSRoomUIController.
    /// </summary>
    public virtual void UserEnterRoom(object message)
    {
        PlayerList play = DataParse.AnalysisData<PlayerList>((byte[])message);
        SetPlayerInfo(play);
        AddPlayerInfoToList(play, true);
        if (GameObject.Find("UI Root").GetComponent<HSRoomUIController>() != null)
            GameObject.Find("UI Root").GetComponent<HSRoomUIController>().ShowUserInfoinRoom();
    }

    /// <summary>
    /// 房间玩家列表返回...
    /// </summary>
    /// <param name="message"></param>
    public virtual void RoomUserList(object message)
    {
        List<PlayerList> playList = DataParse.ByteListToStructList<PlayerList>((byte[])message);
        GlobalClass.RoomUsersList.Clear();
        GlobalClass.OtherUsersInRoom.Clear();
        foreach (PlayerList play in playList)
        {
            SetPlayerInfo(play);
            AddPlayerInfoToList(play, false);
        }
        SortRoomUserList();
        if (GameObject.Find("UI Root").GetComponent<HSRoomUIController>() != null)
            GameObject.Find("UI Root").GetComponent<HSRoomUIController>().ShowUserInfoinRoom();
    }

    public virtual void UpdateSingleInfo(object message)
    {
        PlayerList play = DataParse.AnalysisData<PlayerList>((byte[])message);
        SetPlayerInfo(play);
    }

    /// <summary>
    /// Builds an online FriendInfo with no desk and group -1 for a user with a positive ID and a
    /// non-blank nick, the same filter SetPlayerInfo uses; other records add nothing.
    /// </summary>
    private void AddPlayerInfoToList(PlayerList play, bool isSignle)
    {
        FriendInfo friend = new FriendInfo();
        if (play.userId > 0 && !string.IsNullOrEmpty(new string(play.userNick).Trim('\0')))
        {
            friend.bBoy = play.bBoy;
            friend.deskid = -1;
            friend.groupid = -1;
            friend.isVip = play.vipPoint;
            friend.loginName = play.username;
            friend.roomid = GlobalClass.CurrentRoomInfo.RoomID;
            friend.status = 1;
            friend.userId = play.userId;
            friend.userNick = play.userNick;
            friend.GameID = GlobalClass.CurrentRoomInfo.GameID;
            SortSingle(friend, isSignle);
        }
    }

    /// <summary>
    /// 设置玩家信息
    /// </summary>
    /// <param name="play"></param>
    private void SetPlayerInfo(PlayerList play)
    {
        UserInfo currentuser = GlobalClass.RoomUsersList.Find(item => { return item.UserID == play.userId; });
        if (currentuser == null) { currentuser = new UserInfo(); }
        if (play.userId > 0 && !string.IsNullOrEmpty(new string(play.userNick).Trim('\0')))
        {
            currentuser.Account = new string(play.username).Trim('\0');
            currentuser.UserID = play.userId;
            currentuser.NickName = new string(play.userNick).Trim('\0');
            currentuser.Sex = Convert.ToBoolean(play.bBoy);
            currentuser.WalletMoney = play.money;
            currentuser.ShenqiBi = Common.SQChu10(play.virtualMoney);
            currentuser.JiangJuan = play.Lottery;
            currentuser.IsVIP = play.vipPoint;
            currentuser.EscapeCount = play.uCutCount;
            currentuser.WinCount = play.uWinCount;
            currentuser.LoseCount = play.uLostCount;
            currentuser.MidCount = play.uMidCount;
            currentuser.Experience = play.experience;
            currentuser.LogoName = new string(play.logoID).Trim('\0');

            if (GlobalClass.CurrentPlayer.UserID == currentuser.UserID)
            {

                GlobalClass.CurrentPlayer.UserID = play.userId;
                GlobalClass.CurrentPlayer.NickName = new string(play.userNick).Trim('\0');
                GlobalClass.CurrentPlayer.Sex = Convert.ToBoolean(play.bBoy);
                GlobalClass.CurrentPlayer.WalletMoney = play.money;
                GlobalClass.CurrentPlayer.ShenqiBi = Common.SQChu10(play.virtualMoney);
                GlobalClass.CurrentPlayer.JiangJuan = play.Lottery;
                GlobalClass.CurrentPlayer.IsVIP = play.vipPoint;
                GlobalClass.CurrentPlayer.EscapeCount = play.uCutCount;
                GlobalClass.CurrentPlayer.WinCount = play.uWinCount;
                GlobalClass.CurrentPlayer.LoseCount = play.uLostCount;
                GlobalClass.CurrentPlayer.MidCount = play.uMidCount;
                GlobalClass.CurrentPlayer.Experience = play.experience;
                GlobalClass.CurrentPlayer.LogoName = new string(play.logoID).Trim('\0');
                GlobalClass.CurrentPlayer.Experience = play.experience;
            }


            // Remove then Add moves an existing user to the end of RoomUsersList; a new one is
            // appended only here.
            if (!GlobalClass.RoomUsersList.Contains(currentuser))
            {
                GlobalClass.RoomUsersList.Add(currentuser);
            }
            else
            {
                GlobalClass.RoomUsersList.Remove(currentuser);
                GlobalClass.RoomUsersList.Add(currentuser);
            }
        }
        else
        {
            if (string.IsNullOrEmpty(new string(play.userNick).Trim('\0')))
                Common.Log("==============================================空昵称玩家");
        }
    }

    /// <summary>
    /// OrderByDescending is a stable sort, so users with the same isVip keep their order. Single
    /// then requires exactly one entry with the current player's ID and throws otherwise; that
    /// entry is moved to index 0.
    /// </summary>
    private void SortRoomUserList()
    {
        GlobalClass.OtherUsersInRoom = GlobalClass.OtherUsersInRoom.OrderByDescending<FriendInfo, int>(ri => ri.isVip).ToList<FriendInfo>();
        FriendInfo curr = GlobalClass.OtherUsersInRoom.Single(item => { return item.userId == GlobalClass.CurrentPlayer.UserID; });
        GlobalClass.OtherUsersInRoom.Remove(curr);
        GlobalClass.OtherUsersInRoom.Insert(0, curr);
    }

    /// <summary>
    /// Batch inserts and non-VIP users are appended at the end. A single VIP insert goes to the
    /// index of the last isVip == 1 entry when another VIP besides the current player exists,
    /// otherwise to index 1, which needs at least one entry already in the list. Example: [me,
    /// vipA, vipB, n1] with me not VIP gives FindLastIndex 2, so the list becomes [me, vipA, new,
    /// vipB, n1].
    /// </summary>
    private void SortSingle(FriendInfo fi, bool isSingle)
    {
        if (!isSingle || fi.isVip <= 0)
        {
            if (GlobalClass.OtherUsersInRoom.Contains(fi))
            {
                GlobalClass.OtherUsersInRoom.Remove(fi);
            }
            GlobalClass.OtherUsersInRoom.Add(fi);
        }
        else if (fi.isVip > 0)
        {
            bool hasOne = false;
            if (GlobalClass.OtherUsersInRoom.Contains(fi))
            {
                GlobalClass.OtherUsersInRoom.Remove(fi);
            }
            hasOne = GlobalClass.OtherUsersInRoom.Exists(item => { return item.isVip == 1 && item.userId != GlobalClass.CurrentPlayer.UserID; });
            if (hasOne)
                GlobalClass.OtherUsersInRoom.Insert((GlobalClass.OtherUsersInRoom.FindLastIndex(item => { return item.isVip == 1; })), fi);
            else
                GlobalClass.OtherUsersInRoom.Insert(1, fi);

        }
    }

    /// <summary>
    /// 比赛场登陆成功...
    /// </summary>
    /// <param name="message"></param>
    public virtual void LobbyLoginSuccess(object message)
    {
        IsConnectIngAnotherServer = false;
        if (LostConnectType == 2)
        {
            LostConnectType = 0;
            GlobalClass.CurrentHallState = CurrentState.RoomSelect;
            GlobalClass.RoomUsersList.Clear();
            GlobalClass.RoomDeskList.Clear();
            GlobalClass.OtherUsersInRoom.Clear();
            GlobalClass.IsRequestDeskData = false;
            Application.LoadLevel("HSHall");
        }
    }
    /// <summary>
    /// 离开
    /// </summary>
    public void BackToHall()
    {
        if (GlobalClass.IsQiangTuing)
        {
            Debug.Log("强退断开连接1===========");
            MyTimer timerMsg = new MyTimer(1, false);
            timerMsg.OnTimeOut = delegate()
            {
                SmartClient.Logout();
                SmartClient.Disconnect();
                Debug.Log("强退断开连接2===========");
            };
            timerMsg.StartTimer();
            Debug.Log("---TT");
        }
        else
        {
            SmartClient.Logout();
            SmartClient.Disconnect();
        }
        if (LostConnectType == 2)
        {
            if (GlobalClass.CurrentRoomInfo.bMatchRoom == true)//比赛场
            {
                GlobalClass.RoomMatchRank.Clear();
                GlobalClass.Level = 0;
                GlobalClass.MatchCount = 0;
            }
            LostConnectType = 0;
            GlobalClass.CurrentHallState = CurrentState.RoomSelect;
            GlobalClass.RoomUsersList.Clear();
            GlobalClass.RoomDeskList.Clear();
            GlobalClass.OtherUsersInRoom.Clear();
            GlobalClass.IsRequestDeskData = false;
            GlobalClass.IsCircleBaoMing = false;
            GlobalClass.LastViewFriendDetail = null;
            Application.LoadLevel("HSHall");
        }
        else if (LostConnectType == 3) {
            LostConnectType = 0;
            GlobalClass.RoomUsersList.Clear();
            GlobalClass.RoomDeskList.Clear();
            GlobalClass.OtherUsersInRoom.Clear();
            GlobalClass.IsRequestDeskData = false;
        }
        else
        {
            LostConnectType = 0;
        }
    }

    /// <summary>
    /// 收到顶线
    /// </summary>
    /// <param name="message"></param>
    public virtual void AnotherLogin(object message)
    {
        Common.Log("收到顶人消息--------------------");
        bAnotherLogin = true;
        if (SmartClient.IsConnected())
        {
            SmartClient.Disconnect();
        }
        SmartFox smartFox = new SmartFox();
        if (SmartFox.IsConnected)
        {
            SmartFox.DisConnectServer();
        }
        GlobalClass.IsStartHeartSend = true;
        MessageBufferStruct tempBufferStruct = new MessageBufferStruct();
        tempBufferStruct.MsgType = MsgDialogType.Infomation;
        tempBufferStruct.Msg = "您的账号在其他地方登陆，被迫下线！";
        tempBufferStruct.MsgOKCallback = delegate()
                {
                    Common.CloseClient();
                };
        GlobalClass.MsgBox.AddToBuffer(tempBufferStruct);
        GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
    }

    /// <summary>
    /// 断开连接
    /// </summary>
    /// <param name="msgIndex"></param>
    public void CloseConnectionLostMsg(int msgIndex)
    {
        Common.CloseClient();
    }

    /// <summary>
    /// 收到对话消息
    /// </summary>
    /// <param name="message"></param>
    public virtual void ReceiveChatMessage(object message)
    {
        int valuess = UserPrefs.getInstance().IsAllowChatInSecret;
        if (valuess == 2)
        {
            return;
        }
        ChatMessageResult ChatResult = DataParse.AnalysisData<ChatMessageResult>((byte[])message);
       
        // 收到的聊天记录不是列表好友发来的，不予处理。
        if (!GlobalClass.MyFriendList.Exists(item =>
        {
            return new string(item.loginName).Trim('\0') == new string(ChatResult.loginname).Trim('\0');
        }))
        {
            return;
        }

        string loginname = new string(ChatResult.loginname).Trim('\0');
        int sayCount = 0;
        foreach (ChatMessageResult cmr in GlobalClass.ChatMessageResultList)
        {
            if (new string(cmr.loginname).Trim('\0').Equals(loginname))
            {
                sayCount += 1;
            }
        }
        if (sayCount == 0)
        {
            GlobalClass.CurrentPlayer.NotReadmsgCount += 1;
        }

        GlobalClass.ChatMessageResultList.Add(ChatResult);
        string selectLoginName = "";
        // selectLoginName and loginname2 stay empty when no private dialog is open, so neither
        // display branch below is taken.
        if (PrivateDialogBox != null && PrivateDialogBox.SelectedFriendInfo.loginName !=null)
        {
            selectLoginName = new string(PrivateDialogBox.SelectedFriendInfo.loginName).Trim('\0');
        }
        string loginname2 = string.Empty;

        if (PrivateDialogBox != null && ChatResult.loginname !=null)
        {
            loginname2 = new string(ChatResult.loginname).Trim('\0');
        }
        if (PrivateDialogBox != null && selectLoginName.Equals(loginname2))
        {
            string nickname = string.Empty;
            FriendInfo f = new FriendInfo();
            f = GlobalClass.MyFriendList.Find(item => { return new string(item.loginName).Trim('\0').Equals(loginname2); });
            nickname = new string(f.userNick).Trim('\0');
            PrivateDialogBox.AddChatMessage(nickname, new string(GlobalClass.ChatMessageResultList[GlobalClass.ChatMessageResultList.Count - 1].msg).Trim('\0'), false);
            GlobalClass.ChatMessageResultList.RemoveAt(GlobalClass.ChatMessageResultList.Count - 1);
            GlobalClass.CurrentPlayer.NotReadmsgCount -= 1;
        }
        else if (PrivateDialogBox != null && loginname2.Equals("admin") && selectLoginName.Equals("admin"))
        {
            string nickname = "系统管理员";
            PrivateDialogBox.AddChatMessage(nickname, new string(GlobalClass.ChatMessageResultList[GlobalClass.ChatMessageResultList.Count - 1].msg).Trim('\0'), false);
            GlobalClass.ChatMessageResultList.RemoveAt(GlobalClass.ChatMessageResultList.Count - 1);
            GlobalClass.CurrentPlayer.NotReadmsgCount -= 1;
        }
    }

    /// <summary>
    /// The login name is padded to 32 chars and the message to 257 chars with spaces through
    /// DataParse.InitCharArray before being sent as 200/410.
    /// </summary>
    public virtual void SendChatMessage(string message, char[] account)
    {
        ChatMessage cm = new ChatMessage();
        string name = new string(account).Trim('\0');
        
        cm.loginname = DataParse.InitCharArray(name.Trim().ToCharArray(), 32, ' ');
        cm.msg = DataParse.InitCharArray((message.Trim()).ToCharArray(), 257, ' ');
        this.SendData<ChatMessage>(cm, 200, 410);
    }

    /// <summary>
    /// The count comes back through ReceivedPropCount, which keeps only the value for propID 14.
    /// </summary>
    public virtual void GetPropCount(int id)
    {
        GetPropNum gpn = new GetPropNum();
        gpn.propID = id;
        this.SendData<GetPropNum>(gpn, 200, 515);
    }

    public void ReceivedPropCount(object message)
    {
        GetPropNumResult result = DataParse.AnalysisData<GetPropNumResult>((byte[])message);
        Common.Log("接收返回的道具数量，数量为：" + result.num);
        if (result.propID.Equals(14))
        {
            GlobalClass.LabaCount = result.num;
        }
    }

    /// <summary>
    /// Appends the gift, sends 200/232 on whichever connection is up, saves 'nick:prop' of the
    /// entry at index 0 under the PlayerPrefs key RecievedLiwu, removes that entry, and in the
    /// HSHall or HSRoom scene sends ShowLiWuAnimation to UI Root.
    /// </summary>
    public void ReceivePresent(object message)
    {
		Debug.LogError("LiWu");
        Present.Add(DataParse.AnalysisData<ReceivedPresent>((byte[])message));
        if (SmartClient.IsConnected())
        {
            SendData(200, 232);//不管最终结果如何都发送，赠送道具命令
        }
        else
        {
            SmartFox.SendData(200, 232);//不管最终结果如何都发送，赠送道具命令
        }
        PlayerPrefs.SetString("RecievedLiwu", new string(Present[0].nickName).Trim('\0') + ":" + new string(Present[0].propName).Trim('\0'));
		Debug.LogError(PlayerPrefs.GetString("RecievedLiwu"));
        Present.RemoveAt(0);
        if (Application.loadedLevelName == "HSHall" || Application.loadedLevelName == "HSRoom")
        {
            GameObject.Find("UI Root").SendMessage("ShowLiWuAnimation");
        }
    }

    /// <summary>
    /// 房间小喇叭消息
    /// </summary>
    public void SendRoomSpeakerMsg(string message, string account)
    {
        ChatMessage cm = new ChatMessage();
        cm.loginname = DataParse.InitCharArray(account.Trim().ToCharArray(), 32, ' ');
        cm.msg = DataParse.InitCharArray((message.Trim()).ToCharArray(), 256, ' ');
        this.SendData<ChatMessage>(cm, 300, 42);
    }

    /// <summary>
    /// 房间小喇叭消息
    /// </summary>
    public virtual void RoomSpeakerMsg(object message)
    {

    }


    public virtual void BigLabaMessage(object message)
    {

    }
    /// <summary>
    /// 房间大喇叭消息
    /// </summary>
    public virtual void RoomGeneralMsg(object message)
    {

    }
    /// <summary>
    /// 游戏喇叭消息
    /// </summary>
    public virtual void SendGameChat(string message, string nickname)
    {
    }

    public virtual void ReceiveInvate(object message)
    {

    }

    /// <summary>
    /// 获取游戏配置信息
    /// </summary>
    /// <param name="message"></param>
    public void GetGameConfigData(object message)
    {
        GlobalClass.ConfigData = DataParse.AnalysisData<MaJiangSettingData>((byte[])message);
        Common.Log("GetGameConfigData  获取游戏的配置信息 ConfigData.diZhu" + GlobalClass.ConfigData.diZhu);
        SetGameConfigData();
    }
    public virtual void SetGameConfigData()
    {

    }
    public virtual void TuoGuanAction(object message)
    {

    }


    /// <summary>
    /// Copies coin, shenqi (passed through Common.SQChu10) and jiangquan from the LobbyLoginResult
    /// into the current player.
    /// </summary>
    public virtual void GetUserMoneyInfo(object message){
        LobbyLoginResult result = DataParse.AnalysisData<LobbyLoginResult>((byte[])message);
        GlobalClass.CurrentPlayer.WalletMoney = result.coin;
        print("=========================="+"ShenQiBi:"+Common.SQChu10(result.shenqi)+"__金币："+result.coin);
        GlobalClass.CurrentPlayer.ShenqiBi = Common.SQChu10(result.shenqi);
        GlobalClass.CurrentPlayer.JiangJuan = result.jiangquan;
    }
    /// <summary>
    /// Unlike SendAnswerFriendRequest, this prefers SmartClient when it is connected and falls back
    /// to the static SmartFox sender.
    /// </summary>
    public void GetUserDetailInfo(int userid)
    {
        GetUserInfo tempInfo = new GetUserInfo();
        tempInfo.userid = userid;
        if (SmartClient.IsConnected())
        {
            this.SendData<GetUserInfo>(tempInfo, 200, 412);
        }
        else {
            SmartFox.SendData<GetUserInfo>(tempInfo, 200, 412);
        }
    }


    /// <summary>
    /// 将好友加入黑名单提示
    /// </summary>
    /// <param name="selectedFriendInfo"></param>
    public void ActionAddToBlackList(FriendInfo selectedFriendInfo)
    {
        MessageBufferStruct answerMsg = new MessageBufferStruct();
        answerMsg.Msg = "您确定要将好友【" + new string(selectedFriendInfo.userNick).Trim('\0') + "】放入黑名单吗？";
        answerMsg.ZheZhao = 100;
        answerMsg.MsgType = MsgDialogType.Question;
        answerMsg.MsgOKCallback = delegate()
        {
            AddToBlackList addList = new AddToBlackList();
            addList.friendid = selectedFriendInfo.userId;
            SmartFox smartFox = new SmartFox();
            if (SmartFox.IsConnected)
            {
                SmartFox.SendData<AddToBlackList>(addList, 200, 403);
            }
            else
            {
                this.SendData<AddToBlackList>(addList, 200, 403);
            }
        };
        GlobalClass.MsgBox.AddToBuffer(answerMsg);
        GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
    }
    /// <summary>
    /// VIP用户不能加入黑名单提示
    /// </summary>
    /// <param name="selectedFriendInfo"></param>
    public void VipCannotAddToBlackList(FriendInfo selectedFriendInfo)
    {
        MessageBufferStruct vipMessage = new MessageBufferStruct();
        vipMessage.Msg = "玩家【" + new string(selectedFriendInfo.userNick).Trim('\0') + "】是尊贵的VIP会员，无法将其加入黑名单";
        vipMessage.MsgType = MsgDialogType.Infomation;
        vipMessage.ZheZhao = 2;
        GlobalClass.MsgBox.AddToBuffer(vipMessage);
        GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
    }


    /// <summary>
    /// 玩家离开房间，清除数据
    /// </summary>
    /// <param name="deskIndex"></param>
    public void UserLeaveDataClear(int deskIndex, int userCount)
    {
        if (deskIndex == (int)GlobalClass.CurrentPlayer.DeskIndex)
        {
            GlobalClass.CurrentPlayer.DeskIndex = DeskPosition.Init;
            GlobalClass.CurrentPlayer.DeskNumber = -1;
            GlobalClass.IsReconnect = false;
            GlobalClass.CurrentPlayer.IsReady = false;
            GlobalClass.CurrentPlayer.UserState = PlayerState.USER_NO_STATE;
            foreach (UserInfo ui in GlobalClass.CurrenDeskInfo.UserList)
            {
                if (ui != null)
                    ui.DeskDirection = DeskDircetion.none;
            }
            GlobalClass.CurrenDeskInfo = new ClientDeskInfo(userCount);

        }
    }

    /// <summary>
    /// Each record's text is cut at its first NUL; the text goes to AnnouncementView.announList as
    /// an Announcement with the record ID, and to ScrollMsgList together with the record type.
    /// </summary>
    public virtual void GetAnnouncement(object data)
    {
        List<ScrollMessage> tmpTuiGuanList = DataParse.ByteListToStructList<ScrollMessage>(((byte[])data));
        foreach (ScrollMessage msgStruct in tmpTuiGuanList)
        {
            Announcement tempAnnouncement = new Announcement();
            ScrollMsgStruct tempMsgStruct = new ScrollMsgStruct();
            tempAnnouncement.Id = msgStruct.id;
            StringBuilder temp = new StringBuilder(string.Empty);
            foreach (char c in msgStruct.message)
            {
                if (c == '\0')
                {
                    break;
                }
                temp.Append(c);
            }
            tempAnnouncement.Message = temp.ToString();
            tempMsgStruct.Msg = tempAnnouncement.Message;
            AnnouncementView.announList.AddAtBack(tempAnnouncement);
            tempMsgStruct.Type = msgStruct.type;
            AnnouncementView.ScrollMsgList.Add(tempMsgStruct);
        }
    }

    /// <summary>
    /// Message and URL are each built from their char arrays up to the first NUL and appended to
    /// whatever the new Announcement starts with, then handed to AnnouncementFrameView.
    /// </summary>
    public virtual void ReceiveSystemAffiche(object message)
    {
        Announcement tempAnnouncement = new Announcement();
        MessageStruct.Announcement kk = DataParse.AnalysisData<MessageStruct.Announcement>((byte[])message);
        tempAnnouncement.Id = kk.id;
        foreach (char c in kk.message)
        {
            if (c == '\0')
            {
                break;
            }
            tempAnnouncement.Message = tempAnnouncement.Message + c;
        }
        foreach (char b in kk.url)
        {
            if (b == '\0')
            {
                break;
            }
            tempAnnouncement.Url = tempAnnouncement.Url + b;
        }
        AnnouncementFrameView.AddNewAnnouncement(tempAnnouncement);
    }

    protected virtual void updateAnnountList()
    {
        
    }

    //微信绑定微信消息回复
    public virtual void WEIXIN_Result(object message)
    {
        WEIXINMoney sendMoney = DataParse.AnalysisData<WEIXINMoney>((byte[])message);

        Debug.Log("=WEIXIN_Result===sendMoney.WXMoney=CommonParent==" + sendMoney.WXMoney + "==sendMoney.WXCount==" + sendMoney.WXCount );
        if (sendMoney.WXMoney > 0)
        {
			SendData(200, 232);
            Debug.Log("====sendMoney.currentCount==="+sendMoney.currentCount);

            NGUITools.SetActive(Tip2, true);
            Tip2_content.GetComponent<UILabel>().text = "恭喜您分享成功,！获得金币:" + sendMoney.WXMoney;
            StartCoroutine(delayrefmoney());
            UIEventListener.Get(Tip2_confirm).onClick = delegate(GameObject ob)
                {

                    NGUITools.SetActive(Tip2, false);
                };
        }
        if (sendMoney.WXCount != 0)
        {
            NGUITools.SetActive(Tip2, true);
            Tip2_content.GetComponent<UILabel>().text = "您的微信账号已超出每日分享次数";
            UIEventListener.Get(Tip2_confirm).onClick = delegate(GameObject ob)
                {
                    NGUITools.SetActive(Tip2, false);
                };

        }
        if (sendMoney.WXMoney == 0 && sendMoney.WXCount == 0)
        {
            Debug.Log("===sendMoney.WXMoney==0====sendMoney.WXMoney==0==");
            NGUITools.SetActive(Tip2, true);
            Tip2_content.GetComponent<UILabel>().text = "您已完成每日分享任务";
            UIEventListener.Get(Tip2_confirm).onClick = delegate(GameObject ob)
                {
                    NGUITools.SetActive(Tip2, false);
                };
        }
    }

    /// <summary>
    /// Requests 200/232 through the static SmartFox sender, waits 1.5 s, then shows WalletMoney
    /// formatted with 'N0', e.g. 1234567 as 1,234,567 under an English culture.
    /// </summary>
    IEnumerator delayrefmoney()
    {
        SmartFox.SendData(200, 232);
        yield return new WaitForSeconds(1.5f);
        Debug.Log("==GlobalClass.CurrentPlayer.WalletMoney==="+GlobalClass.CurrentPlayer.WalletMoney);
        jinbiLabel.GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString("N0");
    }
  
public  GameObject ChatInput_ht;
public  GameObject ChatArea;
    public bool isOnSubmit = false;

public ShareSDK ssdk;

/// <summary>
/// Tip2, Tip2_content, Tip2_confirm and jinbiLabel are used only by WEIXIN_Result and delayrefmoney
/// and must be assigned in the Inspector before those run.
/// </summary>
public GameObject Tip2;

public GameObject Tip2_content;

public GameObject Tip2_confirm;

public GameObject jinbiLabel;

    /// <summary>
    /// Resets the miss counter that the heartbeat loops raise; this runs on the Unity thread while
    /// the loops run on other threads, and no lock guards the counter.
    /// </summary>
    public void PutHeartBeat(object message)
    {
        GlobalClass.HeartReceiveCount = 0;
    }
    /// <summary>
    /// Background loop started by StartHeart and never leaving its while loop. The interval
    /// defaults to 5 s and the miss limit to 3 unless Config/Hall values exist. Each tick sends a
    /// heartbeat; while room users exist and IsStartHeartSend is false it counts one miss per tick,
    /// and at the limit it resets the counter, disconnects and calls OnConnectionLost on this
    /// thread, so overrides of OnConnectionLost must not assume the Unity thread.
    /// </summary>
    void SendHeartData()
    {
        int time = 5;
        if(!string.IsNullOrEmpty(Config.GetInstance().GetNodeValue("Config/Hall/HeartSendTimer"))){
            time = int.Parse(Config.GetInstance().GetNodeValue("Config/Hall/HeartSendTimer"));
        }
        while (true)
        {
            SendData(200, 227);
            if (GlobalClass.RoomUsersList.Count > 0 && !GlobalClass.IsStartHeartSend)
            {
                SendData(200, 227);

                int count = 3;
                if(!string.IsNullOrEmpty(Config.GetInstance().GetNodeValue("Config/Hall/NoResponseCount"))){
                    count = int.Parse(Config.GetInstance().GetNodeValue("Config/Hall/NoResponseCount"));
                }
                // With the defaults and no replies, ticks one to three see counts 0, 1 and 2; the
                // fourth tick, about 15 s after the first, sees 3 and disconnects.
                if (GlobalClass.HeartReceiveCount >=count)
                {
                    Common.Log("心跳断开连接。。。。。。。。。。");
                    GlobalClass.HeartReceiveCount = 0;
                    SmartClient.Disconnect();
                    OnConnectionLost();
                }
                GlobalClass.HeartReceiveCount++;
            }
            else
            {
                GlobalClass.HeartReceiveCount = 0;
            }
            System.Threading.Thread.Sleep(time * 1000);
        }
    }
    /// <summary>
    /// Each call starts another loop thread; new threads are foreground by default, so a running
    /// loop keeps the process alive.
    /// </summary>
    public void StartHeart()
    {
        System.Threading.Thread tempThread = new System.Threading.Thread(SendHeartData);
        tempThread.Start();
    }


    /// <summary>
    /// Counts misses without sending anything. At the limit it calls Common.DisConnectServer but
    /// does not reset the counter, so it calls it again on each tick until PutHeartBeat resets it
    /// or the room list empties.
    /// </summary>
    void SendHeart()
    {

        while (true)
        {
            int count = 3;
            if(!string.IsNullOrEmpty(Config.GetInstance().GetNodeValue("Config/Hall/NoResponseCount"))){
                count = int.Parse(Config.GetInstance().GetNodeValue("Config/Hall/NoResponseCount"));
            }
            if (GlobalClass.HeartReceiveCount >= count)
            {
                Common.Log("客户端心跳断开连接。。。。。。。。。。"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                Common.DisConnectServer();
            }
            if (GlobalClass.RoomUsersList.Count > 0 && !GlobalClass.IsStartHeartSend)
            {
                GlobalClass.HeartReceiveCount++;
            }
            else
            {
                GlobalClass.HeartReceiveCount = 0;
            }
            int time = 5;
            if(!string.IsNullOrEmpty(Config.GetInstance().GetNodeValue("Config/Hall/HeartSendTimer"))){
                time = int.Parse(Config.GetInstance().GetNodeValue("Config/Hall/HeartSendTimer")) ;
            }
            System.Threading.Thread.Sleep(time*1000);
        }
    }
    /// <summary>
    /// 赠送金币
    /// </summary>
    /// <param name="message"></param>
    public void SystemSendMoney(object message)
    {
        PresentMoney result = DataParse.AnalysisData<PresentMoney>((byte[])message);
        MessageBufferStruct tempMessage = new MessageBufferStruct();
        tempMessage.MsgType = MsgDialogType.Infomation;
        tempMessage.Msg = "您金币少于" + result.lessMoney + "，系统第" + result.currentCount + "次赠送" + result.money + "金币，每天赠送" + result.totalCount + "次。";
        GlobalClass.MsgBox.AddToBuffer(tempMessage);
        GameObject.Find("UI Root").GetComponent<HSGameUIButtons>().ShowFreePurchaseState(result.lessMoney,result.currentCount,result.money,result.totalCount);
    }
    #region 网络引擎事件响应

    /// <summary>
    /// JoinRoom命令执行后发生
    /// </summary>
    /// <param name="room"></param>
    public virtual void OnJoinRoom(Room room)
    {
    }
    /// <summary>
    /// 断开连接之后运行
    /// </summary>
    public virtual void OnConnectionLost()
    {
    }

    /// <summary>
    /// 聊天协议离开消息
    /// </summary>

    public virtual void OnUserExitRoom(int roomId, int userId, string userName)
    {
    }

    /// <summary>
    /// 连接成功或失败
    /// </summary>
    public virtual void OnConnection(bool success, string error)
    {
        if (success && LostConnectType != 0)
        {
            ReLoginServer();
        }
        else if (!success)
        {
            IsConnectIngAnotherServer = false;
            MessageBufferStruct tempBufferStruct = new MessageBufferStruct();
            tempBufferStruct.MsgType = MsgDialogType.Infomation;
            tempBufferStruct.Msg = "连接服务器失败.........";
            Debug.LogError("连接服务器失败111");
            GlobalClass.MsgBox.AddToBuffer(tempBufferStruct);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }
    /// <summary>
    /// 房间列表返回
    /// </summary>
    /// <param name="roomList"></param>
    public virtual void OnRoomList(System.Collections.Hashtable roomList)
    {
        Common.Log("房间列表");
    }

    /// <summary>
    /// 登陆服务器成功或失败
    /// </summary>
    public virtual void OnLogin(bool success, string name, string error)
    {
    }

    /// <summary>
    /// 登出服务器
    /// </summary>
    public virtual void OnApplicationQuit()
    {
        if (Application.isEditor)
        {
            if (SmartClient.IsConnected())
            {
                SmartClient.Disconnect();
            }
            SmartFox smartFox = new SmartFox();
            if (SmartFox.IsConnected)
            {
                SmartFox.DisConnectServer();
            }
        }
    }


    /// <summary>
    /// Pumps SmartClient's queued events on the Unity thread every fixed step; an override that
    /// skips base.FixedUpdate stops them being processed here.
    /// </summary>
    public virtual void FixedUpdate()
    {
        SmartClient.ProcessEventQueue();
    }
    public virtual void OnLogout()
    {
    }
    public void OnUserCountChange(Room room)
    {
    }
    #endregion

    #region 冰冻等道具提示信息
    public bool IsShowTips = false;

    public int TipsCount = 0;

    /// <summary>
    /// IsShowTips stays true for 2 seconds; overlapping calls each start their own coroutine, so
    /// the earliest to finish clears the flag.
    /// </summary>
    private IEnumerator ShowTip()
    {
        IsShowTips = true;
        yield return new WaitForSeconds(2);
        IsShowTips = false;
    }
    public void ShowTips()
    {
        StartCoroutine(ShowTip());
    }
    /// <summary>
    /// Resets TipsCount to 0 two seconds after each CountTips call.
    /// </summary>
    private IEnumerator CountTip()
    {
        yield return new WaitForSeconds(2);
        TipsCount = 0;
    }
    public void CountTips()
    {
        StartCoroutine(CountTip());
    }
    #endregion
    public virtual void LeaveDeskResult(object message)
    {

    }
    /// <summary>
    /// Sends a normal leave (status 0) on 301/53 without setting IsQiangTuing, so a later
    /// BackToHall logs out at once.
    /// </summary>
    protected virtual void SendUserLeave()
    {
        UserLeftAction actionInfo = new UserLeftAction();
        actionInfo.status = 0;//正常离开
        this.SendData<UserLeftAction>(actionInfo, 301, 53);
    }
    /// <summary>
    ///强退的时候发送消息
    /// </summary>
    protected virtual void ForceUserLeave()
    {
        UserLeftAction actionInfo = new UserLeftAction();
        actionInfo.status = 2;//强退
        GlobalClass.IsQiangTuing = true;
        this.SendData<UserLeftAction>(actionInfo, 301, 53);
    }
    /// <summary>
    /// When SmartClient has lost its connection, closing help closes the whole client instead.
    /// </summary>
    public virtual void CloseHelp()
    {
        if (!SmartClient.IsConnected())
        {
            Common.Log("服务器丢失连接。。。。。。。。。。。。。。。。。。。。。。。。。");
            Common.CloseClient();
            return;
        }

    }


    /// <summary>
    /// Replaces the whole match ranking with the received list, in the order it arrived.
    /// </summary>
    public void GetMantchRank(object message) {
        List<MatchRank> message2 = DataParse.ByteListToStructList<MatchRank>((byte[])message);
        GlobalClass.RoomMatchRank.Clear();
        GlobalClass.RoomMatchRank.AddRange(message2);
    }

    public virtual void UserRank(object message) {
        UserRank message2 = DataParse.AnalysisData<UserRank>((byte[])message);
        GlobalClass.Level=message2.level;
        GlobalClass.WinMoney=message2.winMoney;
        GlobalClass.MatchCount=message2.matchCount;
    }

    /// <summary>
    /// Reads LastViewFriendDetail as a GetUserInfoResult and ignores replies for a different user
    /// ID. Otherwise age, city, email and logo are merged into it, the logo is reloaded, and the
    /// merged result is written back to LastViewFriendDetail.
    /// </summary>
    public void UserOtherInfo(object message) {
        UserOtherInfo message2 = DataParse.AnalysisData<UserOtherInfo>((byte[])message);
        GetUserInfoResult result=(GetUserInfoResult)GlobalClass.LastViewFriendDetail;
        if (message2.dwUserID != result.dwUserID) {
            Debug.Log("请求的玩家ID和返回的ID不一致！请求的ID:" + result.dwUserID+"____返回的ID:"+message2.dwUserID);
            return;
        }
        result.age = message2.age;
        result.city = message2.city;
        result.email = message2.email;
        result.Logo = message2.myHeadLogo;
        GlobalClass.LastFriendLogo = LogoLoad.GetLogo(new string(message2.myHeadLogo).Trim('\0'), message2.dwUserID, result.bBoy == 1 ? true : false);
        GlobalClass.LastViewFriendDetail = result;
    }

    public virtual void CompleatMisssionMessage(object message)
    {

    }

  //比赛开始的消息
    public virtual void MatchBeginNotice(object message)
    {
        
    }
    public void GetMsgFroGm(object message)
    {
        GMToPlayer msginfo = DataParse.AnalysisData<GMToPlayer>(((byte[])message));
        MessageBufferStruct tempBufferStruct = new MessageBufferStruct();
        tempBufferStruct.Msg = "GM提示您：\r\n" + msginfo.msgContent.Trim();
        tempBufferStruct.MsgType = MsgDialogType.Infomation;
        GlobalClass.MsgBox.AddToBuffer(tempBufferStruct);
        GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
    }



    /// <summary>
    /// Sets the remaining match time and starts the countdown thread only when none is running; a
    /// message arriving while it runs just replaces the value it counts down.
    /// </summary>
    public void LeftTime(object message)
    {
        LeftTime left = DataParse.AnalysisData<LeftTime>(((byte[])message));
        GlobalClass.MatchLeftTime = left.lefttime;
        if (GlobalClass.GameTime == null)
        {
            GlobalClass.GameTime = new System.Threading.Thread(GameTimer);
            GlobalClass.GameTime.Start();
        }
    }

    /// <summary>
    /// Counts down once per second on a background thread and, when the value reaches 0, clears
    /// GlobalClass.GameTime and returns so LeftTime can start a new thread. Example: 3 gives 2, 1,
    /// 0 over about three seconds. A value already 0 exits after one sleep, while a negative value
    /// is never decremented and never reaches 0.
    /// </summary>
    void GameTimer()
    {

        while (true)
        {
            if (GlobalClass.MatchLeftTime > 0)
                GlobalClass.MatchLeftTime--;
            System.Threading.Thread.Sleep(1000);
            if (GlobalClass.MatchLeftTime == 0)
            {
                GlobalClass.GameTime = null;
                return;
            }
        }

    }



    /// <summary>
    /// Same steps as AnotherLogin, with a maintenance notice as the dialog text; OK closes the
    /// client.
    /// </summary>
    public virtual void Get_ServerReset(object message)
	{
		Common.Log("收到服务器维护消息--------------------");
		bAnotherLogin = true;
		if (SmartClient.IsConnected())
		{
			SmartClient.Disconnect();
		}
		SmartFox smartFox = new SmartFox();
		if (SmartFox.IsConnected)
		{
			SmartFox.DisConnectServer();
		}
		GlobalClass.IsStartHeartSend = true;
		MessageBufferStruct tempBufferStruct = new MessageBufferStruct();
		tempBufferStruct.MsgType = MsgDialogType.Infomation;
		tempBufferStruct.Msg = "服务器即将例行维护，请及时下线！";
		tempBufferStruct.MsgOKCallback = delegate()
				{
					Common.CloseClient();
				};
		GlobalClass.MsgBox.AddToBuffer(tempBufferStruct);
		GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
	}

    /// <summary>
    /// Deletes files in the log folder created more than three days before now; GetFiles throws
    /// when the folder does not exist, and only savelog creates it.
    /// </summary>
    public void deletelog()
    {
        DirectoryInfo logdir = new DirectoryInfo(Application.dataPath + "/../log/");
        FileInfo[] logfiles = logdir.GetFiles();
        foreach (FileInfo fif in logfiles)
        {
            if (fif.CreationTime < System.DateTime.Now.AddDays(-3))
            {
                fif.Delete();
            }
        }
    }
    /// <summary>
    /// Writes the lines kept by Common.Log to a new file in the log folder and clears them.
    /// </summary>
    public void savelog()
    {
        Directory.CreateDirectory(Application.dataPath + "/../log/");
        // Locking Common.LogText keeps the write and the clear together, so text appended by code
        // taking the same lock is neither lost between them nor written twice.
        lock (Common.LogText)
        {
            // The file name has second resolution, so two saves in the same second write to the
            // same file and WriteAllText overwrites the first.
            File.WriteAllText(Application.dataPath + "/../log/" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".log", Common.LogText.ToString());
            Common.LogText.Length = 0;
        }
    }
    public void openlog()
    {
        Application.OpenURL(Application.dataPath + "/../log/");
    }

//游戏加载

    public bool MJexitfile(){

        // Checks for the bundle file loadMJlevel reads; ConnectServer uses the result to decide
        // whether a 9335 connection can go ahead.
        FileInfo fi = new FileInfo(Application.dataPath + "/../AssetsBundle/MaJiang/YBMJ.unity3d");
        if (fi.Exists) {
            return true;
        }
        return false;
    }

    public bool HSexitfile(){

        FileInfo fi = new FileInfo(Application.dataPath + "/../AssetsBundle/TELNENEX/TELNENEX.unity3d");
        if (fi.Exists) {
            return true;
        }
        return false;
    }

    public bool GBZexitfile(){

        FileInfo fi = new FileInfo(Application.dataPath + "/../AssetsBundle/GBJ/GBJ.unity3d");
        if (fi.Exists) {
            return true;
        }
        return false;
    }

    public bool OldClientexitfile(){

        // When this file exists, ConnectServer skips the 9335 bundle branch and connects directly.
        FileInfo fi = new FileInfo(Application.dataPath + "/../release_Data/level0");
        if (fi.Exists) {
            return true;
        }
        return false;
    }

    public IEnumerator loadMJlevel()
    {
		Debug.Log("======loadMJlevel===000000000===");
        WWW data1 = new WWW("file://" + Application.dataPath + "/../AssetsBundle/MaJiang/YBMJ.unity3d");

        while (!data1.isDone)
        {
            yield return data1.progress;
        }

        if (GlobalClass.NewBundle != null)
        {
            GlobalClass.NewBundle.Unload(true);
        }
        GlobalClass.NewBundle = data1.assetBundle;
		Debug.Log("======loadMJlevel===111===");
    }
    
    public IEnumerator loadHSlevel()
    {
       
        // Same load-and-replace steps as loadMJlevel, for the TELNENEX bundle file.
        WWW data2 = new WWW("file://" + Application.dataPath + "/../AssetsBundle/TELNENEX/TELNENEX.unity3d");

        while (!data2.isDone)
        {
            yield return data2.progress;
        }

        if (GlobalClass.NewBundle != null)
        {
            GlobalClass.NewBundle.Unload(true);
        }
        GlobalClass.NewBundle = data2.assetBundle;
		Debug.Log("======loadHSlevel====111==");
    }
    
    public IEnumerator loadGBZlevel()
    {
       
        // Same load-and-replace steps as loadMJlevel, for the GBJ bundle file.
        WWW data3 = new WWW("file://" + Application.dataPath + "/../AssetsBundle/GBJ/GBJ.unity3d");

        while (!data3.isDone)
        {
            yield return data3.progress;
        }

        if (GlobalClass.NewBundle != null)
        {
            GlobalClass.NewBundle.Unload(true);
        }
        GlobalClass.NewBundle = data3.assetBundle;
		Debug.Log("======loadGBZlevel===111===");
    }
}
