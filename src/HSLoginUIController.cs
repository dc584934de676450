/*
 * Runs the login scene. Init restores saved accounts and the remember-password flag from
 * PlayerPrefs. The login and signup forms are checked before a SmartFox connection to the hall
 * server is opened and the login is sent. Server replies go to Check_MsgHandle. On lobby login
 * success it saves account history and flags a hall data request. The room list message becomes
 * RoomInfo entries in GlobalClass.RoomList, which are then drawn; a room login result either loads
 * the room scene or queues an error dialog. Panels are shown and hidden by setting UIPanel alpha
 * to 0 or 1, and Start must run first because it fills every panel and input reference the other
 * methods use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BelreVel;

using SmartFoxClientAPI;
using SmartFoxClientAPI.Data;
using Event = SmartFoxClientAPI.Data.Event;

/// <summary>
/// Login场景中LoginPanel.因为啥都写在LoginPanel里.
/// </summary>
public class HSLoginUIController :HSCommonUIParent
{
	/// <summary>
	/// Read as the number of connect retries left: each failed onConnection callback in
	/// PressedDengLuinLoginPanel or SelectedRoom decrements it and retries, and at 0 the failure is
	/// shown instead.
	/// </summary>
	private int LosConnectType;

	/// <summary>
	/// Restores the login form. The saved history fills the account popup and its first entry
	/// pre-fills account and password; the remember flag picks the checkbox sprite; the hall port
	/// and two server hosts are read from Config. int.Parse throws if the port node is not a
	/// number.
	/// </summary>
	private void Init ()
	{
		// With a SmartFox connection already open, both forms are hidden behind the loading panel.
		if (SmartFox.IsConnected) {
			loginPanel.GetComponent<UIPanel> ().alpha = 0;
			signupPanel.GetComponent<UIPanel> ().alpha = 0;
			loadingPanel.GetComponent<UIPanel> ().alpha = 1;
		}
		if (PlayerPrefs.HasKey ("playerlogininfolist")) {
			HistoryPlayers = new PlayerLoginInfoList (PlayerPrefs.GetString ("playerlogininfolist"));
			// Entry 0 is the account used most recently, because JumpHallScene inserts every
			// successful login at index 0.
			if (HistoryPlayers.Count > 0) {
				username = HistoryPlayers [0].Name;
				// When remember-password was off at that login, JumpHallScene stored an empty
				// password, so the password field is filled with an empty string here.
				password = HistoryPlayers [0].Pwd;
				inputUserId.transform.Find ("Label").GetComponent<UILabel> ().text = HistoryPlayers [0].Name;
				inputPassword.GetComponent<UIInput> ().value = HistoryPlayers [0].Pwd;
			
			}
			// Every saved name becomes a popup item; picking one triggers OnChangePassword through
			// the popup.
			for (int i=0; i<HistoryPlayers.Count; i++) {
				inputUserId.GetComponent<UIPopupList> ().AddItem (HistoryPlayers [i].Name);
			}
		} else {
			HistoryPlayers = new PlayerLoginInfoList ();
		}



		// If the key is absent, IsRememberPw keeps whatever value it already had.
		if (PlayerPrefs.HasKey ("issaveplayerlogininfo")) {
			IsRememberPw = PlayerPrefs.GetInt ("issaveplayerlogininfo") == 1 ? true : false ;
		}
		if (IsRememberPw) {
			// check_01 is drawn when the flag is on and check_02 when it is off, the same mapping
			// PressedCheckinLoginPanel uses.
			checkJiZhuMiMa.GetComponent<UISprite> ().spriteName = "check_01";
			checkJiZhuMiMa.GetComponent<UIButton> ().normalSprite = "check_01";
		} else {
			checkJiZhuMiMa.GetComponent<UISprite> ().spriteName = "check_02";
			checkJiZhuMiMa.GetComponent<UIButton> ().normalSprite = "check_02";
		}
		// Only serverIp1 is used by the login path in this class; serverIp2 is only stored.
		GlobalClass.HallInfo.port = int.Parse (Config.GetInstance ().GetNodeValue ("Config/Hall/ServerPort"));
		serverIp1 = Config.GetInstance ().GetNodeValue ("Config/Hall/ServerIp");
		serverIp2 = Config.GetInstance ().GetNodeValue ("Config/Hall/SecondServerIp");

	}

	void Start ()
	{
		// GameObject.Find returns null for objects that are missing or inactive, so every panel
		// and control must be active in the scene when Start runs. Otherwise later GetComponent
		// calls on these fields throw.
		loginPanel = GameObject.Find ("LoginPanel");
		signupPanel = GameObject.Find ("SignupPanel");
		loadingPanel = GameObject.Find ("LoadingPanel");
		hallPanel = GameObject.Find ("HallPanel");
		topPanel = GameObject.Find ("TopPanel");
		middlePanel = GameObject.Find ("MiddlePanel");
		bottomPanel = GameObject.Find ("BottomPanel");
		shangchengPanel = GameObject.Find ("ShangChengPanel");
		jinbipaimingPanel = GameObject.Find ("JinBiPaiMingPanel");
		popupshangchengPanel = GameObject.Find ("PopupShangChengPanel");
		popupresultPanel = GameObject.Find ("PopupResultPanel");
		itemScrollView = GameObject.Find ("ItemScrollView").gameObject;
		paimingScrollView = GameObject.Find ("paimingScrollView").gameObject;
		inputUserId = GameObject.Find ("LoginPanel/BG/InputUserId");
		inputPassword = GameObject.Find ("LoginPanel/BG/InputPassword");
		checkJiZhuMiMa = GameObject.Find ("LoginPanel/BG/CheckJiZhuMiMa");
		zhuceButtonLogin = GameObject.Find ("LoginPanel/BG/ZhuceButton");
		dengluButtonLogin = GameObject.Find ("LoginPanel/BG/DengluButton");
		ToogleLogin1 = GameObject.Find ("LoginPanel/BG/Toogle1");
		ToogleLogin2 = GameObject.Find ("LoginPanel/BG/Toogle2");
		ToogleLogin3 = GameObject.Find ("LoginPanel/BG/Toogle3");
		ToogleLogin4 = GameObject.Find ("LoginPanel/BG/Toogle4");
		ToogleLogin5 = GameObject.Find ("LoginPanel/BG/Toogle5");
		inputZhangHao = GameObject.Find ("SignupPanel/BG/InputZhangHao");
		inputNiCheng = GameObject.Find ("SignupPanel/BG/InputNiCheng");
		inputMiMa = GameObject.Find ("SignupPanel/BG/InputMiMa");
		inputQueRenMiMa = GameObject.Find ("SignupPanel/BG/InputQueRenMiMa");
		zhuceButtonSignup = GameObject.Find ("SignupPanel/BG/ZhuceButton");
		fanhuiButtonSignup = GameObject.Find ("SignupPanel/BG/FanhuiButton");
		ToogleSignup1 = GameObject.Find ("SignupPanel/BG/Toogle1");
		ToogleSignup2 = GameObject.Find ("SignupPanel/BG/Toogle2");
		ToogleSignup3 = GameObject.Find ("SignupPanel/BG/Toogle3");
		ToogleSignup4 = GameObject.Find ("SignupPanel/BG/Toogle4");
		// Init must come after the lookups above, because it writes into inputUserId,
		// inputPassword and checkJiZhuMiMa.
		Init ();
		if (PlayerPrefs.HasKey ("RecievedLiwu")) {
			//如果上次玩家接收静态礼物 还没领取金币.

			ShowLiWuAnimation ();
		}
	

	}

	void Update ()
	{
        base.Update();
		// The signup check runs every frame, but only while the signup panel is fully visible.
		if (signupPanel.GetComponent<UIPanel>().alpha == 1) {
			RuntimeCheckZhuceableSignupPanel ();
		}
	}

	/// <summary>
	/// Copies the saved password of the history entry whose name equals the account label. If
	/// several entries share the name, the last one wins; if none matches, the password field is
	/// left as it is.
	/// </summary>
	public void OnChangePassword ()
	{
		Debug.Log (inputUserId.transform.Find ("Label").GetComponent<UILabel> ().text);
		for (int i=0; i<HistoryPlayers.Count; i++) {

			if (inputUserId.transform.Find ("Label").GetComponent<UILabel> ().text == HistoryPlayers [i].Name) {

				inputPassword.GetComponent<UIInput> ().value = HistoryPlayers [i].Pwd;
			}
		}

	}

	/// <summary>
	/// 在面板(初始)按了 [注册]按钮
	/// </summary>
	public void PressedZhuceinLoginPanel ()
	{
		// Switching forms only swaps alpha; both panels stay active.
		loginPanel.GetComponent<UIPanel> ().alpha = 0;
		signupPanel.GetComponent<UIPanel> ().alpha = 1;
	}

	/// <summary>
	/// 在面板(初始)按了 [登陆]按钮
	/// </summary>
	public void PressedDengLuinLoginPanel ()
	{
		// Checks run in order, so an empty account plays only the ToogleLogin3 hint, even when the
		// password is also empty; an empty password plays ToogleLogin2.
		if (string.IsNullOrEmpty (inputUserId.transform.Find ("Label").GetComponent<UILabel> ().text)) {

			ToogleLogin3.GetComponent<TweenAlpha> ().ResetToBeginning ();
			ToogleLogin3.GetComponent<TweenAlpha> ().Play ();
		} else if (string.IsNullOrEmpty (inputPassword.GetComponent<UIInput> ().value)) {

			ToogleLogin2.GetComponent<TweenAlpha> ().ResetToBeginning ();
			ToogleLogin2.GetComponent<TweenAlpha> ().Play ();
		} else {
			Debug.Log ("~~~~~~~~Login Check~~~~~~~~~~~");
			//登陆控制
			loadingPanel.GetComponent<UIPanel> ().alpha = 1;			
			// Resolves the configured hall host to the address used for the connection.
			GlobalClass.HallInfo.lobbyIpAddr = Common.GetHostByUrl (serverIp1);
			// The remember flag is persisted at every attempt, while the account history is
			// written only after the server accepts the login.
			PlayerPrefs.SetInt ("issaveplayerlogininfo", IsRememberPw ? 1 : 0);

			GlobalClass.CurrentPlayer.Account = inputUserId.transform.Find ("Label").GetComponent<UILabel> ().text;
			username = inputUserId.transform.Find ("Label").GetComponent<UILabel> ().text;
			GlobalClass.CurrentPlayer.Pwd = inputPassword.GetComponent<UIInput> ().value;
			password = inputPassword.GetComponent<UIInput> ().value;

			//防止强制断网的时候，只调用一次onConnection
			if (!SmartFox.IsConnected) {

				// The handler is assigned with =, so each attempt replaces the previous callback
				// instead of adding another one.
				SFSEvent.onConnection = delegate(bool success, string error) {
					if (success) {
						tryLogin ();
					} else {
						// Trace with LosConnectType 2: the first failure sets it to 1 and retries
						// after 0.1 s, the second sets it to 0 and retries, and the third hides
						// loading and plays the ToogleLogin4 hint.
						if (LosConnectType != 0) {
							LosConnectType--;
							vp_Timer.In (0.1f, () => { PressedDengLuinLoginPanel (); });
						} else {
							loadingPanel.GetComponent<UIPanel> ().alpha = 0;

							Debug.Log ("连接服务器失败.........");
							ToogleLogin4.GetComponent<TweenAlpha> ().ResetToBeginning ();
							ToogleLogin4.GetComponent<TweenAlpha> ().Play ();
						}
						
					}
				};

				// Login is sent from the callback once this connect succeeds, not right after this
				// call.
				SmartFox.ConnectServer (GlobalClass.HallInfo.lobbyIpAddr, GlobalClass.HallInfo.port);
			} else {
				// An open connection skips the connect step and logs in at once.
				tryLogin ();
			}
		}
	}

	/// <summary>
	/// Sends the hall login with the configured zone name and the credentials
	/// PressedDengLuinLoginPanel stored in GlobalClass.CurrentPlayer; the outcome comes back
	/// through Check_MsgHandle.
	/// </summary>
	private void tryLogin ()
	{
		SmartFox.LoginIn (Config.GetInstance ().GetNodeValue ("Config/Hall/ZoneName"), GlobalClass.CurrentPlayer.Account, GlobalClass.CurrentPlayer.Pwd);
	}


	/// <summary>
	/// Runs on a fresh lobby login success. It moves the account to the front of the history,
	/// persists the history, sends a message to the server and flags a hall data request.
	/// </summary>
	private void JumpHallScene ()
	{
		
		

		//选择是不是记住密码.
		if (IsRememberPw) {
			PlayerLoginInfo tmpPlayerInfo = new PlayerLoginInfo (username, password, false);
			// Remove and then Insert(0) move an existing entry to the front instead of duplicating
			// it. The match depends on how PlayerLoginInfo defines equality.
			HistoryPlayers.Remove (tmpPlayerInfo);
			HistoryPlayers.Insert (0, tmpPlayerInfo);
			// The cap applies to the whole list: with remember on, a sixth entry trims the list
			// back to 5. With it off, the list can hold up to 10 entries before the last is
			// dropped.
			while (HistoryPlayers.Count > 5) {
				HistoryPlayers.RemoveAt (HistoryPlayers.Count - 1);
			}
		} else {
			// Without remember-password the entry is stored with an empty password, so Init later
			// pre-fills only the name.
			PlayerLoginInfo tmpPlayerInfo = new PlayerLoginInfo (username, string.Empty, false);
			HistoryPlayers.Remove (tmpPlayerInfo);
			HistoryPlayers.Insert (0, tmpPlayerInfo);
			while (HistoryPlayers.Count > 10) {
				HistoryPlayers.RemoveAt (HistoryPlayers.Count - 1);
			}
		}

		// Saved as text from ToString, which Init reads back through the PlayerLoginInfoList
		// string constructor.
		PlayerPrefs.SetString ("playerlogininfolist", HistoryPlayers.ToString ());
		SmartFox.SendData (200, 215);

		JumpHallSceneHelp ();

	}


	/// <summary>
	/// Jumps the hall scene help.
	/// </summary>
	private void JumpHallSceneHelp ()
	{
		// Loads the level, chat and filter configs and sets GlobalClass.IsRequestHallData; no
		// request is sent from here. It runs both after a fresh lobby login and on every room list
		// message.
		Common.InitGameLevelConfig ();
		Common.InitGameChatConfig ();
		Common.InitGameFilter ();
		Debug.Log("只行了");
		GlobalClass.IsRequestHallData = true;
	}

	/// <summary>
	/// Check / Handle server message.
	/// </summary>
	/// <param name="head">Head.</param>
	/// <param name="body">Body.</param>
	public override bool Check_MsgHandle (MessageStruct.NetMessageHead head, byte[] body)
	{

		// Only main IDs 200 and 100 are handled here. Any other message returns false, and
		// unmatched assistant IDs fall through to the base handler; true means the message was
		// consumed.
		if (!(head.bMainID == 200 || head.bMainID == 100)) 
		{
			return false;	
		}


		switch ((MessageID.AssistantID)head.bAssistantID) {

		case MessageID.AssistantID.LobbyLoginSuccess:
				Debug.Log("~~~LobbyLoginSuccess");

				// HSHall.ReConnectHallServer separates a fresh login, which saves history and
				// requests hall data, from a reconnection, which only clears the two reconnect
				// flags. Both paths call ClickShop(1).
				if (!GameObject.Find ("UI Root").GetComponent<HSHall> ().ReConnectHallServer) {
					Debug.Log("JumpHallScene");

		                    JumpHallScene ();
		                    ClickShop(1);
				} else {
					GameObject.Find ("UI Root").GetComponent<HSHall> ().ReConnectHallServer = false;
					GameObject.Find ("UI Root").GetComponent<HSHall> ().IsConnectIngAnotherServer = false;
					
		                    ClickShop(1);
					
				}
									
				return true;	
		// The four login failure replies are handled the same way: hide loading and play the
		// ToogleLogin1 hint.
		case MessageID.AssistantID.LoginFail:
				loadingPanel.GetComponent<UIPanel> ().alpha = 0;
				ToogleLogin1.GetComponent<TweenAlpha> ().ResetToBeginning ();
				ToogleLogin1.GetComponent<TweenAlpha> ().Play ();
 		       return true;
		case MessageID.AssistantID.AccountNotExist:
				loadingPanel.GetComponent<UIPanel> ().alpha = 0;
				ToogleLogin1.GetComponent<TweenAlpha> ().ResetToBeginning ();
				ToogleLogin1.GetComponent<TweenAlpha> ().Play ();
 		       return true;
		case MessageID.AssistantID.PasswordWrong:
				loadingPanel.GetComponent<UIPanel> ().alpha = 0;
				ToogleLogin1.GetComponent<TweenAlpha> ().ResetToBeginning ();
				ToogleLogin1.GetComponent<TweenAlpha> ().Play ();
 		       return true;
		case MessageID.AssistantID.RepeatLogin:
				loadingPanel.GetComponent<UIPanel> ().alpha = 0;
				ToogleLogin1.GetComponent<TweenAlpha> ().ResetToBeginning ();
				ToogleLogin1.GetComponent<TweenAlpha> ().Play ();
 		       return true;
		case MessageID.AssistantID.GameRoomList:
				// Config loading and the hall data flag run before the list is parsed, on every
				// room list message.
				JumpHallSceneHelp ();
				//.hide loading ui
				loadingPanel.GetComponent<UIPanel> ().alpha = 0;
				// The body is parsed as a packed sequence of GameRoomInfo structs, one RoomInfo
				// per struct.
				List<MessageStruct.GameRoomInfo> GameRoomList = DataParse.ByteListToStructList<MessageStruct.GameRoomInfo> (body);
				RoomInfo tmpRoom = null;
				foreach (var r in GameRoomList) {
					tmpRoom = new RoomInfo ();
					tmpRoom.Coin = r.coin;
					tmpRoom.GameID = r.uGameID;
					tmpRoom.Maxuser = r.maxRoomPlayers;
					tmpRoom.RoomID = r.uRoomID;
					tmpRoom.Yiquan = System.Convert.ToBoolean (r.isOneRound);
					// new char[1] holds a single '\0', so Trim strips NUL padding from both ends
					// of the fixed-size char arrays.
					tmpRoom.RoomName = new string (r.szGameRoomName).Trim (new char[1]);
					tmpRoom.ServiceIP = new string (r.szServiceIP).Trim (new char[1]);
					tmpRoom.ServicePort = r.uServicePort;
					
					tmpRoom.OnlineUser = r.uPeopleCount;
					tmpRoom.ApplyMoney = r.applyMoney;
					tmpRoom.LimitMoney = r.limitMoney;
					tmpRoom.Tax = r.serversMoney;
					tmpRoom.bMatchRoom = (r.bMatchRoom == 1) ? true : false;
					tmpRoom.BeginTime = new string (r.beginTime).Trim (new char[1]);
					tmpRoom.EndTime = new string (r.endTime).Trim (new char[1]);

					// Match rooms drop the last 5 characters of both times, so a 19-character time
					// string becomes 14 characters. A string shorter than 5 throws.
					if(tmpRoom.bMatchRoom){
						tmpRoom.BeginTime = tmpRoom.BeginTime.Substring(0,tmpRoom.BeginTime.Length-5);
						tmpRoom.EndTime = tmpRoom.EndTime.Substring(0,tmpRoom.EndTime.Length-5);
					}
					// An entry equal to an existing one under RoomInfo equality replaces it: the
					// old one is removed and the new one appended. Sort then restores order using
					// RoomInfo's own comparison.
					if (!GlobalClass.RoomList.Contains (tmpRoom)) {
						GlobalClass.RoomList.Add (tmpRoom);
					} else {
						GlobalClass.RoomList.Remove(tmpRoom);
						GlobalClass.RoomList.Add(tmpRoom);
					}
				}
				GlobalClass.RoomList.Sort ();

				// JoinGameRoom loads the room scene only while this value is 1.
				GameObject.Find ("UI Root").GetComponent<HSHall> ().LostConnectType = 1;

				Debug.Log("=========RoomID==="+GlobalClass.Src_RoomID);
				// A positive GlobalClass.Src_RoomID enters that room directly without showing the
				// hall; otherwise the hall panel is filled and shown.
				if(GlobalClass.Src_RoomID > 0){
					SelectedRoom(GlobalClass.Src_RoomID);
				}else{
					loginPanel.GetComponent<UIPanel> ().alpha = 0;
					hallPanel.GetComponent<UIPanel> ().alpha = 1;
					ShowUserInfoinHall ();
		                ShowRoomList();
					ResetJinBiPaiMingList();
				}
				return true;
		case MessageID.AssistantID.RoomLoginResult:
				//.hide loading ui
				loadingPanel.GetComponent<UIPanel> ().alpha = 0;
				Debug.Log ("MessageID.AssistantID.RoomLoginResult: OKOK");
				// This message is sent through HSHall for every room login result, success or
				// failure.
				GameObject.Find ("UI Root").GetComponent<HSHall> ().SendData (300, 47);

				MessageStruct.RoomLoginInfo data = DataParse.AnalysisData<MessageStruct.RoomLoginInfo> (body);
				Debug.LogError ("roominfoResult : " + data.resultID);
				// resultID 0 is success; every other value leads to the error dialog below.
				if (data.resultID == 0) {

					GlobalClass.IsQiangTuing = false;
					GlobalClass.CurrentRoomInfo.GameID = data.uNameID;
					GlobalClass.LabaCount = data.labaCount;
					Debug.Log ("~`~~~ :" + GlobalClass.CurrentRoomInfo.Yiquan + "   " + GlobalClass.IsReconnect);

					// A room that is not Yiquan, outside reconnection, goes straight to desk
					// selection and the scene load. Otherwise room data is requested, unless a
					// reconnect finds no desk (deskId -1), which falls back to a fresh join.
					if (!GlobalClass.CurrentRoomInfo.Yiquan && !GlobalClass.IsReconnect) {
						Debug.Log ("@@@@@");
						GlobalClass.CurrentHallState = CurrentState.DeskSelect;
						JoinGameRoom ();
					}
					else {
						Debug.Log ("?? : " + GlobalClass.IsReconnect + "   " + data.deskId);
						if (GlobalClass.IsReconnect && data.deskId == -1) {
							Common.Log ("===================断线重连失败");
							GlobalClass.IsReconnect = false;
							GlobalClass.CurrentHallState = CurrentState.DeskSelect;
							JoinGameRoom ();
						} else {
							Debug.Log("ASS_ROOM_UPDATE_DATA");
							GameObject.Find ("UI Root").GetComponent<HSHall> ().SendData (300, 31);
							GlobalClass.IsRequestDeskData = true;
						}
					}
				} else {
					Debug.Log ("Login Fail");
					// On failure HSHall's reconnect target is pointed back at the hall address and
					// port, and LostConnectType is set to 3, which stops JoinGameRoom from
					// loading.
					GameObject.Find ("UI Root").GetComponent<HSHall> ().IsConnectIngAnotherServer = false; 
					GameObject.Find ("UI Root").GetComponent<HSHall> ().LostConnectType = 3;
					GameObject.Find ("UI Root").GetComponent<HSHall> ().ReConnectIP = GlobalClass.HallInfo.lobbyIpAddr;
					GameObject.Find ("UI Root").GetComponent<HSHall> ().ReConnectPort = GlobalClass.HallInfo.port;
					string msg;
					// Codes map as follows: 1 means the room is full; 2 or 3 means too few coins,
					// showing ApplyMoney for Yiquan rooms and LimitMoney for others; 4 is a forced
					// quit still in game; 5 shows the room schedule; anything else shows the raw
					// code.
					if (data.resultID == 1) {
						msg = "房间已满员，开通会员可以进入。";
					} else if (data.resultID == 2 || data.resultID == 3) {
						if (GlobalClass.CurrentRoomInfo.Yiquan) {

							msg = "登陆房间失败，您的金币不足" + GlobalClass.CurrentRoomInfo.ApplyMoney;

						} else {
							msg = "登陆房间失败，您的金币不足" + GlobalClass.CurrentRoomInfo.LimitMoney;
						}
					} else if (data.resultID == 4) {
						msg = "您强退了，账号正在游戏中，请等待游戏结束";
					} else if(data.resultID ==5){
						msg = "下次开赛时间："+GlobalClass.CurrentRoomInfo.BeginTime+"至："+GlobalClass.CurrentRoomInfo.EndTime;
					} else{
						msg = "房间登陆失败，未知错误。ErrorType=" + data.resultID;
					}
					//大提示框，显示错误信息，登陆失败
					MessageBufferStruct tmpMsg = new MessageBufferStruct ();
					tmpMsg.MsgType = MsgDialogType.Infomation;
					tmpMsg.Msg = msg;
					// The dialog is queued in the message buffer, and ShowResultPanel then
					// displays it.
					GlobalClass.MsgBox.AddToBuffer (tmpMsg);
					GameObject.Find ("PopupResultPanel").GetComponent<HSShowResult> ().ShowResultPanel ();
				}
				return true;
		default:
				return base.Check_MsgHandle(head, body);

		}
	}

	/// <summary>
	/// Loads the HSRoom scene asynchronously, only while HSHall.LostConnectType is 1; any other
	/// value leaves the current scene as is.
	/// </summary>
	private void JoinGameRoom ()
	{
		Debug.LogError(GameObject.Find ("UI Root").GetComponent<HSHall> ().LostConnectType);
		if (GameObject.Find ("UI Root").GetComponent<HSHall> ().LostConnectType == 1) {
			loadingPanel.GetComponent<UIPanel> ().alpha = 1;
			Application.LoadLevelAsync ("HSRoom");	
		}
	}

	/// <summary>
	/// 选择房间的显示
	/// </summary>
	public void ShowRoomList ()
	{
		// Fills the existing children of FangJianScrollView in list order, so child i shows
		// GlobalClass.RoomList[i]. Children beyond the list are deactivated, and rooms beyond the
		// child count are not drawn.
		Debug.Log ("~~~~~~~~~~~~ Show RoomList : " + GlobalClass.RoomList.Count);
		GameObject FangJianScrollView = GameObject.Find ("FangJianScrollView");

		int childCount = GameObject.Find ("FangJianScrollView").transform.childCount;
		int indexer50 = 0;
		int indexer500 = 0;
		int indexer5000 = 0;
		for (int i = 0; i < childCount; ++i) {
			Transform childs = FangJianScrollView.transform.GetChild (i);

			if (i < GlobalClass.RoomList.Count) {
				// Every match room gets the label 房间01, its own RoomName and its begin/end times.
				if (GlobalClass.RoomList [i].bMatchRoom) {
					childs.GetComponent<UISprite> ().spriteName = "bisai_bg";
					childs.Find ("jinxingzhong").GetComponent<UISprite> ().enabled = true;
					childs.Find ("fangjianName").GetComponent<UILabel> ().text = "房间0" + (1);
					childs.Find ("fangjianName").GetComponent<UILabel> ().color = new Color (90f / 255f, 53f / 255f, 9f / 255f);
					childs.Find ("fangjianchang").GetComponent<UILabel> ().text = GlobalClass.RoomList [i].RoomName;
					childs.Find ("fangjianchang").GetComponent<UILabel> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f);
					// DateTime.Parse throws FormatException on an unparseable BeginTime, and
					// Substring(10, …) needs both time strings to be at least 10 characters long.
					System.DateTime beginDataTime = System.DateTime.Parse(GlobalClass.RoomList [i].BeginTime);
					childs.Find ("renshu").GetComponent<UILabel> ().text = beginDataTime.ToString("yyyy年MM月dd日")+
											" " +
											GlobalClass.RoomList [i].BeginTime.Substring(10,GlobalClass.RoomList [i].BeginTime.Length-10) +
											" 至" + 
											 GlobalClass.RoomList [i].EndTime.Substring(10,GlobalClass.RoomList [i].EndTime.Length-10) ;
					childs.Find ("renshu").GetComponent<UILabel> ().text = GlobalClass.RoomList [i].BeginTime +"到"+GlobalClass.RoomList [i].EndTime;
					childs.Find ("renshu").GetComponent<UILabel> ().color = new Color (90f / 255f, 53f / 255f, 9f / 255f);
					childs.Find ("jinruButton").GetComponent<UISprite> ().spriteName = "bisai_jinru";
					childs.Find ("jinruButton").GetComponent <HSRoomSelect>().roomid = GlobalClass.RoomList [i].RoomID;
				} else {
					// Separate counters number rooms within each stake. For coins 50, 50, 500 the
					// labels are 房间01, 房间02, 房间01; any other coin value is always labelled 1.
					int tmpIndexer = 0;
					switch (GlobalClass.RoomList [i].Coin) {
					case 50:
						++indexer50;
						tmpIndexer = indexer50;
						break;			
					case 500:
						++indexer500;
						tmpIndexer = indexer500;
						break;			
					case 5000:
						++indexer5000;
						tmpIndexer = indexer5000;
						break;			
					default:
						tmpIndexer = 1;
						break;			
					}

					// A room whose LimitMoney exceeds the wallet is drawn grey with its enter
					// button hidden. Otherwise it is drawn green with the button shown, and roomid
					// is set in both cases.
					if (GlobalClass.CurrentPlayer.WalletMoney < GlobalClass.RoomList [i].LimitMoney) {
						
						childs.GetComponent<UISprite> ().spriteName = "dizhu_bg";
						childs.Find ("jinxingzhong").GetComponent<UISprite> ().enabled = false;
						childs.Find ("fangjianName").GetComponent<UILabel> ().text = "房间0" + (tmpIndexer);
						childs.Find ("fangjianName").GetComponent<UILabel> ().color = new Color (75f/255f, 75f/255f, 75f/255f);
						childs.Find ("fangjianchang").GetComponent<UILabel> ().text = (GlobalClass.RoomList [i].Coin) + "金币场";
						childs.Find ("fangjianchang").GetComponent<UILabel> ().color = new Color (202f/255f, 202f/255f, 202f/255f);
						childs.Find ("renshu").GetComponent<UILabel> ().text = GlobalClass.RoomList [i].OnlineUser + "/" + GlobalClass.RoomList [i].Maxuser + "人";
						childs.Find ("renshu").GetComponent<UILabel> ().color = new Color (75f/255f, 75f/255f, 75f/255f);
						childs.Find ("jinruButton").GetComponent <HSRoomSelect>().roomid = GlobalClass.RoomList [i].RoomID;
						childs.Find ("jinruButton").gameObject.SetActive (false);
					} else {
						childs.GetComponent<UISprite> ().spriteName = "dizhu_bg1";
						childs.Find ("jinxingzhong").GetComponent<UISprite> ().enabled = false;
						childs.Find ("fangjianName").GetComponent<UILabel> ().text = "房间0" + (tmpIndexer);
						childs.Find ("fangjianName").GetComponent<UILabel> ().color = new Color (10f/255f, 85f/255f, 34f/255f);
						childs.Find ("fangjianchang").GetComponent<UILabel> ().text = (GlobalClass.RoomList [i].Coin) + "金币场";
						childs.Find ("fangjianchang").GetComponent<UILabel> ().color = new Color (255f/255f, 255f/255f, 255f/255f);
						childs.Find ("renshu").GetComponent<UILabel> ().text = GlobalClass.RoomList [i].OnlineUser + "/" + GlobalClass.RoomList [i].Maxuser + "人";
						childs.Find ("renshu").GetComponent<UILabel> ().color = new Color (10f/255f, 85f/255f, 34f/255f);

						childs.Find ("jinruButton").gameObject.SetActive (true);
						childs.Find ("jinruButton").GetComponent<UISprite> ().spriteName = "dizhu_butt";
						childs.Find ("jinruButton").GetComponent <HSRoomSelect>().roomid = GlobalClass.RoomList [i].RoomID;

					}
				}
			} else {
				FangJianScrollView.transform.GetChild (i).gameObject.SetActive (false);
			}
		}

		// Resets the scroll position after the rows change so the view starts at the first room.
		GameObject.Find ("FangJianScrollView").GetComponent<UIScrollView> ().ResetPosition ();
	}

	/// <summary>
	/// 选择房间后大厅的响应
	/// </summary>
	/// <param name="SelectedRoomID">Selected room I.</param>
	public void SelectedRoom (int SelectedRoomID)
	{
		// Shows loading, then looks up the room by id. An unknown id logs an error and returns
		// before any connection is made.
		loadingPanel.GetComponent<UIPanel> ().alpha = 1;

		Debug.LogError ("SelectedRoomID :" + SelectedRoomID);
		RoomInfo tmpRoomInfo = GlobalClass.RoomList.Find (item => item.RoomID == SelectedRoomID);
		if (tmpRoomInfo == null) {
			Debug.LogError ("Selected Room is Nothing.");
			return;
		}
		Debug.Log (GlobalClass.CurrentPlayer.WalletMoney);
		Debug.Log (tmpRoomInfo.LimitMoney);
		// A 50-coin room with this GameID is refused when the wallet holds 150000 or more; the
		// dialog's OK callback hides the loading panel.
		if (tmpRoomInfo.Coin == 50) {
			if (GlobalClass.CurrentPlayer.WalletMoney >= 150000) {
				if (tmpRoomInfo.GameID == 10101010) {
					MessageBufferStruct tmpMsg = new MessageBufferStruct ();
					tmpMsg.MsgType = MsgDialogType.Infomation;
					tmpMsg.UnderLineCounts = 20;//设置为最短下划线，强制玩家点击最后一个选项
					tmpMsg.Msg = "您的金币已超过15万，请进入高倍场进行游戏";
					tmpMsg.MsgOKCallback = delegate()
					{
						loadingPanel.GetComponent<UIPanel> ().alpha = 0;
					};
					GlobalClass.MsgBox.AddToBuffer (tmpMsg);
					GameObject.Find ("PopupResultPanel").GetComponent<HSShowResult> ().ShowResultPanel ();
					return;
				}
			}
		}
		// Stored before connecting so the callback below and the later RoomLoginResult handling
		// read the chosen room.
		GlobalClass.CurrentRoomInfo = tmpRoomInfo;

		//防止断线的时候，只调用一次onConnection
		SFSEvent.onConnection = delegate(bool success, string error) {
			// On success, the room login uses the room's ServicePort and DataParse.Encrypt of the
			// password; the hall login in tryLogin sends the stored password as is.
			if (success) {
				 Debug.Log("fewfewfew");
				SmartFox.Connection.Login ("203.0.113.10:" + GlobalClass.CurrentRoomInfo.ServicePort, GlobalClass.CurrentPlayer.Account, DataParse.Encrypt (GlobalClass.CurrentPlayer.Pwd));
			} else {
				// Retries go through a coroutine with zero delay, passing the room id in a Param
				// so the retry repeats the whole selection, including the checks above.
				if (LosConnectType != 0) {
					LosConnectType--;
					StartCoroutine(ExUtils.delayCall(Param.Create.Add("SelectedRoomID", SelectedRoomID), 0, (p) =>
					{
						SelectedRoom (p.vI("SelectedRoomID"));
					}));
				} else {
					Debug.Log ("~~~~~~~~~~Dead Server");
					//关闭 loading
					GameObject.Find ("LoadingPanel").GetComponent<UIPanel> ().alpha = 0;
					//弹出 大提示框
					Debug.Log ("~~~~~~~~~~Show Disconnect Message.");
					MessageBufferStruct tmpMsg = new MessageBufferStruct ();
					tmpMsg.MsgType = MsgDialogType.Infomation;
					tmpMsg.Msg = "连接服务器失败.........";
					GlobalClass.MsgBox.AddToBuffer (tmpMsg);
					GameObject.Find ("PopupResultPanel").GetComponent<HSShowResult> ().ShowResultPanel ();
				}
			}
		};
		//提前保存房间IP,当房间断线的时候可以进行重连
		GameObject.Find ("UI Root").GetComponent<HSHall> ().ReConnectIP = GlobalClass.CurrentRoomInfo.ServiceIP;
		GameObject.Find ("UI Root").GetComponent <HSHall> ().ReConnectPort = GlobalClass.CurrentRoomInfo.ServicePort;
		// Setting 1 here lets JoinGameRoom load the room scene after the room login succeeds.
		GameObject.Find ("UI Root").GetComponent<HSHall> ().LostConnectType = 1;
		// The room's ServiceIP host is resolved before connecting on ServicePort; the result
		// arrives in the onConnection callback set above.
		string IP = Common.GetHostByUrl (GlobalClass.CurrentRoomInfo.ServiceIP);
		Debug.Log ("Connect : " + IP + "   " + GlobalClass.CurrentRoomInfo.ServicePort);
		SmartFox.Connection.Connect (IP, GlobalClass.CurrentRoomInfo.ServicePort);
		GlobalClass.isHSjumpMJ = false;
	}

	#region 注册 登陆 界面的按钮

	//========================================================登陆注册界面的控制

	/// <summary>
	/// 在面板(初始)按了 [checkin] 按钮
	/// </summary>
	/// <param name="obj">Object.</param>
	public void PressedCheckinLoginPanel (GameObject obj)
	{
		// Only flips the flag and the checkbox sprite. PressedDengLuinLoginPanel persists the flag
		// at the next login attempt.
		IsRememberPw = !IsRememberPw;
		if (IsRememberPw) {
			obj.GetComponent<UISprite> ().spriteName = "check_01";
			obj.GetComponent<UIButton> ().normalSprite = "check_01";
		} else {
			obj.GetComponent<UISprite> ().spriteName = "check_02";
			obj.GetComponent<UIButton> ().normalSprite = "check_02";
		}
	}

	/// <summary>
	/// 在面板( Signup ) 按了 [注册]按钮
	/// </summary>
	public void PressedZhuceinSignupPanel ()
	{
		// Checks run in order: account at least 6 characters, nickname at least 3, password at
		// least 6, then a matching confirmation. A 5-character account shows only the first hint,
		// even if other fields are also wrong.
		if (inputZhangHao.GetComponent<UIInput> ().value.Length < 6) {
			Common.FindChild (ToogleSignup1, "Label").GetComponent<UILabel> ().text = "账号长度不能小于六位!";
			ToogleSignup1.GetComponent<TweenAlpha> ().ResetToBeginning ();
			ToogleSignup1.GetComponent<TweenAlpha> ().Play ();
		} else if (inputNiCheng.GetComponent<UIInput> ().value.Length < 3) {
			Common.FindChild (ToogleSignup2, "Label").GetComponent<UILabel> ().text = "昵称长度不能小于三位!";
			ToogleSignup2.GetComponent<TweenAlpha> ().ResetToBeginning ();
			ToogleSignup2.GetComponent<TweenAlpha> ().Play ();
		} else if (inputMiMa.GetComponent<UIInput> ().value.Length < 6) {
			Common.FindChild (ToogleSignup3, "Label").GetComponent<UILabel> ().text = "密码长度不能小于六位!";
			ToogleSignup3.GetComponent<TweenAlpha> ().ResetToBeginning ();
			ToogleSignup3.GetComponent<TweenAlpha> ().Play ();
		} else if (inputMiMa.GetComponent<UIInput> ().value != inputQueRenMiMa.GetComponent<UIInput> ().value) {
			Common.FindChild (ToogleSignup4, "Label").GetComponent<UILabel> ().text = "两次输入的密码不一致!";
			ToogleSignup4.GetComponent<TweenAlpha> ().ResetToBeginning ();
			ToogleSignup4.GetComponent<TweenAlpha> ().Play ();
		} else {
			Debug.Log ("~~~~~~~~ SignUp Check~~~~~~~~");
			//注册控制
			loadingPanel.GetComponent<UIPanel> ().alpha = 1;

			// The registration post runs as a coroutine; the reply is handled in regiest_post.
			StartCoroutine (regiest_post (inputZhangHao.GetComponent<UIInput> ().value, inputNiCheng.GetComponent<UIInput> ().value, inputMiMa.GetComponent<UIInput> ().value));
		}
	}

	/// <summary>
	/// 在面板( Signup ) 按了 [返回]按钮
	/// </summary>
	public void PressedFanhuinSignupPanel ()
	{
		// Returns to the login form by swapping alpha; the signup fields keep their values.
		loginPanel.GetComponent<UIPanel> ().alpha = 1;
		signupPanel.GetComponent<UIPanel> ().alpha = 0;
	}

	/// <summary>
	/// 不断监测 注册面板是否允许按下注册按钮
	/// </summary>
	private void RuntimeCheckZhuceableSignupPanel ()
	{
		// Called every frame from Update while the signup panel is visible. Disabling the
		// BoxCollider keeps the button from receiving clicks while any of the four fields is
		// empty.
		if (inputZhangHao.GetComponent<UIInput> ().value == string.Empty ||
		    inputNiCheng.GetComponent<UIInput> ().value == string.Empty ||
		    inputMiMa.GetComponent<UIInput> ().value == string.Empty ||
		    inputQueRenMiMa.GetComponent<UIInput> ().value == string.Empty) {
			zhuceButtonSignup.GetComponent<BoxCollider> ().enabled = false;
			zhuceButtonSignup.GetComponent<UISprite> ().name = "zhuce_butt";
			zhuceButtonSignup.GetComponent<UIButton> ().normalSprite = "zhuce_butt";
		} else {
			zhuceButtonSignup.GetComponent<BoxCollider> ().enabled = true;
			zhuceButtonSignup.GetComponent<UISprite> ().name = "butt_zhuce";
			zhuceButtonSignup.GetComponent<UIButton> ().normalSprite = "butt_zhuce";
		}

	}

	public void PressedGuanyuwomen ()
	{
	}


	#endregion


	/// <summary>
	/// 注册 http请求
	/// </summary>
	IEnumerator regiest_post (string uname, string unick, string pwd)
	{
	    // Posts username, password and nickname as form fields and waits for the WWW request to
	    // finish. The reply text selects the outcome: "1" returns to the login form with the
	    // ToogleLogin5 hint; "0" and "4" to "13" put a message on the account, nickname or
	    // password hint; "2", "3", "14" and any other text do nothing.
	    Debug.Log("========regiest_post===3333==");
		
		WWWForm form = new WWWForm ();     
		form.AddField ("username", uname);     
		form.AddField ("password", pwd);     
		form.AddField ("nickname", unick);
		
		string httpURL = "https://203.0.113.11/app/andreg.aspx";

		    WWW getdata = new WWW(httpURL,form);
			
			
			
			// Yielding the WWW object suspends the coroutine until the response or an error
			// arrives.
			yield return getdata; 
			
			if ( getdata .error!=null )     
			{         
				Debug.Log("===regiest_post====error==="+ getdata.error);

			}     
			else    
			{         
				Debug.Log("===regiest_post===text===="+ getdata.text );

				// The loading panel is hidden only on this no-error branch.
				loadingPanel.GetComponent<UIPanel> ().alpha = 0;
			}

			// Each failure code writes its text into the Label child of the matching hint before
			// replaying that hint's alpha tween.
			switch(getdata.text)
			{
				case "0":
					Common.FindChild (ToogleSignup1, "Label").GetComponent<UILabel> ().text = "出现异常,请联系客服";
					ToogleSignup1.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup1.GetComponent<TweenAlpha> ().Play ();
					break;
				case "1":
					Debug.Log ("~~~~~~Signup Success");

			
					// On success the signup panel is hidden and the login form shown; the new
					// account is not filled into the login inputs.
					signupPanel.GetComponent<UIPanel> ().alpha = 0;
					loginPanel.GetComponent<UIPanel> ().alpha = 1;

					ToogleLogin5.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleLogin5.GetComponent<TweenAlpha> ().Play ();
					break;
				case "2":
					break;
				case "3":
					break;
				case "4":
					Common.FindChild (ToogleSignup2, "Label").GetComponent<UILabel> ().text = "该昵称格式不正确!";
					ToogleSignup2.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup2.GetComponent<TweenAlpha> ().Play ();
					break;
				case "5":
					Common.FindChild (ToogleSignup1, "Label").GetComponent<UILabel> ().text = "该账号已被使用!";
					ToogleSignup1.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup1.GetComponent<TweenAlpha> ().Play ();
					break;
				case "6":
					Common.FindChild (ToogleSignup2, "Label").GetComponent<UILabel> ().text = "账号和昵称不能相同!";
					ToogleSignup2.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup2.GetComponent<TweenAlpha> ().Play ();
					break;
				case "7":
					Common.FindChild (ToogleSignup3, "Label").GetComponent<UILabel> ().text = "账号和密码不能相同!";
					ToogleSignup3.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup3.GetComponent<TweenAlpha> ().Play ();
					break;
				case "8":
					Common.FindChild (ToogleSignup1, "Label").GetComponent<UILabel> ().text = "账号格式不正确!";
					ToogleSignup1.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup1.GetComponent<TweenAlpha> ().Play ();
					break;
				case "9":
					Common.FindChild (ToogleSignup1, "Label").GetComponent<UILabel> ().text = "未开放注册,请稍后再试!";
					ToogleSignup1.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup1.GetComponent<TweenAlpha> ().Play ();
					break;
				case "10":
					Common.FindChild (ToogleSignup1, "Label").GetComponent<UILabel> ().text = "账号包含有被禁止的字符";
					ToogleSignup1.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup1.GetComponent<TweenAlpha> ().Play ();
					break;
				case "11":
					Common.FindChild (ToogleSignup2, "Label").GetComponent<UILabel> ().text = "昵称包含有被禁止的字符";
					ToogleSignup2.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup2.GetComponent<TweenAlpha> ().Play ();
					break;
				case "12":
					Common.FindChild (ToogleSignup1, "Label").GetComponent<UILabel> ().text = "30分钟内无法重复注册";
					ToogleSignup1.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup1.GetComponent<TweenAlpha> ().Play ();
					break;
				case "13":
					Common.FindChild (ToogleSignup2, "Label").GetComponent<UILabel> ().text = "该昵称已被使用";
					ToogleSignup2.GetComponent<TweenAlpha> ().ResetToBeginning ();
					ToogleSignup2.GetComponent<TweenAlpha> ().Play ();
					break;
				case "14":
					break;
			}

	}



	public void PressedTuiChuButtoninBottomPanel ()
	{
		// Queues a question dialog whose OK callback logs out HSHall's SmartClient, closes the
		// SmartFox connection and the HSHall client if each is still connected, and then quits.
		MessageBufferStruct tmpMsg = new MessageBufferStruct ();

		tmpMsg.MsgType = MsgDialogType.Question;
		tmpMsg.ZheZhao = 104;
		tmpMsg.Msg = "是否退出游戏？";
		tmpMsg.MsgOKCallback = () => {
			GameObject.Find ("UI Root").GetComponent<HSHall> ().SmartClient.Logout ();
			if(SmartFox.IsConnected){
				SmartFox.DisConnectServer ();
			}
			if (GameObject.Find ("UI Root").GetComponent<HSHall> ().SmartClient.IsConnected ()) {
				GameObject.Find ("UI Root").GetComponent<HSHall> ().SmartClient.Disconnect();
			}
			
			// Application.Quit has no effect in the Unity editor, only in a built player.
			Application.Quit ();
		};
		GlobalClass.MsgBox.AddToBuffer (tmpMsg);
		GameObject.Find ("PopupResultPanel").GetComponent<HSShowResult> ().ShowResultPanel ();
	}

}
