/*
 * Runs the room lobby that sits between the hall and a game table: it checks the connection, asks
 * for desk data once, draws the desks four to a row, and sends a JoinDesk request when the player
 * picks a seat or accepts an invite. FixedUpdate drains the SmartClient and SmartFox event queues.
 * The handler methods below take each payload as an object holding a byte array, parse it with
 * DataParse and update the shared lists in GlobalClass (RoomDeskList, RoomUsersList, RoomList,
 * CurrentRoomInfo). A room switch logs out, clears those lists and sets BChangeRoomIng, so that
 * OnConnectionLost reconnects to the new room's server; RoomLoginResult then loads the scene for
 * the room's GameID. Sharing goes through the ShareSDK component, whose result callbacks are wired
 * in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MessageStruct;
using SmartFoxClientAPI;
using System;
using System.Linq;
using cn.sharesdk.unity3d;

/// <summary>
/// Base MonoBehaviour for the room scenes. Awake, OnGUI, ShowDesktopsList, RoomDeskInfo,
/// UserLeaveRoom and VIPCreat are virtual, so a subclass can replace or extend them while keeping
/// the shared connection and room-switch logic here.
/// </summary>
public class RoomParent : CommonParent
{
					
	/// <summary>
	/// Scroll offset of the desk grid. ShowDesktopsList passes it to GUI.BeginScrollView every
	/// frame and stores the returned value, so the position survives between frames.
	/// </summary>
	public  Vector2 deskScrollPosition = Vector2.zero;   //桌子滚动列表
	public	Vector2 playerScrolPosition = Vector2.zero;  //玩家栏滚动列表
    /// <summary>
    /// Only read in ShowDesktopsList, where a count of exactly one hides the desk grid; no method
    /// in this class adds to it.
    /// </summary>
    protected  Hashtable AllRoomList = new Hashtable();
  
    protected bool IsLoadingRes;
	
	/// <summary>
	/// When true, OnConnectionLost returns at once and shows no dialog; no method in this class
	/// sets it.
	/// </summary>
	protected  bool shuttingDown;
	public string RoomName = string.Empty;
    protected string[] RoomsName;
	
	/// <summary>
	/// Set by Awake only after the connection check passes. It gates FixedUpdate's event pumping
	/// and OnGUI, and it is cleared before the client is torn down so no further events or drawing
	/// run.
	/// </summary>
	protected  bool started;
    protected GUISkin GameSkin;
	protected Texture bg;
    protected Texture PlayerHead;
	/// <summary>
	/// 1-based number of the desk being drawn in the current loop pass. Because it is a field, any
	/// callback that runs later sees whatever desk was drawn last, which is why the blacklist path
	/// copies the id into a local first.
	/// </summary>
	protected  int DeskNum;

    //公告信息    
	protected string msg;

    protected Texture Hall_BG;
    protected Texture Room_BK; 
	protected  RoomChatWindow ChatWindow;

	/// <summary>
	/// Update uses this as frames per second for the loading animation: index = (Time.time * 12)
	/// mod 8. At Time.time = 1.0 that is 12 mod 8 = 4, so ConnectSeverLoading draws "loading_04".
	/// </summary>
	int Persecond = 12 ;	//动态图变化速度  1秒12帧，该参数用于控制时间；

	/// <summary>
	/// While true, ConnectSeverLoading covers the screen with the loading animation. Awake clears
	/// it when desk data was already requested earlier, and RoomDeskInfo clears it once a desk list
	/// arrives.
	/// </summary>
	public bool flg  = true;
	public bool flag = true;

	private ToolBar toolBar;
	protected HallRightNavUI hrnav = new HallRightNavUI();
    private AnnouncementView announcementView;
	
	private HallShop hallshop;

    /// <summary>
    /// 测试是否已经加入桌子
    /// </summary> 
    public bool IsJoinDeskIng = false;

	private Hall Main;
	
	//活动
	public Activitys Activity;

    /// <summary>
    /// Share button, found by name in Awake; its click handler is fenxiang_Event.
    /// </summary>
    private GameObject fenxiang;  
	/// <summary>
	/// 换房间操作中
	/// </summary>
	bool BChangeRoomIng = false;
	
	/// <summary>
	/// Set by MatchBeginNotice when a match starts while the player sits in an ordinary room; both
	/// buttons of MatchWindow clear it.
	/// </summary>
	bool BMatchTipRoom = false;
	Rect MatchTipWindow = new Rect(340f,289.5f,457,318);

	/// <summary>
	/// Room the match switch will move to. MatchWindow fills it from RoomList for the same game,
	/// and GameRoomList fills it from a freshly parsed room list for another game.
	/// </summary>
	RoomInfo MatchRoom;
	/// <summary>
	/// Latest match-start notice. MatchWindow reads its gameid and GameRoomList reads its roomid,
	/// so both rely on MatchBeginNotice having stored it first.
	/// </summary>
	MessageStruct.MatchBeginNotcie nb ;

    protected bool BVipRoomWindow = false; 

    private string httpURL =  "http://i.game.example/app/andreg.aspx";
    /// <summary>
    /// Posted to by fenxiang_post; the reply text becomes the share title.
    /// </summary>
    private string httpURLfenxiang= "http://app.game.example/HsAndIndex.aspx";
    private string httpImgURLfenxiang= "http://app.game.example/HsAndImg.aspx "; 

   
	/// <summary>
	/// 创建VIP房间窗口
	/// </summary>
    protected Rect VipCreatRoomWindow = new Rect(340f, 289.5f, 312f, 205);
   
   /// <summary>
   /// 底注翻倍选择
   /// </summary>
    protected  bool toggleDizhu = true;


	/// <summary>
	/// 房间密码
	/// </summary>
	protected string PassWorld = string.Empty;
    /// <summary>
    /// Text typed into the desk password window; PassWordWindow keeps it to digits only and clears
    /// it on confirm, cancel or close.
    /// </summary>
    private string pwtip = string.Empty;
     
	/// <summary>
	/// 进入房间密码窗口
	/// </summary>
     protected bool BPaswindow=false;
    /// <summary>
    /// Screen rectangle of the desk password window whose contents PassWordWindow draws.
    /// </summary>
    private Rect PWWindow = new Rect(340f, 289.5f, 312f, 165);
    

	/// <summary>
	/// 限制金额房间
	/// </summary>
    protected bool BMoneyLimi = false;

	/// <summary>
	/// 限制金额
	/// </summary>
    protected int Moenylimit = 1;

	/// <summary>
	/// 选择限制金额窗口
	/// </summary>
	Rect SelectlimiRect = new Rect(380,320,80,100);
	
	/// <summary>
	/// 显示限制金额选项条目滚动位置
	/// </summary>
	Vector2 SelectLimiScrollPostion = new Vector2(0, 0);
    /// <summary>
    /// Caption of the limit dropdown. ShowLimi rewrites it from Moenylimit every time it draws.
    /// </summary>
    protected string tex = "请选择";
	/// <summary>
	/// Pending join request kept between frames. The password window and ASS_RESPONSE_DESK_PWD fill
	/// in its password and send it later, after the desk click that built it is over.
	/// </summary>
	MessageStruct.JoinDesk joindesk;

	
 	/// <summary>
 	/// Startup order matters. Share callbacks and UI objects are wired first, then the connection
 	/// is checked, and only a live connection reaches the data requests and sets started, so a dead
 	/// connection leaves FixedUpdate and OnGUI inert.
 	/// </summary>
 	public virtual void Awake()
	{
		Debug.Log("========active===11111111111==");
        Application.runInBackground = true;

		Application.targetFrameRate = 60;
        GlobalClass.HeartReceiveCount = 0;

		Debug.Log("========active===2222222222222222==");

         // The ShareSDK component must sit on this same GameObject. Its share and user-info
         // results are routed to the two handlers at the end of the class.
         ssdk = gameObject.GetComponent<ShareSDK>();
         ssdk.shareHandler = OnShareResultHandler;
         ssdk.showUserHandler = OnGetUserInfoResultHandler;

         Debug.Log("========active===33333333==");
         fenxiang = GameObject.Find("fenxiang");

         // The Tip2 popup and its label and confirm button are found by name; OnShareResultHandler
         // reuses them to report a failed share.
         Tip2 = UnityEngine.GameObject.Find("Tip2");
         Tip2_content = UnityEngine.GameObject.Find("Tip2_content");
         Tip2_confirm = UnityEngine.GameObject.Find("Tip2_confirm");
         jinbiLabel = UnityEngine.GameObject.Find("jinbiLabel");

         UIEventListener.Get(fenxiang).onClick = fenxiang_Event;

        Debug.Log("========active===444444444444==");

         // The share-failure popup starts hidden and is only shown by OnShareResultHandler.
         NGUITools.SetActive(Tip2, false);
         Debug.Log("========active====="+Tip2.active);

		// Without a live SmartClient connection the method disconnects and returns before started
		// is set, so the room never pumps events or draws.
		if (!SmartClient.IsConnected())
		{
            Common.Log("进入房间丢失连接。。。。。。。。。。");
		    Common.DisConnectServer();
			return;
		}
		// Desk data is requested only once per session, guarded by GlobalClass.IsRequestDeskData.
		// On a later entry the data is expected to be present already, so the loading overlay is
		// switched off instead.
		if (!GlobalClass.IsRequestDeskData)
		{
			Common.Log("请求桌子数据");
            this.SendData(300, 47);
            this.SendData(300,31);
			GlobalClass.IsRequestDeskData = true;
		}else
		{
			this.flg = false;
		}
		// Marks the hall as being in desk-selection state; ShowDesktopsList draws nothing in any
		// other state.
		GlobalClass.CurrentHallState = CurrentState.DeskSelect;
	
		// Public room messages from the SmartFoxClientAPI event go straight to the chat window
		// through OnPublicMessage.
		SmartFoxClientAPI.SFSEvent.onPublicMessage = OnPublicMessage;
		started = true;
		ChatWindow = new RoomChatWindow(this);
		
		AddSystemMessage(msg);

        if (GlobalClass.IsLeaveDesktop)
        {
            GlobalClass.IsLeaveDesktop = false;
        }

        // A desk number of -1 marks the local player as not seated anywhere.
        GlobalClass.CurrentPlayer.DeskNumber = -1;
		
		// The room label is built from the rooms with the same Coin value: the position of the
		// current room in that filtered list, plus one, is zero-padded when the position has one
		// digit. For example, coin 100 at position 2 gives "100金币场-03", and position 10 gives
		// "100金币场-11". Any exception is swallowed, and RoomName keeps its previous value.
		if(GlobalClass.CurrentRoomInfo != null){
			try{
				List<RoomInfo> SelectedCoinRoomList =  GlobalClass.RoomList.FindAll(item => item.Coin == GlobalClass.CurrentRoomInfo.Coin);
                int index = SelectedCoinRoomList.IndexOf(GlobalClass.CurrentRoomInfo);
				
				if(index.ToString().Length == 1){
					RoomName = GlobalClass.CurrentRoomInfo.Coin + "金币场-0" +(index+1);
				}else{
					RoomName = GlobalClass.CurrentRoomInfo.Coin + "金币场-" +(index+1);
				}
			
			}catch{}
			
		}
		
		// A pending match room becomes the current room. Logging out, disconnecting and clearing
		// the user, desk and other-user lists, with BChangeRoomIng set, makes OnConnectionLost
		// connect to the new room's IP and port when it runs, instead of reporting a lost network.
		if(GlobalClass.JoinMatchRoom != null){
			GlobalClass.CurrentRoomInfo = GlobalClass.JoinMatchRoom;
			GlobalClass.JoinMatchRoom = null;
			SmartClient.Logout();
            SmartClient.Disconnect();
			GlobalClass.RoomUsersList.Clear();
			GlobalClass.RoomDeskList.Clear();
			GlobalClass.OtherUsersInRoom.Clear();
			BChangeRoomIng = true;
			
			LostConnectType = 1;
			GlobalClass.IsStartHeartSend = true;
			
			try{
				List<RoomInfo> SelectedCoinRoomList =  GlobalClass.RoomList.FindAll(item => item.Coin == GlobalClass.CurrentRoomInfo.Coin);
                int index = SelectedCoinRoomList.IndexOf(GlobalClass.CurrentRoomInfo);
				if(index.ToString().Length == 1){
					RoomName = GlobalClass.CurrentRoomInfo.Coin + "金币场-0" +(index+1);
				}else{
					RoomName = GlobalClass.CurrentRoomInfo.Coin + "金币场-" +(index+1);
				}
			
			}catch{} 
		}
		


	}
	
	
	/// <summary>
	/// Updates the time.
	/// </summary>
	void Update()
	{
		// TheTime flips between 0 and 1 every 0.33 seconds, giving a blink phase. For example,
		// Time.time 0.5 gives 1 and 0.7 gives 0.
		this.TheTime = (int)(Time.time / 0.33f) %2;

		// Frame index 0 to 7 for the loading animation, advanced Persecond frames per second.
		index = (int)((Time.time * Persecond) % 8f);

	}
	/// <summary>
	/// 重写退出程序方法
	/// </summary>
	public override void OnApplicationQuit()
	{
		// In the editor both connections are closed on quit.
		if (Application.isEditor)
		{
			SmartFox.DisConnectServer();
            SmartClient.Disconnect();
		}

		// Once the lobby is running and still connected the quit is cancelled and replaced by going
		// back to the hall, unless a join request is pending.
		if (started && SmartFox.IsConnected)
		{
			// Cancelling the quit keeps the app running. It is then sent back to the hall unless a
			// desk join is pending, in which case it simply stays.
			Application.CancelQuit();
           
            if (!IsJoinDeskIng)
            {
                LostConnectType = 2;
                BackToHall();
            }
		}
	}
	
	#region 网络操作
    /// <summary>
    /// A successful connection goes to the base class to log in. A failure re-enables the room
    /// controls by clearing IsConnectIngAnotherServer, queues a dialog whose OK returns to the
    /// hall, and then shows the popup panel.
    /// </summary>
    public override void OnConnection(bool success, string error)
    {
        if (success==true)
        {
            base.OnConnection(success, error);//登陆服务器
        }
        else
        {
            IsConnectIngAnotherServer = false;
            MessageBufferStruct tmp = new MessageBufferStruct();
            tmp.MsgType = MsgDialogType.Infomation;
            tmp.Msg = "连接服务器失败.........";
            Debug.LogError("连接服务器失败333");
            tmp.MsgOKCallback = delegate
            {
                LostConnectType = 2;
                BackToHall();
            };
            GlobalClass.MsgBox.AddToBuffer(tmp);

            UnityEngine.GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    /// <summary>
    /// 关闭远程服务
    /// </summary>
    public void CloseConnectionLostMsg(int msgIndex)
    {
		if(msgIndex == 1){
			
			LostConnectType = 2;
			BackToHall();
			
		}else if(msgIndex == 2){
			
			 started = false;
            LostConnectType = 2;
            if (SmartFox.IsConnected == true)
            {
                SmartFox.DisConnectServer();
            }
            if (SmartClient.IsConnected() == true)
            {
                SmartClient.Disconnect();
            }
            Common.CloseClient();

		}
       

    }

    //游戏内部消息解析分发入口
    public override void FixedUpdate()
    {
		
        // Both queues are drained on the main thread each physics step, but only once Awake has
        // found a live connection, so handlers never run against a room that failed to start.
        if (!started)
            return;
        SmartClient.ProcessEventQueue();
        SmartFox.ProcessEventQueue();

    }

    /// <summary>
    /// Returns silently if another login took over the account or shuttingDown is set. Otherwise
    /// the outcome depends on the room-switch flag: a real loss shows a dialog, a switch
    /// reconnects.
    /// </summary>
    public override void OnConnectionLost()
    {
        if (this.bAnotherLogin==true)
            return;

        if (this.shuttingDown == true)
            return;
	SmartFox smartfox=new SmartFox();

        // A dead SmartClient without a room switch is a real loss: the log is saved and a dialog
        // offers to close the client. During a switch the lost connection is expected, so the
        // room's own server is dialled instead. When SmartClient is still connected and no switch
        // is running, nothing happens.
        if (!SmartClient.IsConnected()&&!BChangeRoomIng)//非登陆服务器换房间丢失连接
        {
		    savelog();
            MessageBufferStruct tmp = new MessageBufferStruct();
            tmp.MsgType = MsgDialogType.Infomation;
            tmp.Msg = "您的网络不稳定，请尝试重新登陆......";
            Debug.Log("OnConnectionLost---");
            tmp.style="fwf_InfoBG";
            tmp.ZheZhao=2;

            // Confirming tears down in the same order as CloseConnectionLostMsg(2): it stops the
            // room, closes whichever connections are still open, then closes the client.
            tmp.MsgOKCallback = delegate
            {
                started=false;
				LostConnectType = 2;
				if(SmartFox.IsConnected==true)
				{
					SmartFox.DisConnectServer();
				}
				if(SmartClient.IsConnected()==true)
				{
					SmartClient.Disconnect();
				}
				Common.CloseClient();
			   
            };
            GlobalClass.MsgBox.AddToBuffer(tmp);
            UnityEngine.GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }else if(BChangeRoomIng)      //***换房间
        {
            ConnectServer(GlobalClass.CurrentRoomInfo.ServiceIP, GlobalClass.CurrentRoomInfo.ServicePort);
        }
    }
    #endregion 

    #region 绘制方法
		

    /// <summary>
    /// 重写绘制方法
    /// </summary>
    public virtual void OnGUI()
    {
        // Besides the started gate, the base drawing only reacts to a kick notice. BackHallTipe
        // resets KickUserTip to 0, so each notice produces one dialog.
        if (!started)
            return;


        if (GlobalClass.KickUserTip>0)
        {
            BackHallTipe();
        }
    }
	
	/// <summary>
	/// 显示商城按钮
	/// </summary>
	void ShowShop()
	{
        // The shop button works only when no server switch or desk join is in progress; otherwise
        // an inert label with the same style is drawn.
        if (!IsConnectIngAnotherServer && !IsJoinDeskIng)
		{
			if(GUI.Button(new Rect(305, 50, 67, 62), string.Empty, @"Shop"))
			{
				GoToShop((int)GlobalClass.EGameMenuID.Game_Menu_Table_Shop);
				BackToHall();		
			}
		}else
		{
			GUI.Label(new Rect(305, 50, 67, 62),string.Empty,"Shop");
		}		
	}
	
	/// <summary>
	/// Sends three requests on the SmartFox channel, opens the shop through HallShop, and records
	/// which room scene to return to from the room's GameID. A GameID outside the switch leaves
	/// ShopBackSence as it was.
	/// </summary>
	public void GoToShop(int shopType)
	{
		SmartFox smartfox=new SmartFox();
		SmartFox.SendData(200,501);
		SmartFox.SendData(200,503);
		SmartFox.SendData(200,505);
		hallshop = new HallShop(this,null);
		
		LostConnectType = 2 ;
		hallshop.GoToShop(shopType);
		// Maps the current room's GameID to the room scene the shop should return to after
		// shopping.
		switch ((int)GlobalClass.CurrentRoomInfo.GameID)
                    {
                        case 20038400:
                            GlobalClass.ShopBackSence = "YbmjRoom";
                            break;
                        case 10000300:
                            GlobalClass.ShopBackSence = "DdzRoom";
                            break;
                        case 20000400:
                            GlobalClass.ShopBackSence = "DzmjRoom";
                            break;
                        case 10101010:
                            GlobalClass.ShopBackSence = "HSRoom";
                            break;
                        case 20037400:
                            GlobalClass.ShopBackSence = "JlmjRoom";
                            break;
                        case 10101011:
                            GlobalClass.ShopBackSence = "JiLinHongShiRoom";
                            break;
                        case 30000003:
                            GlobalClass.ShopBackSence = "GBzRoom";
                            break;
                    }

	}

    /// <summary>
    /// Draws the desk grid in a scroll view. It stops early for match rooms, outside desk
    /// selection, without a current room, or when AllRoomList holds exactly one entry. It also
    /// builds the JoinDesk request when a free seat is clicked.
    /// </summary>
    protected virtual void ShowDesktopsList()
    {

		if(GlobalClass.CurrentRoomInfo != null && GlobalClass.CurrentRoomInfo.bMatchRoom){
			return;
		}
		
        if (GlobalClass.CurrentHallState != CurrentState.DeskSelect || GlobalClass.CurrentRoomInfo==null)  //***大厅状态，房间为空不显示***
            return;
		if(AllRoomList.Count == 1)
			return ;
		
        int DeskCount=GlobalClass.RoomDeskList.Count;          //***获取桌子数量；
		
        int lineCount = 4;                 //***每行放置多少个；
		
        // Row count is the ceiling of desks over four. For example, 10 desks give 2 + 1 = 3 rows
        // and 8 desks give exactly 2.
        int rowCount = DeskCount / lineCount + (DeskCount % 4 == 0 ? 0 : 1);   //***一共多少行，非零即1；
		
		Common.ScrollBackGround(new Rect(681, 267, 23, 468), AssetsLoader.CoomonRes.images["table_scroll"] as Texture2D);
		// The scrollable content is 200 * (rowCount + 1) pixels tall while rows are drawn 188
		// apart, so there is always spare space below the last row.
		deskScrollPosition = GUI.BeginScrollView(new Rect(16, 267, 685, 468), deskScrollPosition, new Rect(0, 8, 667,200*(rowCount+1)));//***视图截取范围（x,y,显示宽度，显示高度），滚动范围，
		
		int font = 13;         //***昵称长度
		for (int r = 0; r < rowCount; r++)
		{
			for (int l = 0; l < lineCount; l++)
			{
				// Desk numbers are 1-based and desk ids 0-based. For example, r = 1, l = 2 gives
				// desk 7, whose id is 6. The break ends a partial last row once the number passes
				// DeskCount.
				DeskNum = r * 4 + 1 + l;        //***桌子编号
				if (DeskNum >= DeskCount+1)
				{
					break;    
				}
				// Players at this desk are taken from the room user list by DeskNumber, which
				// RoomDeskInfo set to the 0-based desk id.
				List<UserInfo> tempUsers = GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == (DeskNum - 1));    //***字段：DeskNumber 
				//桌面是否有vip用户
				bool isVip = false;
				foreach (UserInfo info in tempUsers)
				{
					// Only an IsVIP value of exactly 3 switches the desk to the gold styles, while
					// the nickname colour below reacts to any IsVIP above 0.
					if ((int)info.IsVIP == 3)
					{
						isVip = true;
						break;
					}
				}
				
				ClientDeskInfo desk = GlobalClass.RoomDeskList.Find(item => item.DeskID == (DeskNum - 1)); //DeskID 
				//成员数小于4的状态，空桌，等待，等待黄钻
				if (tempUsers.Count < 4) 
				{
					if (tempUsers.Count == 0)
					{
						GUI.Label(new Rect(8 + l * 164, 13 + r * 188, 159, 184), string.Empty, GameSkin.GetStyle("emptyDesk"));
					}else if (!isVip )
					{
						GUI.Label(new Rect(8 + l * 164, 13 + r * 188, 159, 184), string.Empty, GameSkin.GetStyle("waiting"));
					}else
					{
						GUI.Label(new Rect(8 + l * 164, 13 + r * 188, 159, 184), string.Empty, @"waiting_huang");
					}
					
					// The sit button is live only when no server switch, desk join or match room
					// is active; otherwise a grey placeholder is drawn in its place.
					if (!IsConnectIngAnotherServer && !IsJoinDeskIng && !GlobalClass.CurrentRoomInfo.bMatchRoom)
                    {
						
						//点坐这里
						if (GUI.Button(new Rect(63 + l * 165, 108 + r * 188, 50, 25), string.Empty, "cone_btn4"))
						{

							// Scans the four seats and stops at the first occupant who is on the
							// player's blacklist; that nickname then triggers a confirmation
							// dialog instead of an immediate join.
							string harblackUser = string.Empty;
							// The desk id is copied into a local now because the dialog callback
							// runs on a later frame, when the DeskNum field refers to a different
							// desk.
							byte backdeskID = (byte)(DeskNum - 1);
							for (int i = 0; i < 4; i++)
							{
								if (desk.UserList[i] != null)
								{
									if ( GlobalClass.MyBlackList.Exists(item => item.userId == desk.UserList[i].UserID))
									{
										harblackUser = desk.UserList[i].NickName;
										break;
									}
								}
							}
							if (!harblackUser.Equals(string.Empty))
							{
								MessageBufferStruct tmp = new MessageBufferStruct();
								tmp.MsgType = MsgDialogType.Question;
								tmp.Msg = harblackUser+"是您的黑名单用户，您是否要坐在此桌？";
								tmp.ZheZhao=103;
								tmp.MsgEscCallBack = delegate
								{
									return ;
								} ;
								// Runs when the blacklist question is confirmed. It does nothing
								// while the speaker window is open, then picks the first seat 0 to
								// 3 that is empty or whose occupant is no longer among this desk's
								// listed users. For example, seat 0 held by a listed player and
								// seat 1 empty gives seat 1.
								tmp.MsgOKCallback = delegate
								{
									//喇叭开着  就退出喇叭回复消息再聊
									if (this.ChatWindow.ShowLabaWindow)
									{
										return;
									}
									
										int posit = -1;
										if (desk.UserList[0] == null || !tempUsers.Contains(desk.UserList[0]))
										{
											posit = 0;
										}
										else if (desk.UserList[1] == null || !tempUsers.Contains(desk.UserList[1]))
										{
											posit = 1;
										}
										else if (desk.UserList[2] == null || !tempUsers.Contains(desk.UserList[2]))
										{
											posit = 2;
										}                                       
										else if (desk.UserList[3] == null || !tempUsers.Contains(desk.UserList[3]))
										{
											posit = 3;
										}
										// The request goes into the joindesk field, not a local,
										// so a desk with a VIP password can open PassWordWindow,
										// which adds the typed password and sends this same
										// request.
										joindesk = new MessageStruct.JoinDesk();
										joindesk.deskId = backdeskID;
										joindesk.lookMode = 0;
										joindesk.station = (byte)posit;
										joindesk.quickJoin = 0;
										joindesk.password= "torsarix";
										joindesk.moenylimi = 1;
										// On a VIP desk with deskPwd 1 the password window opens;
										// any other desk is joined at once with the fixed password
										// literal.
										if (desk.guiBin && desk.deskPwd == 1)
										{
											BPaswindow = true;
										}
										else
										{
											Joindesk(joindesk);
										}
									
									return;
								};
								GlobalClass.MsgBox.AddToBuffer(tmp);
								UnityEngine.GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
							}else
							{
								//喇叭开着  就退出喇叭回复消息再聊
							if (this.ChatWindow.ShowLabaWindow)
							{
								Debug.Log("------------------");
								return;
							}
							
								int posit = -1;
								if (desk.UserList[0] == null || !tempUsers.Contains(desk.UserList[0]))
								{
									posit = 0;
								}
								else if (desk.UserList[1] == null || !tempUsers.Contains(desk.UserList[1]))
								{
									posit = 1;
								}
								else if (desk.UserList[2] == null || !tempUsers.Contains(desk.UserList[2]))
								{
									posit = 2;
								}                                       
								else if (desk.UserList[3] == null || !tempUsers.Contains(desk.UserList[3]))
								{
									posit = 3;
								}
							
								// Same seat choice and request as the dialog path, run at once
								// when no blacklisted player sits at the desk.
								joindesk = new MessageStruct.JoinDesk();
								joindesk.deskId = (byte)(DeskNum - 1);
								Debug.Log("=========="+"joindesk.deskId="+joindesk.deskId);
								joindesk.lookMode = 0;
								joindesk.station = (byte)posit;
								joindesk.quickJoin = 0;
																joindesk.password= "torsarix";
								joindesk.moenylimi = 1;
								// On a VIP desk with any non-zero deskPwd, the password is asked
								// for first; otherwise the join is sent at once.
								if (desk.guiBin &&  desk.deskPwd !=0)
								{
									BPaswindow = true;
								}
								else
								{
									Joindesk(joindesk);
								}
							}
						}
                    }else
                    {
                        GUI.Label(new Rect(63 + l * 165, 108 + r * 188, 50, 25), string.Empty, @"cone_btngry");                       
                    }
				}
				else
				{
					// A full desk shows a waiting or playing background, gold when a VIP sits
					// there, with deskStatus 1 meaning playing; the sit button is always greyed.
					string textr = "waiting";
					if (isVip)
					{
						textr = "waiting_huang";
					}
					
					if (desk.deskStatus == 1)
					{
						if (isVip)
						{
							textr = "playing_huang";
						}else
						{
							textr = "playing";
						}
					}
					if (isVip)
					{
						GUI.Label(new Rect(8 + l * 164, 13 + r * 188, 159, 184), string.Empty,  textr);
					}else
					{
						GUI.Label(new Rect(8 + l * 164, 13 + r * 188, 159, 184), string.Empty, GameSkin.GetStyle(textr));
					}
				
					GUI.Label(new Rect(63 + l * 165, 108 + r * 188, 50, 25), string.Empty,"cone_btngry");
					
				}
			
				//昵称显示和GUI风格控制
				foreach (UserInfo ui in tempUsers)
                {
					// When the desk is playing, the per-seat ready markers are hidden.
					bool tempflag = GlobalClass.RoomDeskList.Find(item => item.DeskID == ui.DeskNumber ).deskStatus == 1; //桌子状态
                    // DeskIndex places each player at one of four corners of the desk image: 0 top
                    // left, 1 top right, 2 bottom right, 3 bottom left. Clicking an avatar opens
                    // the player's details except in match rooms, where nicknames are also
                    // replaced by 玩家A to 玩家D, and VIP players are labelled in red.
                    switch ((int)ui.DeskIndex)
                    {
                        case 0:
                            if (ui.Sex)
                            {
                                if (GUI.Button(new Rect(25 + l * 165, 75 + r * 188, 34, 34), string.Empty, @"table_boy"))
                                {
									if(GlobalClass.CurrentRoomInfo.bMatchRoom){
										return;
									}
                                    hrnav.GetDetialInfo(ui.NickName);
                                }
                            }else if (GUI.Button(new Rect(25 + l * 165, 75 + r * 188, 34, 34), string.Empty, @"table_girl"))
                            {
								if(GlobalClass.CurrentRoomInfo.bMatchRoom){
									return;
								}
                                hrnav.GetDetialInfo(ui.NickName);
                            }
							if(!GlobalClass.CurrentRoomInfo.bMatchRoom){
								if (ui.IsVIP > 0)
								{
									GUI.Label(new Rect(17 + l * 164, 49 + r * 188, 55, 40), ui.NickName + string.Empty, SetGUIStyle.SetFontStyle(font, Color.red));
								}else
								{
									GUI.Label(new Rect(17 + l * 164, 49 + r * 188, 55, 40), ui.NickName + string.Empty, SetGUIStyle.SetFontStyle(font, new Color(129.0f / 255, 139.0f / 255, 212.0f / 255)));
								}
							}else{
								if (ui.IsVIP > 0)
								{
									GUI.Label(new Rect(17 + l * 164, 49 + r * 188, 55, 40), "玩家A", SetGUIStyle.SetFontStyle(font, Color.red));
								}else
								{
									GUI.Label(new Rect(17 + l * 164, 49 + r * 188, 55, 40), "玩家A", SetGUIStyle.SetFontStyle(font, new Color(129.0f / 255, 139.0f / 255, 212.0f / 255)));
								}
							}
                            if (ui.IsReady && !tempflag)
                            {
                                GUI.Label(new Rect(58 + l * 165, 84 + r * 188, 13, 14), string.Empty, "ready_indesktop");
                            }
                            break;
                        case 1:
                            if (ui.Sex)
                            {
                                if (GUI.Button(new Rect(116 + l * 165, 75 + r * 188, 34, 34), string.Empty, @"table_boy"))
                                {
									if(GlobalClass.CurrentRoomInfo.bMatchRoom){
										return;
									}
                                    hrnav.GetDetialInfo(ui.NickName);
                                }
                            }else if (GUI.Button(new Rect(116 + l * 165, 75 + r * 188, 34, 34), string.Empty, @"table_girl"))
                            {
								if(GlobalClass.CurrentRoomInfo.bMatchRoom){
									return;
								}
                                hrnav.GetDetialInfo(ui.NickName); 
                            }
							if(!GlobalClass.CurrentRoomInfo.bMatchRoom){
								if (ui.IsVIP > 0)
								{
									GUI.Label(new Rect(90 + l * 164, 49 + r * 188, 55, 40), ui.NickName + string.Empty, SetGUIStyle.SetFontStyle(font, Color.red));
								}else
								{
									GUI.Label(new Rect(90 + l * 164, 49 + r * 188, 55, 40), ui.NickName + string.Empty, SetGUIStyle.SetFontStyle(font, new Color(129.0f / 255, 139.0f / 255, 212.0f / 255)));
								}
							}else{
								if (ui.IsVIP > 0)
								{
									GUI.Label(new Rect(90 + l * 164, 49 + r * 188, 55, 40), "玩家B", SetGUIStyle.SetFontStyle(font, Color.red));
								}else
								{
									GUI.Label(new Rect(90 + l * 164, 49 + r * 188, 55, 40), "玩家B", SetGUIStyle.SetFontStyle(font, new Color(129.0f / 255, 139.0f / 255, 212.0f / 255)));
								}
							}
                            if (ui.IsReady && !tempflag)
                            {
                                GUI.Label(new Rect(102 + l * 165, 84 + r * 188, 13, 14), string.Empty, "ready_indesktop");
                            }
                            break;
                        case 2:
                            if (ui.Sex)
                            {
                                if (GUI.Button(new Rect(116 + l * 165, 121 + r * 188, 34, 34), string.Empty, @"table_boy"))
                                {
									if(GlobalClass.CurrentRoomInfo.bMatchRoom){
										return;
									}
                                    hrnav.GetDetialInfo(ui.NickName);
                                }
                            }else if (GUI.Button(new Rect(116 + l * 165, 121 + r * 188, 34, 34), string.Empty, @"table_girl"))
                            {
								if(GlobalClass.CurrentRoomInfo.bMatchRoom){
									return;
								}
                                hrnav.GetDetialInfo(ui.NickName);
                            }
							if(!GlobalClass.CurrentRoomInfo.bMatchRoom){
								if (ui.IsVIP > 0)
								{
									GUI.Label(new Rect(90 + l * 165, 156 + r * 188, 55, 40), ui.NickName + string.Empty, SetGUIStyle.SetFontStyle(font, Color.red));
								}else
								{
									GUI.Label(new Rect(90 + l * 165, 156 + r * 188, 55, 40), ui.NickName + string.Empty, SetGUIStyle.SetFontStyle(font, new Color(129.0f / 255, 139.0f / 255, 212.0f / 255)));
								}
							}else{
								if (ui.IsVIP > 0)
								{
									GUI.Label(new Rect(90 + l * 165, 156 + r * 188, 55, 40), "玩家C", SetGUIStyle.SetFontStyle(font, Color.red));
								}else
								{
									GUI.Label(new Rect(90 + l * 165, 156 + r * 188, 55, 40), "玩家C", SetGUIStyle.SetFontStyle(font, new Color(129.0f / 255, 139.0f / 255, 212.0f / 255)));
								}
							}
							
                            if (ui.IsReady && !tempflag)
                            {
                                GUI.Label(new Rect(102 + l * 165, 135 + r * 188, 13, 14), string.Empty,   "ready_indesktop");
                            }
                            break;
                        case 3:
                            if (ui.Sex)
                            {
                                if (GUI.Button(new Rect(25 + l * 165, 119 + r * 188, 34, 34), string.Empty, @"table_boy"))
                                {
									if(GlobalClass.CurrentRoomInfo.bMatchRoom){
										return;
									}
                                    hrnav.GetDetialInfo(ui.NickName);
                                }
                            }
                            else if (GUI.Button(new Rect(25 + l * 165, 119 + r * 188, 34, 34), string.Empty, @"table_girl"))
                            {
								if(GlobalClass.CurrentRoomInfo.bMatchRoom){
									return;
								}
                                hrnav.GetDetialInfo(ui.NickName);
                            }
                            if(!GlobalClass.CurrentRoomInfo.bMatchRoom){
								if (ui.IsVIP > 0)
								{
									GUI.Label(new Rect(17 + l * 165, 156 + r * 188, 55, 40), ui.NickName + string.Empty, SetGUIStyle.SetFontStyle(font, Color.red));
								}
								else
								{
									GUI.Label(new Rect(17 + l * 165, 156 + r * 188, 55, 40), ui.NickName + string.Empty, SetGUIStyle.SetFontStyle(font, new Color(129.0f / 255, 139.0f / 255, 212.0f / 255)));
								}
							}else{
								if (ui.IsVIP > 0)
								{
									GUI.Label(new Rect(17 + l * 165, 156 + r * 188, 55, 40), "玩家D", SetGUIStyle.SetFontStyle(font, Color.red));
								}
								else
								{
									GUI.Label(new Rect(17 + l * 165, 156 + r * 188, 55, 40), "玩家D", SetGUIStyle.SetFontStyle(font, new Color(129.0f / 255, 139.0f / 255, 212.0f / 255)));
								}
							}
                            if (ui.IsReady && !tempflag)
                            {
                                GUI.Label(new Rect(58 + l * 165, 135 + r * 188, 13, 14), string.Empty, "ready_indesktop");
                            }
                            break;
                    }
                }
			
                // Desk numbers are padded to two digits, so 7 shows as "07". The number is white
                // while the desk is playing and grey otherwise.
                if (desk.deskStatus == 1)
                {     
                    GUI.Label(new Rect(25 + l * 163, 23 + r * 188, 155, 190), DeskNum.ToString().PadLeft(2, '0'), SetGUIStyle.SetFontStyle(12, Color.white , FontStyle.Bold));
                }else
                {
					GUI.Label(new Rect(25 + l * 163, 23 + r * 188, 155, 190), DeskNum.ToString().PadLeft(2, '0'), SetGUIStyle.SetFontStyle(12, new Color(0.47058824f, 0.47058824f, 0.47058824f),FontStyle.Bold));
                }
		
               // Small icons mark desks with the doubled base stake (bJiabei) and desks with a
               // password (deskPwd 1).
               if(desk.bJiabei)
               {
                    GUI.Label(new Rect(122 + l*165,24 + r*188,14,14),string.Empty,"VIPguibinjiabei");
               }
               if (desk.deskPwd == 1)
               {
                    GUI.Label(new Rect(141 + l*165,23 + r*188,12,15),string.Empty,"VIPpasicon");
               }
                if(desk.guiBin && !desk.bJiabei){
                   GUI.Label(new Rect(102+l*165,23+r*188,16,16),string.Empty,string.Empty); 
                }

			}
		}
		// Closes the scroll view opened before the loops; every BeginScrollView must be matched by
		// exactly one end call in the same frame.
		GUI.EndScrollView();//***结束滑动视图
	}
	
	/// <summary>
	/// Empty hook that a subclass can override to draw its own loading state.
	/// </summary>
	public virtual void ShowLoading(){
		
	}

	/// <summary>
	/// 房间公聊、喇叭消息响应处理函数
	/// </summary>
    private void OnPublicMessage(string message, SmartFoxClientAPI.Data.User sender, int roomId)
    {
        // The sender's nickname comes from the "nicheng" user variable of the SmartFoxClientAPI
        // user.
        ChatWindow.AddChatMessage(sender.GetVariable("nicheng").ToString(), message);

    }

	#region 其他辅助方法

	/// <summary>
	/// 添加系统消息
	/// </summary>
	/// <param name="msg"></param>
	private void AddSystemMessage(string msg)
	{
		ChatWindow.AddSystemMessage(msg);
	}
	
	/// <summary>
	/// 进入房间加载图
	/// </summary>
	protected void ConnectSeverLoading()
    {
		// Draws one full-screen 1024x768 frame named "loading_0" plus index, where Update cycles
		// index from 0 to 7. Nothing is drawn once flg is false.
		if(this.flg){
		 GUI.contentColor = Color.white;
		  GUI.DrawTexture(new Rect(0, 0, 1024, 768), AssetsLoader.LoadingRes.images["loading_0" + index] as Texture);
	}
	}
	

	#region 房间比赛提示窗口
	/// <summary>
	/// 进入比赛房间窗口
	/// </summary>
	/// <param name="ID"></param>
	public void MatchWindow(int ID)
    {	
		GUI.skin = AssetsLoader.LoadingRes.GUIskin["MsgBoxSkin"] as GUISkin;
	    GUI.skin.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
		GUI.Label(new Rect(0, 0, 427, 218), string.Empty, "datingtishi_bg");
		//关闭窗口
		if (GUI.Button(new Rect(397, 8, 30, 30), string.Empty, "datingtishi_close"))
		{
			BMatchTipRoom = false;
		}
		//确定
		if (GUI.Button(new Rect(131,195,156,48), string.Empty, "datingtishi_btn"))
		{	
			BMatchTipRoom = false;
			// For another game, the required client files must exist first. The room list is then
			// requested by game id on the SmartFox channel, and GameRoomList, given such a list
			// payload, finishes the switch using nb.roomid.
			if(GlobalClass.CurrentRoomInfo.GameID != nb.gameid){
				if(!MJexitfile() && !OldClientexitfile()){
					MessageBufferStruct tmp = new MessageBufferStruct();
					tmp.MsgType = MsgDialogType.Infomation;
					tmp.Msg = "您还没有下载麻将游戏，请在选择游戏界面点击麻将游戏";
                    GlobalClass.MsgBox.AddToBuffer(tmp);
                    return;
				}
				flg = true;
				ConnectSeverLoading();
				  SmartFox.SendData < MessageStruct.GameList >(new MessageStruct.GameList()
                        {
                            uGameID = nb.gameid
                        },200, 206);
					
					Debug.Log("====MatchWindow===1111====");
					
			}else
			{
				flg =true;
					Debug.Log("====MatchWindow===222222====");
				ConnectSeverLoading();
				// For the same game the match room is looked up by id in the cached room list. A
				// wallet below its LimitMoney gets a MatchTip dialog linking to the pay centre,
				// and the loading screen is switched off.
				MatchRoom = GlobalClass.RoomList.Find(item => item.RoomID == nb.roomid);
					if (GlobalClass.CurrentPlayer.WalletMoney < MatchRoom.LimitMoney)
						{
							flg = false;
							MessageBufferStruct tmp = new MessageBufferStruct();
							tmp.MsgType = MsgDialogType.MatchTip;
							tmp.MsgOKCallback = delegate {
								LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+ Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
								return; };
							GlobalClass.MsgBox.AddToBuffer(tmp);
							return;
						}
					// Same switch sequence as in Awake: log out and disconnect, clear the room
					// lists, and set BChangeRoomIng so the reconnect targets the match room. The
					// label uses the "金币场>房间-" form.
					GlobalClass.CurrentRoomInfo = MatchRoom;
					SmartClient.Logout();
					SmartClient.Disconnect();
					GlobalClass.RoomUsersList.Clear();
					GlobalClass.RoomDeskList.Clear();
					GlobalClass.OtherUsersInRoom.Clear();
					BChangeRoomIng = true;
					
					LostConnectType = 1;
					GlobalClass.IsStartHeartSend = true;
					try{
						List<RoomInfo> SelectedCoinRoomList =  GlobalClass.RoomList.FindAll(item => item.Coin == GlobalClass.CurrentRoomInfo.Coin);
						int index = SelectedCoinRoomList.IndexOf(GlobalClass.CurrentRoomInfo);
						if(index.ToString().Length == 1){
							RoomName = MatchRoom.Coin + "金币场>房间-0" +(index+1);
						}else{
							RoomName = MatchRoom.Coin + "金币场>房间-" +(index+1);
						}
					
					}catch{} 
			}
	}
   }

	#endregion
	/// <summary>
	/// 房间桌子列表
	/// </summary>
	/// <param name="message"></param>
	public virtual void RoomDeskInfo(object message)
    {
        GlobalClass.RoomDeskList.Clear();
        List<MessageStruct.DeskInfo> desklist = DataParse.ByteListToStructList<MessageStruct.DeskInfo>((byte[])message);
        foreach (MessageStruct.DeskInfo d in desklist)
        {
			ClientDeskInfo tmp=null;
			
			if(GlobalClass.CurrentRoomInfo.GameID==30000003) //东北子牌
			{
				tmp = new ClientDeskInfo(5);
			}
			else
			{
				tmp = new ClientDeskInfo(4);
			}
			
            tmp.DeskID = d.deskId;
		    tmp.deskPwd=d.deskPwd;
            tmp.deskStatus = d.deskStatus;
            tmp.moneylimi = d.moenylimi;
            tmp.userCount = d.userCount;            
            if (d.bJiaBei == 1)
            {
                tmp.bJiabei = true;
            }else
            {
              tmp.bJiabei = false;  
            }
               
            if (d.isGuiBin == 1)
            {
                tmp.guiBin = true;
            }
            else
            {
                tmp.guiBin = false;
            }
            
            // deskPlayersInfo is a char array, NUL-trimmed into entries of the form
            // "seat,userId,state;". The final separator is cut off before splitting. For example,
            // "0,1001,3;2,1002,1;" yields user 1001 in seat 0 marked ready (state "3") and user
            // 1002 in seat 2 not ready.
            string strUserInfo = new string(d.deskPlayersInfo).Trim('\0');
            if (!string.IsNullOrEmpty(strUserInfo))
            {
                string[] users = strUserInfo.Substring(0, strUserInfo.Length-1).Split(';');
                foreach (string singleUser in users)
                {
                    string[] strSingleUser = singleUser.Split(',');//***
                    
                    // Entries whose user id is not in RoomUsersList are skipped, so that seat slot
                    // stays null and the desk looks freer than the server reported.
                    UserInfo tmpUser = GlobalClass.RoomUsersList.Find(item => (item.UserID) == int.Parse(strSingleUser[1]));
                    if (tmpUser == null)
                    {
                       
						continue;//***继续循环，对下一个strSingleUser
                    }
                    // The room-list user gets desk id, ready flag and seat, which drives the desk
                    // drawing. A Clone of it fills the desk's seat slot used for seat choice and
                    // blacklist checks.
                    tmpUser.DeskNumber = d.deskId;                          //桌子数组初始化，显示桌子正确
                    tmpUser.IsReady = strSingleUser[2] == "3" ? true : false;
                    tmpUser.DeskIndex = (DeskPosition)int.Parse(strSingleUser[0]);
                    UserInfo tmpUser2 = (UserInfo)tmpUser.Clone();
                    tmp.UserList[int.Parse(strSingleUser[0])] = tmpUser2;
                }
            }
            // Removing an equal entry before adding keeps only the last desk with the same
            // identity from this payload.
            if (GlobalClass.RoomDeskList.Contains(tmp))
            {
                GlobalClass.RoomDeskList.Remove(tmp);
            }
            GlobalClass.RoomDeskList.Add(tmp);
        }
		// A desk list has arrived, so the loading overlay is switched off.
		flg = false;
	}
	
	public override void UserEnterRoom(object message)
	{
		base.UserEnterRoom(message);
	}

	/// <summary>
	/// 有玩家离开房间请求
	/// </summary>
	/// <param name="message"></param>
	public virtual void UserLeaveRoom(object message)
    {
        // The user is removed from RoomUsersList first. The leave line appears in chat only if the
        // user was also in OtherUsersInRoom; otherwise the method returns before it. Only
        // InvalidOperationException is caught and logged.
        RoomUserLeft rul = DataParse.AnalysisData<RoomUserLeft>((byte[])message);
        try
        {
            UserInfo user = GlobalClass.RoomUsersList.Find(item => item.UserID == rul.userID);
            if (user == null)
            {
                return;
            }
            GlobalClass.RoomUsersList.Remove(user);
            MessageStruct.FriendInfo tmp= new MessageStruct.FriendInfo();
            if (!GlobalClass.OtherUsersInRoom.Exists(item=>item.userId==rul.userID))
            {
                return;
            }
           tmp = GlobalClass.OtherUsersInRoom.Find(item => item.userId == rul.userID);
            GlobalClass.OtherUsersInRoom.Remove(tmp);

            ChatWindow.AddPlayerLeftMessage(user.NickName + " 离开了房间！");
        }
        catch (InvalidOperationException e)
        {
            Common.Log(e.Message);
        }
    }

	/// <summary>
	/// 房间公聊
	/// </summary>
	/// <param name="message"></param>
     public override void RoomGeneralMsg(object message)
    {
        // Nickname and text arrive as NUL-padded char arrays and are trimmed before display.
        ChatMessageResult ms = DataParse.AnalysisData<ChatMessageResult>((byte[])message);
        string nickName = new string(ms.loginname).Trim('\0');
		string msg1 = new string(ms.msg).Trim('\0');
        ChatWindow.AddChatMessage(nickName, msg1);
    }

	/// <summary>
	/// 房间喇叭
	/// </summary>
	/// <param name="message"></param>
     public override void RoomSpeakerMsg(object message)
    {  
        // Speaker messages trim the sender name of NUL padding and then of whitespace; the text is
        // trimmed of NUL only.
        ChatMessage ms = DataParse.AnalysisData<ChatMessage>((byte[])message);
        ChatWindow.AddLabaMessage(new string(ms.loginname).Trim('\0').ToString().Trim(),new string(ms.msg).Trim('\0'));
    } 

	/// <summary>
	/// 房间大喇叭
	/// </summary>
	/// <param name="message"></param>
     public override void BigLabaMessage(object message)
     {
		 Debug.Log("LLLLLLLLLLLlllllllllllll");
         ChatMessage ms = DataParse.AnalysisData<ChatMessage>((byte[])message);
         ChatWindow.AddLabaMessage(new string(ms.loginname).Trim('\0').ToString().Trim(), new string(ms.msg).Trim('\0'));
     }
	
	/// <summary>
	/// 系统公告
	/// </summary>
	/// <param name="message"></param>
     public override void ReceiveSystemAffiche(object message)
    {
				// Message and url are copied character by character up to the first NUL, so any
				// padding after the terminator is dropped. The result is added to the announcement
				// frame and echoed into the chat as a system line.
				MessageStruct.Announcement ah = DataParse.AnalysisData<MessageStruct.Announcement>((byte[])message);
                Announcement NewInfo=new Announcement();
                NewInfo.Id= ah.id;
                foreach (char c1 in ah.message)
                {
					 if(c1 == (char)0)
						break;
                    NewInfo.Message+= c1;
                }
				foreach (char c2 in ah.url)
                {
					if(c2 == (char)0)
						break;
						
                    NewInfo.Url +=c2;
                }
				AnnouncementFrameView.AddNewAnnouncement(NewInfo);
						
		ChatWindow.AddSystemMessage(NewInfo.Message);
    }

    /// <summary>
    /// 收到邀请玩家一起游戏通知
    /// </summary>
    /// <param name="message"></param>
    public override void ReceiveInvate(object message)
    {
	
		Debug.Log("~~~~~~~```Invate");
        InvitePlayerGameWithMeResult IPGW = DataParse.AnalysisData<InvitePlayerGameWithMeResult>((byte[])message);
        // The player's invite setting filters first. DenyAll drops every invite, and OnlyFriends
        // drops invites whose login name does not match a friend's, comparing the untrimmed char
        // arrays as strings.
        int isallow = UserPrefs.getInstance().IsAllowInvited;
        Common.Log("================邀请类别：" + isallow);
        if (isallow == (int)GlobalConst.VipInvatedType.DenyAll)
        {
            return;
        }
        else if (isallow == (int)GlobalConst.VipInvatedType.OnlyFriends)
        {
            //非好友
            if (!GlobalClass.MyFriendList.Exists(item => new string(item.loginName) == new string(IPGW.loginName)))
            {
                return;
            }
        }
		MessageBufferStruct tmp = new MessageBufferStruct();
        tmp.MsgType = MsgDialogType.Question;
		tmp.ZheZhao=102;
        string nickname = string.Empty;
        // The inviter's nickname is found by account name; if the inviter is not in the room list
        // it stays empty and the question shows no name.
        UserInfo user = GlobalClass.RoomUsersList.Find(item => item.Account == new string(IPGW.loginName).Trim('\0'));
        if (user != null)
        {
            nickname = user.NickName;
        }
        tmp.Msg = nickname + "邀请与您一起游戏，您是否同意？";//***
        tmp.MsgEscCallBack = delegate { return; };
        // Accepting does nothing while the speaker window is open. Otherwise it picks the first
        // null seat at the invite desk and joins only if the inviter's nickname is seated there.
        tmp.MsgOKCallback = delegate
        {
				//喇叭开着  就退出喇叭回复消息再聊
							if (this.ChatWindow.ShowLabaWindow)
							{
								return;
							} 
            ClientDeskInfo desk = GlobalClass.RoomDeskList.Find(item => item.DeskID == (byte)IPGW.deskIndex);

            short posit = -1;
            if (desk.UserList[0] == null)
            {
                posit = 0;
            }
            else if (desk.UserList[1] == null)
            {
                posit = 1;
            }
            else if (desk.UserList[2] == null)
            {
                posit = 2;
            }
            else if (desk.UserList[3] == null)
            {
                posit = 3;
            }

            if ((desk.UserList[0] != null && desk.UserList[0].NickName == nickname) ||
                    (desk.UserList[1] != null && desk.UserList[1].NickName == nickname) ||
                    (desk.UserList[2] != null && desk.UserList[2].NickName == nickname) ||
                    (desk.UserList[3] != null && desk.UserList[3].NickName == nickname))
            {
                joindesk = new MessageStruct.JoinDesk();
                joindesk.deskId = (short)IPGW.deskIndex;
                joindesk.lookMode = 0;
                joindesk.station = posit;
                joindesk.quickJoin = 0;
                joindesk.password= "torsarix";
                joindesk.moenylimi = 1;
                // A VIP desk with a password asks the server for it instead of prompting.
                // ASS_RESPONSE_DESK_PWD takes the DeskPwd payload, sets the password on the stored
                // joindesk and sends it.
                if (desk.guiBin &&  desk.deskPwd !=0)
                        {
							MessageStruct.RequestDeskPwd _RequestDeskPwd;
					        _RequestDeskPwd =new MessageStruct.RequestDeskPwd();
							_RequestDeskPwd.DeskID=joindesk.deskId;
							this.SendData<MessageStruct.RequestDeskPwd>(_RequestDeskPwd,300,33);
                        }
                        else
                        {
                            Joindesk(joindesk);
                        }
            }
            else
            {
                return;
            }
			
			return; };
        GlobalClass.MsgBox.AddToBuffer(tmp);
		
		Debug.Log("~~~~~~~~~~~~~");
        UnityEngine.GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
    }

	/// <summary>
	/// 房间登陆结果
	/// </summary>
	/// <param name="message"></param>
    public void RoomLoginResult(object message)
    {
        Debug.LogError("RoomLoginResult");
        RoomLoginInfo roomLoginInfo = DataParse.AnalysisData<RoomLoginInfo>((byte[])message);

        if (roomLoginInfo.resultID == 0)
        {
            BChangeRoomIng = false;
			 this.SendData(300, 31);
                switch ((int)(GlobalClass.CurrentRoomInfo.GameID))
                {
                    case 10101010:
                        if (Application.loadedLevelName != "HSRoom")
                        {
                            Application.LoadLevel("HSRoom");
                        }
                        break;
                    case 20038400:
                        if (Application.loadedLevelName != "YbmjRoom")
                        {
                            Application.LoadLevel("YbmjRoom");
                        }
                        break;
                    case 10000300:
                        if (Application.loadedLevelName != "DdzRoom")
                        {
                            Application.LoadLevel("DdzRoom");
                        }
                        break;
                    case 20000400:
                        if (Application.loadedLevelName != "DzmjRoom")
                        {
                            Application.LoadLevel("DzmjRoom");
                        }
                        break;
                    case 10101011:
                        if (Application.loadedLevelName != "JiLinHongShiRoom")
                        {
                            Application.LoadLevel("JiLinHongShiRoom");
                        }
                        break;
                    case 30000003:
                        if (Application.loadedLevelName != "GBzRoom")
                        {
                            Application.LoadLevel("GBzRoom");
                        }
                        break;
                    default:
                        break;
                }
		
	       GlobalClass.IsStartHeartSend = false;
        }
        else
        {
            IsConnectIngAnotherServer = false;
            LostConnectType = 3;
            MessageBufferStruct tmp = new MessageBufferStruct();
            tmp.MsgType = MsgDialogType.Infomation;

            // Result 1 means the room is full. The dialog carries a link to the membership page,
            // with UnderLineCounts set for the underlined text.
            if (roomLoginInfo.resultID == 1)//人数满员
            {
				tmp.IsUrlLink = true;
				tmp.UrlAddress = UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+ Config.GetInstance().GetNodeValue("Config/Hall/BlueDiamondMemberUrl");
                tmp.Msg = "房间已满员，开通会员可以进入。";
                tmp.UnderLineCounts = 22;

            }
            else if (roomLoginInfo.resultID == 2||roomLoginInfo.resultID == 3)//金币不足
            {
				tmp.MsgType = MsgDialogType.JinBiBuZu;
				// Results 2 and 3 mean not enough coins. Rooms with Yiquan set quote ApplyMoney,
				// and other rooms quote LimitMoney.
				if(GlobalClass.CurrentRoomInfo.Yiquan){
                	tmp.Msg = "登陆房间失败，您的金币不足" + GlobalClass.CurrentRoomInfo.ApplyMoney;
                }else{
					tmp.Msg = "登陆房间失败，您的金币不足" + GlobalClass.CurrentRoomInfo.LimitMoney;
                }

            }
            else if (roomLoginInfo.resultID == 4)          //另一处登陆该账号，强制退出
            {
                Debug.Log("您强退了");
                tmp.Msg = "您强退了，账号正在游戏中，请等待游戏结束";

            }
            else if (roomLoginInfo.resultID == 5)
            {
                // Result 5 shows the room's next opening window from BeginTime to EndTime; any
                // unlisted code shows its number.
                tmp.Msg = "下次开赛时间："+GlobalClass.CurrentRoomInfo.BeginTime+"至："+GlobalClass.CurrentRoomInfo.EndTime;
            }
            else
            {
                tmp.Msg = "房间登陆失败，未知错误。ErrorType=" + roomLoginInfo.resultID;
            }
            tmp.MsgOKCallback = delegate
            {
                LostConnectType = 2;
                BackToHall();
            };



            UnityEngine.GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
            GlobalClass.MsgBox.AddToBuffer(tmp);
        }
    }

    /// <summary>
    /// 比赛开始提示红包赛
    /// </summary>
    /// <param name="message"></param>
    public override void MatchBeginNotice(object message)
    {
		
			// The notice is stored even when no tip is shown, because MatchWindow and GameRoomList
			// read it later. A player already in a match room gets no tip.
			nb= DataParse.AnalysisData<MatchBeginNotcie>((byte[])message);
			if(GlobalClass.CurrentRoomInfo.bMatchRoom)
			return;
			BMatchTipRoom = true;
			Common.FlashWindow();
	}

    /// <summary>
    /// 更新公告栏
    /// </summary>
    protected override void updateAnnountList()
    {
         // Points the announcement view at the newest entry, the last index of the list.
         announcementView.CurrectIndex = AnnouncementView.announList.GetCount() - 1;
    }

	#endregion

	#region 操作方法

	/// <summary>
	/// 快速加入桌子
	/// </summary>
    protected void Joindesk(MessageStruct.JoinDesk joindesk)
    {
        IsJoinDeskIng = true;
         joindesk.userNum = 4;
        this.SendData<MessageStruct.JoinDesk>(joindesk, 300,30);
    }
	


	#endregion
	#endregion
	protected static List<string> pattern = new List<string>();

	/// <summary>
	/// Turns GlobalClass.KickUserTip into one dialog. 1 is a kick by a member, named with the
	/// kicker's VipLevel when known; 2 is a kick for not getting ready; 3 is low coins; 4 is match
	/// over. The tip is reset to 0 before queueing so OnGUI fires it only once.
	/// </summary>
	private void BackHallTipe()
	{
		MessageBufferStruct bufferTmp = new MessageBufferStruct();
		bufferTmp.MsgType = MsgDialogType.Infomation;
		switch (GlobalClass.KickUserTip)
		{
			case 1:
				
				if (GlobalClass.kickUser != null)
				{
					bufferTmp.Msg = "您被" + ((VipLevel)GlobalClass.kickUser.IsVIP).ToString() + "用户【" + GlobalClass.kickUser.NickName + "】请出桌子，开通" + ((VipLevel)GlobalClass.kickUser.IsVIP).ToString() + "，拥有强大的踢人功能！";
				
				}else
				{
					bufferTmp.Msg = "您被会员请离桌子，开通会员，立刻拥有踢人功能！";
				}
				break;
			case 2:
				bufferTmp.Msg = "由于您长时间未准备，系统已经自动将您请出游戏！";
				break;
			case 3:
				bufferTmp.MsgType = MsgDialogType.JinBiBuZu;
				bufferTmp.Msg = "您的金币不足，点击按钮获取更多金币！";
				break;
			case 4:
				bufferTmp.Msg = "比赛已经结束！";
				break; 
		}
		GlobalClass.KickUserTip = 0;
		GlobalClass.MsgBox.AddToBuffer(bufferTmp);
        UnityEngine.GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
	}

	/// <summary>
	/// Draws the match standings over the desk area. Ranks 0 to 4 go in the left column and 5 to 9
	/// in the right, and any further ranks are not drawn.
	/// </summary>
	private void MatchRoom_ZheZhao()
	{
		GUI.Label(new Rect(16, 261, 690, 482), string.Empty, "matchroom_bg");
		for (int i = 0; i < GlobalClass.RoomMatchRank.Count; i++)
		{
			if(i<5)
			{
				Rect _rect=new Rect(199, 429+i*61, 95, 22);
				MatchRank res=GlobalClass.RoomMatchRank[i];
				GUI.Label(_rect,res.WinMoney.ToString("N0"),SetGUIStyle.SetFontStyle(14,Color.black,FontStyle.Normal,false,AssetsLoader.LoadingRes.Fonts["msyh"] as Font));
				GUI.Label(new Rect(114,403+i*62,102,25), new string(GlobalClass.RoomMatchRank[i].nickName).Trim('\0'), SetGUIStyle.SetFontStyle(14,Color.black,FontStyle.Normal,false,AssetsLoader.LoadingRes.Fonts["msyh"] as Font));
			}
			if(i>=5 && i<10){
				Rect _rect=new Rect(533, 426+(i-5)*61, 95, 22);
				MatchRank res=GlobalClass.RoomMatchRank[i];
				GUI.Label(_rect,res.WinMoney.ToString("N0"),SetGUIStyle.SetFontStyle(14,Color.black,FontStyle.Normal,false,AssetsLoader.LoadingRes.Fonts["msyh"] as Font));
				GUI.Label(new Rect(448, 403+(i-5)*62,102,25), new string(GlobalClass.RoomMatchRank[i].nickName).Trim('\0'),  SetGUIStyle.SetFontStyle(14,Color.black,FontStyle.Normal,false,AssetsLoader.LoadingRes.Fonts["msyh"] as Font)); 
			}
		}
			
		// MatchLeftTime is split into hours and minutes. For example, 5430 gives 5430 / 3600 = 1
		// hour and 5430 % 3600 / 60 = 30 minutes. A Level of 0 shows a dash placeholder instead of
		// "level / count".
		GUI.Label(new Rect(269,282,150,30),GlobalClass.MatchLeftTime / 3600 + "小时" + GlobalClass.MatchLeftTime % 3600 / 60 + "分",SetGUIStyle.SetFontStyle(17,Color.red,FontStyle.Bold,false,AssetsLoader.LoadingRes.Fonts["msyh"] as Font));
		if(GlobalClass.Level == 0){
			GUI.Label(new Rect(515,278,150,30),"一一",SetGUIStyle.SetFontStyle(25,Color.blue,FontStyle.Bold,false,AssetsLoader.LoadingRes.Fonts["msyh"] as Font));
		}else{
			GUI.Label(new Rect(518,278,150,30),GlobalClass.Level.ToString() + " / " + GlobalClass.MatchCount  ,SetGUIStyle.SetFontStyle(25,Color.blue,FontStyle.Bold,false,AssetsLoader.LoadingRes.Fonts["msyh"] as Font));
		}
	}
	/// <summary>
	/// Completes a switch to a match room of another game. It checks the wallet against the notice
	/// room's limit, rebuilds RoomList from the payload, sorts it, then performs the same logout,
	/// clear and reconnect sequence as MatchWindow.
	/// </summary>
	public void GameRoomList(object message)
    {
        List<MessageStruct.GameRoomInfo> RoomList = DataParse.ByteListToStructList<MessageStruct.GameRoomInfo>((byte[])message);
        MessageStruct.GameRoomInfo _matchRoom=	RoomList.Find(item=>item.uRoomID==nb.roomid);
		// Too little money stops here with the pay-centre dialog and no loading screen, leaving
		// RoomList and the connection untouched.
		if (GlobalClass.CurrentPlayer.WalletMoney < _matchRoom.limitMoney)
		{
			MessageBufferStruct tmp = new MessageBufferStruct();
			tmp.MsgType = MsgDialogType.MatchTip;
			tmp.MsgOKCallback = delegate {
				LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+ Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
				return; };
			GlobalClass.MsgBox.AddToBuffer(tmp);
			flg=false;
				Debug.Log("====GameRoomList===11111111====");
			return;
		}
        GlobalClass.RoomList.Clear();

        foreach (MessageStruct.GameRoomInfo res in RoomList)
        {
			Common.Log("房间名称：___" + new string(res.szGameRoomName).Trim('\0') + "IP：" + new string(res.szServiceIP).Trim('\0') + "___Port：" + res.uServicePort+"___金币限制:"+res.limitMoney);
           RoomInfo tmp = new RoomInfo();
            tmp.Coin = res.coin;
            tmp.GameID = res.uGameID;
            tmp.Maxuser = res.maxRoomPlayers;
            tmp.RoomID = res.uRoomID;
            tmp.Yiquan = Convert.ToBoolean(res.isOneRound);

            tmp.RoomName = new string(res.szGameRoomName).Trim('\0');
            tmp.ServiceIP = new string(res.szServiceIP).Trim('\0');
            tmp.ServicePort = res.uServicePort;
            tmp.OnlineUser = res.uPeopleCount;

            tmp.ApplyMoney = res.applyMoney;
            tmp.LimitMoney = res.limitMoney;

            tmp.Tax = res.serversMoney;

			tmp.bMatchRoom=res.bMatchRoom==1?true:false;
			
			tmp.BeginTime = new string(res.beginTime).Trim('\0');
			tmp.EndTime = new string(res.endTime).Trim('\0').Trim('\0');
			if(tmp.bMatchRoom){
				
				// For match rooms the last five characters of the begin and end time strings are
				// cut off before they are stored.
				tmp.BeginTime = tmp.BeginTime.Substring(0,tmp.BeginTime.Length - 5);
				tmp.EndTime = tmp.EndTime.Substring(0,tmp.EndTime.Length - 5);
				// The match room from the notice becomes the room the switch below connects to.
				if(tmp.RoomID == nb.roomid)
					MatchRoom =	tmp;
			}

            // An equal room already in the list is replaced, so the newest data for a room wins.
            if (!GlobalClass.RoomList.Contains(tmp))
            {
                GlobalClass.RoomList.Add(tmp);
            }
            else
            {
                GlobalClass.RoomList.Remove(tmp);
                GlobalClass.RoomList.Add(tmp);
            }
        }

        GlobalClass.RoomList.Sort();
		
		GlobalClass.CurrentRoomInfo = MatchRoom;
				SmartClient.Logout();
					SmartClient.Disconnect();
					GlobalClass.RoomUsersList.Clear();
					GlobalClass.RoomDeskList.Clear();
					GlobalClass.OtherUsersInRoom.Clear();
					BChangeRoomIng = true;
					
					LostConnectType = 1;
					GlobalClass.IsStartHeartSend = true;
					try{
						List<RoomInfo> SelectedCoinRoomList =  GlobalClass.RoomList.FindAll(item => item.Coin == GlobalClass.CurrentRoomInfo.Coin);
						int index = SelectedCoinRoomList.IndexOf(GlobalClass.CurrentRoomInfo);
						if(index.ToString().Length == 1){
							RoomName = MatchRoom.Coin + "金币场>房间-0" +(index+1);
						}else{
							RoomName = MatchRoom.Coin + "金币场>房间-" +(index+1);
						}
					
					}catch{}
    }	

    /// <summary>
	/// 显示VIP玩家创建房间窗口
	/// </summary>
	/// <param name="windowid">Windowid.</param>
	public virtual void VIPCreat(int windowid)
	{
		UICommon.WindowAbs(ref this.VipCreatRoomWindow);
		int _int;
		MessageStruct.JoinDesk tempDesk =new MessageStruct.JoinDesk();
		tempDesk.lookMode = 0;
		tempDesk.GuiBin = 1;
        GUI.Label(new Rect(30, 60, 68,17), string.Empty, "VIPdizhu");
		GUI.Label(new Rect(18, 60, 14,14), string.Empty, "VIProom");
		GUI.Label(new Rect(140, 60, 31,16), string.Empty,"VIPjiabei");
		// A checked toggle sends DiZhuChenger 1 (doubled base stake) and an unchecked one sends 0.
		this.toggleDizhu = GUI.Toggle(new Rect(120, 60, 15,15),toggleDizhu, string.Empty,"VIPdanxuanbtn");
		if (toggleDizhu)
        {
        	tempDesk.DiZhuChenger = 1;
        }else
        {
            tempDesk.DiZhuChenger = 0;
        }
		GUI.Label(new Rect(30, 90, 68,17), string.Empty, "VIPmima");
		GUI.Label(new Rect(18, 90, 12,15), string.Empty, "VIPpasicon1");
		// Keeps the password numeric by dropping the last character whenever the text does not
		// parse, one character per frame. For example, "12a" becomes "12". On a failed or empty
		// parse _int is 0.
		if (!int.TryParse(PassWorld, out _int) && PassWorld.Length != 0)
        {
            PassWorld = PassWorld.Substring(0, PassWorld.Length - 1);
        }
         GUI.Label(new Rect(120, 90, 149, 20), string.Empty, "Vipmimacontent");
		 GUI.Label(new Rect(18, 120, 12,15), string.Empty, "vipxianzhi_icon");
		 GUI.Label(new Rect(30, 120, 68,17), string.Empty, "vipxianzhi");
		 GUI.Label(new Rect(120, 120, 80,20), string.Empty, "sc_srk");
		 GUI.Label(new Rect(120, 120, 80,20), tex,SetGUIStyle.SetFontStyle(12,Color.black,FontStyle.Normal));
		
        this.PassWorld = GUI.TextField(new Rect(120, 90, 149, 20), PassWorld, 6, SetGUIStyle.SetFontStyle(12, Color.black, FontStyle.Normal, false));
		if(GUI.Button(new Rect(185, 120, 16,16), string.Empty,"bt_xialatiao")){
			// Opening the dropdown also resets the choice to 1 and the caption to "请选择".
			BMoneyLimi = BMoneyLimi?false:true;
			if (BMoneyLimi)
			{
				tex = "请选择";
				this.Moenylimit = 1;
			} 
		}
        tempDesk.password= _int.ToString();
		tempDesk.moenylimi = Moenylimit;	
		// Return works like clicking create. Non-members (IsVIP below 2) are refused, and members
		// below level 3 are refused when a money limit was chosen; each refusal closes the window
		// and offers the membership page.
		if (GUI.Button(new Rect(70, 160, 74, 27), string.Empty, "VIPcreatroombtn") || Event.current.isKey && Event.current.keyCode == KeyCode.Return)
		{   
			//非会员点会员房间按钮 
			if(GlobalClass.CurrentPlayer.IsVIP<2)
            {
				MessageBufferStruct bufferTmp = new MessageBufferStruct();
				bufferTmp.MsgType = MsgDialogType.Question;
				bufferTmp.Msg = "您无法使用此功能，请开通红钻或皇冠会员";
				bufferTmp.MsgOKCallback = delegate {
					LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/BlueDiamondMemberUrl"));
					return; };
				GlobalClass.MsgBox.AddToBuffer(bufferTmp);
				this.BVipRoomWindow = false;
                return;
            }
			if(GlobalClass.CurrentPlayer.IsVIP < 3 && Moenylimit!= 1)
			{
				MessageBufferStruct bufferTmp = new MessageBufferStruct();
				bufferTmp.MsgType = MsgDialogType.Question;
				bufferTmp.Msg = "您无法使用此功能，请开通皇冠会员";
				bufferTmp.MsgOKCallback = delegate {
					LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/BlueDiamondMemberUrl"));
					return; };
				GlobalClass.MsgBox.AddToBuffer(bufferTmp);
				this.BVipRoomWindow = false;
                return;
			} 
			
			// The password sent is the parsed number, so leading zeros are lost: "0012" is sent as
			// "12". An empty field sends the fixed password literal.
			if (!string.IsNullOrEmpty(PassWorld))
			{
				tempDesk.password= _int.ToString();
			}else
			{
				tempDesk.password= "torsarix";
			}
			 
			Joindesk(tempDesk);
			Debug.Log("==========joindesk.moenylimi=============="+tempDesk.moenylimi);
            this.BVipRoomWindow = false;
		
        }
        // Cancel and close both reset the dropdown, limit, caption and password so the next window
        // starts clean.
        if (GUI.Button(new Rect(160, 160, 74, 27), string.Empty,"bt_cancel"))
		{		
            BVipRoomWindow = false;
			BMoneyLimi = false;
			tex = "请选择";
			Moenylimit = 1;
			PassWorld = string.Empty;	
        }         
		if (GUI.Button(new Rect(283, 10, 20, 20), string.Empty, "bt_close"))
        {
            BVipRoomWindow = false;
			BMoneyLimi = false;
			tex = "请选择";
			Moenylimit = 1;
			PassWorld = string.Empty;
        }
	}
	/// <summary>
	/// 进入房间密码窗口
	/// </summary>
	/// <param name="windowid"></param>
	private void PassWordWindow(int windowid)
	{
		int _int;
		if (!int.TryParse(pwtip, out _int) && pwtip.Length != 0)
        {
            pwtip = pwtip.Substring(0, pwtip.Length - 1);
        }
		GUI.Label(new Rect(30, 60, 68,17), string.Empty, "VIPmima");
        GUI.Label(new Rect(120, 60, 149, 20), string.Empty, "Vipmimacontent");
		this.pwtip = GUI.TextField(new Rect(120, 60, 149, 20), pwtip, 6, SetGUIStyle.SetFontStyle(14, Color.black, FontStyle.Normal));
        joindesk.password = _int.ToString();
        if (GUI.Button(new Rect(70, 115, 74, 27), string.Empty,"bt_confirm")||Event.current.isKey && Event.current.keyCode == KeyCode.Return)
        {
			if(string.IsNullOrEmpty(pwtip))
				return ;
			
			Joindesk(joindesk);
			BPaswindow = false;
			pwtip = string.Empty;
		}
        if (GUI.Button(new Rect(160, 115, 74, 27), string.Empty, "bt_cancel"))
        {
            BPaswindow = false;
			
			pwtip = string.Empty;
		}
		if (GUI.Button(new Rect(283, 10, 20, 20), string.Empty,  "bt_close"))
        {
            BPaswindow = false;
			
			pwtip = string.Empty;
		}
	}
	/// <summary>
	/// Dropdown entries for the money limit. Row 0 resets to no limit, and rows 1 to 3 offer Coin *
	/// 2 * (1, 3, 5) * 100. For example, coin 10 gives 2000, 6000 and 10000.
	/// </summary>
	private void ShowLimi(int windowid)
		{
			GUI.contentColor = Color.black;
			for (int i = 0; i < 4; i++) {
						GUI.Box(new Rect(1, i * 20 + 2, 80, 21), string.Empty, "ShowName");
				if (i == 0) {
					if (GUI.Button (new Rect (0, i * 20 + 2, 80, 20), "请选择",SetGUIStyle.SetFontStyle(12,Color.black,FontStyle.Normal,TextAnchor.MiddleCenter))) {
						Moenylimit = 1;
						BMoneyLimi = false;
						tex = "请选择";
					}
				} else {
					if(GUI.Button (new Rect (0, i * 20 + 2, 80, 20), (GlobalClass.CurrentRoomInfo.Coin*2*(i*2-1)*100).ToString(),SetGUIStyle.SetFontStyle(12,Color.black,FontStyle.Normal,TextAnchor.MiddleCenter))) {
				        Moenylimit = GlobalClass.CurrentRoomInfo.Coin*2*(i*2-1)*100;
				        BMoneyLimi = false;
				        tex = "请选择";
				    }	}
			}
			// The caption is recomputed from Moenylimit on every draw, so a limit of 0 or 1 always
			// shows "请选择" and is normalised back to 1.
			tex = Moenylimit.ToString ();
			if(tex == "0" || tex == "1"){
				tex = "请选择";
				Moenylimit = 1;
			}
		   
		}
	
	/// <summary>
	///  进入房间时需要密码
	/// </summary>
	/// <param name="message"></param>
	public void ASS_RESPONSE_DESK_PWD(object message)
	{
		// The server-supplied desk password is trimmed, placed in the stored joindesk, and the
		// join is sent at once.
		MessageStruct.DeskPwd deskpwd=DataParse.AnalysisData<MessageStruct.DeskPwd>((byte[])message);
		string str=deskpwd.deskPwd;
		joindesk.password=str.Trim();
		Joindesk(joindesk) ;
	}		

	/// <summary>
	/// Shares to WeChat Moments through the share SDK. The title and image URL come from the static
	/// fields of CommonParent, which the two coroutines below fill from server replies, and the
	/// result arrives in OnShareResultHandler.
	/// </summary>
	private void fenxiang_Event(GameObject go){

		ShareContent share = new ShareContent();
         share.SetText("欢乐天地【延边养风麻将】玩游戏还能赢话费！延边人手机没这个你就OUT啦！");
		 share.SetImageUrl(CommonParent.fenxiang_ImgUrl );
         share.SetTitle(CommonParent.fenxiang_content);
		  Debug.Log("===fenxiang_Event====fenxiang_content=="+CommonParent.fenxiang_content);
		  Debug.Log("===fenxiang_Event====fenxiang_ImgUrl=="+CommonParent.fenxiang_ImgUrl);
         share.SetTitleUrl("http://app.game.example/AppContent.html");
         share.SetSite("Mob-ShareSDK");
         share.SetSiteUrl("http://app.game.example");
         share.SetUrl("http://app.game.example");
         share.SetComment("test description");
         share.SetShareType(4);
         ssdk.ShareContent(PlatformType.WeChatMoments,share);
	}


	/// <summary>
	/// Posts a form field and, on success, stores the reply text as the share title; on error only
	/// logs.
	/// </summary>
	IEnumerator fenxiang_post() {
		Debug.Log("========fenxiang_post===3333==");
		WWWForm form = new WWWForm();
        form.AddField("AndContent", "1");
		WWW getdata = new WWW(httpURLfenxiang, form);
		// Wait until the download is done
		yield return getdata;
 
		if (getdata.error != null) {
			Debug.Log("===fenxiang_post====error==="+getdata.error);
		} else {
			Debug.Log("===fenxiang_post===text===="+getdata.text);
			CommonParent.fenxiang_content = getdata.text;
		}
	}

	/// <summary>
	/// Same as fenxiang_post, but the reply is stored as the share image URL.
	/// </summary>
	IEnumerator fenxiangimg_post() {
		Debug.Log("========fenxiangimg_post===3333==");
		WWWForm form = new WWWForm();
        form.AddField("AndImg", "2");
		WWW getdata = new WWW(httpImgURLfenxiang, form);
		// Wait until the download is done
		yield return getdata;
 
		if (getdata.error != null) {
			Debug.Log("===fenxiangimg_post====error==="+getdata.error);
		} else {
			Debug.Log("===fenxiangimg_post===text===="+getdata.text);
			 CommonParent.fenxiang_ImgUrl = getdata.text;
		}
	}


	/// <summary>
	/// A successful share increments the player's share count and requests the user profile, which
	/// OnGetUserInfoResultHandler receives. A failure shows the Tip2 popup, whose confirm button
	/// hides it again; a cancel is only logged.
	/// </summary>
	private void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
	{
		 Debug.Log ("===========================OnShareResultHandler ===============================!");
			if (state == ResponseState.Success)
			{
				print ("========================share successfully - share result :======================");
				GlobalClass.CurrentPlayer.fenxiangcount++;
				ssdk.GetUserInfo(PlatformType.WeChatMoments);
			} else if (state == ResponseState.Fail)
			{
			print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
			
             print("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
             NGUITools.SetActive(Tip2,true);
             Tip2_content.GetComponent<UILabel>().text = "分享失败，请稍后再试！";
             UIEventListener.Get(Tip2_confirm).onClick = delegate (GameObject ob) {
               NGUITools.SetActive(Tip2,false);
      };

			} 
			else if (state == ResponseState.Cancel) 
			{
				 print ("===========================cancel ===============================!");
			}
	}

	/// <summary>
	/// On success the returned "openid" is sent to the server with hongshiflag 2 on the SmartFox
	/// channel. Failure and cancel are only logged.
	/// </summary>
	private void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
	{
		
		 print ("===========================OnGetUserInfoResultHandler ===============================!");
		if (state == ResponseState.Success)
		{
			print("=============get user info result :===================");
			print (MiniJSON.jsonEncode(result));
			 SmartFox.SendData< MessageStruct.Send_WEIXIN>(new MessageStruct.Send_WEIXIN()
                {
                    uid = result["openid"].ToString(),
                    hongshiflag = 2
                }, 200, 520);	
			print("=========Get userInfo success !Platform :=======ob===="+result["openid"]+"==============");;

		} else if (state == ResponseState.Fail)
		{
		    print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
		} 
		else if (state == ResponseState.Cancel) 
		{
		    print ("================cancel ================1111111=========!");
		}
	}

}
