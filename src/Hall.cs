/*
 * Runs the game lobby of a Unity client. Before hall data has been requested, a login window draws
 * the screen and handles connection callbacks. Afterwards OnGUI redraws the game list, room list,
 * shop entry, loading overlays and dialogs on each GUI pass, reading shared static state in
 * GlobalClass. Public handler methods take raw server byte arrays, parse them into MessageStruct
 * types and update that state; they run only when FixedUpdate pumps the two client event queues,
 * which starts once Awake has set started. A game click requests its rooms with (200, 206),
 * GameRoomList fills RoomList, and a room click connects to that room's server. RoomLoginResult
 * then chooses between desk selection and an automatic desk join, and JoinDeskResult starts
 * resource loading that ShowLoadingAndLoad turns into a scene change, with flags such as
 * IsClickGame, IsConnectIngAnotherServer, BReceiveShopList, BJoinRoom, IsQuickJoinDesk and
 * ReconnectDone carrying each step across frames and replies.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using cn.sharesdk.unity3d;
using LitJson;
using UnityEngine;

/// <summary>
/// Derives from CommonParent, whose connection callbacks and message handlers this class overrides
/// or forwards to the login window, depending on whether hall data has been requested yet.
/// </summary>
public class Hall : CommonParent
{
	/// <summary>
	/// Scroll offsets are fields because immediate-mode GUI keeps no state of its own; the values
	/// returned by GUI.BeginScrollView are written back here every pass so scrolling persists
	/// between frames.
	/// </summary>
	protected Vector2 gameScrollPosition = Vector2.zero;
	protected Vector2 roomScrollPosition = Vector2.zero;
	public Vector2 deskScrollPosition = Vector2.zero;
	public Vector2 playerScrolPosition = Vector2.zero;
	public Vector2 EShopScrolPosition = Vector2.zero;
	/// <summary>
	/// Set by RoomDeskInfo during a reconnect and by JoinDeskResult after a quick join;
	/// ShowLoadingAndLoad needs it before switching to the game scene in those two cases.
	/// </summary>
	protected bool ReconnectDone = false;
	public bool isBacktohall = false;
	/// <summary>
	/// Set just before Common.CloseClient so the disconnect that follows does not raise the
	/// network-error dialog in OnConnectionLost or the exit dialog in OnApplicationQuit.
	/// </summary>
	protected bool shuttingDown = false;
	/// <summary>
	/// Row index of the highlighted room in ShowGeneralRooms' selection grid; reset to 0 whenever
	/// the game or the room type changes so it never points past a shorter list.
	/// </summary>
	protected int selectedRoomID = 0;
	protected string[] RoomsName;
	protected bool started = false;
	/// <summary>
	/// Players registered at the current Yiquan desk. AddUserInfo adds without duplicating a
	/// UserID, UserLeave removes by seat, and QuitMatchSuccess clears it; ShowLoadingAndLoad starts
	/// the game once it holds four or more.
	/// </summary>
	protected List<UserInfo> YiquanBaoming = new List<UserInfo>();
	/// <summary>
	/// Loader created by LoadResourceHelp for the game of the joined room; while it is null,
	/// ShowLoadingAndLoad does nothing.
	/// </summary>
	protected IResLoader GameResorce;
	protected Texture bg;
	protected Texture PlayerHead;
	/// <summary>
	/// True once UserJoin finds the player seated at a Yiquan desk; while set, the room-type, back
	/// and shop buttons are drawn as inert labels and ShowYiQuan shows the registered view.
	/// </summary>
	protected bool Isbaoming = false;
	/// <summary>
	/// Game id kept by CheckGameUpdate so that the parameterless ShowRoomListEX can continue with
	/// the same game after the update step.
	/// </summary>
	protected string strGameID = string.Empty;
	protected Texture Hall_BG;
	/// <summary>
	/// Passed into ModalDialog and replaced by its return value on each pass, so the dialog keeps
	/// any position change between frames.
	/// </summary>
	protected Rect ExitDialogRect = new Rect(344.5F, 289.5F, 308, 261);
	public bool flg = true;

	protected ToolBar toolBar;
	public AdvertisementView adView;
	protected AnnouncementView announcementView;
	protected AnnouncementFrameView announcementFrame;

	/// <summary>
	/// Common resource loader, created on first need by ClickShop or GameRoomList; ShowLoading
	/// reads its progress to decide whether to cover the screen.
	/// </summary>
	protected AssetsLoader.CoomonRes Commres;
	/// <summary>
	/// Set by the quick-start button. It makes RoomLoginResult skip desk selection, RoomDeskInfo
	/// send a quick-join request, and JoinDeskResult set ReconnectDone so the game scene loads
	/// directly.
	/// </summary>
	protected bool IsQuickJoinDesk = false;
	protected HallRightNavUI hrnav;

	/// <summary>
	/// Created in Awake; the traffic in this class goes through the static SmartFox and SmartClient
	/// members instead.
	/// </summary>
	public SmartFox HallClient;
	protected int CurrentGameID;
	protected LoginClass LoginWindow;
	public bool IsLoginIng;
	public GUISkin LoginSkin;
	public Texture Loginbg;
	public int indexRoom;
	public Texture LoadSingleImg;
	/// <summary>
	/// Both timers are created once as 5-second timers and reused. JoinDeskTimer runs from a
	/// quick-join request until JoinDeskResult stops it; QuitMatchTimer runs from a Yiquan quit
	/// until UserLeave stops it; each timeout runs a fallback that returns to the hall.
	/// </summary>
	protected MyTimer JoinDeskTimer;
	protected MyTimer QuitMatchTimer;
	/// <summary>
	/// True while Awake's reconnect to the hall server is in progress. It sends OnConnection and
	/// LobbyLoginSuccess down their reconnect branches instead of to the login window, and makes
	/// OnConnectionLost ignore drops.
	/// </summary>
	public bool ReConnectHallServer;
	public Activitys Activity;
	/// <summary>
	/// Shop page requested by the last ClickShop call, opened later by ShowShopCenter once
	/// resources and lists are ready.
	/// </summary>
	protected int ShopType;
	/// <summary>
	/// True from the moment ClickShop sends the three shop list requests until GetMyUsingItemList
	/// arrives; meanwhile ConnectSeverLoading covers the screen and ShowShopCenter holds back
	/// opening the shop.
	/// </summary>
	protected bool BReceiveShopList;
	private GameObject fenxiang;
	protected GUIStyle evvanorStyle;

	private string httpURL = "http://i.game.example/app/andreg.aspx";
	private string httpURLfenxiang = "http://app.game.example/HsAndIndex.aspx";
	private string httpImgURLfenxiang = "http://app.game.example/HsAndImg.aspx";
	/// <summary>
	/// Frames per second of the loading animation. Update computes index as (Time.time * 12) % 8,
	/// so at Time.time 1.0 the result is 12 % 8 = 4 and the loading windows draw "loading_04".
	/// </summary>
	private int Persecond = 12;

	public static List<string> pattern = new List<string>();

	/// <summary>
	/// Raised by MatchBeginNotice to show the match tip window (id 35); MatchWindow lowers it on
	/// close, on confirm, or when the game files are missing.
	/// </summary>
	protected bool BMatchTip = false;
	protected Rect MatchTipWindow = new Rect(344.5F, 289.5F, 457, 318);
	/// <summary>
	/// Room named by the last match-begin notice; when BJoinRoom is set, the room-list handlers
	/// connect to this room after checking the wallet against its LimitMoney.
	/// </summary>
	protected int MatchRoomID;
	/// <summary>
	/// Last room-list request built for a match notice or a game click; MatchWindow resends this
	/// same request when the player confirms.
	/// </summary>
	protected MessageStruct.GameList requestRoom;
	/// <summary>
	/// True while joining a match room from the tip window; it turns the next room-list completion
	/// into a direct connection to MatchRoomID and makes RoomLoginResult fall back to desk
	/// selection.
	/// </summary>
	protected bool BJoinRoom = false;

	/// <summary>
	/// Shows the prize forecast window (id 36) in room selection. It is set when a match room type
	/// is selected or its prize data arrives, and reset by AutoSelect and by selecting an ordinary
	/// room type.
	/// </summary>
	protected bool BMatchForecase = false;
	protected Rect MatchForecaseRect = new Rect(287f, 310f, 383f, 295f);
	/// <summary>
	/// Copied from the selected match room; MatchForecaseWindow parses the begin time as a date and
	/// shows characters from index 10 onward of both strings as the time range.
	/// </summary>
	protected string MatchBeginTime = string.Empty;
	protected string MatchEndTime = string.Empty;

	public static HallShop p_hallshop;
	/// <summary>
	/// Creates one HallShop with a new SmartFox on first access; being static, every Hall instance
	/// and later scene shares the same shop object.
	/// </summary>
	public static HallShop hallshop
	{
		get
		{
			if (p_hallshop == null)
			{
				p_hallshop = new HallShop (null,new SmartFox());
			}
			return p_hallshop;
		}
	}

	/// <summary>
	/// A shop click waiting for common resources or shop lists; ShowShopCenter opens the shop and
	/// clears it once both are ready.
	/// </summary>
	protected bool IsClickShop = false;
	/// <summary>
	/// A game was chosen and its room list or common resources are still pending. It hides the game
	/// buttons and is consumed once by ShowShopCenter or GameRoomList, whichever runs after
	/// resources are loaded.
	/// </summary>
	protected bool IsClickGame = false;

	/// <summary>
	/// True while GameUpdateEX checks the chosen game for an update; game and shop buttons are
	/// disabled until ShowRoomListEX or CancelDownLoad clears it.
	/// </summary>
	protected bool IsUpdatingGame = false;
	protected bool IsShowExitDia = false;
	/// <summary>
	/// Game whose match prize ranks were just requested; Match_Forecase fills the MatchKind entries
	/// that belong to this id.
	/// </summary>
	protected int GlobalGameId;

	/// <summary>
	/// 重写父类方法
	/// </summary>
	public override void OnApplicationQuit ()
	{
		// In the editor both connections are closed before anything else; the branch below may
		// still cancel the quit.
		if(Application.isEditor)
		{
			SmartClient.Disconnect();
			SmartFox.DisConnectServer();
		}

		if(GlobalClass.IsRequestHallData && SmartFox.IsConnected)
		{
			// While the player is in the hall and connected, quitting is cancelled. The shop is left if it is
			// open, otherwise the exit dialog is shown, but not while a message box is open.
			Application.CancelQuit ();

			// With a message box on screen, the quit is cancelled and nothing else happens, so the
			// player must answer the box first.
			if(GlobalClass.MsgBox.MessageCount > 0) return;
			if(GlobalClass.IsShop)
			{
				// When the shop was opened from desk selection, the scene named in ShopBackSence
				// is reloaded; from other states clearing IsShop is enough, because OnGUI then
				// draws the hall panels again.
				if(GlobalClass.CurrentHallState == CurrentState.DeskSelect)
				{
					Application.LoadLevel(GlobalClass.ShopBackSence);
				}
				GlobalClass.IsShop = false;
			}
			else
			{
				if(!shuttingDown)
				{
					IsShowExitDia = true;
				}
			}

		}
		else
		{
			// Outside the hall, or with the hall connection already gone, both clients are
			// disconnected and the quit goes ahead.
			SmartClient.Disconnect();
			SmartFox.DisConnectServer();
		}
	}

	public override void FixedUpdate ()
	{
		// Server events are dispatched only here, so every handler in this class runs during
		// FixedUpdate and never before Awake has finished its setup.
		if (!started)
			return;
		SmartClient.ProcessEventQueue();
		SmartFox.ProcessEventQueue();
	}

	/// <summary>
	/// 与服务器断开连接
	/// </summary>
	public override void OnConnectionLost ()
	{
		// A drop is ignored after bAnotherLogin, during a deliberate shutdown, and while a hall
		// reconnect is already running; otherwise the dialog appears only if the hall client
		// really is disconnected.
		if(bAnotherLogin) return;

		if(shuttingDown) return;

		if(!ReConnectHallServer)
		{
			if (!SmartFox.IsConnected)
			{
				// The log is saved, then a dialog is queued whose OK marks the shutdown and closes
				// the client, and the popup panel is shown to display it.
				savelog();
				MessageBufferStruct msStu = new MessageBufferStruct();
				msStu.MsgType = MsgDialogType.Infomation;
				msStu.Msg = "您的网络不稳定，请尝试重新登陆.....";
				msStu.style = "fwf_InfoBG";
				msStu.ZheZhao = 2;
				msStu.MsgOKCallback = delegate() {
					shuttingDown = true;
					Common.CloseClient();
				};
				GlobalClass.MsgBox.AddToBuffer(msStu);
				GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
			}
		}
	}

	public override void OnConnection (bool success, string error)
	{
		// Three routes: an ordinary hall connection after hall data was requested goes to the base
		// class, a hall reconnect logs in again here, and before hall data exists the login window
		// handles it.
		if(GlobalClass.IsRequestHallData && !ReConnectHallServer)
		{
			base.OnConnection(success, error);
		}
		else if(ReConnectHallServer)
		{
			// On success the stored account and password are sent at once; LobbyLoginSuccess later
			// clears ReConnectHallServer.
			if(success)
			{
				SmartFox.LoginIn("203.0.113.10:" + GlobalClass.HallInfo.port, GlobalClass.CurrentPlayer.Account, GlobalClass.CurrentPlayer.Pwd);
			}
			else
			{
				MessageBufferStruct msStu = new MessageBufferStruct();
				msStu.MsgType = MsgDialogType.Infomation;
				msStu.Msg = "大厅服务器连接失败";
				msStu.ZheZhao = 2;
				msStu.MsgOKCallback = delegate() {
					shuttingDown = true;
					Common.CloseClient();
				};
				// On failure the reconnect flag is cleared so later connection events take the
				// normal routes; the queued dialog's OK closes the client.
				ReConnectHallServer = false;
				GlobalClass.MsgBox.AddToBuffer(msStu);
				GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
			}
		}
		else
			LoginWindow.OnConnection(success, error);
	}

	public override void OnLogin (bool success, string name, string error)
	{
		// Login replies always go to the login window, whatever the hall state.
		LoginWindow.OnLogin(success, name, error);
	}

	/// <summary>
	/// 加载窗体，当开或的时候,挂载脚本时调用
	/// </summary>
	protected virtual void Awake()
	{
		//声明客户端
		HallClient = new SmartFox();
		//注册监听
		ssdk = gameObject.GetComponent<ShareSDK>();
		// A successful share leads to a GetUserInfo call, whose result comes back through
		// showUserHandler; both handlers are defined at the end of this class.
		ssdk.shareHandler = OnShareResultHandler;
		// 单项操作的回调 如获取用户资料等
		ssdk.showUserHandler = OnGetUserInfoResultHandler;

		isBacktohall = false;
		
		// Entering this scene with hall data already requested but no live connection starts a
		// hall reconnect. ReConnectHallServer steers the connection callbacks, and
		// IsConnectIngAnotherServer shows the connecting overlay and disables the room buttons
		// meanwhile.
		if (!SmartFox.IsConnected && GlobalClass.IsRequestHallData)
		{
			ReConnectHallServer = true;
			IsConnectIngAnotherServer = true;
			SmartFox.ConnectServer(GlobalClass.HallInfo.lobbyIpAddr, GlobalClass.HallInfo.port);
		}
		// First entry, before any hall data: the login window is built and takes over OnGUI, the
		// heartbeat starts, and the version post runs if the login window asks for it.
		if(!GlobalClass.IsRequestHallData)
		{
			LoginWindow = new LoginClass(this);

			StartHeart();

			if (LoginWindow.isbanbenpost) {
				StartCoroutine (LoginWindow.Banben_post ());
			}
		}
		else
		{
			// Returning from a room over a live connection sends the (200, 222) request; during a
			// hall reconnect it is not sent here. InitData then loads the level, chat and filter
			// settings.
			if(!ReConnectHallServer)
			{
				SmartFox.SendData(200, 222);
			}
			
			InitData();
			isBacktohall = true;
			Debug.Log ("从房间返回大厅：========================="); 
		}
		// Set only after the setup above, because FixedUpdate and OnGUI both do nothing until it
		// is true.
		started = true;

		// These two requests fill the shared share text and image address in CommonParent, which
		// fenxiang_Event reads when the share button is clicked.
		StartCoroutine (fenxiang_post ());  
		StartCoroutine (fenxiangimg_post ());  
		// The NGUI objects are found by name; Tip2 stays hidden until a share fails.
		fenxiang = GameObject.Find ("fenxiang");
		Tip2 = GameObject.Find ("Tip2");
		Tip2_content = GameObject.Find ("Tip2_content");
		Tip2_confirm = GameObject.Find ("Tip2_confirm");
		jinbiLabel = GameObject.Find ("jinbiLabel");
		UIEventListener.Get (fenxiang).onClick = fenxiang_Event;
		NGUITools.SetActive (Tip2, false);
	}

	protected virtual void Update()
	{
		// index is the loading frame, 0 to 7, as worked in the Persecond note.
		index = (int)(Time.time * Persecond % 8f);
		if (GlobalClass.IsRequestHallData) {
			// TheTime cycles 0–3 in the hall at changeInterval seconds per step, or 0–13 on the
			// login screen at 0.095 s per step; for example, Time.time 1.0 gives 1.0 / 0.095 ≈
			// 10.5, so step 10.
			TheTime = (int)(Time.time / changeInterval) % 4 ;
		} else {
			TheTime = (int)(Time.time / 0.095f) % 14;
		}
	}
	
	protected virtual void Start()
	{
	}

	protected virtual void OnGUI()
	{
		// OnGUI runs several times per frame; the order of drawing below sets stacking, so the
		// message box is drawn last and stays above every window.
		if (!started)
			return;
		if(!GlobalClass.IsRequestHallData)//当没有连接大厅端口的时候
		{
			LoginWindow.ShowWindow();
		}
		else
		{ 
			// The main camera's GameUpdateEX is switched on at every hall pass.
			Camera.main.GetComponent<GameUpdateEX>().enabled=true;
			// On the game-selection screen, with the shop closed, the full hall background and a
			// fixed customer-service button that opens an external page are drawn.
			if(GlobalClass.CurrentHallState==CurrentState.GameSelect && !GlobalClass.IsShop)
			{
				GUI.Label(new Rect(0,0,1024,768),string.Empty,"Hall_BG");


				if (GUI.Button(new Rect (10, 100, 193, 104), string.Empty, "btn_kehu")) {
					Application.OpenURL("http://sighttp.qq.com/authd?IDKEY=YOUR_IDKEY");
				}

			}
			else if (!GlobalClass.IsShop)
			{
				Texture2D bg = null;
				// CurrentGameID is 0 until a game is chosen, for example after returning from a
				// room, so the room's game id is used to pick the background.
				if(CurrentGameID == 0)
				{
					CurrentGameID = GlobalClass.CurrentRoomInfo.GameID;
				}
				switch (CurrentGameID)
				{
				case 20038400:
					bg = AssetsLoader.CoomonRes.images["ybmj_room_bg"] as Texture2D;
					break;
				case 20000400:
					bg = AssetsLoader.CoomonRes.images["dzmj_room_bg"] as Texture2D;
					break;
				case 10101010:
					bg = AssetsLoader.CoomonRes.images["telnenex_room_bg"] as Texture2D;
					break;
				case 10000300:
					bg = AssetsLoader.CoomonRes.images["ddz_room_bg"] as Texture2D;
					break;
				case 20037400:
					bg = AssetsLoader.CoomonRes.images["jlmj_room_bg"] as Texture2D;
					break;
				case 10101011:
					bg = AssetsLoader.CoomonRes.images["jlhs_room_bg"] as Texture2D;
					break;
				case 30000002:
					bg = AssetsLoader.CoomonRes.images["HT_room_bg"] as Texture2D;
					break;
				case 30000003:
					bg = AssetsLoader.CoomonRes.images["GB_room_bg"] as Texture2D;
					break;
				// Any game id not listed uses the same background as 20038400.
				default:
					bg =AssetsLoader.CoomonRes.images["ybmj_room_bg"] as Texture2D;
					break;
				}
				GUI.Label(new Rect(0,0,1024,768),string.Empty,SetGUIStyle.SetFontStyle(bg));
			}
			GUI.contentColor = Color.black;
			GUI.skin.settings.cursorColor = Color.black;
			// The hall panels are drawn only while the shop is closed; when it is open,
			// hallshop.ShowShop draws in their place.
			if(!GlobalClass.IsShop)
			{
				GUI.Label(new Rect(716f, 197f, 300f, 550f), string.Empty, "chat_bk");
				GUI.Label(new Rect(720f, 558f, 291f, 180f), string.Empty, "bailan");
				UICommon.Default.ShowMyInfo(this);
				UICommon.Default.ShowPublicElement();
				// The advertisement is hidden during desk selection.
				if(GlobalClass.CurrentHallState != CurrentState.DeskSelect )
				{
					adView.show();
				}
				hrnav.Show();
				ShowShopCenter();
				ShowGamesList();
				ShowRoomsList();
				toolBar.show();
				if(Activity != null)
				{
					Activity.Show();
				}
				//显示公告内容
				if(GlobalClass.CurrentHallState == CurrentState.GameSelect)
				{
					announcementView.show();
				}
				//公告显示框，游戏房间界面都显示
				if(GlobalClass.CurrentHallState == CurrentState.GameSelect || GlobalClass.CurrentHallState == CurrentState.RoomSelect)
				{
					announcementFrame.show();
				}
				// The match forecast window is drawn only in room selection, even if
				// BMatchForecase stays set after leaving it.
				if(BMatchForecase && GlobalClass.CurrentHallState == CurrentState.RoomSelect)
				{
					MatchForecaseRect = GUI.Window(36, MatchForecaseRect, MatchForecaseWindow, string.Empty,"MatchForecase");
				}
			}
			if(GlobalClass.IsShop)
			{
				hallshop.ShowShop();
			}
			ShowLoadingAndLoad ();
			ShowLoading ();
			ConnectSeverLoading ();

			// An open private dialog clears IsShowExitDia before the exit check, so the two never
			// appear together.
			if(PrivateDialogBox != null)
			{
				IsShowExitDia = false;
			}
			
			// The screen mask is on while the exit dialog is shown; the returned rectangle is
			// stored so the dialog keeps its position.
			if(IsShowExitDia)
			{
				Common.ScrrenMask(true);
				ExitDialogRect = ModalDialog.ShowModalDialog(ExitDialogRect, string.Empty, (GUIStyle)"exit_bg", ShowExitWindow);
			}
			if(PrivateDialogBox != null)
			{
				PrivateDialogBox.Show();
			}

			// Window 35 shows the match-begin tip raised by MatchBeginNotice.
			if(BMatchTip)
			{
				MatchTipWindow = GUI.Window(35, MatchTipWindow, MatchWindow, string.Empty);
			}

			// Drawn last so queued messages sit above every other window.
			GlobalClass.MsgBox.Show();
		}
		
	}

	/// <summary>
	/// 游戏列表
	/// </summary>
	private void ShowGamesList()
	{
		if(GlobalClass.CurrentHallState == CurrentState.GameSelect && GlobalClass.AllGamesInfo != null && GlobalClass.AllGamesInfo.Count > 0)
		{
			// RowCount is the count divided by 4, rounded up: 6 games give 1 + 1 = 2 rows, and the
			// scroll content height becomes 348 + (2 − 1) × 181 = 529.
			int RowCount = GlobalClass.AllGamesInfo.Count / 4 + (GlobalClass.AllGamesInfo.Count % 4 == 0 ? 0 : 1);
			int ColCount = 4;
			Common.ScrollBackGround(new Rect(680f, 265f, 23f, 348f), AssetsLoader.LoadingRes.images["game_scroll"] as Texture2D);
			gameScrollPosition = GUI.BeginScrollView(new Rect(15, 265, 685, 348), gameScrollPosition, new Rect(0,1,667f, 348 +(RowCount-1) * 181f));
			for(int i = 0; i < RowCount; i++)
			{
				for(int j=0; j < ColCount; j++)
				{
					int tem = i*ColCount + j;
					// The last row may be partial, so the inner loop stops at the end of the list.
					if(tem >= GlobalClass.AllGamesInfo.Count ) break;
					string gameId = GlobalClass.AllGamesInfo[tem].ID;
					string ButtonName = string.Empty;
					// Games 20000400 and 10000300 use the "4" button styles; their start action
					// returns at once, and their rules buttons do nothing.
					if(gameId == "20000400" || gameId == "10000300")
					{
						ButtonName = "bt_gamerule4";
					}
					else
					{
						ButtonName = "bt_gamerule1";
					}
					// The rules button opens a page built from the configured index address plus a
					// per-game config node.
					if(GUI.Button(new Rect(26 + j * 160f, 155f + i * 187f,66f,26f),string.Empty, ButtonName))
					{
						switch(int.Parse(gameId))
						{
							case 20038400:			//延边麻将游戏规则
								LoginSite.JumpUrl (UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+Config.GetInstance().GetNodeValue("Config/Hall/GameRule_YBMJ"));
								break;
							case 10000300:			//斗地主游戏规则
								break;
							case 10101010:			//延边红十游戏规则
								LoginSite.JumpUrl (UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+Config.GetInstance().GetNodeValue("Config/Hall/GameRule_TELNENEX"));
								break;
							case 10101011:			//吉林红十游戏规则
								LoginSite.JumpUrl (UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+Config.GetInstance().GetNodeValue("Config/Hall/GameRule_JLHS"));
								break;
							case 20037400:			//吉林麻将游戏规则
								LoginSite.JumpUrl (UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+Config.GetInstance().GetNodeValue("Config/Hall/GameRule_JLMJ"));
								break;
							case 20000400:			//大众麻将游戏规则
								break;	
							case 30000003:			//干部主游戏规则
								 LoginSite.JumpUrl (UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+Config.GetInstance().GetNodeValue("Config/Hall/GameRule_GBZ"));
								break;
						}
					}
					if(gameId == "20000400" || gameId == "10000300")
					{
						ButtonName = "bt_gamestart4";
					}
					else
					{
						ButtonName = "bt_gamestart1";
					}

					// While a game click, a reconnect or an update check is pending, the logo and
					// start button are drawn as labels so a second request cannot start; games
					// 10000000 and 30000005 get no logo label.
					if(!IsClickGame && !GlobalClass.IsReconnect && !IsUpdatingGame)
					{
						if(GUI.Button(new Rect(26 + j * 160f, 16f + i * 187f,135f,135f),string.Empty,"game" + gameId + "_logo") 
						               || GUI.Button(new Rect(95 + j * 160f, 155f + i * 187f,66f,26f),string.Empty,ButtonName))
						{
							// Leaving here ends the whole list for this pass, so the buttons after
							// this one are not drawn until the next pass.
							if(gameId == "20000400"||gameId == "10000300")
							{
								return ;
							}
							// In the editor or a debug build the update check is skipped and rooms
							// are requested directly; in other builds CheckGameUpdate runs first.
							if(UnityEngine.Application.platform == RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == RuntimePlatform.OSXEditor||UnityEngine.Debug.isDebugBuild )
							{
									ShowRoomListEX(gameId);
									Debug.Log ("==ShowRoomListEX=="+UnityEngine.Application.platform+"==="+UnityEngine.Debug.isDebugBuild);
							}
							else
							{
								Debug.Log ("==CheckGameUpdate==");
                                CheckGameUpdate(gameId);
							}
						}
					}
					else
					{
						if (gameId == "10000000" || gameId== "30000005")
						{}
						else
						{
							GUI.Label(new Rect(26 + j * 160f, 16f + i * 187f,135f,135f),string.Empty,"game" + gameId + "_logo");
						}
						GUI.Label(new Rect(95 + j * 160f, 155f + i * 187f,66f,26f),string.Empty,"bt_gamestart1");
					}
				}
				
			}
			GUI.EndScrollView();
		}
	}

	public void CancelDownLoad()
	{
		// Clears the update flag and disables this object's GameUpdateEX, which brings the game
		// buttons back.
		IsUpdatingGame = false;
		((GameUpdateEX)transform.GetComponent("GameUpdateEX")).enabled = false;
	}

	private void CheckGameUpdate(string gameID)
	{
		try
		{
			// The flag and game id are set before the component call, so the buttons stay locked
			// and the parameterless ShowRoomListEX can resume with strGameID.
			IsUpdatingGame = true;
			strGameID = gameID;
			GameUpdateEX gameUpdate = (GameUpdateEX)transform.GetComponent("GameUpdateEX");
			gameUpdate.enabled = true;
			string module = string.Empty;
			string verIni = string.Empty;
			// Maps the game id to a module name and version file; ids not listed leave both empty.
			// For example, 10101010 gives module "hs" and the file hs_ver.ini in the parent folder
			// of the data path.
			switch(int.Parse(gameID))
			{
			case 20038400:
				
				module = "mj";
				verIni = "mj_ver.ini";
				break;
			case 10000300:
				
				module = "ddz";
				verIni = "ddz_ver.ini";
				break;
			case 10101010:
				module = "hs";
				verIni = "hs_ver.ini";
				break;
			case 10101011:
				module = "hs";
				verIni = "hs_ver.ini";
				break;
			case 20000400:
				module = "mj";
				verIni = "mj_ver.ini";
				break;
			case 30000003:
				module = "gbz";
				verIni = "gbz_ver.ini";
				break;
			}
            DirectoryInfo di = new DirectoryInfo(UnityEngine.Application.dataPath);
			gameUpdate.CheckUpdate(di.Parent.FullName + "\\" + verIni, module);
		}
		catch(Exception e)
		{
			// Any exception, for example int.Parse on a non-numeric id or a missing GameUpdateEX
			// component, falls back to showing the room list without an update.
			Common.Log(e.ToString());
			ShowRoomListEX(gameID);
		}
	}

	public void ShowRoomListEX()
	{
		ShowRoomListEX(strGameID);
	}

	private void ShowRoomListEX(string gameID)
	{
		((GameUpdateEX)transform.GetComponent("GameUpdateEX")).enabled = false;
		// IsClickGame is set here, which hides the game buttons until GameRoomList or
		// ShowShopCenter consumes it.
		IsUpdatingGame = false;
		IsClickGame = true;
		CurrentGameID = int.Parse(gameID);
		selectedRoomID = 0;
		AutoSelect();
		// All returns true for an empty list, so an empty list and a list holding only other
		// games' rooms both lead to a fresh (200, 206) request; GameRoomList then moves to room
		// selection. Otherwise the cached rooms are shown at once.
		if(GlobalClass.RoomList.All(item=>item.GameID.ToString() != gameID) || GlobalClass.RoomList == null || GlobalClass.RoomList.Count <= 0)
		{
			GlobalClass.RoomList.Clear();
			requestRoom = new MessageStruct.GameList();
			requestRoom.uGameID = int.Parse(gameID);
			SmartFox.SendData<MessageStruct.GameList>(requestRoom, 200, 206);
		}
		else
		{
			GlobalClass.CurrentHallState = CurrentState.RoomSelect;
		}
	}

	/// <summary>
	/// 房间列表
	/// </summary>
	private void ShowRoomsList()
	{
		if(GlobalClass.CurrentHallState != CurrentState.RoomSelect)
		{
			return;
		}
		GUI.contentColor = Color.black;
		// The back button is inert while registered for a Yiquan match or while connecting to a
		// room server.
		if(Isbaoming)
		{
			GUI.Label(new Rect(634f, 206f, 68f, 27), string.Empty, "bt_fanhui");
		}
		else
		{
			if(!IsConnectIngAnotherServer)
			{
				if(GUI.Button(new Rect(634f, 206f, 68f, 27), string.Empty, "bt_fanhui"))
				{
					GlobalClass.CurrentHallState = CurrentState.GameSelect;
				}
			}
			else
			{
				GUI.Label(new Rect(634f, 206f, 68f, 27), string.Empty, "bt_fanhui");
			}
		}
		GUI.contentColor = Color.red;
		// Match rooms sort first, then non-Yiquan before Yiquan (false sorts before true), then by
		// Coin; groups keep that order of first appearance, so the row index i lines up with
		// GlobalClass.selectedRoomTypeID.
		var RoomsStatus = 
			from tr in GlobalClass.RoomList 
			    orderby tr.bMatchRoom descending, tr.Yiquan, tr.Coin
			    group tr by tr.ToString() into grouproom
			    select grouproom;
		int i = 0;
		foreach(var g in RoomsStatus)
		{
			// A group key must contain '|' after its first character and split into exactly two
			// parts. The first part is shown in the coin label, and a second part of "false"
			// selects the ordinary room grid.
			if(g.Key.IndexOf('|') <= 0) continue;
			string[] split = g.Key.Split('|');
			if(split.Length != 2) continue;
			// The selected type is highlighted and its contents drawn; for a match group, its
			// times are copied and the forecast window enabled on every pass.
			if(i == GlobalClass.selectedRoomTypeID)
			{
				GUI.Label(new Rect(24f, 276 + i*40, 261f, 37f),string.Empty,"bt_roomS");
				if(split[1].ToLower() == "false")
				{
					ShowGeneralRooms(g);
				}
				else
				{
					ShowYiQuan(g.First().RoomID);
				}
				if(g.First().bMatchRoom)
				{
					MatchBeginTime = g.First().BeginTime;
					MatchEndTime = g.First().EndTime;
					BMatchForecase = true;
				}
			
			}
			else
			{
				if(!Isbaoming && !IsConnectIngAnotherServer)
				{
					// Choosing another type records its row and resets the room row.
					if(GUI.Button(new Rect(24f, 276 + i*40, 256f, 37f),string.Empty, "bt_room"))
					{
						GlobalClass.selectedRoomTypeID = i;
						selectedRoomID = 0;

						// For a Yiquan type, the circle info (200, 217) is requested unless
						// cached; IsShowCircle hides the panel until CircleInfo stores the reply.
						if(g.First().Yiquan )
						{
							if(!GlobalClass.CircleRoomInfo.Exists(item=>item.uRoomID == g.First().RoomID))
							{
								MessageStruct.RoomOtherInfo gr = new MessageStruct.RoomOtherInfo();
								gr.uRoomID = g.First().RoomID;
								SmartFox.SendData<MessageStruct.RoomOtherInfo>(gr, 200, 217);
								GlobalClass.IsShowCircle = false;
							}
							else
							{
								GlobalClass.IsShowCircle = true;
							}
						}

						// For match rooms of 20038400 or 10101010 without rank entries, three
						// MatchKind placeholders for ranks 1–3 are added, GlobalGameId is
						// recorded, and the prize info (200, 237) is requested; Match_Forecase
						// fills the entries and shows the window.
						if(g.First().bMatchRoom)
						{
							MatchBeginTime = g.First().BeginTime;
							MatchEndTime = g.First().EndTime;
							MessageStruct.MatchGameID matchGameID;
							matchGameID = new MessageStruct.MatchGameID();
							matchGameID.gameID = g.First().GameID;
							if(g.First().GameID == 20038400 && !GlobalClass.MatchID.Exists(item => item.GameId == 20038400))
							{
								Debug.Log("==============majiang");
								GlobalClass.MatchID.Add(new MatchKind(1,20038400));
								GlobalClass.MatchID.Add(new MatchKind(2,20038400));
								GlobalClass.MatchID.Add(new MatchKind(3,20038400));
								SmartFox.SendData<MessageStruct.MatchGameID>(matchGameID, 200, 237);
								GlobalGameId = 20038400;
							}
							else if(g.First().GameID == 10101010 && !GlobalClass.MatchID.Exists(item => item.GameId == 10101010))
							{
								Debug.Log("==============hongshi");
								GlobalClass.MatchID.Add(new MatchKind(1,10101010));
								GlobalClass.MatchID.Add(new MatchKind(2,10101010));
								GlobalClass.MatchID.Add(new MatchKind(3,10101010));
								SmartFox.SendData<MessageStruct.MatchGameID>(matchGameID, 200, 237);
								GlobalGameId = 10101010;
							}
							else
							{
								// Prize entries already exist, or the game is not one of the two
								// above, so the forecast window is shown at once.
								BMatchForecase = true;
							}
						}
						else
						{
							BMatchForecase = false;
						}
					}
				}
				else
				{
					GUI.Label(new Rect(24f, 276 + i*40, 256f, 37f),string.Empty, "bt_room");
				}
			}

			// The Yiquan label shows the entry fee with group separators: N0 formats 5000 as 5,000
			// under a culture that uses commas.
			if(split[1].ToLower() == "true")
			{
				GUI.Label(new Rect(86f, 286 + i*40, 160f, 37f), "一圈赛(报名费"+g.First().ApplyMoney.ToString("N0")+"）", SetGUIStyle.SetFontStyle(14,new Color(0.0f, 0.46666667f, 0.7647059f),FontStyle.Bold));
			}
			else
			{
				if(g.First().bMatchRoom && g.First().GameID == 20038400)
				{
					//雀王赛
					GUI.Label(new Rect(86f, 286 + i*40, 160f, 50f), "雀王赛（"+split[0]+"金币场）", SetGUIStyle.SetFontStyle(14,new Color(1.0f, 0f, 0f),FontStyle.Bold));
				}
				else if(g.First().bMatchRoom && g.First().GameID == 10101010)
				{
					//红十赛
					GUI.Label(new Rect(86f, 286 + i*40, 160f, 50f), "红十比赛（"+split[0]+"金币场）", SetGUIStyle.SetFontStyle(14,new Color(1.0f, 0f, 0f),FontStyle.Bold));
				}
				else
				{
					GUI.contentColor = new Color(0.0f, 0.46666667f, 0.7647059f);
					GUI.Label(new Rect(86f, 286 + i*40, 160f, 50f),""+split[0]+"金币场", SetGUIStyle.SetFontStyle(14,new Color(0.0f, 0.46666667f, 0.7647059f),FontStyle.Bold));
				}
			}
			// i advances only for groups that passed the key checks, so drawn rows stay contiguous
			// and match the selection index.
			++i;
		}
	}

	private void ShowGeneralRooms(IGrouping<string, RoomInfo> g)
	{
		// The array holds only nulls. It gives SelectionGrid one invisible cell per room in the
		// "None" style, while the labels below draw each row's visible content.
		string[] gametype = new string[g.Count()];
		gametype.Initialize();

		Common.ScrollBackGround(new Rect(674f, 276f, 23f, 333f), AssetsLoader.CoomonRes.images["room_scroll"] as Texture2D);
			
		// The content height grows 41 px per room beyond eight: 10 rooms give 333 + 2 × 41 = 415.
		roomScrollPosition = GUI.BeginScrollView(new Rect(282f, 276f, 413f, 333f), roomScrollPosition, 
		                                            new Rect(3f, 3f, 395f, 333 + (g.Count() >= 8 ? g.Count() - 8 : 0) * 41f));
		selectedRoomID = GUI.SelectionGrid(new Rect(10f, 3f, 220f, 40f * g.Count()),selectedRoomID, gametype, 1, "None");
		RoomInfo[] tempArray = g.ToArray();

		int bg = 2;
		// The highlight follows the grid selection, 40 px per row plus the 2 px offset in bg.
		GUI.Label(new Rect(8f,3 + selectedRoomID*40 + bg,383f,35f),string.Empty,"RoomSelectGrid");
		int index = 0;
		foreach(RoomInfo rio in g)
		{
			string roomName = string.Empty;
			switch(rio.GameID)
			{
			case 20038400:
				roomName = "延边麻将-";
				break;
			case 20037400:
				roomName = "吉林麻将-";
				break;
			case 10101010:
				roomName = "延边红十-";
				break;
			case 10101011:
				roomName = "吉林红十-";
				break;
			case 20000400:
				roomName = "大众麻将-";
				break;
			case 10000300:
				roomName = "斗地主-";
				break;
			case 30000003:
				roomName = "干憋主-";
				break;
			}

			string RealRoomName = string.Empty;
			// Room numbers are padded to two digits: index 0 becomes "01房间" and index 11 becomes
			// "12房间". Ids without a case get no game prefix.
			if((index + 1).ToString().Length == 1)
			{
				roomName += "0" + (index + 1) + "房间";
				RealRoomName = "0" + (index + 1) + "房间";
			}
			else
			{
				roomName += (index + 1) + "房间";
				RealRoomName = (index + 1) + "房间";
			}
			// The short name is written back into the shared RoomInfo object.
			rio.OtherRoomName = RealRoomName;
			GUI.Box(new Rect(8f, 3 + index*40 + bg, 383 ,35),string.Empty, "MouseOver");

			GUIStyle gs = SetGUIStyle.SetFontStyle(12, new Color(0.47058824f ,0.47058824f ,0.47058824f), FontStyle.Normal);
			GUI.Label(new Rect(175f, 11 + index*40  + bg,382,25),rio.OnlineUser+"/"+rio.Maxuser,gs);

			GUI.Label(new Rect(15f, 11 + index*40 + bg, 382,25),roomName, gs);
			Texture2D texBg;
			// Status icon: full when OnlineUser ≥ Maxuser, busy within 10 of the maximum,
			// otherwise free; with Maxuser 100, 95 players is busy and 89 is free.
			if(rio.OnlineUser >= rio.Maxuser)
			{
				texBg= AssetsLoader.CoomonRes.images["roomfull"] as Texture2D;
			}
			else if(rio.OnlineUser + 10 >= rio.Maxuser)
			{
				texBg = AssetsLoader.CoomonRes.images["roombusy"] as Texture2D;
			}
			else
			{
				texBg = AssetsLoader.CoomonRes.images["roomfree"] as Texture2D;
			}

			GUI.Label(new Rect(110,8 + index*40+bg, 24, 24), string.Empty, SetGUIStyle.SetFontStyle(texBg));

			Vector2 mosPos = Event.current.mousePosition;
			
			Rect rec = new Rect(8f, 3 + index*40 + bg, 383f, 35f);
			if(!IsConnectIngAnotherServer)
			{
				if(GUI.Button(new Rect(312,8 + index*40+bg, 73, 26), string.Empty, "bt_enter"))
				{
					// A full room admits only players with IsVIP above 0; others get the member
					// message from LineMsg.
					if(rio.OnlineUser >= rio.Maxuser && GlobalClass.CurrentPlayer.IsVIP <= 0)
					{
						LineMsg();
						return;
					}
					// Rooms with Coin 50 turn away players holding 150000 or more in game
					// 10101010, or 100000 or more in game 20038400, with a message pointing them
					// to higher-stake rooms.
					if(rio.Coin == 50 && GlobalClass.CurrentPlayer.WalletMoney >= 150000&&rio.GameID==10101010)
					{
						MessageBufferStruct msStu = new MessageBufferStruct();
						msStu.MsgType = MsgDialogType.Infomation;
						msStu.UnderLineCounts = 20;
						msStu.Msg = "您的金币已超过15万，请进入高倍场进行游戏";
						GlobalClass.MsgBox.AddToBuffer(msStu);
						GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
						return;
					}
					if(rio.Coin == 50 && GlobalClass.CurrentPlayer.WalletMoney >= 100000&&rio.GameID==20038400)
					{
						MessageBufferStruct msStu = new MessageBufferStruct();
						msStu.MsgType = MsgDialogType.Infomation;
						msStu.UnderLineCounts = 20;
						msStu.Msg = "您的金币已超过10万，请进入高倍场进行游戏";
						GlobalClass.MsgBox.AddToBuffer(msStu);
						GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
						return;
					}
					GlobalClass.CurrentRoomInfo = rio;
					// The room is stored before connecting because RoomLoginResult and the desk
					// handlers read GlobalClass.CurrentRoomInfo.
					ConncetRoomServer(rio.ServiceIP, rio.ServicePort);
				}
				// The quick-start button is drawn only while the mouse is inside this row's
				// rectangle.
				if(mosPos.x > rec.x && mosPos.x < rec.x + 383 && mosPos.y > rec.y && mosPos.y < rec.y +rec.height)
				{
					if(GUI.Button(new Rect(232,8 + index*40+bg, 73, 26), string.Empty, "bt_quickstart"))
					{
						if(rio.OnlineUser >= rio.Maxuser && GlobalClass.CurrentPlayer.IsVIP <= 0)
						{
							LineMsg();
							return;
						}

						if(rio.Coin == 50 && GlobalClass.CurrentPlayer.WalletMoney >= 150000&&rio.GameID==10101010)
						{
							MessageBufferStruct msStu = new MessageBufferStruct();
							msStu.MsgType = MsgDialogType.Infomation;
							msStu.UnderLineCounts = 20;
							msStu.Msg = "您的金币已超过15万，请进入高倍场进行游戏";
							GlobalClass.MsgBox.AddToBuffer(msStu);
							GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
							return;
						}

						if(rio.Coin == 50 && GlobalClass.CurrentPlayer.WalletMoney >= 100000&&rio.GameID==20038400)
						{
							MessageBufferStruct msStu = new MessageBufferStruct();
							msStu.MsgType = MsgDialogType.Infomation;
							msStu.UnderLineCounts = 20;
							msStu.Msg = "您的金币已超过10万，请进入高倍场进行游戏";
							GlobalClass.MsgBox.AddToBuffer(msStu);
							GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
							return;
						}

						IsQuickJoinDesk = true;
						// tempArray holds the group in the same order as this foreach loop, so
						// tempArray[index] is the same room as rio.
						GlobalClass.CurrentRoomInfo = tempArray[index ];
						ConncetRoomServer(GlobalClass.CurrentRoomInfo.ServiceIP, GlobalClass.CurrentRoomInfo.ServicePort);
					}				
				}
			}
			else
			{
				GUI.Label(new Rect(312,8 + index*40+bg, 73, 26), string.Empty, "bt_enter");
				if(mosPos.x > rec.x && mosPos.x < rec.x + 383 && mosPos.y > rec.y && mosPos.y < rec.y +rec.height)
				{
					GUI.Label(new Rect(232,8 + index*40+bg, 73, 26), string.Empty, "bt_quickstart");
				}
			}
				index ++;
		}

		// Eight separator lines are drawn whatever the number of rooms.
		for(int i=0;i<=7;i++)
		{
			GUI.Label(new Rect(15f, 40+i*40 + bg, 363f, 1f), string.Empty, "xuxian");
		}

		GUI.EndScrollView();
	}

	private void ShowYiQuan(int roomid)
	{
		// Nothing is drawn until the circle info for the selected room type has been cached.
		if(!GlobalClass.IsShowCircle) return;
		MessageStruct.MaJiangGameRoomInfo circle = GlobalClass.CircleRoomInfo.Find(item=>item.uRoomID == roomid);
		// Not yet registered: the register button connects to the room server. RoomLoginResult,
		// RoomDeskInfo's quick join and UserJoin then complete the registration and set Isbaoming.
		if(!Isbaoming)
		{
			GUI.Label(new Rect(295f, 287f, 393f, 312f), string.Empty, "baomingkuang1");
			if(!IsConnectIngAnotherServer)
			{
				if(GUI.Button(new Rect(455f, 545f, 74f, 27f),string.Empty,"bt_baoming"))
				{
					GlobalClass.CurrentRoomInfo = GlobalClass.RoomList.Single(item=>item.RoomID == roomid);
					ConncetRoomServer(GlobalClass.CurrentRoomInfo.ServiceIP, GlobalClass.CurrentRoomInfo.ServicePort);
				}
			}
			else
			{
				GUI.Label(new Rect(455f, 545f, 74f, 27f), string.Empty, "bt_baoming");
			}
		}
		else
		{
			// Registered: the screen is masked, and the count plus one icon per registered player,
			// spaced 48 px apart, are shown.
			Common.ScrrenMask(true);
			GUI.Label(new Rect(295f, 287f, 393f, 312f), string.Empty, "baomingkuang2");
			GUI.Label(new Rect(436f, 506f, 20f, 20f), string.Empty + YiquanBaoming.Count.ToString(), SetGUIStyle.SetFontStyle(12 ,Color.red,FontStyle.Bold));
			for(int i=0; i<YiquanBaoming.Count;i++)
			{
				if(YiquanBaoming[i].Sex)
				{
					GUI.Label(new Rect(400+i*48f, 454f, 34f, 34f), string.Empty, "table_boy");
				}
				else
				{
					GUI.Label(new Rect(400+i*48f, 454f, 34f, 34f), string.Empty, "table_girl");
				}
			}
			// Confirming the quit sends the leave request and starts the 5-second timer. UserLeave
			// for the player's own seat stops it and runs QuitMatchSuccess; otherwise the timeout
			// runs QuitMatchSuccess anyway.
			if(GUI.Button(new Rect(455f, 545f, 74f, 27f), string.Empty, "bt_tuisai"))
			{
				MessageBufferStruct msStu = new MessageBufferStruct();
				msStu.Msg = "确定要退出一圈赛吗？";
				msStu.MsgType = MsgDialogType.Question;
				msStu.ZheZhao = 100;
				msStu.MsgOKCallback = delegate {
					SendUserLeave();
					if(QuitMatchTimer == null)
					{
						QuitMatchTimer = new MyTimer(5, false);
					} 
					
					// The timeout handler is reassigned on each confirmation, so only the latest
					// one is kept.
					QuitMatchTimer.OnTimeOut = delegate()
					{
						QuitMatchSuccess();
						Common.Log("一圈赛退赛超时处理。。。。。。。。");
					};
					
					QuitMatchTimer.StartTimer();
				};
				GlobalClass.MsgBox.AddToBuffer(msStu);
				GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
			}
		}
		// The entry fee, then three prize rows; index 0 to 2 of each prize array is shown on rows
		// 366, 396 and 426.
		GUI.Label(new Rect(398f, 336f, 50f, 20f), circle.yqsApplyMoney.ToString(), SetGUIStyle.SetFontStyle(12 ,Color.red,FontStyle.Bold));
		GUIStyle gss = SetGUIStyle.SetFontStyle(12 ,new Color(0.4509804f ,0.70980394f ,0.9137255f),FontStyle.Bold);
		GUI.Label(new Rect(398f, 366f, 50f, 20f), circle.yqsPrizeMoney[0].ToString(),gss);
		GUI.Label(new Rect(398f, 396f, 50f, 20f), circle.yqsPrizeMoney[1].ToString(), gss);
		GUI.Label(new Rect(398f, 426f, 50f, 20f), circle.yqsPrizeMoney[2].ToString(), gss);
		
		GUIStyle gssb = SetGUIStyle.SetFontStyle(12 ,Color.black,FontStyle.Bold);

		GUI.Label(new Rect(495f, 366f, 50f, 20f), circle.yqsPrizeLottery[0].ToString(), gss);
		GUI.Label(new Rect(580f, 366f, 50f, 20f),circle.yqsPrizeExperience[0].ToString(), gss);
		GUI.Label(new Rect(495f, 396f, 50f, 20f), circle.yqsPrizeLottery[1].ToString(), gssb);
		GUI.Label(new Rect(580f, 396f, 50f, 20f), circle.yqsPrizeExperience[1].ToString(), gssb);
		GUI.Label(new Rect(495f, 426f, 50f, 20f), circle.yqsPrizeLottery[2].ToString(), gssb);
		GUI.Label(new Rect(580f, 426f, 50f, 20f), circle.yqsPrizeExperience[2].ToString(), gssb);
	}
	
	private void ShowLoadingAndLoad()
	{
		// Runs on every GUI pass once a game loader exists; it maps the room's game id to the
		// scene name and to the flag telling whether that game's resources were already loaded.
		if(GameResorce != null)
		{
			Debug.Log("======= ===跳转游戏场景==="+GameResorce.LoadingProgress);
			bool bLoadCommorRes = false;
			if(GlobalClass.CurrentRoomInfo == null)
				return;
			switch(GlobalClass.CurrentRoomInfo.GameID)
			{
			
				case 10101011:
					GlobalClass.LoadLevelName = "JiLinHongShiMain";
					bLoadCommorRes = GlobalClass.LoadYanBianHongShiRes;
					break;
				case 10101010: 
					GlobalClass.LoadLevelName = "HSGame";
					bLoadCommorRes = GlobalClass.LoadYanBianHongShiRes;
					break;
				case 10000300: 
					GlobalClass.LoadLevelName = "DdzMain";
					bLoadCommorRes = GlobalClass.LoadDdzRes;
					break;
				case 20038400: 
					GlobalClass.LoadLevelName = "YBMJMain";
					bLoadCommorRes = GlobalClass.LoadMaJiangRes;
					break;
				case 20000400: 
					GlobalClass.LoadLevelName = "DzmjMain";
					bLoadCommorRes = GlobalClass.LoadMaJiangRes;
					break;
				case 30000002: 
					GlobalClass.LoadLevelName = "HuaTuMain";
					bLoadCommorRes = GlobalClass.LoadYanBianHuaTuRes;
					break;
				case 30000003:
					GlobalClass.LoadLevelName = "GBzMain";
					bLoadCommorRes = GlobalClass.LoadGBzRes;
					break;
			}
		
			// While loading is under way and the resources were not loaded before, full-screen
			// window 32 covers the hall, except during a reconnect, where ShowLoading covers it.
			if(GameResorce.LoadingProgress < 1f && !bLoadCommorRes)
			{
				if(!GlobalClass.IsReconnect)
				{
					Rect rect = new Rect(0f, 0f, 1024f, 768f);
					int imageCount = (int)(GameResorce.LoadingProgress*8) % 4;
					GUI.contentColor = Color.white;
					rect = GUI.Window(32, rect, LoadWindow2, string.Empty);
				}
			}
			else if((GlobalClass.IsReconnect && ReconnectDone) || (GlobalClass.IsYiQuanSai && YiquanBaoming.Count >= 4) || (IsQuickJoinDesk && ReconnectDone))
			{
				// The MJ_Loading scene is loaded only in three cases: a finished reconnect, a
				// Yiquan desk with four or more players, or a finished quick join.
				if(GlobalClass.LoadLevelName.Length > 0)
				{
					GlobalClass.IsStartHeartSend = true;
					Application.LoadLevel("MJ_Loading");
					Debug.Log("======= ===跳转游戏场景====MJ_Loading=====GlobalClass.LoadLevelName====="+GlobalClass.LoadLevelName);
				}
			}
		}

	}

	/// <summary>
	/// 加载各个游戏所需要的资源
	/// </summary>
	private void LoadResourceHelp()
	{
		Debug.Log("====LoadResourceHelp=加载资源==="+GlobalClass.CurrentRoomInfo.GameID);
		// Each case replaces GameResorce with that game's loader and starts its Load coroutine
		// only when the game's loaded flag is false; ids not listed leave GameResorce unchanged.
		switch(GlobalClass.CurrentRoomInfo.GameID)
		{
		case 10101011:
			GameResorce = new TelnenexResourceInAssetsBundle();
			if(!GlobalClass.LoadYanBianHongShiRes)
			{
				StartCoroutine(GameResorce.Load());
			}
			break;
		case 10101010:
			Debug.Log("====TELNENEX_GameID===="); 
			GameResorce = new TelnenexResourceInAssetsBundle();	
			if(!GlobalClass.LoadYanBianHongShiRes)
			{
				StartCoroutine(GameResorce.Load());
				// For 10101010, 20038400 and 30000003 a level coroutine also starts when the
				// matching file check returns true.
				if(HSexitfile())
				{
					StartCoroutine(loadHSlevel());
				}
				Debug.Log("====TELNENEX_GameID==1111==");
			}
			break;
		case 10000300:
			GameResorce = new AssetsLoader.DouDiZhuRes();
			if(!GlobalClass.LoadDdzRes)
			{
				StartCoroutine(GameResorce.Load());
			}
			break;
		case 20038400:
			Debug.Log("====YBMJ_GameID====");
			GameResorce = new AssetsLoader.MaJiangRes();
			if(!GlobalClass.LoadMaJiangRes)
			{
				StartCoroutine(GameResorce.Load());

				if(MJexitfile())
				{
					StartCoroutine(loadMJlevel());
				}
				Debug.Log("====YBMJ_GameID==1111==");
			}
			break;
		case 20000400:
			GameResorce = new AssetsLoader.MaJiangRes();
			if(!GlobalClass.LoadMaJiangRes)
			{
				StartCoroutine(GameResorce.Load());
			}
			break;
		case 30000002:
			Debug.Log("====HT_GameID====");
			GameResorce = new AssetsLoader.HTRes();
			if(!GlobalClass.LoadYanBianHuaTuRes)
			{
				StartCoroutine(GameResorce.Load());
				Debug.Log("====HT_GameID==1111==");
			}
			break;
		case 30000003: //干部主
			GameResorce = new AssetsLoader.GanbieZhuRes();
			if(!GlobalClass.LoadGBzRes)
			{
				StartCoroutine(GameResorce.Load());
				if(GBZexitfile())
				{
					StartCoroutine(loadGBZlevel());
				}
				Debug.Log("====GBZ_GameID==1111==ResouceLoaing Success!");
			}
			break;
		default:
			break;
		}
	}

	public void ShowLoading()
	{
		// && binds tighter than ||, so the window shows when common resources are still loading
		// after a game click, or at any time during a reconnect.
		if(Commres.LoadingProgress < 1f && !GlobalClass.LoadCommonRes && IsClickGame
			||GlobalClass.IsReconnect)
		{
			Rect rect = new Rect(0f, 0f, 1024f, 768f);
			int imageCount = (int)(Commres.LoadingProgress*3);
			GUI.contentColor = Color.white;
			rect = GUI.Window(33, rect, LoadWindow, string.Empty);
		}
	}
	protected void ConnectSeverLoading()
	{
		// Window 34 covers the screen while connecting to a room server (outside a reconnect) or
		// while shop lists are pending.
		if((IsConnectIngAnotherServer && !GlobalClass.IsReconnect)||BReceiveShopList)
		{
			Rect rect = new Rect(0f, 0f, 1024f, 768f);
			GUI.contentColor = Color.white;
			rect = GUI.Window(34, rect, LoadWindow1, string.Empty);
		}
	}

	private void LoadWindow(int id)
	{
		// The three loading windows differ only in the id they bring to the front; each draws the
		// current animation frame full-screen.
		GUI.DrawTexture(new Rect(0, 0, 1024, 768), AssetsLoader.LoadingRes.images["loading_0" + index] as Texture);
		GUI.BringWindowToFront(33);
	}

	private void LoadWindow1(int id)
	{
		GUI.DrawTexture(new Rect(0, 0, 1024, 768), AssetsLoader.LoadingRes.images["loading_0" + index] as Texture);
		GUI.BringWindowToFront(34);
	}

	private void LoadWindow2(int id)
	{
		GUI.DrawTexture(new Rect(0, 0, 1024, 768), AssetsLoader.LoadingRes.images["loading_0" + index] as Texture);
		GUI.BringWindowToFront(32);
	}

	public void ShowShopCenter()
	{
			// The shop button is inert while registered, reconnecting, in the state marked by
			// IsQiangTuing, or checking for an update.
			if(!Isbaoming&&!GlobalClass.IsReconnect && !GlobalClass.IsQiangTuing && !IsUpdatingGame)
			{
				if(GUI.Button(new Rect(305f, 50, 67, 62), string.Empty, "Shop"))
				{
					ClickShop(1);
				}
			}
			else
			{
				GUI.Label(new Rect(305f, 50, 67, 62), string.Empty, "Shop");
			}

			// A pending shop click opens the shop once common resources are loaded and the shop
			// lists have arrived.
			if(GlobalClass.LoadCommonRes && !GlobalClass.IsShop && IsClickShop && !BReceiveShopList)
			{

				IsClickShop = false;
				hallshop.GoToShop(ShopType);
			}
			// A pending game click is finished here or in GameRoomList, whichever runs after
			// common resources are loaded; clearing IsClickGame first makes it run once.
			if(GlobalClass.LoadCommonRes && IsClickGame)
			{
				IsClickGame = false;
				// A reconnect finds the old room by Src_RoomID and reconnects to it; a match join
				// connects to MatchRoomID after the wallet check; otherwise the room list is
				// shown.
				if(GlobalClass.IsReconnect || BJoinRoom)
				{
					if(GlobalClass.IsReconnect)
					{
						GlobalClass.CurrentRoomInfo = GlobalClass.RoomList.Find(item => item.RoomID == GlobalClass.Src_RoomID);
						if(GlobalClass.CurrentRoomInfo != null)
						{
							GlobalClass.IsYiQuanSai = GlobalClass.CurrentRoomInfo.Yiquan;
							LostConnectType = 1;
							ConnectServer(GlobalClass.CurrentRoomInfo.ServiceIP, GlobalClass.CurrentRoomInfo.ServicePort);
						}
					}
					else
					{
						RoomInfo ri = GlobalClass.RoomList.Find( item => item.RoomID == MatchRoomID);
						// A wallet below the room's LimitMoney queues a tip whose OK opens the pay
						// page, and the match join is abandoned.
						if(GlobalClass.CurrentPlayer.WalletMoney < ri.LimitMoney)
						{
							MessageBufferStruct msb = new MessageBufferStruct();
							msb.MsgType = MsgDialogType.MatchTip;
							msb.MsgOKCallback = delegate() {
								LoginSite.JumpUrl(UrlConfig.Instance.GetNode ("URlConfig/IndexUrl") + Config.GetInstance ().GetNodeValue ("Config/Hall/PayCenterUrl"));
							};
							GlobalClass.MsgBox.AddToBuffer(msb);
							BJoinRoom = false;
						}
						else
						{
							GlobalClass.CurrentRoomInfo = ri;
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

		// hallshop.IsShopClick is cleared on every pass.
		hallshop.IsShopClick = false;
	}
	public void ClickShop(int shopType)
	{
		IsClickShop = true;
		// Shop lists are requested only while MjzyList is empty; BReceiveShopList stays set until
		// GetMyUsingItemList clears it.
		if(GlobalClass.MjzyList.Count <= 0)
		{
			SmartFox.SendData(200, 501);
			SmartFox.SendData(200, 503);
			SmartFox.SendData(200, 505);
			BReceiveShopList = true;
		}
		ShopType = shopType;
		// Without common resources, loading starts and IsClickShop waits for ShowShopCenter to
		// open the shop later.
		if(!GlobalClass.LoadCommonRes)
		{
			if(Commres == null)
			{
				Commres = new AssetsLoader.CoomonRes();
			}
			StartCoroutine(Commres.Load());
		}
		else if(BReceiveShopList)
		{
			// With resources loaded and lists just requested, the shop opens at once; with lists
			// already cached, IsClickShop stays set and ShowShopCenter opens the shop on the next
			// pass.
			IsClickShop = false;
			hallshop.GoToShop(shopType);

		}
	}

	private void ShowExitWindow(int windowID)
	{
		adView.ShowAdFrame(1, new Rect(6f, 39f, 296f, 167f ));
		
		// Exit saves the log, stops event pumping, logs out, closes whichever clients are still
		// connected, and marks shutdown before closing the client, so the resulting disconnect
		// raises no dialog.
		if(GUI.Button(new Rect(50f, 218, 75, 27),string.Empty, "bt_exit"))
		{
			savelog();

				started = false;
			SmartFox.Logout();
			if(SmartClient.IsConnected())
			{
				SmartClient.Disconnect();
			}
			if(SmartFox.IsConnected)
			{
				SmartFox.DisConnectServer();
			}
			shuttingDown = true;
			Common.CloseClient();
		}
		if(GUI.Button(new Rect(180f, 218, 74, 27),string.Empty, "bt_qx"))
		{
			IsShowExitDia = false;
		}
	}

	public void MatchWindow(int ID)
	{
		GUI.skin = AssetsLoader.LoadingRes.GUIskin["MsgBoxSkin"] as GUISkin;
		GUI.skin.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;

		// The close button only hides the tip.
		GUI.Label(new Rect(0, 0, 427, 218), string.Empty, "datingtishi_bg");
		if(GUI.Button(new Rect(397, 8, 30, 30), string.Empty, "datingtishi_close"))
		{
			BMatchTip = false;
		}
		if(GUI.Button(new Rect(131, 195, 156, 48), string.Empty, "datingtishi_btn"))
		{
			// Confirming loads the mahjong level when its file exists; if neither that file nor
			// the old client's file is found, a download hint is shown and the join stops.
			if(MJexitfile())
			{
				StartCoroutine(loadMJlevel());
			}
			else if(!OldClientexitfile())
			{
				MessageBufferStruct msStu = new MessageBufferStruct();
				msStu.MsgType = MsgDialogType.Infomation;
				msStu.Msg = "您还没有下载麻将游戏，请在选择游戏界面点击麻将游戏";
				GlobalClass.MsgBox.AddToBuffer(msStu);
				GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
				BMatchTip = false;
				return;
			}
			// BJoinRoom makes the next room-list reply connect to MatchRoomID. Clearing the list
			// after sending is safe because replies are processed only in FixedUpdate.
			BJoinRoom = true;
			SmartFox.SendData<MessageStruct.GameList>(requestRoom, 200, 206);
			GlobalClass.RoomList.Clear();
			BMatchTip = false;
		}
	}

	public void GameList(object message)
	{
		// Game names arrive as fixed char arrays padded with '\0', so they are trimmed before use.
		List<MessageStruct.GameListResult> gameList = DataParse.ByteListToStructList<MessageStruct.GameListResult>((byte[])message);
		Debug.Log("游戏ID          游戏名称");
		foreach(var g in gameList)
		{
			Common.Log(g.uGameID + "     " + new string(g.uGameName).Trim('\0'));
			GameInfo temp = new GameInfo(g.uGameID.ToString(), new string(g.uGameName).Trim('\0'));
			// An entry already present is removed and added again, replacing it; Contains, Remove
			// and Sort depend on GameInfo's own equality and ordering.
			if(GlobalClass.AllGamesInfo.Contains(temp))
			{
				GlobalClass.AllGamesInfo.Remove(temp);
				GlobalClass.AllGamesInfo.Add(temp);
			}
			else
			{
				GlobalClass.AllGamesInfo.Add(temp);
			}
		}

		GlobalClass.AllGamesInfo.Sort();
		flg = false;                                                              
		// After the game list, the room list for game 10101010 is requested right away.
		SmartFox.SendData<MessageStruct.GameList>(new MessageStruct.GameList(){uGameID=10101010},
		                                                              200, 206);
	}

	public virtual void GameRoomList(object message)
	{
		// Each struct becomes a RoomInfo; char arrays are trimmed of '\0' and isOneRound and
		// bMatchRoom become booleans.
		List<MessageStruct.GameRoomInfo> roomlist =  DataParse.ByteListToStructList<MessageStruct.GameRoomInfo>((byte[])message);
		foreach(MessageStruct.GameRoomInfo g in roomlist)
		{
			Common.Log("房间名称：___"+new string(g.szGameRoomName).Trim('\0')+"IP：" +new string(g.szServiceIP).Trim('\0')+ "___Port：" +g.uServicePort+"___金币限制:"+g.limitMoney);
			RoomInfo roomInfo = new RoomInfo();
			roomInfo.Coin = g.coin;
			roomInfo.GameID = g.uGameID;
			roomInfo.Maxuser = g.maxRoomPlayers;
			roomInfo.RoomID = g.uRoomID;
			roomInfo.Yiquan = Convert.ToBoolean(g.isOneRound);
			roomInfo.RoomName = new string(g.szGameRoomName).Trim('\0');
			roomInfo.ServiceIP = new string(g.szServiceIP).Trim('\0');
			roomInfo.ServicePort = g.uServicePort;
			roomInfo.OnlineUser = g.uPeopleCount;
			roomInfo.ApplyMoney = g.applyMoney;
			roomInfo.LimitMoney = g.limitMoney;
			roomInfo.Tax = g.serversMoney;
			roomInfo.bMatchRoom = g.bMatchRoom == 1? true : false;
			roomInfo.BeginTime = new string(g.beginTime).Trim('\0');
			roomInfo.EndTime = new string(g.endTime).Trim('\0');
			// Match times lose their last five characters: a 24-character value keeps its first
			// 19.
			if(roomInfo.bMatchRoom)
			{
				roomInfo.BeginTime = roomInfo.BeginTime.Substring(0,roomInfo.BeginTime.Length-5);
				roomInfo.EndTime = roomInfo.EndTime.Substring(0,roomInfo.EndTime.Length-5);
			}
			// An existing room is replaced by remove-and-add so counts and times are refreshed;
			// this depends on RoomInfo's equality, and the sort on its ordering.
			if(!GlobalClass.RoomList.Contains(roomInfo))
			{
				GlobalClass.RoomList.Add(roomInfo);
			}
			else
			{
				GlobalClass.RoomList.Remove(roomInfo);
				GlobalClass.RoomList.Add(roomInfo);
			}
		}
		GlobalClass.RoomList.Sort();

		AutoSelect();
		// Same completion as in ShowShopCenter, run here when common resources are already loaded.
		if(GlobalClass.LoadCommonRes)
		{
			IsClickGame = false;
			if(GlobalClass.IsReconnect || BJoinRoom)
			{
				if(GlobalClass.IsReconnect)
				{
					GlobalClass.CurrentRoomInfo = GlobalClass.RoomList.Find(item => item.RoomID == GlobalClass.Src_RoomID);
					if(GlobalClass.CurrentRoomInfo != null)
					{
						LostConnectType = 1;
						ConnectServer(GlobalClass.CurrentRoomInfo.ServiceIP, GlobalClass.CurrentRoomInfo.ServicePort);
					}
				}
				else
				{
					RoomInfo ri = GlobalClass.RoomList.Find( item => item.RoomID == MatchRoomID);
					if(GlobalClass.CurrentPlayer.WalletMoney < ri.LimitMoney)
					{
						MessageBufferStruct msb = new MessageBufferStruct();
						msb.MsgType = MsgDialogType.MatchTip;
						msb.MsgOKCallback = delegate() {
							LoginSite.JumpUrl(UrlConfig.Instance.GetNode ("URlConfig/IndexUrl") + Config.GetInstance ().GetNodeValue ("Config/Hall/PayCenterUrl"));
						};
						GlobalClass.MsgBox.AddToBuffer(msb);
						BJoinRoom = false;
					}
					else
					{
						GlobalClass.CurrentRoomInfo = ri;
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
		else if(!GlobalClass.LoadCommonRes)
		{
			// Without common resources, loading starts and IsClickGame stays set, so
			// ShowShopCenter completes the step after loading.
			IsClickGame = true;
			if(Commres == null)
			{
				Commres = new AssetsLoader.CoomonRes();
			}
			StartCoroutine(Commres.Load());
		}
	}


	public virtual void UserInfo(object message)
	{
		// Copies the lobby login result into GlobalClass.CurrentPlayer; char fields are trimmed of
		// '\0' padding.
		MessageStruct.LobbyLoginResult loginres = DataParse.AnalysisData<MessageStruct.LobbyLoginResult>((byte[])message);
	
		
		Debug.Log("登陆名："+new string(loginres.szName).Trim('\0')+"__昵称："+new string(loginres.nickName).Trim('\0')+"__性别：" + loginres.bBoy + "_房间ID" + loginres.roomID + "_游戏ID" + loginres.gameID);
		GlobalClass.CurrentPlayer.Account = new string(loginres.szName).Trim('\0');
		GlobalClass.CurrentPlayer.NickName = new string(loginres.nickName).Trim('\0');

		GlobalClass.CurrentPlayer.ShenqiBi = Common.SQChu10(loginres.shenqi);  //有可能服务器给客户端的数据中连续0有大于等于10的情况，需要取余
		GlobalClass.CurrentPlayer.JiangJuan = loginres.jiangquan;
		GlobalClass.CurrentPlayer.WalletMoney = loginres.coin;
		GlobalClass.CurrentPlayer.Sex = loginres.bBoy == 1;
		GlobalClass.CurrentPlayer.UserID = loginres.dwUserID;
		GlobalClass.CurrentPlayer.Authcode = new string(loginres.authCode).Trim('\0');
		GlobalClass.CurrentPlayer.IsVIP = loginres.isVip;

		GlobalClass.CurrentPlayer.fenxiangcount = loginres.weixincount;

		if(GlobalClass.CurrentPlayer.IsVIP > 0)
		{
			GlobalClass.CurrentPlayer.VipEndTime = new string(loginres.vipEndTime).Trim('\0');
		}

		if(GlobalClass.CurrentPlayer.Sex)
		{
			GlobalClass.Boyhand=true;
		}else{
			GlobalClass.Girlhand=true;
		}

		// The figure texture is looked up by a key built from the server's image number.
		GlobalClass.CurrentPlayer.FigureImg = AssetsLoader.LoadingRes.images["xingXiang_" + loginres.myFigureImg] as Texture;

		// The head logo name loses a prefix of 7 characters for boys and 8 for girls, while the
		// head texture itself comes from LogoLoad.
		string logoName = new string(loginres.myHeadLogo).Trim('\0');
		if(GlobalClass.CurrentPlayer.Sex)
		{
			GlobalClass.CurrentPlayer.Head = LogoLoad.GetLogo("boy.jpg",GlobalClass.CurrentPlayer.UserID, GlobalClass.CurrentPlayer.Sex);
			logoName = logoName.Substring(7, logoName.Length -7);
		}
		else
		{
			GlobalClass.CurrentPlayer.Head = LogoLoad.GetLogo("girl.jpg", GlobalClass.CurrentPlayer.UserID, GlobalClass.CurrentPlayer.Sex);
			logoName = logoName.Substring(8, logoName.Length - 8);
		}
		// 加载到一半，断线，重连
		if(loginres.gameID > 0 && loginres.roomID > 0)
		{
			/// 需要重连标识
			GlobalClass.IsReconnect = true;
			/// 原先房间ID
			GlobalClass.Src_RoomID = loginres.roomID;
			/// 玩家位置
			GlobalClass.Src_DeskIndex = loginres.deskStation;
			/// 桌子ID
			GlobalClass.Src_DeskNum = loginres.deskId;
			/// 玩家游戏ID
			GlobalClass.Src_GameID = loginres.gameID;
			// A positive gameID and roomID mean the server still has the player in a game; the
			// seat data is kept and that game's room list requested, so the room-list handlers can
			// reconnect to Src_RoomID.
			GlobalClass.RoomList.Clear();
		
			SmartFox.SendData<MessageStruct.GameList>(new MessageStruct.GameList(){
                                                                             uGameID = loginres.gameID
			}, 200, 206);
		}
		// The hall's online count is updated on every login result, whether or not a reconnect is
		// needed.
		GlobalClass.HallInfo.onlinePlayers = loginres.lobbyOnlinePlayers;
	}

	public void GetEShopPropList(object message)
	{
		// All four lists are cleared and rebuilt from the same reply; categories 1, 8 and 7 are
		// copied into their own lists.
		GlobalClass.EShopPropList.Clear();
		GlobalClass.XingxiangList.Clear();
		GlobalClass.XiaohaoList.Clear();
		GlobalClass.MjzyList.Clear();
		List<MessageStruct.EShopPropList> Shopmsg = DataParse.ByteListToStructList<MessageStruct.EShopPropList>((byte[])message);
		foreach(var stu in Shopmsg)
		{
			GlobalClass.EShopPropList.Add(stu);
		}
		GlobalClass.XingxiangList.AddRange(Shopmsg.FindAll(item => item.categoryID == 1));
		GlobalClass.XiaohaoList.AddRange(Shopmsg.FindAll(item => item.categoryID == 8));
		GlobalClass.MjzyList.AddRange(Shopmsg.FindAll(item => item.categoryID == 7));

		// The shop derives its match props and hand items from the lists filled above.
		hallshop.GetMatchPropsAndHand();
	}

	public void GetMyItemList(object message)
	{
		GlobalClass.MyItemList.Clear();
		List<MessageStruct.MyItemList> myitems = DataParse.ByteListToStructList<MessageStruct.MyItemList>((byte[])message);
		foreach(MessageStruct.MyItemList epl in myitems)
		{
			// Each owned entry is expanded into propCount copies of the matching catalog entries,
			// so the catalog must be loaded first; a propCount of 3 lists the item three times.
			for (int i = 0; i < epl.propCount;i++ )
			{
				GlobalClass.MyItemList.AddRange( GlobalClass.EShopPropList.FindAll(item => item.propID == epl.propID));
			}
			
		}

		// If the shop is showing its wodewuping page, its displayed list is refreshed from the new
		// items.
		if(GlobalClass.ShopSelect == HallShop.Shop.wodewuping)
		{
			hallshop.tempEspList.Clear();
			hallshop.tempEspList.AddRange(GlobalClass.MyItemList);
		}
	}

	public void GetMyUsingItemList(object message)
	{
		GlobalClass.MyUsingItemList.Clear();
		List<MessageStruct.MyUsingItemList> usingitems = DataParse.ByteListToStructList<MessageStruct.MyUsingItemList>((byte[])message);
		GlobalClass.MyUsingItemList.AddRange(usingitems);

		// Clearing this flag removes the loading overlay and lets a pending shop click open.
		BReceiveShopList = false;
	}

	public void UseItemResult(object message)
	{
		MessageStruct.UseItemResult usitresult = DataParse.AnalysisData<MessageStruct.UseItemResult>((byte[])message);
		// After using an item, both item lists are requested again before the shop reloads its
		// props.
		SmartFox.SendData(200, 505);
		SmartFox.SendData(200, 503);
		hallshop.LoadMyProps(usitresult.propID);
	}


	public void BuyProps(object message)
	{
		MessageStruct.BuyItemResult epl = DataParse.AnalysisData<MessageStruct.BuyItemResult>((byte[])message);
		// Buying and sending share the shop's result handler; the second argument is 0 for a
		// purchase and 1 for a send.
		hallshop.BuySuccessUpdateUserinfo(epl.result, 0);
		hallshop.IsShopClick = false;
	}

	public void SendPropsResult(object message)
	{
		Debug.Log("~~~~~~~~~~```");
		MessageStruct.BuyItemResult epl = DataParse.AnalysisData<MessageStruct.BuyItemResult>((byte[])message);
		hallshop.BuySuccessUpdateUserinfo(epl.result, 1);
		hallshop.IsShopClick = false;
	}

	public void CancelItemResult(object message)
	{
		MessageStruct.CancelItemResult cir = DataParse.AnalysisData<MessageStruct.CancelItemResult>((byte[])message);
		// After a cancel, one list is requested again and the shop removes the item.
		SmartFox.SendData(200, 505);
		hallshop.DeleteMyItemProps();
	}

	public void RoomLoginResult(object message)
	{
		Debug.Log("______________-------------------");
		MessageStruct.RoomLoginInfo loginResult = (MessageStruct.RoomLoginInfo)DataParse.AnalysisData<MessageStruct.RoomLoginInfo>((byte[])message);
		// resultID 0 means success; any other value fails with the messages below.
		if(loginResult.resultID == 0)
		{
			GlobalClass.IsQiangTuing = false;
			GlobalClass.CurrentRoomInfo.GameID = loginResult.uNameID;
			GlobalClass.LabaCount = loginResult.labaCount;
			// An ordinary room entry goes to desk selection, and JoinGameRoom loads the room
			// scene.
			if(!GlobalClass.CurrentRoomInfo.Yiquan && !IsQuickJoinDesk && !GlobalClass.IsReconnect)
			{
				GlobalClass.CurrentHallState = CurrentState.DeskSelect;
				JoinGameRoom();
			}
			else
			{
				Application.runInBackground = true;
				// A reconnect with deskId -1, or a match join, falls back to desk selection;
				// otherwise the (300, 31) request is sent for the desk list that RoomDeskInfo
				// parses.
				if((GlobalClass.IsReconnect && loginResult.deskId == -1 ) || BJoinRoom)
				{
					Common.Log("===================断线重连失败");
					GlobalClass.IsReconnect = false;
					GlobalClass.CurrentHallState = CurrentState.DeskSelect;
					JoinGameRoom();
				}
				else
				{
					this.SendData(300, 31);
					GlobalClass.IsRequestDeskData = true;
				}
			}

			// Friends are told the player is online in this game only when a friend list exists.
			if(GlobalClass.MyFriendList.Count > 0)
			{
				SmartFox.SendData<MessageStruct.NoticeFrindOnlie>(
					new MessageStruct.NoticeFrindOnlie(){gameID = GlobalClass.CurrentRoomInfo.GameID},200, 417 );
			}
		}
		else
		{
			if(IsQuickJoinDesk)
			{
				IsQuickJoinDesk = false;
			}
			// On failure the connecting state ends, and LostConnectType 3 with the hall address is
			// set as the reconnect target.
			IsConnectIngAnotherServer = false;
			LostConnectType = 3;
			MessageBufferStruct msStu = new MessageBufferStruct();

			msStu.MsgType = MsgDialogType.Infomation;

			ReConnectIP = GlobalClass.HallInfo.lobbyIpAddr;
			ReConnectPort = GlobalClass.HallInfo.port;
			// 1 means a full room and links to the member page, 2 or 3 means too few coins
			// (showing ApplyMoney for Yiquan rooms, otherwise LimitMoney), 4 means still in a
			// game, 5 shows the match schedule, and other values show the code.
			if(loginResult.resultID == 1)
			{
				msStu.IsUrlLink = true;

				msStu.UrlAddress = UrlConfig.Instance.GetNode ("URlConfig/IndexUrl") + Config.GetInstance ().GetNodeValue ("Config/Hall/BlueDiamondMemberUrl");
				msStu.Msg = "房间已满员，开通会员可以进入。";
                msStu.UnderLineCounts = 22;
			}
			else if(loginResult.resultID == 2 || loginResult.resultID == 3)
			{
				msStu.MsgType = MsgDialogType.JinBiBuZu;
				if(GlobalClass.CurrentRoomInfo.Yiquan)
				{
			        msStu.Msg =  "登陆房间失败，您的金币不足" + GlobalClass.CurrentRoomInfo.ApplyMoney;
				}
				else
				{
			        msStu.Msg =  "登陆房间失败，您的金币不足" +GlobalClass.CurrentRoomInfo.LimitMoney;
				}
			}
			else if(loginResult.resultID == 4)
			{
			        msStu.Msg = "您强退了，账号正在游戏中，请等待游戏结束";
			        
			}
			else if(loginResult.resultID == 5)
			{
				msStu.Msg = "下次开赛时间："+GlobalClass.CurrentRoomInfo.BeginTime+"至："+ GlobalClass.CurrentRoomInfo.EndTime;
			}
			else
			{
				msStu.Msg = "房间登陆失败，未知错误。ErrorType=" +loginResult.resultID;
			}
			GlobalClass.MsgBox.AddToBuffer(msStu);
			GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
		}
	}

	public void CircleInfo(object message)
	{
		MessageStruct.MaJiangGameRoomInfo circle = DataParse.AnalysisData<MessageStruct.MaJiangGameRoomInfo>((byte[])message);
		// Only a circle not yet cached is added; IsShowCircle then lets ShowYiQuan draw it.
		if(!GlobalClass.CircleRoomInfo.Contains( circle ))
		{
			GlobalClass.CircleRoomInfo.Add(circle);
			GlobalClass.IsShowCircle = true;
		}
	}

	public void AllowJoinEvvaNor(object message)
	{
		// Loads the EvvaNor scene straight away.
		Application.LoadLevel("EvvaNor");
	}

	private void GetQTuiInfo(object data)
	{
		// Anything other than JsonData is ignored; the room, desk and seat of the forced exit are
		// only logged.
		if(!(data is JsonData))  return;
		JsonData epl = data as JsonData;
		Common.Log("你丫强退了是吧！房间ID：" + epl["roomid"].ToString() + "，桌子号：" +
			           epl["deskno"].ToString() + "，方位：" + epl["deskindex"].ToString());
	}

	public virtual void LoginFail(object message)
	{
		// Login failures are passed through to the login window.
		LoginWindow.LoginFail(message);
	}

	public virtual void AccountNotExist(object message)
	{
		LoginWindow.AccountNotExist(message);
	}
	public virtual void PasswordWrong(object message)
	{
		LoginWindow.PasswordWrong(message);
	}
	
	public virtual void RepeatLogin(object message)
	{
		LoginWindow.RepeatLogin(message);
	}

	public  void PUT_GIVE_POWER(object message)
	{
		// Marks the current player with CanNotGive.
		GlobalClass.CurrentPlayer.CanNotGive = true;
	}

	public override void LobbyLoginSuccess(object message)
	{
		// A normal login goes to the login window. After a hall reconnect, the reconnect flags are
		// cleared instead, and the shop lists are requested again if the shop is open.
		if(!ReConnectHallServer)
		{
			LoginWindow.LobbyLoginSuccess(message);
		}
		else
		{
			ReConnectHallServer = false;
			IsConnectIngAnotherServer = false;
			if(GlobalClass.IsShop)
			{
				SmartFox.SendData(200, 501);
				SmartFox.SendData(200, 503);
				SmartFox.SendData(200, 505);
			}
		}
		
	}

	//活动推送
	public void GetActivityInfo(object message)
	{
		MessageStruct.ActivityInfo ac =  DataParse.AnalysisData<MessageStruct.ActivityInfo>((byte[])message);
		int aid = ac.activityId;
		// Only activity 10 is handled. Its message names the prop, its OK opens shop page 4, and
		// Activity is cleared so its panel stops drawing.
		switch(aid)
		{
		case 10:
			string mjpropName = new string(ac.extendInfo).Trim('\0');
			Debug.Log("propName");
			MessageBufferStruct msStu = new MessageBufferStruct();
			msStu.Msg = "恭喜您获得三八节活动麻将道具" + mjpropName + "奖励,立即到商城去体验！";
			msStu.MsgType = MsgDialogType.Prize;
			msStu.ZheZhao = 2;
			msStu.MsgOKCallback = delegate() {
				ClickShop(4);
			};
			Activity = null;
			GlobalClass.MsgBox.AddToBuffer(msStu);
			GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
			break;
		}
	}
	
	/// <summary>
	/// 收到比赛奖励消息
	/// </summary>
	/// <param name="message"></param>
	public void PUT_MATCHPRIZEINFO(object message)
	{
		MessageStruct.MatchPrizeInfo prize = DataParse.AnalysisData<MessageStruct.MatchPrizeInfo>((byte[])message);
		int rank = prize.rankOrder; 
		string MatchName  = new string(prize.MatchName).Trim('\0');
		string MatchDate = new string(prize.MatchDate).Trim('\0');
		string prizeRemark = new string(prize.prizeRemark).Trim('\0');
		// Only the first 10 characters of the match date are kept.
		MatchDate = MatchDate.Substring(0, 10);
		int giftMoney = prize.giftMoney;
		int giftPrize = prize.giftPrize;
		int giftVirtualMoney = prize.giftVirtualMoney;
		MessageBufferStruct msStu = new MessageBufferStruct();
		msStu.MsgType = MsgDialogType.Prize;
		msStu.ZheZhao = 2;
		// The message names only the nonzero rewards; for example giftMoney 500, giftPrize 0 and
		// giftVirtualMoney 20 take the third branch, with virtual money and coins.
		if(giftMoney != 0 && giftPrize != 0 && giftVirtualMoney != 0)
		{
			msStu.Msg = "恭喜您在" + MatchDate + "参加【" + MatchName + "】赢得了第" + rank + "名,系统赠您" + giftVirtualMoney + "神奇币、" + giftMoney +"金币、"+ giftPrize + "奖券。" + prizeRemark;
		}
		else if(giftMoney != 0 && giftPrize != 0 && giftVirtualMoney == 0)
		{
			msStu.Msg = "恭喜您在" + MatchDate + "参加【" + MatchName + "】赢得了第" + rank + "名,系统赠您" +  giftMoney +"金币、"+ giftPrize + "奖券。" + prizeRemark;
		}
		else if(giftMoney != 0 && giftVirtualMoney != 0 && giftPrize == 0)
		{
			msStu.Msg = "恭喜您在" + MatchDate + "参加【" + MatchName + "】赢得了第" + rank + "名,系统赠您" + giftVirtualMoney + "神奇币、" + giftMoney +"金币。" +  prizeRemark;
		}
		else if(giftPrize != 0 && giftVirtualMoney != 0 && giftMoney == 0)
		{
			msStu.Msg = "恭喜您在" + MatchDate + "参加【" + MatchName + "】赢得了第" + rank + "名,系统赠您" + giftVirtualMoney + "神奇币、" + giftPrize +"奖券。" + prizeRemark;
		}
		else if(giftPrize == 0 && giftVirtualMoney == 0 && giftMoney != 0)
		{
			msStu.Msg = "恭喜您在" + MatchDate + "参加【" + MatchName + "】赢得了第" + rank + "名,系统赠您" + giftMoney + "金币。"  + prizeRemark;
		}
		else if(giftPrize == 0 && giftVirtualMoney != 0 && giftMoney == 0)
		{
			msStu.Msg = "恭喜您在" + MatchDate + "参加【" + MatchName + "】赢得了第" + rank + "名,系统赠您" + giftVirtualMoney + "神奇币。" + prizeRemark;
		}
		else if(giftPrize != 0 && giftVirtualMoney == 0 && giftMoney == 0)
		{
			msStu.Msg = "恭喜您在" + MatchDate + "参加【" + MatchName + "】赢得了第" + rank + "名,系统赠您" + giftPrize + "奖券。"  + prizeRemark;
		}
		else
		{
			msStu.Msg = "恭喜您在" + MatchDate + "参加【" + MatchName + "】赢得了第" + rank + "名," + prizeRemark;
		}
		// Rewards are added to the local player totals only when OK is pressed.
		msStu.MsgOKCallback = delegate() {
			GlobalClass.CurrentPlayer.WalletMoney += giftMoney;
			GlobalClass.CurrentPlayer.JiangJuan += giftPrize;
			GlobalClass.CurrentPlayer.ShenqiBi += giftVirtualMoney;
		};
		GlobalClass.MsgBox.AddToBuffer(msStu);
		GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
	}

	public override void MatchBeginNotice(object message)
	{
		MessageStruct.MatchBeginNotcie mn = DataParse.AnalysisData<MessageStruct.MatchBeginNotcie>((byte[])message);
		// The request and room are kept for MatchWindow, then the tip is raised and the window
		// flashed.
		requestRoom = new MessageStruct.GameList();
		requestRoom.uGameID = mn.gameid;
		MatchRoomID = mn.roomid;
		BMatchTip = true;
		Common.FlashWindow();
	}


	public void Match_Forecase(object message)
	{
		List<MessageStruct.MatchForecast> mflcase = DataParse.ByteListToStructList<MessageStruct.MatchForecast>((byte[])message);
		foreach(var stu in mflcase)
		{
				// Fills the placeholders ShowRoomsList created for GlobalGameId, matched by
				// rankOrder.
				MatchKind bigOne = GlobalClass.MatchID.Find(item => item.GameId == GlobalGameId && item.rankOrder == stu.rankOrder);
				bigOne.MatchName = new string(stu.MatchName).Trim('\0');
				bigOne.giftMoney = stu.giftMoney;
				bigOne.giftPrize = stu.giftPrize;
				bigOne.giftVirtualMoney = stu.giftVirtualMoney;
				bigOne.prizeRemark = new string(stu.prizeRemark).Trim('\0');
		}
		// Shows the forecast window once its data has arrived.
		BMatchForecase = true;
	}

	private void MatchForecaseWindow(int ID)
	{
		string m1 = string.Empty;
		string m2 = string.Empty;
		string m3 = string.Empty;

		// Each rank line joins the nonzero rewards with " + "; values of 10000 or more are shown
		// in 万 units by integer division, so 25000 coins become "2万金币".
		MatchKind mtb = GlobalClass.MatchID.Find(item => item.GameId == CurrentGameID && item.rankOrder == 1);
		if(mtb.giftVirtualMoney != 0)
		{
			m1 += mtb.giftVirtualMoney + "神奇币" + " + ";
		}
		if(mtb.giftPrize != 0)
		{
			// Example: virtual money 0, giftPrize 30000 and giftMoney 5000 build "3万张奖券 + 5000金币 +
			// ".
			if(mtb.giftPrize >= 10000)
			{
				m1 += (mtb.giftPrize/10000).ToString()+ "万张奖券" + " + ";
			}
			else
			{
				m1 += mtb.giftPrize + "张奖券" + " + ";
			}
		}
		if(mtb.giftMoney != 0)
		{
			if(mtb.giftMoney >= 10000)
			{
				m1 += (mtb.giftMoney/10000).ToString()+ "万金币" + " + ";
			}
			else
			{
				m1 += mtb.giftMoney + "金币"  + " + ";
			}
		}
		if(string.IsNullOrEmpty(m1))
		{
			GUI.Label(new Rect( 113f, 75f, 300f, 40f), mtb.prizeRemark, SetGUIStyle.SetFontStyle(15, Color.black,FontStyle.Bold));
		}
		else
		{
			// Cutting two characters drops the final "+ ", leaving one space before the remark;
			// with no rewards, only the remark is shown.
			GUI.Label(new Rect( 113f, 75f, 300f, 40f), m1.Substring(0, m1.Length - 2)  + mtb.prizeRemark, SetGUIStyle.SetFontStyle(15, Color.black,FontStyle.Bold));
		}

		mtb = GlobalClass.MatchID.Find(item => item.GameId == CurrentGameID && item.rankOrder == 2);
		if(mtb.giftVirtualMoney != 0)
		{
			m2 += mtb.giftVirtualMoney + "神奇币" + " + ";
		}
		if(mtb.giftPrize != 0)
		{
			if(mtb.giftPrize >= 10000)
			{
				m2 += (mtb.giftPrize/10000).ToString()+ "万张奖券" + " + ";
			}
			else
			{
				m2 += mtb.giftPrize + "张奖券" + " + ";
			}
		}
		if(mtb.giftMoney != 0)
		{
			if(mtb.giftMoney >= 10000)
			{
				m2 += (mtb.giftMoney/10000).ToString()+ "万金币" + " + ";
			}
			else
			{
				m2 += mtb.giftMoney + "金币"  + " + ";
			}
		}
		if(string.IsNullOrEmpty(m2))
		{
			GUI.Label(new Rect( 113f, 108f, 300f, 40f), mtb.prizeRemark, SetGUIStyle.SetFontStyle(15, Color.black,FontStyle.Bold));
		}
		else
		{
			GUI.Label(new Rect( 113f, 108f, 300f, 40f), m2.Substring(0, m2.Length - 2)  + mtb.prizeRemark, SetGUIStyle.SetFontStyle(15, Color.black,FontStyle.Bold));
		}

		mtb = GlobalClass.MatchID.Find(item => item.GameId == CurrentGameID && item.rankOrder == 3);
		if(mtb.giftVirtualMoney != 0)
		{
			m3 += mtb.giftVirtualMoney + "神奇币" + " + ";
		}
		if(mtb.giftPrize != 0)
		{
			if(mtb.giftPrize >= 10000)
			{
				m3 += (mtb.giftPrize/10000).ToString()+ "万张奖券" + " + ";
			}
			else
			{
				m3 += mtb.giftPrize + "张奖券" + " + ";
			}
		}
		if(mtb.giftMoney != 0)
		{
			if(mtb.giftMoney >= 10000)
			{
				m3 += (mtb.giftMoney/10000).ToString()+ "万金币" + " + ";
			}
			else
			{
				m3 += mtb.giftMoney + "金币"  + " + ";
			}
		}
		if(string.IsNullOrEmpty(m3))
		{
			GUI.Label(new Rect( 113f, 141f, 300f, 40f), mtb.prizeRemark, SetGUIStyle.SetFontStyle(15, Color.black,FontStyle.Bold));
		}
		else
		{
			GUI.Label(new Rect( 113f, 141f, 300f, 40f), m3.Substring(0, m3.Length - 2)  + mtb.prizeRemark, SetGUIStyle.SetFontStyle(15, Color.black,FontStyle.Bold));
		}


		// The title comes from the rank-3 entry, the last one loaded into mtb.
		GUI.Label(new Rect( 130f, 6f, 200f, 40f), mtb.MatchName, SetGUIStyle.SetFontStyle(20, Color.black,FontStyle.Bold));

		// The full begin time is parsed for the date; characters from index 10 onward of both
		// times form the time range.
		DateTime dt = DateTime.Parse(MatchBeginTime);

		GUI.contentColor = Color.red;
		GUI.Label(new Rect( 113f, 42f, 300f, 40f), dt.ToString("yyyy年MM月dd日" ) + " " + MatchBeginTime.Substring(10,MatchBeginTime.Length-10) + " 至" + MatchEndTime.Substring(10,MatchEndTime.Length-10), SetGUIStyle.SetFontStyle(16, Color.red,FontStyle.Bold));

		// The window is kept behind the other GUI windows.
		GUI.BringWindowToBack(36);
	}

	public void VipEndTip(object message)
	{
		// Only VIP players get the reminder; it shows the VipLevel name and the first 16
		// characters of the trimmed end time.
		if(GlobalClass.CurrentPlayer.IsVIP > 0)
		{
			MessageBufferStruct msStu = new MessageBufferStruct();
			msStu.MsgType = MsgDialogType.Question;
			msStu.ZheZhao = 100;
			msStu.Msg = "您的" + ((VipLevel)GlobalClass.CurrentPlayer.IsVIP).ToString() + "会员将在" + GlobalClass.CurrentPlayer.VipEndTime.Trim().Substring(0,16) + "过期,请及时续费！";
			msStu.MsgOKCallback = delegate() {
				LoginSite.JumpUrl (UrlConfig.Instance.GetNode ("URlConfig/IndexUrl") + Config.GetInstance ().GetNodeValue ("Config/Hall/BlueDiamondMemberUrl"));
			};
			GlobalClass.MsgBox.AddToBuffer(msStu);
			GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
		}
	}

	/// <summary>
	/// 判断玩家位置
	/// </summary>
	/// <returns>The direction.</returns>
	/// <param name="playIndex">Play index.</param>
	private DeskDircetion getPlayerDirection(int playIndex)
	{
		// Seats are 0–3; the offset (playIndex − own seat + 4) % 4 gives 1 for 右边, 2 for 对面 and 3
		// for 左边, so own seat 2 and playIndex 0 give 2, which is 对面.
		if((int)GlobalClass.CurrentPlayer.DeskIndex == playIndex)
		{
			return DeskDircetion.当前;
		}
		
		// 当前玩家位置== 0
		switch((int)GlobalClass.CurrentPlayer.DeskIndex)
		{
		case 0 : {
			if(playIndex == 1) return DeskDircetion.右边;   // 下家
			if(playIndex == 2) return DeskDircetion.对面;  // 对家
			if(playIndex == 3) return DeskDircetion.左边;   // 上家
			
		} break;
		case 1: {
			if(playIndex == 2) return DeskDircetion.右边;
			if(playIndex == 3) return DeskDircetion.对面;
			if(playIndex == 0) return DeskDircetion.左边;
		} break;
		case 2: {
			if(playIndex == 3) return DeskDircetion.右边;
			if(playIndex == 0) return DeskDircetion.对面;
			if(playIndex == 1) return DeskDircetion.左边;
		} break;
		
		case 3: {
			if(playIndex == 0) return DeskDircetion.右边;
			if(playIndex == 1) return DeskDircetion.对面;
			if(playIndex == 2) return DeskDircetion.左边;
		} break;
		}
		
		// Any seat outside 0–3 falls through to 当前.
		return DeskDircetion.当前;
	}


	public void JoinDeskResult(object message)
	{
		// The quick-join timer is stopped first so its timeout cannot fire after a reply has
		// arrived.
		if(JoinDeskTimer != null) 
		{
			JoinDeskTimer.StopTimer();
		}
		MessageStruct.JoinGameDeskResult joindeskResult = DataParse.AnalysisData<MessageStruct.JoinGameDeskResult>((byte[])message);
		Common.Log("加入桌子结果："+joindeskResult.result + "__桌子ID:" + joindeskResult.deskId);
		var result = (RoomDeskID.JoinDeskError)joindeskResult.result;
		// The connecting state ends whatever the result.
		IsConnectIngAnotherServer = false;
		if(result == RoomDeskID.JoinDeskError.成功坐下)
		{
			ClientDeskInfo di = GlobalClass.RoomDeskList.Find( item => item.DeskID == joindeskResult.deskId);
			GlobalClass.CurrenDeskInfo = di;

			// Seating starts resource loading for the room's game.
			LoadResourceHelp();
			// A Yiquan desk requests game data with (301, 51).
			if(GlobalClass.IsYiQuanSai)
			{
				Common.Log("请求游戏数据");
				this.SendData(301, 51);
			}
			// A quick join sets ReconnectDone, letting ShowLoadingAndLoad switch scenes once
			// loading finishes.
			if(IsQuickJoinDesk)
			{
				ReconnectDone = true;
			}

		}
		else
		{
			MessageBufferStruct msStu = new MessageBufferStruct();
			msStu.MsgType = MsgDialogType.Infomation;
			msStu.Msg = "坐下桌子失败：" + result.ToString();
			// Failure returns to the hall with LostConnectType 3 and shows the error name.
			LostConnectType = 3;
			BackToHall();
			GlobalClass.MsgBox.AddToBuffer(msStu);
			GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
		}
	}

	public void RoomDeskInfo(object message)
	{
		if (GlobalClass.CurrentRoomInfo.GameID == 30000002) 
		{
			Debug.Log("=======//如果是断线重连，则要加载游戏场景==000000000000000===");
		}
		// The desk list is rebuilt from scratch on each reply.
		GlobalClass.RoomDeskList.Clear();
		int tempp =0;
		List<MessageStruct.DeskInfo> dlist = DataParse.ByteListToStructList<MessageStruct.DeskInfo>((byte[])message);
		Debug.Log("=======//如果是断线重连，则要加载游戏场景==11111111111111111===");
		foreach(var di in dlist)
		{
			ClientDeskInfo cDeskInfo;
			// Desks hold 5 seats for game 30000003, 2 for 30000002 and 4 otherwise.
			if(GlobalClass.CurrentRoomInfo.GameID == 30000003)
			{
				cDeskInfo = new ClientDeskInfo(5); 
			}
			else if(GlobalClass.CurrentRoomInfo.GameID == 30000002)
			{
				cDeskInfo = new ClientDeskInfo(2);
			}
			else
			{
				cDeskInfo = new ClientDeskInfo(4);  
			}
			cDeskInfo.DeskID = di.deskId;
			cDeskInfo.deskPwd = di.deskPwd;
			cDeskInfo.deskStatus = di.deskStatus;
			cDeskInfo.moneylimi = di.moenylimi;
			cDeskInfo.userCount = di.userCount;
			if(di.isGuiBin == 1) {
				cDeskInfo.guiBin = true;
			}
			else
			{

				cDeskInfo.guiBin =false;
			}
			if(di.bJiaBei == 1) 
			{
				cDeskInfo.bJiabei = true;
			}
			else
			{
				cDeskInfo.bJiabei = false;
			}
			
			// Player info is trimmed, its final character dropped, then split on ';' into
			// "seat,userID,state" entries; "0,1001,3;2,1002,1;" gives seat 0 ready and seat 2 not
			// ready.
			string playerInfo = new string(di.deskPlayersInfo).Trim('\0').Trim();
			if(playerInfo.Length > 0)
			{
			
				string[] players = playerInfo.Substring(0, playerInfo.Length-1).Split(';');
				string[] gametype=new string[2];
				foreach(string strSingleUser in players)
				{
					string[] player = strSingleUser.Split(',');
					// Users missing from RoomUsersList are skipped; found users are updated in
					// place and a clone is stored in the desk's seat.
					UserInfo u = GlobalClass.RoomUsersList.Find( item => item.UserID == int.Parse(player[1]));
					if(u == null)
					{
						continue;
					}
					u.DeskNumber = di.deskId;
					u.IsReady = player[2] == "3" ? true : false;
					u.DeskIndex = (DeskPosition)(int.Parse(player[0]));
					UserInfo o = (UserInfo)u.Clone();
					cDeskInfo.UserList[int.Parse(player[0])] = o;
				}
			}
			GlobalClass.RoomDeskList.Add(cDeskInfo);
		}
		// A reconnect selects the old desk and asks the HSHall component on the UI Root object to
		// run its ShowLoadingAndLoad.
		if(GlobalClass.IsReconnect)
		{
			ReconnectDone = true;         
           GlobalClass.CurrenDeskInfo =  GlobalClass.RoomDeskList.Find(item => item.DeskID == GlobalClass.Src_DeskNum);
			GameObject.Find("UI Root").GetComponent<HSHall>().ShowLoadingAndLoad();
			
		}
		else if(GlobalClass.CurrentRoomInfo.Yiquan || IsQuickJoinDesk)
		{
			if(GlobalClass.CurrentRoomInfo.Yiquan)
			{
				Common.Log("收到一圈桌子信息。。。。。。。");
				GlobalClass.IsYiQuanSai = true;
			}
			// Yiquan and quick join both send a quick-join request for 4 users, guarded by the
			// 5-second timer that returns to the hall on timeout.
			MessageStruct.JoinDesk joindesk;
			joindesk = new MessageStruct.JoinDesk();
			joindesk.quickJoin = 1;
			joindesk.userNum = 4;
			this.SendData<MessageStruct.JoinDesk>(joindesk,
			                                300 , 30);
			if(JoinDeskTimer == null)
			{
				JoinDeskTimer = new MyTimer(5, false);
			}
			JoinDeskTimer.OnTimeOut = delegate(){
				IsConnectIngAnotherServer = false;
				MessageBufferStruct msStu = new MessageBufferStruct();
				
				msStu.MsgType = MsgDialogType.Infomation;
				
				msStu.Msg = "坐下桌子失败：";
				LostConnectType = 3;
				BackToHall();
				GlobalClass.MsgBox.AddToBuffer(msStu);

				GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
				Common.Log("快速入桌或一圈赛入桌超时处理");
			};

			JoinDeskTimer.StartTimer();
		}
	}

	public void UserJoin(object message)
	{
		Common.Log("=============================进入大厅的userjion");
		// Only Yiquan registration uses this handler; in any other state it returns at once.
		if(!GlobalClass.IsYiQuanSai)
		{
			return;
		}
		MessageStruct.UserAction ep = DataParse.AnalysisData<MessageStruct.UserAction>((byte[])message);
		ClientDeskInfo desk = GlobalClass.CurrenDeskInfo;
		// Each registered player gets the chip count stored in the room's circle info.
		int ChouMa = 0;
		if(GlobalClass.IsYiQuanSai)
		{
			ChouMa = GlobalClass.CircleRoomInfo.Find(item=>item.uRoomID == GlobalClass.CurrentRoomInfo.RoomID).chip;
		}
		
		// While the own seat is unknown, the player is found in the desk list, marked as
		// registered and given a seat and direction; then every seated user is added to
		// YiquanBaoming.
		if(GlobalClass.CurrentPlayer.DeskIndex == DeskPosition.Init)
		{
			foreach(UserInfo u in desk.UserList)
			{
				if(u == null ) continue;
				if(u.UserID == GlobalClass.CurrentPlayer.UserID)
				{
					Isbaoming = true;
					GlobalClass.IsCircleBaoMing = true;
					GlobalClass.CurrentPlayer.DeskIndex = u.DeskIndex;
					GlobalClass.CurrentPlayer.DeskDirection = getPlayerDirection( (int)GlobalClass.CurrentPlayer.DeskIndex );

					break;
				}
			}
			// The own seat holds the CurrentPlayer object itself rather than the clone
			// RoomDeskInfo stored.
			desk.UserList[(int)GlobalClass.CurrentPlayer.DeskIndex] = GlobalClass.CurrentPlayer;
			foreach(var usr in desk.UserList)
			{
				if(usr != null )
				{
					usr.ChouMa = ChouMa;
					AddUserInfo(usr);
				}
			}
		}
		else
		{
			// Once the own seat is known, only the joining station's entry is updated and added.
			GlobalClass.CurrenDeskInfo.UserList[(int)ep.station].ChouMa = ChouMa;
			AddUserInfo(GlobalClass.CurrenDeskInfo.UserList[(int)ep.station]);
		}
	}


	public override void LeaveDeskResult(object message)
	{
		MessageStruct.UserLeftAction ep= DataParse.AnalysisData<MessageStruct.UserLeftAction>((byte[])message);
		bool result = false;
		// Only status 2, a match that has already started, produces a message here.
		if(ep.status == 2)
		{
			result = true;
		}
		if(result)
		{
			MessageBufferStruct msStu = new MessageBufferStruct();
			msStu.MsgType = MsgDialogType.Infomation;
			msStu.Msg = "比赛已经开始了，不能退赛";
			GlobalClass.MsgBox.AddToBuffer(msStu);
			GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
		}
	}

	public void UserLeave(object data)
	{
		MessageStruct.UserAction ep = DataParse.AnalysisData<MessageStruct.UserAction>((byte[])data);
		int index = (int)ep.station;
		// The player's own seat means the quit succeeded, so the timer is stopped.
		if(index == (int)GlobalClass.CurrentPlayer.DeskIndex)
		{
			if(QuitMatchTimer != null)
			{
				QuitMatchTimer.StopTimer();
			}
			QuitMatchSuccess();
		}
		else
		{
			// Removes the first registered player at that seat; the break is needed because
			// changing the list would make the foreach fail on its next step.
			foreach(UserInfo u in YiquanBaoming)
			{
				if((int)ep.station == (int)u.DeskIndex)
				{
					YiquanBaoming.Remove(u);
					break;
				}
			}
		}
	}

	protected void AddUserInfo(UserInfo user)
	{
		// A user already present by UserID is logged and skipped.
		UserInfo same = YiquanBaoming.Find( item => item.UserID == user.UserID);
		if(same != null )
		{
			Common.Log("XXXXXXXXXXXXXXX AAAAAAAAAAA XXXXXXXXXXX user.UserName" + same.Account);
			return;
		}
		else
		{
			YiquanBaoming.Add(user);
		}
	}
	 
	public void UserLeaveRoom(object message)
	{
		MessageStruct.RoomUserLeft play = DataParse.AnalysisData<MessageStruct.RoomUserLeft>((byte[])message);
		// Unknown user ids are ignored.
		UserInfo userToRemove = GlobalClass.RoomUsersList.Find(item => item.UserID == play.userID);
		if(userToRemove == null) return;
		GlobalClass.RoomUsersList.Remove(userToRemove);
	}

	private void QuitMatchSuccess()
	{

		// Resets all Yiquan, seat, desk and room state, then returns to the hall with
		// LostConnectType 3.
		GlobalClass.IsYiQuanSai = false;
		GlobalClass.CurrentPlayer.DeskIndex = DeskPosition.Init;
		GlobalClass.CurrentPlayer.DeskNumber = -1;
		GlobalClass.CurrentPlayer.IsReady = false;
		//重置桌子信息
		GlobalClass.CurrenDeskInfo = new ClientDeskInfo(4);
		GlobalClass.CurrentRoomInfo = null;
		

		GlobalClass.IsReconnect = false;

		GlobalClass.RoomDeskList.Clear();
		GlobalClass.RoomUsersList.Clear();
		GlobalClass.OtherUsersInRoom.Clear();
		YiquanBaoming.Clear();
		// The registration flags are cleared last.
		LostConnectType = 3;
		BackToHall();
		Common.Log("GlobalClass.IsQiangTuing:"+GlobalClass.IsQiangTuing);
		Isbaoming = false;
        GlobalClass.IsCircleBaoMing = false;
	}

	protected override void updateAnnountList()
	{
		// Points the announcement view at the last entry in the list.
		announcementView.CurrectIndex = AnnouncementView.announList.GetCount() - 1;
	}
	private void JoinGameRoom()
	{
		// Each game loads its room scene only when LostConnectType is 1, as set by
		// ConncetRoomServer; ids not listed do nothing.
		switch(GlobalClass.CurrentRoomInfo.GameID)
		{
		
		case 10101011:
			if(LostConnectType == 1)
			{
				Application.LoadLevel("JiLinHongShiRoom");
			}
          break;
		case 10101010:
			if(LostConnectType == 1)
			{
				Application.LoadLevel("HSRoom");
			}
					break;
		case 10000300:
			if(LostConnectType == 1)
			{
				Application.LoadLevel("DdzRoom");
			}
				break;
		case 20038400:
			if(LostConnectType == 1)
			{
				Application.LoadLevel("YbmjRoom");
				
			}
			break;
		case 20000400:
			if(LostConnectType == 1)
			{
				Application.LoadLevel("DzmjRoom");

			}
			break;
		case 30000002:
			if(LostConnectType == 1)
			{
				Application.LoadLevel("HuaTuRoom");

			}
					break;
		case 30000003:
			if (LostConnectType == 1) {
				Debug.Log ("====GBzRoom Join=");
				// Outside the editor, game 30000003 waits for isGBzLoad before its room scene
				// loads.
				if(Application.isEditor)
				{
					Application.LoadLevel ("GBzRoom");
				}
				else
				{
					StartCoroutine (joinGBZroom ());
				}
			}
			break;
		}
	}
	IEnumerator  joinGBZroom()
	{
		Debug.Log ("====GBzRoom Join==111===");
		// Polls every 0.3 s by starting a new coroutine, so each instance ends after scheduling
		// the next.
		if (GlobalClass.isGBzLoad) {
			Application.LoadLevel ("GBzRoom");
			Debug.Log ("====GBzRoom Join==done=");
		} else {
			yield return new WaitForSeconds (0.3f); 
			StartCoroutine (joinGBZroom ());
		}
		yield return null; 
	}
	private void ConncetRoomServer(string roomIP, int port)
	{
		// The flag shows the connecting overlay and disables the room buttons.
		IsConnectIngAnotherServer = true;
		// LostConnectType 1 lets JoinGameRoom load the room scene after RoomLoginResult.
		LostConnectType = 1;

		ConnectServer(roomIP, port);
	}
	
	public void InitData()
	{            
		Debug.Log ("`````````InitData");
		// Loads the level, chat and filter settings; Awake calls it when returning to the hall.
		Common.InitGameLevelConfig();
		Common.InitGameChatConfig();
		Common.InitGameFilter();
		Common.Log("只行了");
	}

	IEnumerator DownLoadAdvertisment()
	{
		// Loads the advertisement after a 1.5-second delay.
		yield return new WaitForSeconds(1.5f);
		adView.LoadAd();
	}

	private void LineMsg()
	{
		// Queues the full-room message with a link to the member page.
		MessageBufferStruct msStu = new MessageBufferStruct();
		msStu.MsgType = MsgDialogType.Infomation;
		msStu.IsUrlLink = true;
		msStu.UrlAddress = UrlConfig.Instance.GetNode ("URlConfig/IndexUrl") + Config.GetInstance ().GetNodeValue ("Config/Hall/BlueDiamondMemberUrl");
		msStu.Msg = "房间已满员，只有会员玩家才能进入。";
		msStu.UnderLineCounts = 22;
		msStu.ZheZhao = 0;
		GlobalClass.MsgBox.AddToBuffer(msStu);
		GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
	}

	private void AutoSelect()
	{
		// i counts match rooms, which are sorted to the top rows of ShowRoomsList; tempRoom keeps
		// the first ordinary room for each distinct Coin, in RoomList order.
		List<RoomInfo> tempRoom = new List<RoomInfo>();
		int i = 0;

		foreach(RoomInfo ri in GlobalClass.RoomList)
		{
			if( ri.bMatchRoom)
			{
				i ++;
			}
			if(!ri.bMatchRoom && !ri.Yiquan && !tempRoom.Exists(item => item.Coin == ri.Coin))
			{
				tempRoom.Add(ri);
			}
		}

		// A wallet below any entry's LimitMoney first selects row i.
		for(int j =0; j < tempRoom.Count; j++)
		{
			if(GlobalClass.CurrentPlayer.WalletMoney < tempRoom[j].LimitMoney)
			{
				GlobalClass.selectedRoomTypeID = i;
				break;
			}
		} 

		// The last entry whose LimitMoney the wallet meets wins: with i 1, limits 0, 10000 and
		// 100000, and a wallet of 50000, j 0 and 1 qualify, giving row 2.
		for(int j =0; j < tempRoom.Count; j++)
		{
			if(GlobalClass.CurrentPlayer.WalletMoney >= tempRoom[j].LimitMoney)
			{
				GlobalClass.selectedRoomTypeID = i + j;
			}
		}

		

		// Also hides the forecast window until a match type is chosen again.
		BMatchForecase = false;
	}

	public override void RoomUserList(object message)
	{
		Debug.Log("~~~~~~~~~~~~RoomUserList");
		// After the base update, the room UI is refreshed only when an HSRoomUIController is on
		// this object.
		base.RoomUserList(message);
		// GetComponent is called again here rather than cached.
		if (GetComponent<HSRoomUIController>() != null)
			GetComponent<HSRoomUIController>().DoUpdateRoomInfo();
	}

	private void fenxiang_Event(GameObject go)
	{
		// Builds the share from the fetched title and image address, sent to WeChat Moments with
		// share type 4; OnShareResultHandler receives the result.
		ShareContent sc = new ShareContent ();
		sc.SetText("神奇世界【延边养风麻将】玩游戏还能赢话费！延边人手机没这个你就OUT啦！");
		
		sc.SetImageUrl(fenxiang_ImgUrl);
		sc.SetTitle(fenxiang_content);
		UnityEngine.Debug.Log("===fenxiang_Event===="+"fenxiang_content=="+CommonParent.fenxiang_content);
		UnityEngine.Debug.Log("===fenxiang_Event===="+"fenxiang_ImgUrl=="+CommonParent.fenxiang_ImgUrl);
		sc.SetTitleUrl("http://app.game.example");
		sc.SetSite("Mob-ShareSDK");
		sc.SetSiteUrl("http://app.game.example");
		sc.SetUrl("http://app.game.example");
		sc.SetComment("test description");
		sc.SetShareType(4);
		// 一键分享 
		ssdk.ShareContent(PlatformType.WeChatMoments,sc);
	}
	private IEnumerator fenxiang_post()
	{
		
		Debug.Log ("========fenxiang_post===3333==");
		
		// Posts the form field; on success the reply text becomes the share title, and on error
		// the previous value stays.
		WWWForm form = new WWWForm ( );
		form.AddField ( "AndContent", "1" );
		
		WWW getdata = new WWW ( httpURLfenxiang, form );
		
		yield return getdata ;
		
		// Errors are only logged.
		if (getdata.error != null)
		{  
			Debug.Log("===fenxiang_post===="+"error==="+getdata.error);
			
		}else{
			Debug.Log("===fenxiang_post==="+"text===="+getdata.text);
			CommonParent.fenxiang_content=getdata.text;
			
		}
	}
	// 获取动态Url
	private IEnumerator fenxiangimg_post()
	{
		
		Debug.Log ("========fenxiangimg_post===3333==");
		
		WWWForm form = new WWWForm ( );
		form.AddField ( "AndImg", "2" );
		
		WWW getdata = new WWW ( httpImgURLfenxiang, form );
		
		yield return getdata ;
		
		if (getdata.error != null)
		{  
			Debug.Log("===fenxiangimg_post===="+"error==="+getdata.error);
			
		}else{
			Debug.Log("===fenxiangimg_post==="+"text===="+getdata.text);
			CommonParent.fenxiang_ImgUrl=getdata.text;
			
		}
	}
	private void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, System.Collections.Hashtable result)
	{
		Debug.Log("===========================OnShareResultHandler ===============================!");
		// A successful share raises the local share count and requests user info, whose result
		// reaches OnGetUserInfoResultHandler.
		if (state == ResponseState.Success)
		{
			print ("========================share successfully - share result :======================");  
			Debug.Log("===========================OnShareResultHandler ======11111=========================!");
			
			GlobalClass.CurrentPlayer.fenxiangcount = GlobalClass.CurrentPlayer.fenxiangcount+1;
			
			Debug.Log("===========================OnShareResultHandler =======22222========================!");
			ssdk.GetUserInfo (PlatformType.WeChatMoments);
			
			Debug.Log("===========================OnShareResultHandler ========33333=======================!");
		}
		else if (state == ResponseState.Fail)
		{
			print ("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
			print ("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
			// A failed share shows Tip2, and its confirm button hides it again.
			NGUITools.SetActive(Tip2, true);
			Tip2_content.GetComponent<UILabel>().text = "分享失败，请稍后再试！";
			UIEventListener.Get(Tip2_confirm).onClick = (GameObject ob) => {
				NGUITools.SetActive(Tip2, false);
			};
		}
		else if (state == ResponseState.Cancel)
		{
			print ("===========================cancel ===============================!");
			
		}
	}
	private void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, System.Collections.Hashtable result)
	{
		print("===========================OnGetUserInfoResultHandler ===============================!");
		if (state == ResponseState.Success)
		{
			print("=============get user info result :===================");
			print( MiniJSON.jsonEncode(result));
			
			// The platform openid is sent with hongshiflag 2 as (200, 520).
			SmartFox.SendData<MessageStruct.Send_WEIXIN>(
				new MessageStruct.Send_WEIXIN(){uid=result["openid"].ToString(),hongshiflag=2}, 200, 520  );//发送微信之ID
			
			print("=========Get userInfo success !Platform :=======ob===="+result["openid"]+"==============");
		}
		else if (state == ResponseState.Fail)
		{
			
			print ("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
		}
		else if (state == ResponseState.Cancel)
		{
			print ("================cancel ================1111111=========!");
			
		}
	}
}
