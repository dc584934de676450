/*
 * Drives the HSRoom scene by calling its UI controller's handlers directly instead of clicking.
 * Before that, EnterRoom logs in and enters the only listed room, and LoadDesks hands in eight
 * users and four desks. Results are read back in two ways: Joined decodes the last join request
 * (main 300, assistant 30), and Message returns the popup's alpha and text. Slot and Text read the
 * desk slots and their labels. The VIP level given to EnterRoom and LoadDesks decides which
 * desk-creation options the client allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MessageID;
using MessageStruct;
using UnityEngine;
using Xunit;

// Jobs of the HSRoom scene: entering a room, its desks, joining and creating desks, the loudspeaker,
// the room chat lines and leaving; and MJ_Loading on the way to the table.
public class RoomTests
{
	[Fact]
	public void EnteringRoomLoadsUsersAndShowsOccupiedDesks()
	{
		// Before any desk data, the client must already have sent requests 47 and 31 on main 300
		// and show its loading panel.
		EnterRoom();
		Assert.Equal("HSRoom", Application.loadedLevelName);
		Assert.Equal("boy", GameObject.Find("useravatar").GetComponent<UISprite>().spriteName);
		Assert.NotNull(Client.LastSent(300, 47));
		Assert.NotNull(Client.LastSent(300, 31));
		Assert.Equal(1f, GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha);
		// Once users and desks arrive, all eight users are stored and the loading panel hides.
		LoadDesks();
		Assert.Equal(8, GlobalClass.RoomUsersList.Count);
		Assert.Equal(0f, GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha);
		// The title carries 500, the coin value EnterRoom gave the room.
		Assert.Equal("500金币场-01", Text(GameObject.Find("MiddlePanel"), "hongshiTitle/Label"));
		// Four desks are received but only three slots are active: the empty fourth desk draws no
		// slot.
		Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => Slot(i).activeSelf));
		// Each slot shows the 1-based desk number, the first occupant's nick, occupied/4, a lock
		// sprite and the doubling icon. The locked, doubled desk is the one with the other lock
		// sprite and the icon on.
		Assert.Equal(new[] { "1 Anna 2/4 key02 False", "2 Carl 1/4 key01 True", "3 D1 4/4 key02 False" }, Enumerable.Range(0, 3).Select(i =>
			Text(Slot(i), "DeskIndex") + " " + Text(Slot(i), "DeskName") + " " + Text(Slot(i), "DeskUserCount") + " " + Slot(i).transform.Find("DeskLockState").GetComponent<UISprite>().spriteName + " " + Slot(i).transform.Find("zhizhu_fanbei_icon").GetComponent<UISprite>().enabled));
		// The enter button of a full desk has its collider off, and its slot uses the second desk
		// background.
		Assert.True(Slot(0).transform.Find("DeskJinruButton").GetComponent<BoxCollider>().enabled);
		Assert.False(Slot(2).transform.Find("DeskJinruButton").GetComponent<BoxCollider>().enabled);
		Assert.Same(Ui.deskBG[1], Slot(2).GetComponent<UITexture>().mainTexture);
	}

	[Fact]
	public void DesksAreJoinedQuicklyByChoiceWithPasswordAndViewed()
	{
		EnterRoom();
		LoadDesks();
		// Quick join takes desk 0, where seats 0 and 1 are taken, so the first free seat is 2. The
		// password field is the string the client sends for unlocked desks.
		Ui.PressedkuaisujinruButtoninMiddlePanel();
		Assert.Equal("0 2 sqgam", Joined());
		Ui.PressedShowDeskInfoinScrollinMiddlePanel(Slot(0));
		GameObject info = GameObject.Find("DeskInfoPanel");
		Assert.Equal(1f, info.GetComponent<UIPanel>().alpha);
		Assert.Equal("Anna Bob", Text(info, "zhuozixinxiBG/userName0") + " " + Text(info, "zhuozixinxiBG/userName1"));
		// An occupant's name is drawn in red, money is formatted with a thousands separator, and
		// an empty seat leaves its name blank.
		Assert.Equal(new Color(1f, 0, 0), info.transform.Find("zhuozixinxiBG/userName0").GetComponent<UILabel>().color);
		Assert.Equal("5,000", Text(info, "zhuozixinxiBG/userCoinBG0/Label"));
		Assert.Equal("", Text(info, "zhuozixinxiBG/userName2"));
		Ui.PressedjujueButtoninDeskInfoPanel();
		Assert.Equal(0f, info.GetComponent<UIPanel>().alpha);
		// Clearing the sent list makes the following null checks see only requests made after this
		// point.
		Client.Sfs.Sent.Clear();
		// Entering a locked desk opens the password panel instead of sending a join.
		Ui.PressedDeskJinruButtoninScrollinMiddlePanel(Slot(1));
		GameObject password = GameObject.Find("PopupPasswordPanel");
		Assert.Equal(1f, password.GetComponent<UIPanel>().alpha);
		Assert.Null(Client.LastSent(300, 30));
		// With "abc" the panel closes and still nothing is sent. With "1234" the join goes out for
		// seat 0, the first seat free beside the occupant at seat 2, with the password as typed.
		password.transform.Find("PasswordBG/mimaInputLabel").GetComponent<UIInput>().value = "abc";
		Ui.PressedQuedingInPasswordPanel();
		Assert.Equal(0f, password.GetComponent<UIPanel>().alpha);
		Assert.Null(Client.LastSent(300, 30));
		Ui.PressedDeskJinruButtoninScrollinMiddlePanel(Slot(1));
		password.transform.Find("PasswordBG/mimaInputLabel").GetComponent<UIInput>().value = "1234";
		Ui.PressedQuedingInPasswordPanel();
		Assert.Equal("1 0 1234", Joined());
	}

	// Any player may create a plain desk; a red VIP (2) may add a password; only a crown VIP (3) may set a money limit.
	[Theory]
	[InlineData(0, "", "不限", "3 0 0 1 sqgam")]
	[InlineData(0, "55", "不限", "您无法使用此功能，请开通红钻或皇冠会员！")]
	[InlineData(2, "55", "不限", "3 1 0 1 55")]
	[InlineData(2, "", "5000", "您无法使用此功能，请开通皇冠会员！")]
	[InlineData(3, "", "5000", "3 1 1 5000 sqgam")]
	public void CreatingDeskFollowsVipRules(int vip, string password, string limit, string expected)
	{
		EnterRoom(vip);
		LoadDesks(vip);
		Ui.PressedchuangjianzhuoziButtoninMiddlePanel();
		GameObject panel = GameObject.Find("ChuangJianZhuoZiPanel");
		panel.transform.Find("chuangjianzhuoziBG/mimaInputLabel").GetComponent<UIInput>().value = password;
		panel.transform.Find("chuangjianzhuoziBG/xianzhiInputLabel/Label").GetComponent<UILabel>().text = limit;
		// Only the crown VIP case ticks the doubling toggle, so DiZhuChenger is 1 only in that
		// row.
		if (vip == 3)
			Ui.PressedjiabeiCheckButtoninChuangJianZhuoZiPanel(panel.transform.Find("chuangjianzhuoziBG/jiabeiToogle").gameObject);
		Ui.PressedjinruButtoninChuangJianZhuoZiPanel();
		// Two frames pass so that any join request has gone out before it is read.
		Host.Frames(2);
		byte[] sent = Client.LastSent(300, 30);
		// A refused desk sends no join, and the refusal shows as a visible popup instead.
		if (sent == null)
			Assert.Equal("1 " + expected, Message());
		else
		{
			JoinDesk j = DataParse.AnalysisData<JoinDesk>(sent);
			// The fields are desk id, GuiBin, doubling, money limit and password. For vip 2 with
			// password "55" and no limit, this gives "3 1 0 1 55": desk 3 is the empty desk,
			// GuiBin is 1 because a password is set, and no limit is sent as 1.
			Assert.Equal(expected, j.deskId + " " + j.GuiBin + " " + j.DiZhuChenger + " " + j.moenylimi + " " + j.password);
		}
	}

	[Fact]
	public void SittingDownLoadsMjLoadingThenTheGameScene()
	{
		EnterRoom();
		LoadDesks();
		Ui.PressedDeskJinruButtoninScrollinMiddlePanel(Slot(0));
		// Result 54 keeps the player in HSRoom and shows the wrong-password message.
		Client.Receive(300, (int)RoomDeskID.RoomID.JoinDeskResult, new JoinGameDeskResult { result = 54, deskId = 0 });
		Assert.Equal("HSRoom", Application.loadedLevelName);
		Assert.Equal("1 您输入的密码不正确，请重新输入。", Message());
		Ui.PressedDeskJinruButtoninScrollinMiddlePanel(Slot(0));
		// Result 50 loads MJ_Loading, which logs its target and then loads HSGame within three
		// frames.
		Client.Receive(300, (int)RoomDeskID.RoomID.JoinDeskResult, new JoinGameDeskResult { result = 50, deskId = 0 });
		Host.Frames(3);
		Assert.Equal("HSGame", GlobalClass.LoadLevelName);
		Assert.Contains("LoadLeve :   HSGame", Host.Log);
		Assert.Equal("HSGame", Application.loadedLevelName);
	}

	[Fact]
	public void LoudspeakerSendsUntilNoneLeftThenPointsToShop()
	{
		EnterRoom();
		LoadDesks();
		GameObject laba = GameObject.Find("LaBaPanel");
		Ui.PressedLaBaButtoninTopPanel();
		Assert.Equal(1f, laba.GetComponent<UIPanel>().alpha);
		// The count comes from labaCount 2 in EnterRoom's room-login reply.
		Assert.Equal("2", Text(laba, "labalBG/Labas/labacountLabel"));
		// Three sends are tried with two loudspeakers. Only two reach the server, the last being
		// "hello all 1", and the third leaves the count at 0 with the not-enough popup.
		for (int i = 0; i < 3; i++)
		{
			Ui.PressedLaBaButtoninTopPanel();
			laba.transform.Find("labalBG/MessageInput/Label").GetComponent<UILabel>().text = "hello all " + i;
			Ui.PressedfasongButtoninLaBaPanel();
			Assert.Equal(0f, laba.GetComponent<UIPanel>().alpha);
		}
		Host.Frames(2);
		Assert.Equal(2, Client.Sent().Count(m => m.Item1 == 300 && m.Item2 == 42));
		ChatMessage sent = DataParse.AnalysisData<ChatMessage>(Client.LastSent(300, 42));
		Assert.Equal("hello all 1", new string(sent.msg).Trim());
		Assert.Equal("player1", new string(sent.loginname).Trim());
		Assert.Equal(0, GlobalClass.LabaCount);
		Assert.Equal("1 您的喇叭数量不足，请到游戏商城购买。", Message());
		Ui.PressedLaBaButtoninTopPanel();
		// The buy button closes the loudspeaker panel, opens the shop and hides the middle panel.
		Ui.PressedgoumaiButtoninLaBaPanel();
		Assert.Equal(0f, laba.GetComponent<UIPanel>().alpha);
		Assert.Equal(1f, GameObject.Find("ShangChengPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal(0f, GameObject.Find("MiddlePanel").GetComponent<UIPanel>().alpha);
	}

	[Fact]
	public void ChatLinesAppearAndInvitationJoinsTheDesk()
	{
		EnterRoom();
		LoadDesks();
		Client.Receive(300, (int)RoomDeskID.RoomID.RoomGeneralMsg, new ChatMessageResult { loginname = Client.Chars("Bob", 32), msg = Client.Chars("hi there", 256) });
		Client.Receive(300, (int)RoomDeskID.RoomID.RoomSpeakerMsg, new ChatMessage { loginname = Client.Chars("Anna", 32), msg = Client.Chars("come play", 256) });
		Client.Receive(200, (int)AssistantID.BigLabaMessage, new ChatMessage { loginname = Client.Chars("Carl", 32), msg = Client.Chars("big news", 256) });
		Client.Receive(200, (int)AssistantID.ReceiveSystemAffiche, new MessageStruct.Announcement { id = 1, message = Client.Chars("server restarts at noon", 512), url = Client.Chars("", 256) });
		List<string> lines = GameObject.Find("MiddlePanel").transform.Find("ChatBG").GetComponent<UITextList>().lines;
		// Each of the four messages adds two lines: a colour-tagged name line and a text line
		// closed by "[-]". The loudspeaker and big-loudspeaker lines share one colour.
		Assert.Equal(8, lines.Count);
		Assert.StartsWith("[9fa9fd]Bob", lines[0]);
		Assert.Equal("hi there[-]", lines[1]);
		Assert.StartsWith("[b3e200]Anna", lines[2]);
		Assert.Equal("come play[-]", lines[3]);
		Assert.StartsWith("[b3e200]Carl", lines[4]);
		Assert.StartsWith("[d012a4]【系统消息】", lines[6]);
		// The spaces of the announcement text are removed in the chat line.
		Assert.Equal("serverrestartsatnoon[-]", lines[7]);
		// The invitation names its sender by login name, and the popup shows the matching nick. OK
		// joins the inviter's desk 0 at its first free seat, 2.
		Client.Receive(200, (int)AssistantID.ReceiveInvate, new InvitePlayerGameWithMeResult { deskIndex = 0, loginName = Client.Chars("anna01", 32) });
		Assert.Equal("1 Anna邀请与您一起游戏，您是否同意？", Message());
		GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().OnClick_OK();
		Assert.Equal("0 2 torsarix", Joined());
		Client.Receive(200, (int)AssistantID.ReceiveInvate, new InvitePlayerGameWithMeResult { deskIndex = 1, loginName = Client.Chars("carl01", 32) });
		GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().OnClick_OK();
		Host.Frames(2);
		// For the locked desk 1, OK first asks the server for the desk password (assistant 33).
		// The join then carries the password the server returns.
		Assert.Equal(1, DataParse.AnalysisData<RequestDeskPwd>(Client.LastSent(300, 33)).DeskID);
		Client.Receive(300, (int)RoomDeskID.RoomID.ASS_RESPONSE_DESK_PWD, new DeskPwd { deskPwd = "4321" });
		Assert.Equal("1 0 4321", Joined());
	}

	[Fact]
	public void LeavingRoomReturnsToHallAndKickIsExplained()
	{
		EnterRoom();
		LoadDesks();
		Ui.PressedDeskJinruButtoninScrollinMiddlePanel(Slot(0));
		Client.Receive(300, (int)RoomDeskID.RoomID.JoinDeskResult, new JoinGameDeskResult { result = 50, deskId = 0 });
		Host.Frames(3);
		// Kick result 3 for the player's own station returns to HSRoom, shows the not-ready
		// message and resets KickUserTip to 0.
		Client.Receive(301, (int)RoomDeskID.DeskID.KickUserResult, new KickPlayerResult { bResult = 3, station2 = (byte)(int)GlobalClass.CurrentPlayer.DeskIndex });
		Host.Frames(2);
		Assert.Equal("HSRoom", Application.loadedLevelName);
		Assert.Equal("1 由于您长时间未准备，系统已经自动将您请出游戏！", Message());
		Assert.Equal(0, GlobalClass.KickUserTip);
		// Leaving the room returns to HSHall and clears the room's users, its desks and the
		// desk-data request flag.
		Ui.PressedtuichuButton1inBottomPanel();
		Host.Frames(2);
		Assert.Equal("HSHall", Application.loadedLevelName);
		Assert.False(GlobalClass.IsRequestDeskData);
		Assert.Empty(GlobalClass.RoomUsersList);
		Assert.Empty(GlobalClass.RoomDeskList);
	}

	// The desk, seat and password of the last join request sent.
	static string Joined()
	{
		// Two frames pass before reading, so a join sent on the next frame is included.
		Host.Frames(2);
		JoinDesk j = DataParse.AnalysisData<JoinDesk>(Client.LastSent(300, 30));
		return j.deskId + " " + j.station + " " + j.password;
	}

	/// <summary>
	/// The leading "1" or "0" in the result is the popup's alpha, telling whether the message is
	/// shown.
	/// </summary>
	static string Message() { return GameObject.Find("PopupResultPanel").GetComponent<UIPanel>().alpha + " " + GameObject.Find("PopupResultPanel/ResultBG/msgLabel").GetComponent<UILabel>().text; }

	// The room's users, then its desks: desk 1 holds Anna and Bob, desk 2 is locked, doubled and holds Carl, desk 3 is full, desk 4 is empty.
	static void LoadDesks(int myVip = 0)
	{
		// User ids 7 to 14, where id 7 matches dwUserID in EnterRoom. Each desk string lists
		// "seat,user id,value;" entries, so desk 0 holds user 8 at seat 0 and user 9 at seat 1.
		Client.Receive(300, (int)RoomDeskID.RoomID.RoomUserList, Players(Player(7, "Me", myVip, 20000), Player(8, "Anna", 3, 5000), Player(9, "Bob", 0, 3000), Player(10, "Carl", 2, 800), Player(11, "D1", 0, 1), Player(12, "D2", 0, 1), Player(13, "D3", 0, 1), Player(14, "D4", 0, 1)));
		Client.Receive(300, (int)RoomDeskID.RoomID.RoomDeskInfo, Desks(Desk(0, "0,8,3;1,9,1;"), Desk(1, "2,10,1;", locked: true, doubled: true), Desk(2, "0,11,3;1,12,3;2,13,3;3,14,3;"), Desk(3, "")));
	}

	static PlayerList Player(int id, string nick, int vip, int money)
	{
		// bBoy is id % 2. The login name is the lower-cased nick plus "01", which is how an
		// invitation from "anna01" resolves to Anna.
		return new PlayerList { userId = id, bBoy = id % 2, vipPoint = vip, money = money, username = Client.Chars(nick.ToLower() + "01", 32), userNick = Client.Chars(nick, 32), logoID = Client.Chars("", 128) };
	}

	static DeskInfo Desk(short id, string players, bool locked = false, bool doubled = false)
	{
		// A locked desk sets both deskPwd and isGuiBin, and every desk carries a money limit of 1.
		return new DeskInfo { deskId = id, deskPwd = locked ? 1 : 0, isGuiBin = locked ? 1 : 0, bJiaBei = doubled ? 1 : 0, moenylimi = 1, deskPlayersInfo = Client.Chars(players, 256) };
	}

	/// <summary>
	/// The structs are packed back to back into one body, which the client reads as a list.
	/// </summary>
	static byte[] Players(params PlayerList[] list) { return list.SelectMany(p => DataParse.DataPackage(p)).ToArray(); }
	static byte[] Desks(params DeskInfo[] list) { return list.SelectMany(d => DataParse.DataPackage(d)).ToArray(); }

	/// <summary>
	/// Looked up on every use, because each scene load replaces the UI Root.
	/// </summary>
	static HSRoomUIController Ui { get { return GameObject.Find("UI Root").GetComponent<HSRoomUIController>(); } }
	static GameObject Slot(int i) { return Ui.deskObjs[i]; }
	static string Text(GameObject go, string path) { return go.transform.Find(path).GetComponent<UILabel>().text; }

	// Logs in, takes the room list, picks the first room and is let in; the HSRoom scene loads.
	static void EnterRoom(int vip = 0)
	{
		// UserInfo comes before LobbyLoginSuccess so that the VIP level and avatar are set when
		// the hall opens.
		Client.Start();
		Client.LogIn("player1", "secret1");
		Client.Receive(200, (int)AssistantID.UserInfo, new LobbyLoginResult { dwUserID = 7, coin = 20000, isVip = vip, bBoy = 1, szName = Client.Chars("player1", 32), nickName = Client.Chars("Me", 32), authCode = Client.Chars("", 64), vipEndTime = Client.Chars("", 32), myHeadLogo = Client.Chars("images/boy1.png", 128) });
		Client.Receive(200, (int)AssistantID.LobbyLoginSuccess);
		Client.Receive(200, (int)AssistantID.MoneyRank, Enumerable.Range(0, 20).SelectMany(i => DataParse.DataPackage(new TopListResult { money = 100, userNick = Client.Chars("rich" + i, 32) })).ToArray());
		// A single room is listed, so fangjian0 below is that room's enter button.
		Client.Receive(200, (int)AssistantID.GameRoomList, new GameRoomInfo { uRoomID = 5, uGameID = 10101010, uServicePort = 9400, coin = 500, limitMoney = 1000, maxRoomPlayers = 200, szGameRoomName = Client.Chars("Red ten", 64), szServiceIP = Client.Chars("127.0.0.1", 32), beginTime = Client.Chars("", 32), endTime = Client.Chars("", 32) });
		GameObject.Find("FangJianScrollView/fangjian0/jinruButton").GetComponent<HSRoomSelect>().PressedJinruButton();
		Host.Frames(2);
		// The room-login reply gives the loudspeaker count used by the loudspeaker test, and the
		// frames after it let HSRoom load.
		Client.Receive(200, (int)AssistantID.RoomLoginResult, new RoomLoginInfo { uNameID = 10101010, labaCount = 2, deskId = -1 });
		Host.Frames(3);
	}
}
