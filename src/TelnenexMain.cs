/*
 * Runs the client side of a four-seat card table in a Unity scene. Overridden GameParent handlers
 * and the OnResponse methods receive server messages, parse each byte payload with
 * DataParse.AnalysisData, and apply it to the role views and the TelnenexGameStateManager state
 * machine. When the current state cannot take a message yet, it is cached in a field or list
 * instead. Requests go out through SendData with fixed code pairs. Awake asks for fresh or
 * reconnect data, Init builds chat, resources, model, server, view and state manager, and Start
 * runs the first Execution. Seat indexes are turned into screen directions by
 * TelnenexGameConfigData.GetPlayerDirection, and GameView.RolesVO.RolesVO is indexed by that
 * direction throughout.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Scene component for one table. Most handlers finish by calling GameStateManager.Execution, so
/// each message advances the state machine at most one step from wherever StateCurrect points.
/// </summary>
public class TelnenexMain : GameParent, IHSTable
{
    /// <summary>
    /// This class reads the static resource holder but never assigns it. Its ssg_fx_User_out clip
    /// is played on the shared OtherSound source when another player joins or leaves the desk.
    /// </summary>
    public static HSGameResource hsGameResource;
    /// <summary>
    /// Raw kick messages with bResult 2, buffered by KickUserResult until HideFlyingAllInPrefab
    /// hands them to the base handler. It is null whenever no kick sequence is pending.
    /// </summary>
    private List<object> CollapseMessages;

    //临时
    private bool tempEffectVolume, tempBgvolume, tempHumanvolume;

    //游戏资源
    public TelnenexResource GameResource;
    //游戏获取配置数据
    public TelnenexGameModel GameModel;
    //服务端
    public static TelnenexServer telnenexServer;
    //游戏视图类
    public TelnenexView GameView;
    //游戏流程状态机
    public TelnenexGameStateManager GameStateManager;
    /// <summary>
    /// One event with any number of handlers. It fires after TimerInvoke's delay or at once through
    /// EnforceOnTimerInvokeEvent, and handlers receive this component's GameObject.
    /// </summary>
    public delegate void TimerInvokeEventHandler(GameObject e);
    public event TimerInvokeEventHandler OnTimerInvokeEvent;

    // 游戏类
    private AnnouncementView TELNENEX_announcementView;

    // 存储玩家 右边 对面 左边 的信息
    public UserInfo RightPlayer;
    /// <summary>
    /// The side fields are filled from each user's DeskDirection by AddUserInfo and UserReCome.
    /// Init seeds all three with empty UserInfo objects, so UpdateSingleInfo's null checks pass and
    /// the UserID comparison alone decides the match.
    /// </summary>
    public UserInfo LeftPlayer;
    public UserInfo DmPlayer;
    /// <summary>
    /// Seat indexes received while the state machine was in another state, with -1 meaning nothing
    /// cached. Each OnResponse handler writes its cache instead of acting when StateCurrect is not
    /// the state it expects.
    /// </summary>
    public short CurrentJiaoPlayerCache = -1;
    public short DinPaiPlayerCache = -1;
    public short TouXiangPlayerCache = -1;
    public short CurrentChuPaiPlayerCache = -1;
    /// <summary>
    /// Phase id received while the state is StateShuffling, where OnResponseTurnNextPhase only
    /// stores it. A value of 0 means no phase is cached.
    /// </summary>
    public short CurrentPhaseGotoCache = 0;
    /// <summary>
    /// Whole results held when they arrive outside StateBidCard. Null means no result is waiting.
    /// </summary>
    public TelnenexDataClass.QiuCardResult? QiuCardResultCache;
    public TelnenexDataClass.LiangCardResult? LiangCardResultCache;
    /// <summary>
    /// Messages queued while a round is running or being settled. UserChooseRoleDataList,
    /// UserLeaveList and UserJoinCacheList are filled by OnResponseGetChooseRoleResult, UserLeave
    /// and UserJoin. UserReadyDataList is also the work queue that ReadyHelp drains.
    /// </summary>
    public List<TelnenexDataClass.ChooseRoleResult> UserChooseRoleDataList = new List<TelnenexDataClass.ChooseRoleResult>();
    public List<MessageStruct.UserAction> UserReadyDataList = new List<MessageStruct.UserAction>();
    public List<MessageStruct.UserAction> UserLeaveList = new List<MessageStruct.UserAction>();
    public List<object> UserJoinCacheList = new List<object>();
    /// <summary>
    /// Join messages put off while a kick sequence is showing. DelayUserJoin replays them through
    /// UserJoin five seconds later.
    /// </summary>
    private List<object> delayUserJoinMessageList;

    // 临时
    private bool ShowExitDiag = false;
    private Dictionary<String, GameObject> UserName;
    /// <summary>
    /// Outside the editor, a lost connection disconnects and returns before Init, so none of the
    /// game objects are built. Otherwise it requests either the game's dynamic data or, after a
    /// reconnect, the reconnect data that OnResponseRestoreData replays. Both requests are sent
    /// before Init creates the view and state manager.
    /// </summary>
    protected virtual void Awake()
    {
        if (!SmartClient.IsConnected() && !Application.isEditor)
        {
            Common.Log("进入游戏丢失链接.......");
            Common.DisConnectServer();
            return;
        }

        //重要消息可能会遗漏，所以自动发送!
        //重新获取本游戏的动态数据
        if (!GlobalClass.IsReconnect)
        {
            Common.Log("请求游戏数据");
            this.SendData(301, 51);
        }

        // The reconnect path first rejoins a room through AutoJoin when no room is active, so that
        // the reconnect data request is sent from inside a room.
        if (GlobalClass.IsReconnect)
        {
            //自动入座
            if (SmartClient.GetActiveRoom() == null)
            {
                SmartClient.AutoJoin();
            }

            Common.Log("请求断线重连数据");
            this.SendData(301, 52);
        }

        // Init has to come before the coroutine below, which reads TELNENEX_announcementView set
        // in Init. It also has to come before Start, which runs GameStateManager.
        this.Init();

        // 尽快开始游戏
        GlobalClass.IsStartHeartSend = false;

        StartCoroutine(this.TELNENEX_announcementView.ReBroadcast());
    }

	// Use this for initialization
    protected virtual void Start()
    {
        // Runs the state machine once in StateSelectRole, the state that Init leaves current.
        GameStateManager.Execution();
    }


    /// <summary>
    /// The log is saved first and the base class handles the quit. CloseHelp then runs last so it
    /// can cancel the quit while the connection is still up.
    /// </summary>
    public override void OnApplicationQuit()
    {
        savelog();
        base.OnApplicationQuit();
        CloseHelp();
    }

    /// <summary>
    /// While still connected, the application quit is cancelled, NoMoneyQuitRoom is called with
    /// "HSRoom" and a leave is sent. HasSelectedRole is cleared so the next desk starts again with
    /// role selection.
    /// </summary>
    public override void CloseHelp()
    {
        base.CloseHelp();
        if (!base.IsLostConnect)
        {
            GlobalClass.CurrentPlayer.HasSelectedRole = false;
            Application.CancelQuit();
            NoMoneyQuitRoom("HSRoom");
            SendUserLeave();
        }
    }


    // 注销
    public override void OnLogout()
    {
        // Clearing HasSelectedRole re-enables the role selection frame updates, which every
        // handler guards with !HasSelectedRole.
        GlobalClass.CurrentPlayer.HasSelectedRole = false;
    }

    // 断开连接
    public override void OnConnectionLost()
    {
        // The flag is cleared before the base handler runs, so it is already false when the base
        // class reacts to the lost connection.
        GlobalClass.CurrentPlayer.HasSelectedRole = false;
        base.OnConnectionLost();
    }


    /// <summary>
    /// 有玩家加入本桌,第1次进入或者断线重连以后都会收到这个消息
    /// </summary>
    public override void UserJoin(object message)
    {
        // Joins are applied at once only in StateReadyNextRound, StateSelectRole or
        // StateWaitStart. In any other state the raw message is appended to UserJoinCacheList, and
        // this class does not read that list again.
        if (GameStateManager.StateCurrect == GameStateManager.StateReadyNextRound
            || GameStateManager.StateCurrect == GameStateManager.StateSelectRole
            || GameStateManager.StateCurrect == GameStateManager.StateWaitStart)
        {
            Debug.Log("_________------UserJoin");
            UserJoinHelp(message);
        }
        else
        {
            Debug.Log("玩家在结算阶段进入，将消息缓存起来");
            UserJoinCacheList.Add(message);
        }
    }

    /// <summary>
    /// Parses the join and refreshes the room info label. On the local player's first join
    /// (DeskIndex still Init) it finds its own seat in the desk list and adds every seated user.
    /// For someone else's join it adds only the user at userJoin.station.
    /// </summary>
    public void UserJoinHelp(object message)
    {
        Debug.Log("______-----UserJoinHelp");
        MessageStruct.UserAction userJoin = DataParse.AnalysisData<MessageStruct.UserAction>((byte[])message);
        // 重置私聊的返回按钮
        PublicTELNENEX_Chat.SelectFriendName = string.Empty;

        // While a kick sequence is showing, each join is queued and a five-second Invoke is
        // scheduled. Several joins in that window each schedule an Invoke: the first one replays
        // the whole list, and the later ones return at its null check.
        if (GameStateManager.GameJudge.IsReceiveCollapseMessage)
        {
            if (delayUserJoinMessageList == null) delayUserJoinMessageList = new List<object>();
            delayUserJoinMessageList.Add(message);
            this.Invoke("DelayUserJoin", 5f);
            return;
        }

        // The desk is looked up by id in GlobalClass.RoomDeskList and becomes the current desk
        // that every later handler reads.
        ClientDeskInfo tempDeskInfo = GlobalClass.RoomDeskList.Find(item => item.DeskID == userJoin.deskID);
        GlobalClass.CurrenDeskInfo = tempDeskInfo;

        //比赛房竞技信息标签生成
        if (GlobalClass.CurrentRoomInfo.bMatchRoom)
        {
            Debug.Log("bMatch : " + GameResource.ResourceInScenes.resTopTegs["RoomInfo"].name);
            // Level 0 shows a placeholder with zero winnings. Otherwise the label reads rank/count
            // and winnings, so Level 3, MatchCount 20 and WinMoney 500 give "3/20" followed by
            // 500.
            if (GlobalClass.Level == 0)
            {
                GameResource.ResourceInScenes.resTopTegs["RoomInfo"].GetComponent<UILabel>().text = "目前排名：——  输赢金币：0";
            }
            else
            {
                GameResource.ResourceInScenes.resTopTegs["RoomInfo"].GetComponent<UILabel>().text = "目前排名：" + GlobalClass.Level
                + "/" + GlobalClass.MatchCount + "  输赢金币：" + GlobalClass.WinMoney;
            }
        }
        else
        {
            Debug.Log("Match : " + GameResource.ResourceInScenes.resTopTegs["RoomInfo"].name);
            StartCoroutine(ChangDeskInfo(GameResource.ResourceInScenes.resTopTegs["RoomInfo"], 0f));
        }

        GameResource.ResourceInScenes.resTopTegs["RoomInfo"].GetComponent<UILabel>().enabled = true;

        //自己进入
        if (GlobalClass.CurrentPlayer.DeskIndex == DeskPosition.Init)
        {
            foreach (UserInfo tempUser in tempDeskInfo.UserList)
            {
                if (tempUser == null) continue;

                if (tempUser.UserID == GlobalClass.CurrentPlayer.UserID)
                {
                    Debug.Log("自己的座位索引：" + tempUser.DeskIndex);
                    GlobalClass.CurrentPlayer.DeskIndex = tempUser.DeskIndex;
                    GlobalClass.CurrentPlayer.DeskDirection = TelnenexGameConfigData.GetPlayerDirection((int)GlobalClass.CurrentPlayer.DeskIndex);
                    break;
                }
            }

            tempDeskInfo.UserList[(int)GlobalClass.CurrentPlayer.DeskIndex] = GlobalClass.CurrentPlayer;
            foreach (UserInfo user in tempDeskInfo.UserList)
            {
                if (user != null)
                {
                    Debug.Log(user.NickName);
                    AddUserInfo(user);
                }
            }
        }
        //别的玩家进入
        else
        {
            // For another player's join, the desk list already holds the newcomer at
            // userJoin.station. A chat notice and a sound are played, and only that user is added.
            UserInfo otherPlayer = tempDeskInfo.UserList[(int)userJoin.station];
            PublicTELNENEX_Chat.AddSystemMessage(otherPlayer.NickName + "进入了");
            GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().PlayOneShot(hsGameResource.ssg_fx_User_out);
            AddUserInfo(otherPlayer);
        }
    }

    /// <summary>
    /// The list is detached before the replay. If a join is put off again during the replay, it
    /// goes into a fresh list with its own Invoke instead of the list being iterated.
    /// </summary>
    void DelayUserJoin()
    {
        if (delayUserJoinMessageList == null) return;
        if (delayUserJoinMessageList.Count == 0) return;

        List<object> tempJoinList = delayUserJoinMessageList;
        delayUserJoinMessageList = null;
        for (int i = 0; i < tempJoinList.Count; i++)
        {
            UserJoin(tempJoinList[i]);
        }

        tempJoinList.Clear();
    }

    /// <summary>
    /// For users other than the local player, DeskDirection is recomputed from the seat and the
    /// user is stored in the matching side field. The local player keeps the direction set in
    /// UserJoinHelp. DisPlayerInfo then fills the role slot in every case.
    /// </summary>
    private void AddUserInfo(UserInfo user)
    {
        int tempStation = (int)user.DeskIndex;

        if (tempStation != (int)GlobalClass.CurrentPlayer.DeskIndex)
        {
            user.DeskDirection = TelnenexGameConfigData.GetPlayerDirection(tempStation);

            switch (user.DeskDirection)
            {
                // The 当前 direction is the local player's own place and has no side field.
                case DeskDircetion.当前:
                    break;
                case DeskDircetion.右边:
                    this.RightPlayer = user;
                    break;
                case DeskDircetion.对面:
                    this.DmPlayer = user;
                    break;
                case DeskDircetion.左边:
                    this.LeftPlayer = user;
                    break;
            } 
        }

        DisPlayerInfo(user);
    }

    /// <summary>
    /// Writes seat, level and experience into the role view at the user's direction. RoleId
    /// temporarily holds the seat index until OnResponseGetRoles sets the real role. GetLevelAndExp
    /// fills both ref values, which start at -1, from the raw experience.
    /// </summary>
    private void DisPlayerInfo(UserInfo user)
    {
        Debug.Log("DeskIndex = " + user.DeskIndex + ", DeskDirection = " + user.DeskDirection);

        int tempPositon = (int)user.DeskDirection;
        int tempStation = (int)user.DeskIndex;
        int tempLevel = -1;
        int tempCurrectExp = -1;
        int tempExperience = user.Experience;

        GameModel.GaneCinfigData.GetLevelAndExp(tempExperience, ref tempLevel, ref tempCurrectExp);

        GameView.RolesVO.RolesVO[tempPositon].RoleId = tempStation;
        GameView.RolesVO.RolesVO[tempPositon].Level = tempLevel;
        GameView.RolesVO.RolesVO[tempPositon].CurrectExp = tempCurrectExp;
        GameView.RolesVO.RolesVO[tempPositon].Seat = (TelnenexRoleSeatIDEnum)tempStation;
        Debug.Log("DisPlayerInfo nickname:" + user.NickName + "___dir" + (DeskDircetion)tempPositon);
        GameView.RolesVO.RolesVO[tempPositon].SeatDirection = (DeskDircetion)tempPositon;
        GameView.RolesVO.RolesVO[tempPositon].CurrectState = TelnenexRoleStateEnum.SelectRole;
        
        // Only the local player's own entry sends the roles request. The seat-to-role list is
        // therefore fetched once per own join, and another player's join does not fetch it.
        if (user.DeskDirection == GlobalClass.CurrentPlayer.DeskDirection)
        {
            Debug.Log("`````````````````````````sdfsdf");
            this.OnRequestGetRole();
        }
    }

    public void OnRequestGetRole()
    {
        SendData<TelnenexDataClass.NoData>(new TelnenexDataClass.NoData(), 302, 133);
    }


    /// <summary>
    /// When a desk or room change is in progress, the selection UI is reset and a fresh state
    /// manager is started in StateSelectRole. Only BChangeDesk is cleared here. The seat-to-role
    /// string is then parsed, and each occupied seat's role view is set to SitDown with its body
    /// drawn.
    /// </summary>
    public void OnResponseGetRoles(object message)
    {
        Debug.Log("_--------OnResoponseGetRoles");
        //断线重连
        if (BChangeDesk || BChangeRoomIng)
        {
            foreach (GameObject go in GameResource.ResourceInScenes.resRoleSelects.Values)
            {
                if (go.name.Contains("Role_Head_"))
                {
                    go.GetComponent<UITexture>().enabled = true;
                    go.GetComponent<BoxCollider>().enabled = true;

                    UISprite uiSprite = go.transform.GetChild(0).GetComponent<UISprite>();
                    uiSprite.enabled = false;
                }
                else if (go.name == "Role_Select_Out_Frame" || go.name == "Role_Select_BG")
                {
                    go.GetComponent<UITexture>().enabled = true;
                }
            }

            // All five role entries in the selection frame are set to false first. The server list
            // below then sets true for the roles that are in use.
            for (int i = 0; i < 5; i++)
            {
                GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame(i, false);
            }

            GameStateManager = new TelnenexGameStateManager(this);
            GameStateManager.StateCurrect = GameStateManager.StateSelectRole;
            GameStateManager.Execution();

            BChangeDesk = false;
        }

        TelnenexDataClass.StationRoleID stationRoleData = DataParse.AnalysisData<TelnenexDataClass.StationRoleID>((byte[])message);

        // The field holds "seat,role;" items ending in ';'. The last ';' is removed before
        // splitting, so "0,2;1,-1;2,4;" gives "0,2", "1,-1" and "2,4". Any item whose role part
        // contains "-1" is skipped. With no ';' at all, LastIndexOf returns -1 and Remove throws
        // ArgumentOutOfRangeException.
        string messageResult = new string(stationRoleData.result);
        messageResult = messageResult.Remove(messageResult.LastIndexOf(';'), 1).Trim();
        Debug.Log("result = " + messageResult);
        string[] items = messageResult.Split(new char[] { ';' });

        int tempDir = -1;
        int tempSeat = -1;
        int tempRoleID = -1;
        foreach (string item in items)
        {
            string[] unit = item.Split(new char[] { ',' });
            //参数确定
            if (unit[1].Contains("-1")) //Seat -1没有人坐下
            {
                continue;
            }

            tempSeat = int.Parse(unit[0]);
            tempRoleID = int.Parse(unit[1]);

            // A seat with no user on the current desk is skipped even when the server reports a
            // role for it.
            if (GlobalClass.CurrenDeskInfo.UserList[tempSeat] == null)
            {
                continue;
            }

            tempDir = (int)TelnenexGameConfigData.GetPlayerDirection(tempSeat);

            //关系确定--座位、方向、角色
            GameView.RolesVO.RolesVO[tempDir].RoleId = tempRoleID;
            GameView.RolesVO.RolesVO[tempDir].Seat = (TelnenexRoleSeatIDEnum)tempSeat;
            GameView.RolesVO.RolesVO[tempDir].CurrectState = TelnenexRoleStateEnum.SitDown;
            GameView.RolesVO.RolesVO[tempDir].UpdateBody();

            // Roles are marked in the selection frame only while the local player is still
            // choosing.
            if (!GlobalClass.CurrentPlayer.HasSelectedRole)
            {
                GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame(tempRoleID, true);
            }

            Debug.Log("items[0] = " + unit[0] + " seatDirection = " + tempDir);

            // The local player's ready bubble comes from GlobalClass.CurrentPlayer. Other bubbles
            // come from the desk list entry with the same direction. For the local player both
            // checks can show it, and that is harmless.
            if (tempDir == (int)GlobalClass.CurrentPlayer.DeskDirection
                && GlobalClass.CurrentPlayer.IsReady)
            {
                GameView.RolesVO.RolesVO[tempDir].DisPlayBubbleTipReady();
            }

            foreach (UserInfo ui in GlobalClass.CurrenDeskInfo.UserList)
            {
                if (ui == null) continue;

                if ((int)ui.DeskDirection == tempDir)
                {
                    if (ui.IsReady)
                    {
                        Debug.Log("显示准备文字1：" + ui.NickName);
                        GameView.RolesVO.RolesVO[tempDir].DisPlayBubbleTipReady();
                    }
                    break;
                }
            }
        }

        GameView.ScenesVO.ScenesRolesSelectFrame.ShowFrame();
    }

    /// <summary>
    ///  断线的消息
    /// </summary>
    public override void UserCut(object message)
    {

    }

    /// <summary>
    /// 断线重连，当前还在本桌子
    /// </summary>
    public override void UserReCome(object message)
    {
        // Handles a reconnect on the same desk. It sets the current desk, restores the local seat
        // only if it is still Init, and recomputes every user's direction to refill the side
        // fields. No view is redrawn here.
        MessageStruct.UserAction userReCome = DataParse.AnalysisData<MessageStruct.UserAction>((byte[])message);
        GlobalClass.CurrenDeskInfo = GlobalClass.RoomDeskList.Find(item => item.DeskID == userReCome.deskID);

        if (GlobalClass.CurrentPlayer.DeskIndex == DeskPosition.Init)
        {
            GlobalClass.CurrentPlayer.DeskIndex = (DeskPosition)userReCome.station;
            GlobalClass.CurrentPlayer.DeskDirection = TelnenexGameConfigData.GetPlayerDirection(userReCome.station);
        }

        foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
        {
            if (user != null)
            {
                user.DeskDirection = TelnenexGameConfigData.GetPlayerDirection((int)user.DeskIndex);

                switch (user.DeskDirection)
                {
                    case DeskDircetion.左边:
                        this.LeftPlayer = user;
                        break;
                    case DeskDircetion.右边:
                        this.RightPlayer = user;
                        break;
                    case DeskDircetion.对面:
                        this.DmPlayer = user;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 更新本桌玩家单个人的信息，比如某个人的收到牌数、文字提示
    /// </summary>
    public override void UpdateSingleInfo(object message)
    {
        // After the base update, the same data is passed to whichever side field holds that user
        // id. The local player's own data is not matched here.
        base.UpdateSingleInfo(message);

        MessageStruct.PlayerList singleUserInfo = DataParse.AnalysisData<MessageStruct.PlayerList>((byte[])message);

        if (this.RightPlayer != null && this.RightPlayer.UserID == singleUserInfo.userId)
        {
            UpdateDeskOtherUserInfo(singleUserInfo, this.RightPlayer);
        }
        if (this.DmPlayer != null && this.DmPlayer.UserID == singleUserInfo.userId)
        {
            UpdateDeskOtherUserInfo(singleUserInfo, this.DmPlayer);
        }
        if (this.LeftPlayer != null && this.LeftPlayer.UserID == singleUserInfo.userId)
        {
            UpdateDeskOtherUserInfo(singleUserInfo, this.LeftPlayer);
        }
    }

    public void OnResponseGetConfigData(object message)
    {
    }

    /// <summary>
    /// Sends the chosen role id. The reply is handled by OnResponseGetChooseRoleResult.
    /// </summary>
    public void OnRequestChooseRole(int roleId)
    {
        TelnenexDataClass.ChooseRole chooseRole = new TelnenexDataClass.ChooseRole();
        chooseRole.roleID = roleId;
        SendData<TelnenexDataClass.ChooseRole>(chooseRole, 302, 130);
    }

    /// <summary>
    /// The choice is applied at once in the three pre-round states and otherwise queued in
    /// UserChooseRoleDataList. In StateSelectRole the selection frame is rebuilt and shown before
    /// the choice is applied. If the local seat is still unknown (DeskIndex Init), the choice is
    /// dropped rather than queued.
    /// </summary>
    public void OnResponseGetChooseRoleResult(object message)
    {
        TelnenexDataClass.ChooseRoleResult chooseRoleResult = DataParse.AnalysisData<TelnenexDataClass.ChooseRoleResult>((byte[])message);
        if (GameStateManager.StateCurrect == GameStateManager.StateReadyNextRound
            || GameStateManager.StateCurrect == GameStateManager.StateSelectRole
            || GameStateManager.StateCurrect == GameStateManager.StateWaitStart
            )
        {
            Debug.Log("收到选择准备消息：" + chooseRoleResult + "    玩家位置:  " + chooseRoleResult.station + "    " + Time.time);

            if (GameStateManager.StateCurrect == GameStateManager.StateSelectRole)
            {
                GameView.ScenesVO.ScenesRolesSelectFrame = new TelnenexRolesSelectFrame(GameStateManager, GameStateManager.main.GameResource);
                GameView.ScenesVO.ScenesRolesSelectFrame.ShowFrame();
            }

            if (GlobalClass.CurrentPlayer.DeskIndex == DeskPosition.Init) return;

            ChooseRoleHelp(chooseRoleResult);
        }
        else
        {
            Debug.Log("将选择角色消息缓存起来");
            UserChooseRoleDataList.Add(chooseRoleResult);
        }
    }

    /// <summary>
    /// Seats the chooser's role view. A role choice always counts as ready, so the chooser's desk
    /// entry is marked USER_ARGEE. If the chooser is the local player, its role is marked chosen
    /// and the selection timer is stopped, hidden and unhooked. Execution then runs once so the
    /// state machine sees the new ready state.
    /// </summary>
    public void ChooseRoleHelp(TelnenexDataClass.ChooseRoleResult chooseRole)
    {
        //重置座位、角色、方位

        int tempPosition = (int)TelnenexGameConfigData.GetPlayerDirection(chooseRole.station);
        GameView.RolesVO.RolesVO[tempPosition].RoleId = chooseRole.roleID;
        GameView.RolesVO.RolesVO[tempPosition].Seat = (TelnenexRoleSeatIDEnum)chooseRole.station;
        GameView.RolesVO.RolesVO[tempPosition].SeatDirection = (DeskDircetion)tempPosition;
        GameView.RolesVO.RolesVO[tempPosition].CurrectState = TelnenexRoleStateEnum.SitDown;
        GameView.RolesVO.RolesVO[tempPosition].UpdateBody();

        if (!GlobalClass.CurrentPlayer.HasSelectedRole)
        {
            GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame(chooseRole.roleID, true);
        }

        if (tempPosition == (int)GlobalClass.CurrentPlayer.DeskDirection)
        {
            GlobalClass.CurrentPlayer.HasSelectedRole = true;

            //玩家选择会自动准备
            if (!GlobalClass.CurrentPlayer.IsReady)
            {
                GlobalClass.CurrentPlayer.IsReady = true;
                GlobalClass.CurrentPlayer.UserState = PlayerState.USER_ARGEE;
            }

            if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
            {
                GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
            }

            GameView.ScenesVO.ScenesTimer.HideTimer();
            GameView.ScenesVO.ScenesTimer.TimerComponent.RemoveEvent();
        }

        // The desk entry at the chooser's seat is marked ready. For the local player this can be
        // the same CurrentPlayer object that UserJoinHelp placed there.
        foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
        {
            if (user == null)
            {
                continue;
            }
            if (((int)user.DeskIndex) == chooseRole.station)
            {
                if (!user.IsReady)
                {
                    user.IsReady = true;
                    user.UserState = PlayerState.USER_ARGEE;
                }

                break;
            }
        }

        if (tempPosition == (int)GlobalClass.CurrentPlayer.DeskDirection
            && GlobalClass.CurrentPlayer.IsReady)
        {
            GameView.RolesVO.RolesVO[tempPosition].DisPlayBubbleTipReady();
        }

        foreach (UserInfo ui in GlobalClass.CurrenDeskInfo.UserList)
        {
            if (ui == null) continue;
            if (((int)ui.DeskIndex) == chooseRole.station)
            {
                if (ui.IsReady)
                {
                    //设置准备效果渲染
                    GameView.RolesVO.RolesVO[tempPosition].DisPlayBubbleTipReady();
                }

                break;
            }
        }

        GameView.ScenesVO.ScenesRolesSelectFrame.ShowFrame();

        GameStateManager.Execution();
    }

    /// <summary>
    /// 玩家自己准备
    /// </summary>
    protected override void SendReady()
    {
        // ready = 1 asks to be ready. The server's broadcast comes back through UserReady.
        MessageStruct.RequestReady re = new MessageStruct.RequestReady();
        re.ready = 1;
        Debug.Log("发送准备消息----------------------");
        this.SendData<MessageStruct.RequestReady>(re, 301, 54);
    }

    /// <summary>
    /// 有玩家准备(准备信息接收完执行一次断线重连)
    /// </summary>
    public override void UserReady(object message)
    {
        // Ready messages are ignored unless GameJudge.GameOver is set. Each accepted one is
        // queued, and the queue is drained at once only in StateReadyNextRound or StateWaitStart.
        // Otherwise it waits for a later ReadyHelp call.
        if (!this.GameStateManager.GameJudge.GameOver) { return; }
        MessageStruct.UserAction userReady = DataParse.AnalysisData<MessageStruct.UserAction>((byte[])message);
        UserReadyDataList.Add(userReady);
        Debug.Log("当前阶段：" + GameStateManager.StateCurrect + "_____位置：" + userReady.station);
        if (GameStateManager.StateCurrect == GameStateManager.StateReadyNextRound
            || GameStateManager.StateCurrect == GameStateManager.StateWaitStart
            )
        {
            ReadyHelp();
        }
    }

    /// <summary>
    /// Processes the queued ready messages oldest first. For each one, the active station becomes
    /// the sender's direction, all directions are recomputed, and the other user at that direction
    /// is marked ready. If the sender is the local player, it is marked ready, its timer is stopped
    /// and the role frame is hidden. Execution runs once per message, so three queued readies run
    /// the state machine three times.
    /// </summary>
    public void ReadyHelp()
    {
        while (UserReadyDataList.Count > 0)
        {
            GameStateManager.CurrectPlayingStation = (int)TelnenexGameConfigData.GetPlayerDirection(UserReadyDataList[0].station);
            foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
            {
                if (user == null) continue;
                if (user.DeskIndex == GlobalClass.CurrentPlayer.DeskIndex)
                    GlobalClass.CurrentPlayer.DeskDirection = TelnenexGameConfigData.GetPlayerDirection((int)GlobalClass.CurrentPlayer.DeskIndex);
                else
                    user.DeskDirection = TelnenexGameConfigData.GetPlayerDirection((int)user.DeskIndex);
            }
            foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
            {
                if (user == null) continue;
                if (user.DeskDirection == GlobalClass.CurrentPlayer.DeskDirection)
                    continue;
                if ((int)user.DeskDirection == GameStateManager.CurrectPlayingStation)
                {
                    if (!user.IsReady)
                    {
                        user.IsReady = true;
                        user.UserState = PlayerState.USER_ARGEE;
                    }
                }
            }

            if (UserReadyDataList[0].station == (int)GlobalClass.CurrentPlayer.DeskIndex)
            {
                //锁定自己的准备文字
                if (!GlobalClass.CurrentPlayer.IsReady)
                {
                    if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
                    {
                        GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
                    }

                    GlobalClass.CurrentPlayer.IsReady = true;
                    GlobalClass.CurrentPlayer.UserState = PlayerState.USER_ARGEE;
                    GameView.ScenesVO.ScenesRolesSelectFrame.HideFrame();
                }
            }
            GameStateManager.Execution();
            // Remove takes out the first equal element, and index 0 is equal to itself, so each
            // pass shrinks the list by one and the loop ends.
            UserReadyDataList.Remove(UserReadyDataList[0]);
        }
        UserReadyDataList.Clear();
    }

    /// <summary>
    /// 玩家进来
    /// </summary>
    public override void UserEnterRoom(object Message)
    {
        base.UserEnterRoom(Message);
    }

    /// <summary>
    /// 用户退出
    /// </summary>
    protected override void SendUserLeave()
    {
        base.SendUserLeave();
    }

    /// <summary>
    /// 有其他玩家离开该房间
    /// </summary>
    public override void UserLeave(object message)
    {
        // Returns at once while the local player is in a game. In pre-round states the leaver's
        // role view is reset and its role is freed in the selection frame. In any other state the
        // parsed leave is queued in UserLeaveList.
        Debug.Log("UserLeave");
        MessageStruct.UserAction userLeave = DataParse.AnalysisData<MessageStruct.UserAction>((byte[])message);

        if (GlobalClass.CurrentPlayer.IsGaming) return;

        // A leave from station 0 on a desk flagged guiBin shows a notice to players with IsVIP
        // below 1. Outside match rooms, it also refreshes the desk label after two seconds.
        if (userLeave.station == 0 && GlobalClass.CurrenDeskInfo.guiBin)
        {
            if (GlobalClass.CurrentPlayer.IsVIP < 1)
            {
                MessageBufferStruct buffer = new MessageBufferStruct();
                buffer.MsgType = MsgDialogType.Infomation;
                buffer.Msg = "房主已离开本桌，本房间已不在是贵宾房";
                GlobalClass.MsgBox.AddToBuffer(buffer);
                GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
            }
            if (!GlobalClass.CurrentRoomInfo.bMatchRoom)
            {
                StartCoroutine(ChangDeskInfo(GameResource.ResourceInScenes.resTopTegs["RoomInfo"], 2f));
            }
        }
        //CurrentPlayer 离开
        if (((int)GlobalClass.CurrentPlayer.DeskIndex) == userLeave.station)
        {
            GlobalClass.CurrentPlayer.HasSelectedRole = false;
        }
        //其他人离开
        else
        {
            foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
            {
                if (user == null) continue;

                if (GlobalClass.CurrentPlayer.DeskIndex == user.DeskIndex) continue;

                if (((int)user.DeskIndex) == userLeave.station)
                {
                    Debug.Log("++++++Must be show leave message on chagging window.");
                    GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().PlayOneShot(hsGameResource.ssg_fx_User_out);
                    user.HasSelectedRole = false;
                }
            }
        }

        if (GameStateManager.StateCurrect == GameStateManager.StateReadyNextRound
            || GameStateManager.StateCurrect == GameStateManager.StateSelectRole
            || GameStateManager.StateCurrect == GameStateManager.StateWaitStart
            )
        {
            int tempPosition = (int)TelnenexGameConfigData.GetPlayerDirection(userLeave.station);
            Debug.Log("准备，选人，等待别人准备时离开游戏：" + TelnenexGameConfigData.GetPlayerDirection(userLeave.station) + "          " + tempPosition);
            int tempRoleID = GameView.RolesVO.RolesVO[tempPosition].RoleId;
            // RoleId -1, Level 1, experience 0, NoSeat and NoState reset the slot. The old role id
            // was read first so it can be freed in the selection frame.
            GameView.RolesVO.RolesVO[tempPosition].RoleId = -1;
            GameView.RolesVO.RolesVO[tempPosition].Level = 1;
            GameView.RolesVO.RolesVO[tempPosition].CurrectExp = 0;
            GameView.RolesVO.RolesVO[tempPosition].Seat = TelnenexRoleSeatIDEnum.NoSeat;
            GameView.RolesVO.RolesVO[tempPosition].CurrectState = TelnenexRoleStateEnum.NoState;
            GameView.RolesVO.RolesVO[tempPosition].SeatDirection = (DeskDircetion)tempPosition;

            UserLeaveDataClear(userLeave.station, 3);
            if (!GlobalClass.CurrentPlayer.HasSelectedRole)
            {
                GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame(tempRoleID, false);
                GameView.ScenesVO.ScenesRolesSelectFrame.ShowFrame();
            }
        }
        else
        {
            Debug.Log("用户在结算阶段离开：" + userLeave);
            UserLeaveList.Add(userLeave);
        }
    }

    /// <summary>
    /// Status 2 only shows uiQiangTuiPanel. When no desk change is in progress, ProcessQuit leaves
    /// for "HSRoom". During a desk change, every seated user's role view is reset and a JoinDesk
    /// request is sent.
    /// </summary>
    public override void LeaveDeskResult(object message)
    {
        Debug.Log("______---------LeaveDeskResult");
        MessageStruct.UserLeftAction otherUserInfo = DataParse.AnalysisData<MessageStruct.UserLeftAction>((byte[])message);
        bool isNoEnoughMoney = false;
        //强退
        if (otherUserInfo.status == 2)
        {
            isNoEnoughMoney = true;
            GameResource.ResourceInScenes.uiQiangTuiPanel.GetComponent<UIPanel>().alpha = 1f;
            Debug.Log("......强退");
        }
        else if (!this.BChangeDesk)
        {
            ProcessQuit(ref ShowExitDiag, "HSRoom", isNoEnoughMoney);
        }
        else
        {
            //移除或者离开桌面所产生的所有对象（主要是界面的标签）
            foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
            {
                if (user == null) continue;
                int tempPosition = (int)TelnenexGameConfigData.GetPlayerDirection((int)user.DeskIndex);
                
                int tempRoleID = GameView.RolesVO.RolesVO[tempPosition].RoleId;

                GameView.RolesVO.RolesVO[tempPosition].RoleId = -1;
                GameView.RolesVO.RolesVO[tempPosition].Level = 1;
                GameView.RolesVO.RolesVO[tempPosition].CurrectExp = 0;
                GameView.RolesVO.RolesVO[tempPosition].Seat = TelnenexRoleSeatIDEnum.NoSeat;
                GameView.RolesVO.RolesVO[tempPosition].CurrectState = TelnenexRoleStateEnum.NoState;
                GameView.RolesVO.RolesVO[tempPosition].SeatDirection = (DeskDircetion)tempPosition;

                if (!GlobalClass.CurrentPlayer.HasSelectedRole)
                {
                    GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame(tempRoleID, false);
                    GameView.ScenesVO.ScenesRolesSelectFrame.ShowFrame();
                }
            }

            // The local player starts the next desk not ready, so the join that follows goes
            // through role selection again.
            GlobalClass.CurrentPlayer.IsReady = false;

            MessageStruct.JoinDesk joinDesk = new MessageStruct.JoinDesk();
            joinDesk.quickJoin = 1;
            joinDesk.userNum = 4;
            this.SendData<MessageStruct.JoinDesk>(joinDesk, 300, 30);
        }
    }

    /// <summary>
    /// Records the first player, marks the game as running and builds the local hand from the card
    /// string after its final ';' is removed. StateReadyNextRound.OnEnd is then called directly,
    /// whatever state is current, before the switch to StateShuffling.
    /// </summary>
    public void OnResponseDeal(object message)
    {
        TelnenexDataClass.SendCard sendCard = DataParse.AnalysisData<TelnenexDataClass.SendCard>((byte[])message);
        GameStateManager.GameJudge.Forehander = sendCard.forehander;
        gameStatus = GameStatus.Gameing; 
        string data = new string(sendCard.cardID);
        
        Debug.Log(" ==========发牌消息=============玩家手牌：" + data);

        data = data.Remove(data.LastIndexOf(';'), 1);

        GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ConstructCardListVO(data);
        Debug.Log("Deal Finished");

        GameStateManager.StateReadyNextRound.OnEnd();
        GameStateManager.StateCurrect = GameStateManager.StateShuffling;
        GameStateManager.Execution();
    }

    /// <summary>
    /// Phase ids 1, 2 and 3 select StateBidCard, StateDingCardOrSurrender and StateStartRound. A
    /// later phase also ends the earlier phase states, so a jump straight to 3 ends the current
    /// state, StateBidCard and StateDingCardOrSurrender. Any other id ends the current state and
    /// runs it again. While shuffling, the id is only cached.
    /// </summary>
    public void OnResponseTurnNextPhase(object message)
    {
        TelnenexDataClass.PhaseGoto PhaseGoto = DataParse.AnalysisData<TelnenexDataClass.PhaseGoto>((byte[])message);

        Debug.Log("[1]亮牌，揪牌  [2]顶牌，投降 [3]出牌：" + PhaseGoto.phaseID + "_____当前阶段：" + GameStateManager.StateCurrect);
        
        if (GameStateManager.StateCurrect != GameStateManager.StateShuffling)
        {
            if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
            {
                GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
            }

            GameStateManager.GameStateFromServer = PhaseGoto.phaseID;

            GameStateManager.StateCurrect.OnEnd();

            if (GameStateManager.GameStateFromServer == 1)
            {
                GameStateManager.StateCurrect = GameStateManager.StateBidCard;
            }
            else if (GameStateManager.GameStateFromServer == 2)
            {
                //叫牌阶段 结束
                GameStateManager.StateBidCard.OnEnd();

                GameStateManager.StateCurrect = GameStateManager.StateDingCardOrSurrender;
            }
            else if (GameStateManager.GameStateFromServer == 3)
            {
                //叫牌阶段 结束
                GameStateManager.StateBidCard.OnEnd();

                //顶投阶段 结束
                GameStateManager.StateDingCardOrSurrender.OnEnd();

                GameStateManager.StateCurrect = GameStateManager.StateStartRound;
            }

            GameStateManager.Execution();
        }
        else
        {
            CurrentPhaseGotoCache = (short)PhaseGoto.phaseID;
        }
    }

    /// <summary>
    /// In StateBidCard this stops the timer, sets WaitForBidCard, records the bid time and makes
    /// the given seat's direction active before Execution. In any other state only the seat is
    /// cached in CurrentJiaoPlayerCache.
    /// </summary>
    public void OnResponseStartJiaoCard(object message)
    {
        TelnenexDataClass.BidCardResponseData bidCard = DataParse.AnalysisData<TelnenexDataClass.BidCardResponseData>((byte[])message);

        if (GameStateManager.StateCurrect == GameStateManager.StateBidCard)
        {
            if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
            {
                GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
            }

            GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.WaitForBidCard;
            GameStateManager.GameJudge.RecordJiaoPaiTime();     //记录当前Main.gameJugle.JiaoPaiTime
            GameStateManager.CurrectPlayingStation = (int)TelnenexGameConfigData.GetPlayerDirection(bidCard.station);
            GameStateManager.Execution();
        }
        else
        {
            CurrentJiaoPlayerCache = bidCard.station;
        }
    }

    public void OnRequestLiangCard()
    {
        SendData<TelnenexDataClass.NoData>(new TelnenexDataClass.NoData(), 302, 106);
    }

    /// <summary>
    /// Accepted only in StateBidCard. The result is recorded, bidding is ended and StateLiangCard
    /// is entered with the bid display visible. Otherwise the whole result is kept in
    /// LiangCardResultCache.
    /// </summary>
    public void OnResponseGetLiangCardResult(object message)
    {
        TelnenexDataClass.LiangCardResult liangCardResult = DataParse.AnalysisData<TelnenexDataClass.LiangCardResult>((byte[])message);

        if (GameStateManager.StateCurrect == GameStateManager.StateBidCard)
        {
            GameStateManager.GameJudge.RecordLiangCardResult(liangCardResult.liangCardResult);

            GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.LiangPai;

            //叫牌阶段 结束
            GameStateManager.StateBidCard.OnEnd();

            //亮牌状态机显示
            GameStateManager.GameJudge.IsVisable = true;
            GameStateManager.StateCurrect = GameStateManager.StateLiangCard;
            GameStateManager.Execution();
        }
        else
        {
            LiangCardResultCache = liangCardResult;
        }
    }

    public void OnRequestQiuCard(string qiuCardIDs)
    {
        TelnenexDataClass.QiuCard qiuCard = new TelnenexDataClass.QiuCard();

        // The card id string is trimmed and placed into a fixed 16-char field padded with spaces.
        qiuCard.cardIDs = DataParse.InitCharArray(qiuCardIDs.Trim().ToCharArray(), 16, ' ');

        SendData<TelnenexDataClass.QiuCard>(qiuCard, 302, 108);
    }

    /// <summary>
    /// Follows the same pattern as the LiangCard result, but records both the LiangCard and JiuCard
    /// parts and enters StateJiuCard. Outside StateBidCard the result goes to QiuCardResultCache.
    /// </summary>
    public void OnResponseGetQiuCardResult(object message)
    {
        TelnenexDataClass.QiuCardResult qiuCardResult = DataParse.AnalysisData<TelnenexDataClass.QiuCardResult>((byte[])message);

        if (GameStateManager.StateCurrect == GameStateManager.StateBidCard)
        {
            GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.JiuPai;
            //亮牌阶段的流程
            GameStateManager.GameJudge.RecordLiangCardResult(qiuCardResult.liangCardResult);
            //揪牌阶段的流程
            GameStateManager.GameJudge.RecordJiuCardResult(qiuCardResult.jiuCardResult);

            //叫牌阶段 结束
            GameStateManager.StateBidCard.OnEnd();

            //亮牌状态机显示
            GameStateManager.GameJudge.IsVisable = true;

            GameStateManager.StateCurrect = GameStateManager.StateJiuCard;
            GameStateManager.Execution();
        }
        else
        {
            QiuCardResultCache = qiuCardResult;
        }
    }

    public void OnRequestCancel()
    {
        TelnenexDataClass.NoData noData = new TelnenexDataClass.NoData();

        // CountCancel wraps to 0 once it is above 3, so 4 becomes 0. The reply handler then adds 1
        // for each cancel it receives.
        if (GameStateManager.CountCancel > 3)
            GameStateManager.CountCancel = 0;

        SendData<TelnenexDataClass.NoData>(noData, 302, 125);
    }

    /// <summary>
    /// Counts the cancel and reacts according to GameStateFromServer. In phase 2, a cancel from
    /// direction 0 shows the local wait-for-DingCard tip. The give-up sound plays only outside
    /// phases 2 and 3. A running timer stops outside phase 2. Execution runs only outside phases 1
    /// and 2, so in those phases the next step waits for another message.
    /// </summary>
    public void OnResponseGetCancelResult(object message)
    {
        TelnenexDataClass.Cancel cancel = DataParse.AnalysisData<TelnenexDataClass.Cancel>((byte[])message);
        GameStateManager.CountCancel++;

        int tempPosition = (int)TelnenexGameConfigData.GetPlayerDirection(cancel.station);

        if (GameStateManager.GameStateFromServer == 2)
        {
            if (tempPosition == 0)
            {
                GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipWaitForDingCard(true);
            }
        }

        //顶牌，投降阶段放弃，不播放任何声音
        if (GameStateManager.GameStateFromServer != 3 && GameStateManager.GameStateFromServer != 2)
            GameView.RolesVO.RolesVO[tempPosition].HumanSound.PlayGiveUpSound();

        //开始了计时，就关闭计时器
        if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart && GameStateManager.GameStateFromServer != 2)
        {
            GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
        }

        //当前是顶牌，投降消息，应该等别人揪牌亮牌都过后再执行
        if (GameStateManager.GameStateFromServer != 1
            && GameStateManager.GameStateFromServer != 2)
            GameStateManager.Execution();
    }

    public void OnResponseNoticeDingCardOrSurrender(object message)
    {
        TelnenexDataClass.NoData noData = DataParse.AnalysisData<TelnenexDataClass.NoData>((byte[])message);
    }

    public void OnRequestDingCard()
    {
        SendData<TelnenexDataClass.NoData>(new TelnenexDataClass.NoData(), 302, 114);
    }

    /// <summary>
    /// In StateDingCardOrSurrender the sender becomes the active direction with HasDingPai set and
    /// CanDingPai cleared. In any other state only the seat is cached in DinPaiPlayerCache.
    /// </summary>
    public void OnResponseGetDingCardResult(object message)
    {
        TelnenexDataClass.CallCard dingCardResult = DataParse.AnalysisData<TelnenexDataClass.CallCard>((byte[])message);

        if (GameStateManager.StateCurrect == GameStateManager.StateDingCardOrSurrender)
        {
            int tempPosition = (int)TelnenexGameConfigData.GetPlayerDirection(dingCardResult.station);
            if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
            {
                GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
            }
            GameStateManager.CurrectPlayingStation = tempPosition;
            GameView.RolesVO.RolesVO[tempPosition].CanDingPai = false;
            GameView.RolesVO.RolesVO[tempPosition].HasDingPai = true;

            GameStateManager.Execution();
        }
        else
        {
            DinPaiPlayerCache = dingCardResult.station;
        }
    }

    public void OnRequestSurrender()
    {
        SendData<TelnenexDataClass.NoData>(new TelnenexDataClass.NoData(), 302, 112);
    }

    /// <summary>
    /// Accepted only in StateDingCardOrSurrender. The timer is stopped, hidden and unhooked, and
    /// the sender is flagged HasSurrender with its direction stored as SurrenderSeat. GameOver is
    /// set before Execution so the next run sees the game as over. Outside that state only the seat
    /// is cached.
    /// </summary>
    public void OnResponseGetSurrenderResult(object message)
    {
        TelnenexDataClass.CallCard surrenderResult = DataParse.AnalysisData<TelnenexDataClass.CallCard>((byte[])message);

        if (GameStateManager.StateCurrect == GameStateManager.StateDingCardOrSurrender)
        {
            if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
            {
                GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
            }

            GameView.ScenesVO.ScenesTimer.HideTimer();
            GameView.ScenesVO.ScenesTimer.TimerComponent.RemoveEvent();
            int tempPosition = (int)TelnenexGameConfigData.GetPlayerDirection(surrenderResult.station);
            GameView.RolesVO.RolesVO[tempPosition].CanSurrender = false;
            GameView.RolesVO.RolesVO[tempPosition].HasSurrender = true;
            GameStateManager.GameJudge.SurrenderSeat = tempPosition;

            //顶牌，投降，出牌都结束，设置游戏结束条件
            GameStateManager.GameJudge.GameOver = true;

            GameStateManager.Execution();
        }
        else
        {
            TouXiangPlayerCache = surrenderResult.station;
        }
    }

    /// <summary>
    /// In StateStartRound the given seat becomes the active direction and WaitForChuPai is set.
    /// When that seat is the local player, BRequestOutCard is cleared. In other states the seat is
    /// cached in CurrentChuPaiPlayerCache.
    /// </summary>
    public void OnResponseNextTurnPlayer(object message)
    {
        TelnenexDataClass.CallCard nextTurnPlayer = DataParse.AnalysisData<TelnenexDataClass.CallCard>((byte[])message);

        if (GameStateManager.StateCurrect == GameStateManager.StateStartRound)
        {
            //关闭倒计时显示
            if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
            {
                GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
            }

            GameStateManager.CurrectPlayingStation = (int)TelnenexGameConfigData.GetPlayerDirection(nextTurnPlayer.station);
            Debug.Log("服务器通知下个出牌玩家：" + nextTurnPlayer.station);
            if (GameStateManager.CurrectPlayingStation == (int)GlobalClass.CurrentPlayer.DeskDirection)
            {
                GameStateManager.BRequestOutCard = false;
            }
            GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.WaitForChuPai;
            GameStateManager.Execution();
        }
        else
        {
            CurrentChuPaiPlayerCache = nextTurnPlayer.station;
        }
    }

    /// <summary>
    /// The TuoGuan button is shown only while the local player is not in TuoGuan mode.
    /// </summary>
    public void OnResponseGetNewRound(object message)
    {
		if(GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan)
		{
			GameResource.ResourceInScenes.resController["TuoGuanButton"].GetComponent<UISprite>().enabled = false;
		}
		else
		{
			GameResource.ResourceInScenes.resController["TuoGuanButton"].GetComponent<UISprite>().enabled = true;
		}
		
        TelnenexDataClass.NoData noData = DataParse.AnalysisData<TelnenexDataClass.NoData>((byte[])message);
        // Both flags are set without calling Execution, so they take effect on the next run
        // triggered by another message.
        GameStateManager.IsNewTurn = true;
        GameStateManager.IsTheFirst = true;
    }

    public void OnRequestOutCard(string outCardWills)
    {
        TelnenexDataClass.OutCard outCard = new TelnenexDataClass.OutCard();
        Debug.Log(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "   客户端请求出牌---" + outCardWills);
        // The outgoing card string is trimmed and placed into a fixed 64-char field padded with
        // spaces.
        outCard.cardID = DataParse.InitCharArray(outCardWills.Trim().ToCharArray(), 64, ' ');

        SendData<TelnenexDataClass.OutCard>(outCard, 302, 117);
    }

    /// <summary>
    /// Updates the TuoGuan button and records the play: its type, its card list, the remaining card
    /// count and, for place 1 to 4, the rank. The SeatDirection of the parsed play selects the role
    /// view that gets the count and rank. The state is not switched here, and Execution decides the
    /// next step.
    /// </summary>
    public void OnResponseGetChuCardsResult(object message)
    {
        Debug.LogError("当前阶段：" + GameStateManager.StateDeal); 
		if(GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan)
		{
			GameResource.ResourceInScenes.resController["TuoGuanButton"].GetComponent<UISprite>().enabled = false;
		}
		else
		{
			GameResource.ResourceInScenes.resController["TuoGuanButton"].GetComponent<UISprite>().enabled = true;
		}

        TelnenexDataClass.OutCardResult chuPaiData = DataParse.AnalysisData<TelnenexDataClass.OutCardResult>((byte[])message);
        Debug.Log("服务端发来的出牌结果：" + new string(chuPaiData.OutCardResultData).Trim('\0'));

        if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
        {
            GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
        }

        GameStateManager.GameJudge.OutCardType = (int)System.Convert.ToInt32(chuPaiData.OutCardType);
        
        GameStateManager.GameJudge.CurrectChuPaiData.InitChuPaiDataList(new string(chuPaiData.OutCardResultData));

        GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.ChuPai;

        //记录服务端发来的玩家剩余牌数
        GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].SetLastCardCount(chuPaiData.leftCardNum);

        // Place 0 means no rank yet, and values above 4 are only logged. For example, place 2
        // shows rank 2 on the player's view.
        if (chuPaiData.place > 0)
        {
            if (chuPaiData.place < 1 || chuPaiData.place > 4)
            {
                Debug.Log("名次面片ID号 OutCardResult.place：" + chuPaiData.place);
            }
            else
            {
                GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].DisplayRank(chuPaiData.place);
            }
        }

        //此处不需要选择下家玩家，所以状态机回退到出牌阶段，流程控制交给他自己跳转
        //发起出牌请求，服务器发回的五个标记位置之一BRequestOutCard，根据匹配结果跳转状态机
        GameStateManager.Execution();
    }

    /// <summary>
    /// Coroutine that waits three seconds and then hides the ChaPai bubble on all four role views.
    /// </summary>
    private IEnumerator DelayChaPaiQiPao()
    {
        yield return new WaitForSeconds(3f);
        for (int i = 0; i < 4; i++)
        {
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayBubbleTipChaCard(false, TelnenexRoleBubbleCircleEnum.ChaPai);
        }
    }

    /// <summary>
    /// A Num below 2 puts play into WaitForChaPai and starts the three-second bubble hide. With Num
    /// 2 or more, the local hand is only given a hint and the state does not change.
    /// </summary>
    public void OnResponseWaitForChaCard(object message)
    {
        TelnenexDataClass.ChaCardResponseData result = DataParse.AnalysisData<TelnenexDataClass.ChaCardResponseData>((byte[])message);
        Debug.Log("收到等待岔牌的通知" + DateTime.Now + "=WaitForChaCardResult.Num=" + result.Num);

        if (result.Num < 2)
        {
            if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
            {
                GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
            }

            GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.WaitForChaPai;
            GameStateManager.Execution();

            StartCoroutine(DelayChaPaiQiPao());
        }
        else
        {
            //自己等待别人出牌的时候，出现岔牌请求，两秒后提示自己
            //如果当前玩家等于自己
            if (GameStateManager.GameJudge.LastOutCardStation == (int)GlobalClass.CurrentPlayer.DeskDirection) return;

            // Searches the local hand for cards matching the point of the first card played. When
            // at least two match, the hand is lowered, the pass tip hidden and the first two
            // matches raised as a suggestion.
            List<TelnenexCardVO> myChaCardList = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].GetChaCardVO(GameStateManager.GameJudge.CurrectChuPaiData.OutCardDataList[0].Point);

            if (myChaCardList.Count > 1)
            {
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveAllCardsDown();
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipPass(false);
                myChaCardList[0].MoveUpCardVO();
                myChaCardList[1].MoveUpCardVO();
            }

            myChaCardList.Clear();
            myChaCardList = null;
        }
    }

    /// <summary>
    /// Stops the timer and switches play to WaitForGouPai before running the state machine.
    /// </summary>
    public void OnResponseWaitForGouCard(object message)
    {
        TelnenexDataClass.NoData noData = DataParse.AnalysisData<TelnenexDataClass.NoData>((byte[])message);
        Debug.Log("收到等待勾牌的通知" + DateTime.Now);
        if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
        {
            GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
        }
        GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.WaitForGouPai;
        GameStateManager.Execution();
    }

    public void OnRequestPass()
    {
        SendData<TelnenexDataClass.NoData>(new TelnenexDataClass.NoData(), 302, 135);
    }

    /// <summary>
    /// The passing seat becomes the active direction with the Pass state, so Execution can react to
    /// whoever passed.
    /// </summary>
    public void OnResponseGetPassResult(object message)
    {
        TelnenexDataClass.Cancel passResult = DataParse.AnalysisData<TelnenexDataClass.Cancel>((byte[])message);
        if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
        {
            GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
        }
        GameStateManager.CurrectPlayingStation = (int)TelnenexGameConfigData.GetPlayerDirection(passResult.station);
        GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.Pass;
        GameStateManager.Execution();
    }

    /// <summary>
    /// Settlement message. GameOver is set and Execution runs in the current state first, so that
    /// state sees the game as over before StateStartRound is ended. The result is then recorded and
    /// StateEndRound is run.
    /// </summary>
    public void OnResponseGetSquare(object message)
    {
        Debug.Log("~~~~~~~~OnResponseGetSquare");
        TelnenexDataClass.GameSquare squareResult = DataParse.AnalysisData<TelnenexDataClass.GameSquare>((byte[])message);
        if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
        {
            GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
        }
        GameStateManager.GameJudge.GameOver = true;
        GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.NOState;
        GameStateManager.Execution();

        // Liang and Ding are true only when they equal 1. The result text is trimmed of '\0'
        // padding and read with the level table from GaneCinfigData.
        this.GameStateManager.StateStartRound.OnEnd();
        //流程内数据存储
        GameStateManager.GameJudge.RecordCheckOutResult(squareResult.Liang == 1 ? true : false, squareResult.Ding == 1 ? true : false, new string(squareResult.result).Trim('\0'), this.GameModel.GaneCinfigData);

        GameStateManager.StateCurrect = GameStateManager.StateEndRound;
        GameStateManager.Execution();
    }

    //-----------------------------------------------------------------------------------

    /// <summary>
    /// 数据恢复
    /// </summary>
    public void OnResponseRestoreData(object message)
    {
        // Replays the server snapshot after a reconnect in this order: seats and roles (unless
        // bGameReConnect), cancel count, JiuCard result, own hand, other hands' counts and ranks.
        // The phase-specific redraw, the active player and one Execution follow. The JiuCard and
        // LiangCard data must be recorded before the phase switch, because its branches read
        // JiuPaiData and LiangPaiDataList.
        Debug.Log("-----------OnResponseRestoreData");
        GlobalClass.IsReconnect = false;

        TelnenexDataClass.ReloadData restoreData = DataParse.AnalysisData<TelnenexDataClass.ReloadData>((byte[])message);

        GameStateManager.StateSelectRole.OnEnd();
        gameStatus = GameStatus.Gameing;

        #region 玩家信息、角色信息恢复恢复
        //断线重连

        if (!bGameReConnect)
        {
            // Seat items here separate seat and role with '|', unlike the ',' in
            // OnResponseGetRoles. For example, "0|3;2|1;" becomes "0|3" and "2|1".
            string messageResult = new string(restoreData.stationRoleID).Trim();
            messageResult = messageResult.Remove(messageResult.LastIndexOf(';'), 1);
            string[] items = messageResult.Split(new char[] { ';' });

            if (GlobalClass.CurrentRoomInfo.bMatchRoom)
            {
                if (GlobalClass.Level == 0)
                {
                    GameResource.ResourceInScenes.resTopTegs["RoomInfo"].GetComponent<UILabel>().text = "目前排名：——  输赢金币：0";
                }
                else
                {
                    GameResource.ResourceInScenes.resTopTegs["RoomInfo"].GetComponent<UILabel>().text = "目前排名：" + GlobalClass.Level
                        + "/" + GlobalClass.MatchCount + "  输赢金币：" + GlobalClass.WinMoney;
                }
            }
            else
            {
                StartCoroutine(ChangDeskInfo(GameResource.ResourceInScenes.resTopTegs["RoomInfo"], 0f));
            }
            GameResource.ResourceInScenes.resTopTegs["RoomInfo"].GetComponent<UILabel>().enabled = true;

            foreach (string item in items)
            {
                // As in OnResponseGetRoles, an item whose role part contains "-1" is skipped.
                string[] unit = item.Split(new char[] { '|' });

                //参数确定
                if (unit[1].Contains("-1")) //Seat -1没有人坐下
                {
                    continue;
                }
                int tempSeat = int.Parse(unit[0]);
                int tempRoleID = int.Parse(unit[1]);
                int tempDir = (int)TelnenexGameConfigData.GetPlayerDirection(tempSeat);

                int tempLevel = -1;
                int tempCurrectExp = -1;
                int tempExperience = 0;

                // Experience comes from the desk user at the same direction. For the local
                // direction it is taken from CurrentPlayer. A direction with no user keeps 0
                // experience.
                foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
                {
                    if (user == null) continue;

                    if (((int)user.DeskDirection) == tempDir)
                    {
                        tempExperience = user.Experience;
                    }
                }

                if (tempDir == (int)GlobalClass.CurrentPlayer.DeskDirection)
                {
                    tempExperience = GlobalClass.CurrentPlayer.Experience;
                }

                GameModel.GaneCinfigData.GetLevelAndExp(tempExperience, ref tempLevel, ref tempCurrectExp);

                //信息确认
                GameView.RolesVO.RolesVO[tempDir].RoleId = tempRoleID;
                GameView.RolesVO.RolesVO[tempDir].Level = tempLevel;
                GameView.RolesVO.RolesVO[tempDir].CurrectExp = tempCurrectExp;
                GameView.RolesVO.RolesVO[tempDir].Seat = (TelnenexRoleSeatIDEnum)tempSeat;
                GameView.RolesVO.RolesVO[tempDir].SeatDirection = (DeskDircetion)tempDir;
                GameView.RolesVO.RolesVO[tempDir].CurrectState = TelnenexRoleStateEnum.SitDown;
                GameView.RolesVO.RolesVO[tempDir].UpdateBody();
                GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].UpdateRoleInfo();

                if (!GlobalClass.CurrentPlayer.HasSelectedRole)
                {
                    GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame(tempRoleID, true);
                }

                if (tempDir == (int)GlobalClass.CurrentPlayer.DeskDirection)
                {
                    GlobalClass.CurrentPlayer.IsReady = true;
                    GlobalClass.CurrentPlayer.UserState = PlayerState.USER_PLAY_GAME;
                    GlobalClass.CurrentPlayer.HasSelectedRole = true;
                }

                foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
                {
                    if (user == null)
                    {
                        continue;
                    }
                    if (((int)user.DeskIndex) == tempSeat)
                    {
                        user.IsReady = true;
                        user.UserState = PlayerState.USER_PLAY_GAME;
                        break;
                    }
                }

                if (!GlobalClass.CurrentPlayer.HasSelectedRole)
                {
                    GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame(tempRoleID, true);
                }
            }

            GameStateManager.GameJudge.RecordLiangCardResult(restoreData.liangCardStatus);
        }
        #endregion

        GameStateManager.CountCancel = restoreData.cancelCount;
        Debug.Log("++JiuCardResult : " + restoreData.qiuCardStatus);
        GameStateManager.GameJudge.RecordJiuCardResult(restoreData.qiuCardStatus);

        Debug.Log("++++++++====333333333");
        // myCards is '\0'-padded and ends in ','. That comma is removed before the hand is built,
        // and a blank field leaves the hand untouched.
        string myCardData = new string(restoreData.myCards).Trim('\0');

        if (myCardData.Trim().Length > 0)
        {
            myCardData = myCardData.Remove(myCardData.LastIndexOf(','), 1);
            GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ConstructCardListVO(myCardData);
            showMyCard();
        }

        Debug.Log("++++++++====44444444444");
        // otherCardNum holds "seat|count;" items. For example, "1|10;3|0;" puts seat 1 in Waitting
        // with 10 cards and seat 3 in SitDown. A negative count changes only the shown number.
        string otherCardData = new string(restoreData.otherCardNum).Trim();
        otherCardData = otherCardData.Remove(otherCardData.LastIndexOf(';'), 1);
        string[] otherCardDataItems = otherCardData.Trim().Split(new char[] { ';' });

        foreach (string item in otherCardDataItems)
        {
            string[] unit = item.Trim().Split(new char[] { '|' });

            int seat = int.Parse(unit[0]);
            int tempPosition = (int)TelnenexGameConfigData.GetPlayerDirection(seat);

            int cardCount = int.Parse(unit[1]);
            GameView.RolesVO.RolesVO[tempPosition].SetLastCardCount(cardCount);
            if (cardCount > 0)
            {
                GameView.RolesVO.RolesVO[tempPosition].CurrectState = TelnenexRoleStateEnum.Waitting;
            }
            else if (cardCount == 0)
            {
                GameView.RolesVO.RolesVO[tempPosition].CurrectState = TelnenexRoleStateEnum.SitDown;
            }
        }

        GameStateManager.GameStateFromServer = restoreData.gamePhase;

        GameView.ScenesVO.ScenesRolesSelectFrame.HideFrame();

        for (int i = 0; i < 4; i++)
        {
            GameView.RolesVO.RolesVO[i].HideBubbleTipReady();
        }

        Debug.Log("++++++++====55555");
        // place lists seats in finishing order, so the i-th seat gets rank i+1. For example,
        // "2;0;" shows rank 1 at seat 2's direction and rank 2 at seat 0's.
        string rank = new string(restoreData.place).Trim('\0');
        //恢复名次显示
        if (rank.Length > 0)
        {
            rank = rank.Remove(rank.LastIndexOf(';'), 1);

            string[] rankItems = rank.Split(new char[] { ';' });
            int seat = -1;
            int position = -1;

            for (int i = 0; i < rankItems.Length; i++)
            {
                seat = int.Parse(rankItems[i]);
                position = (int)JlhsGameConfigData.GetPlayerDirection(seat);

                GameView.RolesVO.RolesVO[position].DisplayRank(i + 1);
            }
        }

        Debug.Log("restoreData.gamePhase:" + restoreData.gamePhase);

        // Phases 2 and 3 redraw both bid results before their state is chosen. Phase 3 also
        // redraws ChuHongShi, the DingPai marker and the current highest play. Any other phase
        // value leaves StateCurrect unchanged.
        switch (restoreData.gamePhase)
        {
            case 1:
                // With no JiuCard or LiangCard data, bidding restarts in StateBidCard. If cancels
                // already happened, CountCancel is carried into JiaoPaiTime. LiangCard data alone
                // restores StateLiangCard, and any JiuCard data restores StateJiuCard.
                if (GameStateManager.CountCancel == 0 && GameStateManager.GameJudge.JiuPaiData == null && GameStateManager.GameJudge.LiangPaiDataList.Count == 0)
                {
                    GameStateManager.GameJudge.IsVisable = false;
                    GameStateManager.StateCurrect = GameStateManager.StateBidCard;
                }
                else if (GameStateManager.CountCancel > 0 && GameStateManager.GameJudge.JiuPaiData == null && GameStateManager.GameJudge.LiangPaiDataList.Count == 0)
                {
                    GameStateManager.GameJudge.IsVisable = false;
                    GameStateManager.GameJudge.JiaoPaiTime = GameStateManager.CountCancel;
                    GameStateManager.StateCurrect = GameStateManager.StateBidCard;
                }
                else if (GameStateManager.GameJudge.JiuPaiData == null && GameStateManager.GameJudge.LiangPaiDataList.Count > 0)
                {
                    //亮牌恢复
                    GameStateManager.GameJudge.IsVisable = true;
                    GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.LiangPai;

                    GameStateManager.StateCurrect = GameStateManager.StateLiangCard;
                }
                else if (GameStateManager.GameJudge.JiuPaiData != null)
                {
                    //揪牌恢复
                    GameStateManager.GameJudge.IsVisable = true;
                    GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.JiuPai;

                    GameStateManager.StateCurrect = GameStateManager.StateJiuCard;
                }
                break;

            case 2:
                RestoreJiuCard();
                RestoreLiangCard();
                GameStateManager.StateCurrect = GameStateManager.StateDingCardOrSurrender;
                break;

            case 3:
                RestoreJiuCard();
                RestoreLiangCard();
                RestoreChuHongShi(restoreData.outHongShiData);
                //恢复投降否
                if (restoreData.peakCardStation > -1)
                {
                    // A peakCardStation of -1 means nobody holds the DingPai marker. Otherwise the
                    // DingPai prefab is played on that direction with both DingPai flags cleared.
                    int tempPositon = (int)TelnenexGameConfigData.GetPlayerDirection(restoreData.peakCardStation);

                    GameView.RolesVO.RolesVO[tempPositon].CanDingPai = false;
                    GameView.RolesVO.RolesVO[tempPositon].HasDingPai = false;
                    GameView.RolesVO.RolesVO[tempPositon].PlayDingPaiPrefab();
                }

                //恢复最大牌
                string maxcards = new string(restoreData.maxCards);
                // A non-empty maxCards means a play is on the table. IsNewTurn is cleared, and the
                // play is drawn, sorted, typed and shown in the container named after its
                // direction, such as "Container2".
                if (!string.IsNullOrEmpty(maxcards.Trim('\0')))
                {
                    GameStateManager.IsNewTurn = false;

                    GameStateManager.GameJudge.CurrectChuPaiData.InitChuPaiDataList(maxcards);
                    GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].DrawOutCards(GameStateManager.GameJudge.CurrectChuPaiData);
                    GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].CurrectOutCardList.Sort();
                    GameStateManager.GameJudge.RecordOutCardType(GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].CurrectOutCardList);
                    GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].ShowOutCards(GameStateManager.main.GameResource.ResourceInScenes.resTableCard["Container" + GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection.ToString()]);
                }

                GameStateManager.StateCurrect = GameStateManager.StateStartRound;
                break;
        }

        // An opStation of -1 means nobody is active. When it is the local player's turn in
        // StateStartRound, TuoGuan is switched on and WaitForChuPai is set before Execution.
        if (restoreData.opStation > -1)
        {
            //恢复标记当前轮到谁出牌，是某个座位值
            GameStateManager.CurrectPlayingStation = (int)TelnenexGameConfigData.GetPlayerDirection(restoreData.opStation);
            GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].CurrectState = TelnenexRoleStateEnum.Playing;
            //轮到玩家自己出牌
            if (GameStateManager.CurrectPlayingStation == (int)GlobalClass.CurrentPlayer.DeskDirection
                && GameStateManager.StateCurrect == GameStateManager.StateStartRound)
            {
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan = true;
                GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.WaitForChuPai;
            }
        }

        GameStateManager.Execution();

        // Any timer still running after the Execution above is stopped, and bGameReConnect is
        // reset.
        if (GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
        {
            GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
        }
        bGameReConnect = false;
    }

    /// <summary>
    /// With JiuCard data, 3 cards set up the JiuCardCannon prefab and 4 cards the JiuCardBoom
    /// prefab on the holder's direction. Any other count sets up neither before PlayJiuCardPrefab.
    /// If the local player holds the cards, they are bound in the hand and the hand is laid out
    /// again.
    /// </summary>
    private void RestoreJiuCard()
    {
        //恢复揪牌
        if (GameStateManager.GameJudge.JiuPaiData != null)
        {
            GameStateManager.GameJudge.IsVisable = true;

            if (GameStateManager.GameJudge.JiuPaiData.CardCount == 3)
            {
                GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].InitJiuCardPrefab(EnumTelnenexBidCardType.JiuCardCannon, GameStateManager.GameJudge.JiuPaiData.Cards);
            }
            else if (GameStateManager.GameJudge.JiuPaiData.CardCount == 4)
            {
                GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].InitJiuCardPrefab(EnumTelnenexBidCardType.JiuCardBoom, GameStateManager.GameJudge.JiuPaiData.Cards);
            }

            if (GameStateManager.GameJudge.JiuPaiData.SeatDirection == (int)GlobalClass.CurrentPlayer.DeskDirection)
            {
                GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].BindJiuCards(GameStateManager.GameJudge.JiuPaiData.Cards);
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToMiddle();
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToSide();
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].SortCards();
            }

            GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].PlayJiuCardPrefab();
        }
    }

    /// <summary>
    /// One LiangCard record shows DoubleRedTen, and two records show SingleRedTen each.
    /// </summary>
    private void RestoreLiangCard()
    {
        //恢复亮牌
        if (GameStateManager.GameJudge.LiangPaiDataList.Count > 0)
        {
            GameStateManager.GameJudge.IsVisable = true;

            if (GameStateManager.GameJudge.LiangPaiDataList.Count == 1)
            {
                GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].InitLiangCardPrefab(EnumTelnenexBidCardType.DoubleRedTen, GameStateManager.GameJudge.LiangPaiDataList[0].Cards);
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].PlayLiangCardPrefab();
                //揪牌

                if (GameStateManager.GameJudge.JiuPaiData != null)
                {
                    // When JiuCard data exists, DingPai is allowed only for the LiangCard holder,
                    // together with surrender, so CountDingPai is 1.
                    GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].CanDingPai = true;
                    GameStateManager.GameJudge.CountDingPai = 1;
                    GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].CanSurrender = true;
                }
                //亮牌
                else
                {
                    // Without JiuCard data, every other direction may DingPai. One holder among
                    // four directions gives CountDingPai 3.
                    int tempCountDingPai = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if ((int)GameView.RolesVO.RolesVO[i].SeatDirection == GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection)
                            continue;
                        tempCountDingPai++;
                        GameView.RolesVO.RolesVO[i].CanDingPai = true;
                    }
                    GameStateManager.GameJudge.CountDingPai = tempCountDingPai;
                }
            }
            else if (GameStateManager.GameJudge.LiangPaiDataList.Count == 2)
            {
                GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].InitLiangCardPrefab(EnumTelnenexBidCardType.SingleRedTen, GameStateManager.GameJudge.LiangPaiDataList[0].Cards);
                GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection].InitLiangCardPrefab(EnumTelnenexBidCardType.SingleRedTen, GameStateManager.GameJudge.LiangPaiDataList[1].Cards);
                GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].PlayLiangCardPrefab();
                GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection].PlayLiangCardPrefab();

                //揪牌
                if (GameStateManager.GameJudge.JiuPaiData != null)
                {
                    GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].CanDingPai = true;
                    GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection].CanDingPai = true;
                    GameStateManager.GameJudge.CountDingPai = 2;
                }
                //亮牌
                else
                {
                    //显示文字提示正在亮牌
                    GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].DisplayBubbleTipLiangCard(true, TelnenexRoleBubbleRectEnum.LiangPai);
                    int tempCountDingPai = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if ((int)GameView.RolesVO.RolesVO[i].SeatDirection == GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection ||
                            (int)GameView.RolesVO.RolesVO[i].SeatDirection == GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection)
                            continue;
                        tempCountDingPai++;
                        GameView.RolesVO.RolesVO[i].CanDingPai = true;
                    }
                    GameStateManager.GameJudge.CountDingPai = tempCountDingPai;
                }
            }
        }
    }

    /// <summary>
    /// Parses "seat|cards" items joined by ';'. An empty value returns, and three or more items
    /// show nothing.
    /// </summary>
    private void RestoreChuHongShi(char[] hongshidata)
    {
        //出来剩余的情况（2）
        string hongshi = new string(hongshidata).Trim('\0');
        Debug.Log("==========================chuHongshi:" + hongshi);

        if (string.IsNullOrEmpty(hongshi))
        {
            return;
        }
        // With one item, a card list without ',' is one card (SingleRedTen) and a list with ',' is
        // two (DoubleRedTen). Two items on the same seat show a fixed two-card DoubleRedTen, and
        // two different seats each show SingleRedTen.
        string[] hongshiData = hongshi.Split(new char[] { ';' });

        //一个人
        if (hongshiData.Length == 1)
        {
            string[] tempHongshiData = hongshiData[0].Split(new char[] { '|' });
            int position = (int)TelnenexGameConfigData.GetPlayerDirection(int.Parse(tempHongshiData[0].Trim()));
            //一张
            if (tempHongshiData[1].IndexOf(',') == -1)
            {
                GameView.RolesVO.RolesVO[position].InitLiangCardPrefab(EnumTelnenexBidCardType.SingleRedTen, tempHongshiData[1]);
                GameView.RolesVO.RolesVO[position].PlayLiangCardPrefab();
            }//两张
            else
            {
                GameView.RolesVO.RolesVO[position].InitLiangCardPrefab(EnumTelnenexBidCardType.DoubleRedTen, tempHongshiData[1]);
                GameStateManager.main.GameView.RolesVO.RolesVO[position].PlayLiangCardPrefab();
            }
        }//两个人
        else if (hongshiData.Length == 2)
        {
            string firstItem = hongshiData[0].Split(new char[] { '|' })[0];
            string secondItem = hongshiData[1].Split(new char[] { '|' })[0];
            //揪牌加亮牌的情况
            if (firstItem == secondItem)
            {
                int position = (int)TelnenexGameConfigData.GetPlayerDirection(int.Parse(firstItem));
                GameView.RolesVO.RolesVO[position].InitLiangCardPrefab(EnumTelnenexBidCardType.DoubleRedTen, "110,310");
                GameStateManager.main.GameView.RolesVO.RolesVO[position].PlayLiangCardPrefab();
            }//两个玩家亮牌的情况
            else
            {
                foreach (string item in hongshiData)
                {
                    string[] tempHongshiData = item.Split(new char[] { '|' });
                    int position = (int)TelnenexGameConfigData.GetPlayerDirection(int.Parse(tempHongshiData[0].Trim()));

                    GameView.RolesVO.RolesVO[position].InitLiangCardPrefab(EnumTelnenexBidCardType.SingleRedTen, tempHongshiData[1]);
                    GameView.RolesVO.RolesVO[position].PlayLiangCardPrefab();
                }
            }
        }
    }

    /// <summary>
    /// Sorts and lays out the local hand before attaching the card input events, so the events are
    /// bound to the final positions.
    /// </summary>
    private void showMyCard()
    {
        GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].SortCards();
        GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToMiddle();
        GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToSide();

        GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].AddCardsEvent();
    }

    /// <summary>
    /// 户有被管理员踢出房间--其他人收到的消息
    /// </summary>
    public override void KickUserResult(object message)
    {
        // A bResult of 2 starts a delayed sequence. The message is buffered,
        // IsReceiveCollapseMessage is set (which also makes UserJoinHelp put off joins), the
        // kicked direction is recorded as self or other, and the fly-in animations start after one
        // second. Any other result goes straight to the base handler.
        MessageStruct.KickPlayerResult kick = DataParse.AnalysisData<MessageStruct.KickPlayerResult>((byte[])message);
        if (kick.bResult == 2)
        {
            if (CollapseMessages == null) CollapseMessages = new List<object>();
            CollapseMessages.Add(message);

            GameStateManager.GameJudge.IsReceiveCollapseMessage = true;

            int tempStation = (int)TelnenexGameConfigData.GetPlayerDirection(kick.station2);
            if (tempStation == (int)GlobalClass.CurrentPlayer.DeskDirection)
            {
                GameStateManager.GameJudge.IsMeKicked = true;
            }
            else
            {
                GameStateManager.GameJudge.IsOthersKicked = true;
            }

            this.Invoke("PlayFlyingAllInPrefabs", 1f);
        }
        else
        {
            base.KickUserResult(message);
        }
    }

    /// <summary>
    /// Plays each buffered kick's "Show" trigger on the FlyingAllInPrefab object for its direction.
    /// For example, direction 2 uses "FlyingAllInPrefab2". Two seconds later the batch is passed
    /// on.
    /// </summary>
    private void PlayFlyingAllInPrefabs()
    {
        if (!GameStateManager.GameJudge.IsReceiveCollapseMessage || CollapseMessages == null) return;

        if (CollapseMessages.Count == 0) return;

        // Every extra kick in the same second schedules its own Invoke. This flag lets only the
        // first Invoke play the batch.
        if (GameStateManager.GameJudge.HasPlayedCollapsePrefabs) return;

        GameStateManager.GameJudge.HasPlayedCollapsePrefabs = true;

        int tempPosition = -1;
        for (int i = 0; i < CollapseMessages.Count; i++)
        {
            MessageStruct.KickPlayerResult kick = DataParse.AnalysisData<MessageStruct.KickPlayerResult>((byte[])CollapseMessages[i]);
            tempPosition = (int)TelnenexGameConfigData.GetPlayerDirection(kick.station2);
            GameObject.Find("FlyingAllInPrefab" + tempPosition.ToString()).GetComponent<Animator>().SetTrigger("Show");
        }

        this.Invoke("HideFlyingAllInPrefab", 2f);
    }

    /// <summary>
    /// Passes every buffered kick to the base handler in arrival order. It then clears the buffer
    /// and all four kick flags so later kicks and put-off joins go ahead normally.
    /// </summary>
    private void HideFlyingAllInPrefab()
    {
        for (int i = 0; i < CollapseMessages.Count; i++)
        {
            base.KickUserResult(CollapseMessages[i]);
        }

        CollapseMessages.Clear();
        CollapseMessages = null;

        GameStateManager.GameJudge.IsReceiveCollapseMessage = false;
        GameStateManager.GameJudge.HasPlayedCollapsePrefabs = false;
        GameStateManager.GameJudge.IsMeKicked = false;
        GameStateManager.GameJudge.IsOthersKicked = false;
    }

    public override void UpdateDeskData(object message)
    {
        // The base class refreshes the desk data first. Directions are recomputed afterwards so
        // they match the updated seats.
        base.UpdateDeskData(message);
        foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
        {
            if (user == null) continue;
            user.DeskDirection = TelnenexGameConfigData.GetPlayerDirection((int)user.DeskIndex);
        }
    }
    public void SendReadyGame()
    {
        SendReady();
    }
    public void SendLeave()
    {
        SendUserLeave();
    }
    /// <summary>
    /// Clears HasSelectedRole, sends the leave and quits to "HSRoom". The local bool exists only to
    /// fill ProcessQuit's ref parameter.
    /// </summary>
    public void AutoKickUser()
    {
        bool tempIsNoEnough = false;
        GlobalClass.CurrentPlayer.HasSelectedRole = false;
        SendUserLeave();
        ProcessQuit(ref tempIsNoEnough, "HSRoom", false);
    }

    public override void ReceiveChatMessage(object message)
    {
        // Private chat is dropped entirely while the user setting disables it.
        int settingAllowChatInSecret = UserPrefs.getInstance().IsAllowChatInSecret;

        if (settingAllowChatInSecret == (int)UserPrefValues.IsAllowChatInSecret.DISABLE)
        {
            return;
        }

        MessageStruct.ChatMessageResult chatData = DataParse.AnalysisData<MessageStruct.ChatMessageResult>((byte[])message);
        string name = new string(chatData.loginname).Trim('\0');
        string chatMessages = new string(chatData.msg).Trim('\0');
        string friendInfo = string.Empty;
        // The login "admin" is shown as the system admin. Otherwise the friend's nickname is shown
        // when found. When not found, the sender's login name is shown.
        if (name.Equals("admin"))
        {
            friendInfo = "系统管理员";
        }
        else
        {
            friendInfo = name;
            for (int i = 0; i < GlobalClass.MyFriendList.Count; i++)
            {
                string friendLogin = new string(GlobalClass.MyFriendList[i].loginName).Trim('\0');
                if (friendLogin.Equals(name))
                {
                    friendInfo = new string(GlobalClass.MyFriendList[i].userNick).Trim('\0');
                    break;
                }
            }
        }
        PublicTELNENEX_Chat.AddPrivateChatMessage(friendInfo, chatMessages, (int)LoginUser.Sex.MALE);
    }

    public override void RoomGeneralMsg(object message)
    {
        // Name and text come from '\0'-padded char arrays, and the name is also trimmed of
        // whitespace before it is shown.
        MessageStruct.ChatMessageResult chatData = DataParse.AnalysisData<MessageStruct.ChatMessageResult>((byte[])message);

        string sformat = new string(chatData.loginname).Trim('\0').ToString().Trim() + ":" + new string(chatData.msg).Trim('\0');
        Debug.Log("chatting    :  " + new string(chatData.loginname).Trim('\0').ToString().Trim() + "  " + new string(chatData.msg).Trim('\0'));

        PublicTELNENEX_Chat.AddPublicChatMessage(new string(chatData.loginname).Trim('\0').ToString().Trim(), new string(chatData.msg).Trim('\0'));
    }

    public override void ReceiveSystemAffiche(object message)
    {
        MessageStruct.Announcement announcement = DataParse.AnalysisData<MessageStruct.Announcement>((byte[])message);

        Announcement instance = new Announcement();

        instance.Id = announcement.id;
        // Message and url are copied up to the first '\0'. A field with no '\0' is copied whole.
        // If a field starts as null, += still works because C# treats null as empty in
        // concatenation.
        foreach (char z in announcement.message)
        {
            if (z == 0) break;
            instance.Message += z.ToString();
        }
        foreach (char z in announcement.url)
        {
            if (z == 0) break;
            instance.Url += z.ToString();
        }

        AnnouncementFrameView.AddNewAnnouncement(instance);
        PublicTELNENEX_Chat.AddSystemMessage(instance.Message);
    }

    public override void RoomSpeakerMsg(object message)
    {
        MessageStruct.ChatMessage speaker = DataParse.AnalysisData<MessageStruct.ChatMessage>((byte[])message);

        string sformat = new string(speaker.loginname).Trim('\0').ToString().Trim() + ":" + new string(speaker.msg).Trim('\0');
        PublicTELNENEX_Chat.AddLabaMessage(new string(speaker.loginname).Trim('\0').ToString().Trim(), new string(speaker.msg).Trim('\0'));
    }

    public override void BigLabaMessage(object message)
    {
        MessageStruct.ChatMessage bigSpeaker = DataParse.AnalysisData<MessageStruct.ChatMessage>((byte[])message);
        string sformat = new string(bigSpeaker.loginname).Trim('\0').ToString().Trim() + ":" + new string(bigSpeaker.msg).Trim('\0');
        PublicTELNENEX_Chat.AddLabaMessage(new string(bigSpeaker.loginname).Trim('\0').ToString().Trim(), new string(bigSpeaker.msg).Trim('\0'));
    }

    /// <summary>
    /// 丢失网络的消息处理
    /// </summary>
    protected override void LostConnectDeal()
    {
        // Resets all four role views. Every prefab, card list, tip and button is hidden or
        // cleared, and the per-round DingPai, surrender, overtime and TuoGuan state is reset.
        for (int i = 0; i < 4; i++)
        {
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HideLiangCardPrefab();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearLiangCardPrefab();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HideJiuCardPrefab();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearJiuCardPrefab();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HideDingPaiPrefab();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearOutCardList();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HideOutCard();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HideRemainCard();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearCurrectCardList();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HideCurrectCardList();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayBubbleTipChaCard(false, TelnenexRoleBubbleCircleEnum.ChaPai);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayBubbleTipLiangCard(false, TelnenexRoleBubbleRectEnum.LiangPai);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipHosting(false);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipIllegalCardRule(false);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipNoCardBig(false);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipPass(false);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipWaitForDingCard(false);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipWaitForLiangCardOrQiuCard(false);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayGameRank(false, 1);
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HideLastCardCount();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].CanDingPai = false;
            GameStateManager.main.GameView.RolesVO.RolesVO[i].CanSurrender = false;
            GameStateManager.main.GameView.RolesVO.RolesVO[i].CountOverTime = 0;
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HasDingPai = false;
            GameStateManager.main.GameView.RolesVO.RolesVO[i].HasSurrender = false;
            GameStateManager.main.GameView.RolesVO.RolesVO[i].IsTuoGuan = false;
            if (GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO != null)
            {
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonBuChu();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonBuChuGray();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonCancelTuoGuan();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonChaPai();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonChuPai();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonDingPai();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonDingPaiGray();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonFangQi();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonFangQiGray();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonGouPai();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonJiuPai();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonJiuPaiGray();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonLiangPai();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonLiangPaiGray();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonTishi();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonTouXiang();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonTouXiangGray();
            }
        }
        // JiuPaiData is dropped so a later restore does not redraw a stale JiuCard result.
        GameStateManager.GameJudge.JiuPaiData = null;
    }

    /// <summary>
    /// A Pjfb of 1 plays the JiaBei2Container animation and 2 plays the JiaBei4Container one, both
    /// with the same sound. Other values do nothing. Each animator stays forward until
    /// DestroyPingJu_Ani or DestroyPingJuX4_Ani sets the bool back.
    /// </summary>
    public void OnResponseGetPingJu(object message)
    {
        TelnenexDataClass.PingJuFanBei PingJuInfo = DataParse.AnalysisData<TelnenexDataClass.PingJuFanBei>((byte[])message);
        int fanbei = PingJuInfo.Pjfb;
        Debug.Log("服务端发来的平局翻倍" + fanbei);
        GameObject ui2go = GameObject.Find("JiaBei2Container");
        GameObject ui4go = GameObject.Find("JiaBei4Container");
        if (fanbei == 1)
        {
            ui2go.GetComponent<Animator>().SetBool("Forward", true);
            GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = Resources.Load("jiabei/Hs_jiabei_1") as AudioClip;
            GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
        }
        if (fanbei == 2)
        {
            ui4go.GetComponent<Animator>().SetBool("Forward", true);
            GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = Resources.Load("jiabei/Hs_jiabei_1") as AudioClip;
            GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
        }
    }
    public void DestroyPingJu_Ani()//销毁的2倍的消息
    {
        GameObject ui2go = GameObject.Find("JiaBei2Container");
        ui2go.GetComponent<Animator>().SetBool("Forward", false);
    }
    public void DestroyPingJuX4_Ani()//销毁的2倍的消息[闪电4倍]
    {
        GameObject ui4go = GameObject.Find("JiaBei4Container");
        ui4go.GetComponent<Animator>().SetBool("Forward", false);
    }


    public override void UserRank(object message)
    {
        // Stores rank, winnings and match count in GlobalClass, where UserJoinHelp and
        // OnResponseRestoreData also read them for the same label.
        MessageStruct.UserRank rank = DataParse.AnalysisData<MessageStruct.UserRank>((byte[])message);
        GlobalClass.Level = rank.level;
        GlobalClass.WinMoney = rank.winMoney;
        GlobalClass.MatchCount = rank.matchCount;

        GameResource.ResourceInScenes.resTopTegs["RoomInfo"].GetComponent<UILabel>().text = "目前排名：" + GlobalClass.Level
                        + "/" + GlobalClass.MatchCount + "  输赢金币：" + GlobalClass.WinMoney;
    }

    public TelnenexResourceInScenes ResourceInScenes
    {
        get { return GameResource.ResourceInScenes; }
    }

    /// <summary>
    /// Forwards to the StartRound state object, cast to TelnenexGameStateStartRound.
    /// </summary>
    public void SetTuoGuan()
    {
        ((TelnenexGameStateStartRound)GameStateManager.StateStartRound).SetTuoGuan();
    }

    public void MoveAllCardsDown()
    {
        GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveAllCardsDown();
    }

    public bool BisGamingTip()
    {
        return isGamingTip;
    }

    /// <summary>
    /// Runs in this order: force leave, dispose view, model and state manager, clear the local
    /// seat's data, then return to the hall with LostConnectType 2.
    /// </summary>
    public void ConfirmExitGame()
    {
        ForceUserLeave();
        GameView.Dispose();
        GameModel.Dispose();
        GameStateManager.Dispose();
        UserLeaveDataClear((int)GlobalClass.CurrentPlayer.DeskIndex, 4);

        LostConnectType = 2;
        BackToHall();

        ShowExitDiag = false;
    }

    void OnGUI()
    {
    }

    private void ShowSetterFrame()
    {
    }

    private void CreateSetterFrame(int windowID)
    {
    }

    /// <summary>
    /// Applied sound settings, static and so shared by every instance. GetGameSetting loads them
    /// from PlayerPrefs.
    /// </summary>
    private static bool Effectvolume = true;
    private static bool Bgvolume = true;
    private static bool Humanvolume = true;

    /// <summary>
    /// Copies the applied flags into the pending ones and draws the two checkboxes, "che_1" for on
    /// and "che_2" for off. The human sound flag has no checkbox of its own.
    /// </summary>
    public void ShowVolume()
    {
        tempEffectVolume = Effectvolume;
        tempBgvolume = Bgvolume;
        tempHumanvolume = Humanvolume;

        if (Effectvolume)
        {
            GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_effectsound").GetComponent<UISprite>().spriteName = "che_1";
            GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_effectsound").GetComponent<UIButton>().normalSprite = "che_1";
        }
        else
        {
            GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_effectsound").GetComponent<UISprite>().spriteName = "che_2";
            GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_effectsound").GetComponent<UIButton>().normalSprite = "che_2";
        }
        if (Bgvolume)
        {
            GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_bgm").GetComponent<UISprite>().spriteName = "che_1";
            GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_bgm").GetComponent<UIButton>().normalSprite = "che_1";
        }
        else
        {
            GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_bgm").GetComponent<UISprite>().spriteName = "che_2";
            GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_bgm").GetComponent<UIButton>().normalSprite = "che_2";
        }

        GameResource.ResourceInScenes.uiSettingPanel.GetComponent<UIPanel>().alpha = 1f;
    }

    /// <summary>
    /// Selector 0 toggles effect and human sound together and draws the effect checkbox from the
    /// human flag. Any other selector toggles background music.
    /// </summary>
    public void ChangeVolume(int selector)
    {
        if (selector == 0)
        {
            tempEffectVolume = !tempEffectVolume;
            tempHumanvolume = !tempHumanvolume;
            if (tempHumanvolume)
            {
                GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_effectsound").GetComponent<UISprite>().spriteName = "che_1";
                GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_effectsound").GetComponent<UIButton>().normalSprite = "che_1";
            }
            else
            {
                GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_effectsound").GetComponent<UISprite>().spriteName = "che_2";
                GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_effectsound").GetComponent<UIButton>().normalSprite = "che_2";
            }
        }
        else
        {
            tempBgvolume = !tempBgvolume;
            if (tempBgvolume)
            {
                GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_bgm").GetComponent<UISprite>().spriteName = "che_1";
                GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_bgm").GetComponent<UIButton>().normalSprite = "che_1";
            }
            else
            {
                GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_bgm").GetComponent<UISprite>().spriteName = "che_2";
                GameResource.ResourceInScenes.uiSettingPanel.transform.Find("Setting_BG/check_bgm").GetComponent<UIButton>().normalSprite = "che_2";
            }
        }
    }

    /// <summary>
    /// Writes the pending flags to the statics and PlayerPrefs, reads them back, applies the
    /// volumes and hides the panel.
    /// </summary>
    public void SaveVolume()
    {
        SaveGameSettingValue();
        GetGameSetting();
        SetGameSettingValue();
        GameResource.ResourceInScenes.uiSettingPanel.GetComponent<UIPanel>().alpha = 0f;
    }

    /// <summary>
    /// Discards the pending flags. ShowVolume refills them from the applied flags before the next
    /// edit.
    /// </summary>
    public void CancelVolume()
    {
        tempEffectVolume = false;
        tempBgvolume = false;
        tempHumanvolume = false;
        GameResource.ResourceInScenes.uiSettingPanel.GetComponent<UIPanel>().alpha = 0f;
    }

    private void ShowMusicSetterFrame()
    {
    }

    /// <summary>
    /// Builds a desktop path whose file name is the current time in yyyyMMddHHmmss form followed by
    /// .png.
    /// </summary>
    private string DesktopFile
    {
        get
        {
            string fileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
            string desktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            return desktopPath + System.IO.Path.DirectorySeparatorChar + fileName;
        }
    }

    /// <summary>
    /// PlayerPrefs keys ending 0, 1 and 2 hold the effect, background and human flags as 1 or 0.
    /// The pending flags are then reset.
    /// </summary>
    private void SaveGameSettingValue()
    {
        Effectvolume = tempEffectVolume;
        Bgvolume = tempBgvolume;
        Humanvolume = tempHumanvolume;

        PlayerPrefs.SetInt("PlayerTelnenexGameSetting0", Effectvolume ? 1 : 0);
        PlayerPrefs.SetInt("PlayerTelnenexGameSetting1", Bgvolume ? 1 : 0);
        PlayerPrefs.SetInt("PlayerTelnenexGameSetting2", Humanvolume ? 1 : 0);
        tempEffectVolume = false;
        tempBgvolume = false;
        tempHumanvolume = false;
    }

    /// <summary>
    /// When on, background music plays at 0.1, the four effect sources at 1 and the five sources
    /// HumanSound_0 to HumanSound_4 at 1. When off, each group is set to 0. For example, Bgvolume
    /// false with the rest true mutes only BackGround.
    /// </summary>
    public void SetGameSettingValue()
    {
        if (Bgvolume)
        {
            GameResource.ResourceInScenes.resSounds["BackGround"].GetComponent<AudioSource>().volume = 0.1f;
        }
        else
        {
            GameResource.ResourceInScenes.resSounds["BackGround"].GetComponent<AudioSource>().volume = 0f;
        }
        if (Effectvolume)
        {
            GameResource.ResourceInScenes.resSounds["Deal"].GetComponent<AudioSource>().volume = 1f;
            GameResource.ResourceInScenes.resSounds["ShowCard"].GetComponent<AudioSource>().volume = 1f;
            GameResource.ResourceInScenes.resSounds["Shuffling"].GetComponent<AudioSource>().volume = 1f;
            GameResource.ResourceInScenes.resSounds["OtherSound"].GetComponent<AudioSource>().volume = 1f;
        }
        else
        {
            GameResource.ResourceInScenes.resSounds["Deal"].GetComponent<AudioSource>().volume = 0f;
            GameResource.ResourceInScenes.resSounds["ShowCard"].GetComponent<AudioSource>().volume = 0f;
            GameResource.ResourceInScenes.resSounds["Shuffling"].GetComponent<AudioSource>().volume = 0f;
            GameResource.ResourceInScenes.resSounds["OtherSound"].GetComponent<AudioSource>().volume = 0f;
        }
        for (int i = 0; i < 5; i++)
        {
            if (Humanvolume)
            {
                GameResource.ResourceInScenes.resSounds[string.Format("HumanSound_{0}", i)].GetComponent<AudioSource>().volume = 1f;
            }
            else
            {
                GameResource.ResourceInScenes.resSounds[string.Format("HumanSound_{0}", i)].GetComponent<AudioSource>().volume = 0f;
            }
        }
    }

    /// <summary>
    /// 退出把窗口
    /// </summary>
    private void ExitWindow(int ID)
    {
    }

    #region 变量声明==初始化==定时器触发事件

    // 初始化
    private void Init()
    {
        //单独抽离出来
        PublicTELNENEX_Chat = new TELNENEX_Chat(this);

        // The side players start as empty objects so the UserID checks in UpdateSingleInfo never
        // meet null.
        RightPlayer = new UserInfo();
        LeftPlayer = new UserInfo();
        DmPlayer = new UserInfo();

        GameResource = new TelnenexResource();
        GameModel = new TelnenexGameModel();
        telnenexServer = new TelnenexServer(this);

        GameView = new TelnenexView(this);
        GameView.Init();

        // A fresh state manager starts in StateSelectRole, and Start's Execution runs that state
        // first.
        GameStateManager = new TelnenexGameStateManager(this);
        GameStateManager.StateCurrect = GameStateManager.StateSelectRole;

        // The rank display is created only in match rooms.
        if (GlobalClass.CurrentRoomInfo.bMatchRoom)
        {
            gameRank = new GameRank(this, ChatSkin);
        }
        TELNENEX_announcementView = new AnnouncementView();
        
        GameObject.Find("System_action").GetComponent<UITexture>().alpha = 0f;


        // Settings are loaded and applied before the background music starts, so it starts at the
        // saved volume.
        GetGameSetting();
        SetGameSettingValue();
        GameResource.ResourceInScenes.resSounds["BackGround"].GetComponent<AudioSource>().Play();

        RoomTaskInstance = new GameTask(this);
        GameInvateShow = new GameInvate(this, ChatSkin);
    }

    /// <summary>
    /// Defaults when a key is missing: effects on, background music off, human sound on.
    /// </summary>
    private void GetGameSetting()
    {
        Effectvolume = (1 == PlayerPrefs.GetInt("PlayerTelnenexGameSetting0", 1)) ? true : false;
        Bgvolume = (1 == PlayerPrefs.GetInt("PlayerTelnenexGameSetting1", 0)) ? true : false;
        Humanvolume = (1 == PlayerPrefs.GetInt("PlayerTelnenexGameSetting2", 1)) ? true : false;
    }
    /*
     * 定时器触发的方法未多线程
     * 在使用上正确方式考虑变量的共享性
     * 防止出现乱象
     */
    public void TimerInvoke(float time)
    {
        // Unity's Invoke runs Delay on the main thread after the given seconds. Each call
        // schedules another run, and the handlers are kept afterwards.
        Debug.Log("TimerInvoke");
        this.Invoke("Delay", time);
    }

    private void Delay()
    {
        // Fires the handlers without clearing them, so a later TimerInvoke fires the same handlers
        // again.
        if (OnTimerInvokeEvent != null)
        {
            OnTimerInvokeEvent(gameObject);
        }
    }

    public void RemoveOnTimerInvokeEvent()
    {
        // Drops every handler, so a pending Delay finds none and does nothing.
        OnTimerInvokeEvent = null;
    }

    public bool HasOnTimerInvokeEvent()
    {
        bool ret = false;
        if (OnTimerInvokeEvent != null)
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Fires the handlers at once and then clears them. A Delay still pending afterwards does
    /// nothing.
    /// </summary>
    public void EnforceOnTimerInvokeEvent()
    {
        if (OnTimerInvokeEvent != null)
        {
            OnTimerInvokeEvent(gameObject);
            OnTimerInvokeEvent = null;
        }
    }
    #endregion
}
