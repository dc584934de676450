/*
 * Drives the red-ten lobby on top of Hall: it loads the asset packs, stores the login result,
 * builds the room list and dispatches server messages. UserInfo copies the parsed login record
 * into GlobalClass.CurrentPlayer and, when a prior game and room are reported, records them as the
 * reconnect target. GameRoomList then merges and sorts GlobalClass.RoomList and connects to the
 * reconnect room or the requested match room; otherwise it switches to room selection.
 * ShowLoadingAndLoad picks a scene name from the room's game ID and opens the loading scene once a
 * ready condition holds. OnExtensionResponse offers each message to every HSMsgHandleExtension
 * first, then calls a public method of this class named after the message ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HSHall : Hall
{
    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    public override void OnConnectionLost()
    {
        base.OnConnectionLost();
    }

    public override void OnConnection(bool success, string error)
    {
        base.OnConnection(success, error);
    }

    public override void OnLogin(bool success, string name, string error)
    {
        base.OnLogin(success, name, error);
    }

    protected override void Awake()
    {
        base.Awake();
        // -1 is SleepTimeout.NeverSleep, which keeps the device screen on while the lobby runs.
        Screen.sleepTimeout = -1;
    }

    protected override void Start()
    {
        // The common and red-ten asset packs hold the table's reconnect overlay and match windows.
        if (!GlobalClass.LoadCommonRes)
        {
            // Each pack loads only when its global flag is still false; these lines never set the
            // flags.
            Commres = new AssetsLoader.CoomonRes();
            StartCoroutine(Commres.Load());
        }
        if (!GlobalClass.LoadYanBianHongShiRes)
        {
            GameResorce = new TelnenexResourceInAssetsBundle();
            StartCoroutine(GameResorce.Load());
        }
    }

    protected override void OnGUI()
    {

    }

    /// <summary>
    /// Empty overrides replace the base Update and OnGUI, and the base versions are not called.
    /// </summary>
    protected override void Update()
    {
    }

    #region MessageCallBackFunction
    /// <summary>
    /// 处理大厅
    /// </summary>
    /// <param name="message"></param>
    public override void UserInfo(object message)
    {
        // The payload is read as one LobbyLoginResult structure.
        MessageStruct.LobbyLoginResult lr = DataParse.AnalysisData<MessageStruct.LobbyLoginResult>((byte[])message);
        UnityEngine.Debug.Log("登陆名：" + new string(lr.szName).Trim('\0') + "__昵称：" + new string(lr.nickName).Trim('\0') + "__性别：" + lr.bBoy + "_房间ID" + lr.roomID + "_游戏ID" + lr.gameID);

        // The char-array fields are NUL-padded, so Trim('\0') drops the padding: "abc\0\0" becomes
        // "abc".
        GlobalClass.CurrentPlayer.Account = new string(lr.szName).Trim('\0');
        GlobalClass.CurrentPlayer.NickName = new string(lr.nickName).Trim('\0');
        GlobalClass.CurrentPlayer.ShenqiBi = Common.SQChu10(lr.shenqi);
        GlobalClass.CurrentPlayer.JiangJuan = lr.jiangquan;
        GlobalClass.CurrentPlayer.WalletMoney = lr.coin;
        GlobalClass.CurrentPlayer.Sex = lr.bBoy == 1;
        GlobalClass.CurrentPlayer.UserID = lr.dwUserID;
        GlobalClass.CurrentPlayer.Authcode = new string(lr.authCode).Trim('\0');
        GlobalClass.CurrentPlayer.IsVIP = lr.isVip;
        // VipEndTime is written only for members; for others it keeps its previous value.
        if (GlobalClass.CurrentPlayer.IsVIP > 0)
        {
            GlobalClass.CurrentPlayer.VipEndTime = new string(lr.vipEndTime).Trim('\0');
        }


        if (GlobalClass.CurrentPlayer.Sex)
        {
            GlobalClass.Boyhand = true;
        }
        else
        {
            GlobalClass.Girlhand = true;
        }
        string picPath = new string(lr.myHeadLogo).Trim('\0');
        // Boys' paths lose their first 7 characters and girls' paths their first 8, so a
        // 10-character path keeps its last 3 or 2. A shorter path throws
        // ArgumentOutOfRangeException.
        if (GlobalClass.CurrentPlayer.Sex)
        {
            picPath = picPath.Substring(7, picPath.Length - 7);
        }
        else
        {
            picPath = picPath.Substring(8, picPath.Length - 8);
        }

        //使用我上次游戏房间的记录判断是否可以重连
        if (lr.gameID > 0 && lr.roomID > 0)
        {
            //可以重连
            GlobalClass.IsReconnect = true;
            // Both IDs must be positive. The room list is cleared so that the lookup in
            // GameRoomList sees only rooms from later list messages.
            GlobalClass.Src_RoomID = lr.roomID;
            GlobalClass.Src_DeskIndex = lr.deskStation;
            GlobalClass.Src_DeskNum = lr.deskId;
            GlobalClass.Src_GameID = lr.gameID;
            GlobalClass.RoomList.Clear();
        }

        GlobalClass.HallInfo.onlinePlayers = lr.lobbyOnlinePlayers;
        //处理断线重连的回包
        if (isBacktohall)
        {
            // On a return to the hall, the lobby panels are switched and refilled from the data
            // just stored, and the flag is then cleared.
            LostConnectType = 1;
            transform.GetComponent<HSLoginUIController>().loginPanel.GetComponent<UIPanel>().alpha = 0;
            transform.GetComponent<HSLoginUIController>().hallPanel.GetComponent<UIPanel>().alpha = 1;
            transform.GetComponent<HSLoginUIController>().loadingPanel.GetComponent<UIPanel>().alpha = 0;
            transform.GetComponent<HSLoginUIController>().ShowUserInfoinHall();
            transform.GetComponent<HSLoginUIController>().ShowRoomList();
            transform.GetComponent<HSLoginUIController>().ResetJinBiPaiMingList();
            
            isBacktohall = false;
        }
    }
    /// <summary>
    /// 设置房间信息大厅
    /// </summary>
    /// <param name="message"></param>
    public override void LobbyLoginSuccess(object message)
    {
        UnityEngine.Debug.Log("~~~~~~~~~~~Call LobbyLoginSuccess");
        base.LobbyLoginSuccess(message);
    }

    public override void GameRoomList(object message)
    {
        List<MessageStruct.GameRoomInfo> gri = DataParse.ByteListToStructList<MessageStruct.GameRoomInfo>((byte[])message);
        foreach (MessageStruct.GameRoomInfo var in gri)
        {
            RoomInfo roomTemp = new RoomInfo();
            roomTemp.Coin = var.coin;
            roomTemp.GameID = var.uGameID;
            roomTemp.Maxuser = var.maxRoomPlayers;
            roomTemp.RoomID = var.uRoomID;
            roomTemp.Yiquan = Convert.ToBoolean(var.isOneRound);
            roomTemp.RoomName = new string(var.szGameRoomName).Trim('\0');
            roomTemp.ServiceIP = new string(var.szServiceIP).Trim('\0');
            roomTemp.ServicePort = var.uServicePort;
            roomTemp.OnlineUser = var.uPeopleCount;
            roomTemp.ApplyMoney = var.applyMoney;
            roomTemp.LimitMoney = var.limitMoney;
            roomTemp.Tax = var.serversMoney;
            // Match rooms drop the last 5 characters of their begin and end times, so a
            // 10-character value keeps its first 5.
            roomTemp.bMatchRoom = var.bMatchRoom == 1 ? true : false;
            roomTemp.BeginTime = new string(var.beginTime).Trim('\0');
            roomTemp.EndTime = new string(var.endTime).Trim('\0');
            if (roomTemp.bMatchRoom)
            {
                roomTemp.BeginTime = roomTemp.BeginTime.Substring(0, roomTemp.BeginTime.Length - 5);
                roomTemp.EndTime = roomTemp.EndTime.Substring(0, roomTemp.EndTime.Length - 5);
            }

            // Contains uses RoomInfo's equality. A room that is already present is removed and
            // added again, so the fresh entry replaces the old one.
            if (!GlobalClass.RoomList.Contains(roomTemp))
            {
                GlobalClass.RoomList.Add(roomTemp);
            }
            else
            {
                GlobalClass.RoomList.Remove(roomTemp);
                GlobalClass.RoomList.Add(roomTemp);
            }
        }
        GlobalClass.RoomList.Sort();
        IsClickGame = false;
        UnityEngine.Debug.LogError(GlobalClass.IsReconnect + "    " + BJoinRoom);
        // A pending reconnect takes priority over a match-room join request. If the reconnect room
        // is not in the list, nothing happens and IsReconnect stays true.
        if (GlobalClass.IsReconnect || BJoinRoom)
        {
            if (GlobalClass.IsReconnect)
            {
                GlobalClass.CurrentRoomInfo = GlobalClass.RoomList.Find(item => item.RoomID == GlobalClass.Src_RoomID);
                if (GlobalClass.CurrentRoomInfo != null)
                {
                    LostConnectType = 1;
                    ConnectServer(GlobalClass.CurrentRoomInfo.ServiceIP, GlobalClass.CurrentRoomInfo.ServicePort);
                }
            }
            else
            {
                RoomInfo tempRoom = GlobalClass.RoomList.Find(item => item.RoomID == MatchRoomID);

                if (tempRoom == null)
                {
                    BJoinRoom = false;
                }
                else if (GlobalClass.CurrentPlayer.WalletMoney < tempRoom.LimitMoney)
                {
                    MessageBufferStruct msg = new MessageBufferStruct();
                    msg.MsgType = MsgDialogType.MatchTip;
                    msg.MsgOKCallback += () =>
                    {
                        LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
                    };
                    GlobalClass.MsgBox.AddToBuffer(msg);
                    BJoinRoom = false;
                }
                else
                {
                    GlobalClass.CurrentRoomInfo = tempRoom;
                    LostConnectType = 1;
                    ConnectServer(GlobalClass.CurrentRoomInfo.ServiceIP, GlobalClass.CurrentRoomInfo.ServicePort);
                }
            }
        }
        else
        {
            GlobalClass.CurrentHallState = CurrentState.RoomSelect;
        }
    }

    public void ShowLoadingAndLoad()
    {
        if (GlobalClass.CurrentRoomInfo == null)
        {
            return;
        }
        int gameID = GlobalClass.CurrentRoomInfo.GameID;
        // Game IDs other than these two leave LoadLevelName at its previous value.
        switch (gameID)
        {
			case 10101010:
				GlobalClass.LoadLevelName = "HSGame";
				break;
			case 10101011:
				GlobalClass.LoadLevelName = "JiLinHongShiMain";
				break;
            default: break;
        }
        //正常预备开局
        //快速恢复当前房间
        //易泉预备开局
        Debug.Log(GlobalClass.IsReconnect + "------- " + ReconnectDone);
        Debug.Log(GlobalClass.IsYiQuanSai + "   " + YiquanBaoming.Count);
        Debug.Log(IsQuickJoinDesk + "   " + ReconnectDone);
        // && binds tighter than ||, so there are three ready cases: a reconnect that has finished,
        // an Yiquan match with at least 4 sign-ups, or a quick join that has finished.
        if (GlobalClass.IsReconnect && ReconnectDone || GlobalClass.IsYiQuanSai && YiquanBaoming.Count >= 4 || IsQuickJoinDesk && ReconnectDone)
        {
            if (GlobalClass.LoadLevelName.Length > 0)
            {
                GlobalClass.IsStartHeartSend = true;
                // The target scene name stays in GlobalClass.LoadLevelName while MJ_Loading is
                // opened.
                Application.LoadLevel("MJ_Loading");
               
                Debug.Log("======= ===跳转游戏场景====MJ_Loading=====GlobalClass.LoadLevelName=====" + GlobalClass.LoadLevelName);
            }
        }
    }
    public override void OnExtensionResponse(object data, string type)
    {
        byte[] bytes;
        // The returned array is parsed for the header, and the out array is what handlers and
        // reflected methods receive.
        byte[] recData = DataParse.ReceiveData(data, out bytes);

        //先获取消息头
        MessageStruct.NetMessageHead head = DataParse.AnalysisData<MessageStruct.NetMessageHead>(recData);

        //遍历挂有处理逻辑的对象
        HSMsgHandleExtension[] objects = UnityEngine.Object.FindObjectsOfType<HSMsgHandleExtension>();

        Common.Log("MianID:" + head.bMainID + "____bAssistantID:" + head.bAssistantID + "  ______" + (MessageID.AssistantID)head.bAssistantID);
        for (int j = 0; j < objects.Length; j++)
        {	//如果处理逻辑返回处理的话直接返回处理  防止重复处理
            // The first handler that returns true stops dispatch, including the reflected call
            // below.
            if (objects[j].Check_MsgHandle(head, bytes))
            {
                return;
            }
        }

        string methodName = string.Empty;
        // Main IDs 100 and 200 name their method through MessageID.AssistantID, 300 through
        // RoomDeskID.RoomID, and every other main ID through RoomDeskID.DeskID. An assistant ID
        // with no enum name becomes its number string, which matches no method, so the message is
        // dropped.
        if (head.bMainID == 200 || head.bMainID == 100)
        {
            methodName = ((MessageID.AssistantID)head.bAssistantID).ToString();
        }
        else if (head.bMainID == 300)
        {
            methodName = ((RoomDeskID.RoomID)head.bAssistantID).ToString();
        }
        else
        {
            methodName = ((RoomDeskID.DeskID)head.bAssistantID).ToString();
        }
        System.Type class_type = this.GetType();
        // GetMethod matches public methods by exact name, so renaming a handler such as
        // GameRoomList stops its messages from arriving.
        System.Reflection.MethodInfo method_info = class_type.GetMethod(methodName);
        if (null != method_info)
        {
            method_info.Invoke(this, new object[] { bytes });
        }
    }
    #endregion
}
