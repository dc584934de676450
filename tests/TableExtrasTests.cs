/*
 * Drives the red-ten table only through simulated server messages (Client.Receive), button
 * handlers on HSGameUIButtons and frame steps (Host.Frames), then checks panels, sprites,
 * PlayerPrefs, sent messages and the loaded level. Each case starts from a Table helper (Enter,
 * Full or Reconnect) that logs in and seats the player at seat 0, then adds local helpers for desk
 * lists, chat and leave replies. The properties below look the table up on every access, so cases
 * that restart the table or load another scene still reach the current objects. Client.Sfs.Sent is
 * cleared where a later check must see only later messages.
 */
using System;
using System.IO;
using System.Linq;
using MessageStruct;
using UnityEngine;
using Xunit;

// More table jobs: leaving, changing desk and inviting, chat at the table, the side panels, and
// reconnecting during play.
public class TableExtrasTests
{
	/// <summary>
	/// Looked up on every access rather than cached, so after a desk change builds a new state
	/// manager, or after a scene load, this returns the current component.
	/// </summary>
	static TelnenexMain Main { get { return GameObject.Find("UI Root").GetComponent<TelnenexMain>(); } }
	static HSGameUIButtons Buttons { get { return GameObject.Find("UI Root").GetComponent<HSGameUIButtons>(); } }
	/// <summary>
	/// Panels and the name-keyed resource dictionaries (resSounds, resRanks, resYaoqing and so on)
	/// are all reached through this object.
	/// </summary>
	static TelnenexResourceInScenes Scene { get { return Main.GameResource.ResourceInScenes; } }

	// The own hand as shown: the point sprite of each shown card.
	static string[] Hand()
	{
		// Children are read in hierarchy order and inactive ones are dropped; only the point
		// sprite is kept, not the suit, so callers sort the result before comparing.
		Transform panel = Scene.uiMyCardPanel.transform;
		return Enumerable.Range(0, panel.childCount).Select(i => panel.GetChild(i)).Where(c => c.name.StartsWith("MyCard_") && c.gameObject.activeSelf)
			.Select(c => c.Find("num0").GetComponent<UISprite>().spriteName).ToArray();
	}

	[Fact]
	public void ReconnectDuringPlayRestoresSeatsHandRedTensDingTablePlayAndPhase()
	{
		// Table.Reconnect logs in with a running game, lists Bob, Cid and Dan at desk 0 and joins
		// seat 0.
		Table.Reconnect();
		Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
		Assert.Equal("HSGame", Application.loadedLevelName);
		// The reconnect sends 301/52 but not 301/51, which the desk-change case below expects
		// after a fresh seating.
		Assert.NotNull(Client.LastSent(301, 52));
		Assert.Null(Client.LastSent(301, 51));
		TelnenexDataClass.ReloadData data = new TelnenexDataClass.ReloadData();
		// Seat 3 is reported empty ("-1") and is skipped.
		data.stationRoleID = Client.Chars("0|2;1|3;2|1;3|-1;", 64);
		// Seat 1 has shown two cards (110 and 310); the assert below expects the UI_DoubleRedTen_1
		// marker to be active.
		data.liangCardStatus = Client.Chars("1|110,310,;", 32);
		data.qiuCardStatus = Client.Chars("", 32);
		// Five card ids give five point sprites; they are compared as sorted strings, so "r_13"
		// comes before "r_3".
		data.myCards = Client.Chars("103,204,305,406,113,", 64);
		// Seats 1 and 2 hold 5 and 8 cards, which GetLastCardCount must report for those seats.
		data.otherCardNum = Client.Chars("1|5;2|8;3|0;", 32);
		data.gamePhase = 3;
		// The first finish place names seat 3, whose rank sprite is then expected to be mingci_1.
		data.place = Client.Chars("3;", 16);
		data.outHongShiData = Client.Chars("1|110,310", 32);
		// Seat 2 gets the ding bubble, checked through Prefabs_DingCard_2.
		data.peakCardStation = 2;
		// Seat 1's two-card play becomes the table's last play: two cards in CurrectOutCardList,
		// type Pair, and the turn is not new.
		data.maxCards = Client.Chars("1|107,207,", 64);
		// Seat 0 is to act, so the play station is 0 and the judge waits for a play.
		data.opStation = 0;
		Client.Receive(302, 104, data);
		TelnenexGameStateManager states = Main.GameStateManager;
		var roles = Main.GameView.RolesVO.RolesVO;
		Assert.Same(states.StateStartRound, states.StateCurrect);
		Assert.Equal(new[] { 2, 3, 1, 3 }, Enumerable.Range(0, 4).Select(i => roles[i].RoleId));
		Assert.Equal("b_4 b_6 r_13 r_3 r_5", string.Join(" ", Hand().OrderBy(s => s)));
		Assert.Equal("5 8", roles[1].GetLastCardCount() + " " + roles[2].GetLastCardCount());
		Assert.True(Scene.resLiangCard["UI_DoubleRedTen_1"].activeSelf);
		Assert.True(Scene.resQipaoGroups["Prefabs_DingCard_2"].GetComponent<UISprite>().enabled);
		Assert.Equal("mingci_1", Scene.resRanks["Role_Rank_3"].GetComponent<UISprite>().spriteName);
		Assert.Equal(2, roles[1].CurrectOutCardList.Count);
		Assert.False(states.IsNewTurn);
		Assert.Equal(EnumTelnenexCardType.Pair, states.GameJudge.LastCardType);
		Assert.Equal(0, states.CurrectPlayingStation);
		Assert.True(roles[0].IsTuoGuan);
		Assert.Equal(TelnenexPlayingState.WaitForChuPai, states.GameJudge.PlayingState);
	}

	/// <summary>
	/// Reads the text of a UILabel on the given object.
	/// </summary>
	static string Text(GameObject go) { return go.GetComponent<UILabel>().text; }

	[Fact]
	public void SoundSettingsAreSavedAndAppliedWhileCancelKeepsThem()
	{
		Table.Enter();
		Transform setting = Scene.uiSettingPanel.transform;
		// On opening, the effect and music checks show che_1 and che_2.
		Buttons.PressedSheZhiinControllerPanel();
		Assert.Equal(1f, Scene.uiSettingPanel.GetComponent<UIPanel>().alpha);
		Assert.Equal("che_1 che_2", setting.Find("Setting_BG/check_effectsound").GetComponent<UISprite>().spriteName + " " + setting.Find("Setting_BG/check_bgm").GetComponent<UISprite>().spriteName);
		// Music is toggled and then cancelled: nothing is written to PlayerPrefs, yet the
		// background volume is already 0.
		Buttons.BGMCheckBtn();
		Buttons.PressedQuxiaoinSettingPanel();
		Assert.False(PlayerPrefs.HasKey("PlayerTelnenexGameSetting1"));
		Assert.Equal(0f, Scene.resSounds["BackGround"].GetComponent<AudioSource>().volume);
		// Toggling both boxes swaps the sprites to che_2 che_1; confirming then hides the panel,
		// writes the three setting keys as 0, 1, 0 and sets the asserted volumes on three sources.
		Buttons.PressedSheZhiinControllerPanel();
		Buttons.BGMCheckBtn();
		Buttons.EffectSoundCheckBtn();
		Assert.Equal("che_2 che_1", setting.Find("Setting_BG/check_effectsound").GetComponent<UISprite>().spriteName + " " + setting.Find("Setting_BG/check_bgm").GetComponent<UISprite>().spriteName);
		Buttons.PressedQuedinginSettingPanel();
		Assert.Equal(0f, Scene.uiSettingPanel.GetComponent<UIPanel>().alpha);
		Assert.Equal("010", string.Concat(Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("PlayerTelnenexGameSetting" + i))));
		Assert.Equal(new[] { 0.1f, 0f, 0f }, new[] { "BackGround", "Deal", "HumanSound_0" }.Select(s => Scene.resSounds[s].GetComponent<AudioSource>().volume));
	}

	[Fact]
	public void DailyTaskPanelShowsProgressAndAnnouncesThePrize()
	{
		Table.Enter();
		// Tiers of 20, 40 and 80 games; with 19 games played, the label shows "19 / 20" next to
		// the 20-game prizes of 500 coins and 2 tickets.
		TaskCount tiers = new TaskCount();
		tiers.taskOneCount = 20;
		tiers.taskTwoCount = 40;
		tiers.taskThreeCount = 80;
		Client.Receive(301, 35, tiers);
		GameCountRoomConfig config = new GameCountRoomConfig();
		config.gameCount = 19;
		config.money_20 = 500;
		config.jiangquan_20 = 2;
		Client.Receive(301, 32, config);
		GameObject task = GameObject.Find("UI Root/UI_ControllerPanel/meirirenwuBG");
		Assert.Equal("19 / 20 金币  500 奖券  2", Text(Common.FindChild(task, "Label")) + " " + Text(Common.FindChild(task, "prizent_money")) + " " + Text(Common.FindChild(task, "prizent_lottery")));
		// The task bubble stays hidden (alpha 0) until the task button is pressed.
		Assert.Equal(0f, task.transform.Find("renwu_bg").GetComponent<UITexture>().alpha);
		Buttons.PressedRenwuinControllerPanel();
		Assert.Equal(1f, task.transform.Find("renwu_bg").GetComponent<UITexture>().alpha);
		Buttons.HideRenwuinControllerPanel();
		PlayCount played = new PlayCount();
		played.playCount = 20;
		// Reaching 20 games; the prize message that follows decides whether an announcement is
		// sent.
		Client.Receive(301, 34, played);
		// A prize type the task does not know announces nothing.
		Client.Receive(301, 33, new byte[] { 3 });
		Assert.Null(Client.LastSent(200, 600));
		// Prize type 2 sends a 200/600 tip naming the player, the 20 games and both prizes.
		Client.Receive(301, 33, new byte[] { 2 });
		Assert.Equal("【任务】恭喜【Me】在延边红十100金币场完成20局,奖励:500金币 + 2张奖券.", new string(DataParse.AnalysisData<taskSystemTip>(Client.LastSent(200, 600)).Content).Trim());
		// At 80 games, the top tier, the label switches to the completed text.
		played.playCount = 80;
		Client.Receive(301, 34, played);
		Assert.Equal("任务完成!", Text(Common.FindChild(task, "Label")));
	}

	[Fact]
	public void AvatarShowsPlayerDetailsWithBroadcastFreeCoinsAndMatchRank()
	{
		Table.Enter();
		// Bob must sit at seat 1 so that PlayerInfo_1 holds his details.
		BobSits();
		GameObject avatar = GameObject.Find("PlayerInfo_1/Avatar_1"), detail = GameObject.Find("PlayerInfo_1/Player1_Detail");
		// The detail panel shows only while the avatar is held; Bob's 5000 coins are shown as
		// "5,000".
		Buttons.PressedAvatar(avatar);
		Assert.Equal(1f, detail.GetComponent<UIPanel>().alpha);
		Assert.Equal("Bob 5,000", Text(detail.transform.Find("BG/nickname").gameObject) + " " + Text(detail.transform.Find("BG/money").gameObject));
		Buttons.ReleasedAvatar(avatar);
		Assert.Equal(0f, detail.GetComponent<UIPanel>().alpha);
		ScrollMessage broadcast = new ScrollMessage();
		broadcast.type = 1;
		broadcast.message = Client.Chars("Hello all", 512);
		// A type-1 broadcast scrolls in red; 100 frames pass before the label and background are
		// checked.
		Client.Receive(200, 11, broadcast);
		Host.Frames(100);
		GameObject scroller = GameObject.Find("System_action");
		Assert.Equal("Hello all", Text(scroller.transform.GetChild(0).gameObject));
		Assert.Equal(Color.red, scroller.transform.GetChild(0).GetComponent<UILabel>().color);
		Assert.Equal(1f, scroller.GetComponent<UITexture>().alpha);
		// The free-coin text is built from the four fields: below 1000, the 1st of 3 daily gifts,
		// 2000 coins.
		PresentMoney coins = new PresentMoney();
		coins.money = 2000;
		coins.lessMoney = 1000;
		coins.currentCount = 1;
		coins.totalCount = 3;
		Client.Receive(300, 19, coins);
		Assert.Equal("您金币少于1000，系统第1次赠送2000金币，每天赠送3次。", Text(GameObject.Find("UI_PurchaseBubblePanel/PurchaseBG/Label")));
		Assert.Equal(1f, GameObject.Find("UI_PurchaseBubblePanel/PurchaseBG").GetComponent<UISprite>().alpha);
		// Rank 3 of 20 with 150 coins won fills the room-info label.
		UserRank rank = new UserRank();
		rank.level = 3;
		rank.matchCount = 20;
		rank.winMoney = 150;
		Client.Receive(300, 44, rank);
		Assert.Equal("目前排名：3/20  输赢金币：150", Text(Scene.resTopTegs["RoomInfo"]));
	}

	// Bob, in the room, sits at seat 1 of our desk.
	static void BobSits()
	{
		Client.Receive(300, 14, Table.Player(1002, "Bob"));
		Table.Desk("0," + Table.MyId + ",2;1,1002,2;");
		Table.Join(1);
	}

	/// <summary>
	/// An incoming chat line from the given login name.
	/// </summary>
	static void Chat(string name, string message)
	{
		ChatMessageResult chat = new ChatMessageResult();
		chat.loginname = Client.Chars(name, 32);
		chat.msg = Client.Chars(message, 256);
		Client.Receive(301, 41, chat);
	}

	/// <summary>
	/// Decodes the msg field of the last 301/43 the client sent and trims it.
	/// </summary>
	static string LastChatSent()
	{
		return new string(DataParse.AnalysisData<ChatMessage>(Client.LastSent(301, 43)).msg).Trim();
	}

	[Fact]
	public void QuickChatAndEmoticonsShowAsBubblesAndInHistoryButNotInMatchRooms()
	{
		Table.Enter();
		BobSits();
		Buttons.PressedLiaoTianinControllerPanel();
		Assert.Equal(1f, Scene.uiChattingPanel.GetComponent<UIPanel>().alpha);
		// The handler reads the pressed object's name, so a bare GameObject named Message1 picks
		// that quick phrase; sending closes the panel and disables the chat button.
		Buttons.PressedChattingMsg(new GameObject("Message1"));
		Assert.Equal("快点吧，牌都长蘑菇了【发自手机】", LastChatSent());
		Assert.Equal(0f, Scene.uiChattingPanel.GetComponent<UIPanel>().alpha);
		Assert.False(GameObject.Find("LiaoTianButton").GetComponent<BoxCollider>().enabled);
		// Bob sits at seat 1, so his line shows in the MessagePlayer1 bubble.
		Chat("Bob", "快点吧，牌都长蘑菇了【发自手机】");
		GameObject bubble = Scene.resShowEmoticon["MessagePlayer1"];
		Assert.Equal(1f, bubble.GetComponent<UISprite>().alpha);
		Assert.Equal("快点吧，牌都长蘑菇了【发自手机】", bubble.transform.GetChild(0).GetComponent<UILabel>().text);
		// An emoticon is sent as text; when it comes back from our own login it shows as the
		// Emoticon0 sprite rather than a text bubble.
		Buttons.PressedEmoticon(new GameObject("Emoticon3"));
		Assert.Equal("&高兴&【发自手机】", LastChatSent());
		Chat("Me", "&高兴&【发自手机】");
		GameObject emoticon = Scene.resShowEmoticon["Emoticon0"];
		Assert.Equal("04_1", emoticon.GetComponent<UISprite>().spriteName);
		Assert.Equal(1f, emoticon.GetComponent<UISprite>().alpha);
		// The first two history lines are skipped; each line is cut at four spaces and must hold
		// the colored name and then the message with its closing tag.
		Assert.Equal(new[] { "[9fa9fd]Bob", "快点吧，牌都长蘑菇了【发自手机】[-]", "[9fa9fd]Me", "&高兴&【发自手机】[-]" },
			Scene.resShowChatHistory["Chat Area"].GetComponent<UITextList>().lines.Skip(2).Select(l => l.Split("    ")[0]));
		// After 300 frames both bubbles are hidden and the chat button works again.
		Host.Frames(300);
		Assert.Equal(0f, bubble.GetComponent<UISprite>().alpha);
		Assert.Equal(0f, emoticon.GetComponent<UISprite>().alpha);
		Assert.True(GameObject.Find("LiaoTianButton").GetComponent<BoxCollider>().enabled);
		Buttons.PressedJiLuinControllerPanel();
		Assert.Equal(1f, Scene.uiShowChatHistoryPanel.GetComponent<UIPanel>().alpha);
		// In a match room nothing is sent and the player is told chat is not allowed.
		GlobalClass.CurrentRoomInfo.bMatchRoom = true;
		// Cleared so the null check below sees only messages sent after the match flag is set.
		Client.Sfs.Sent.Clear();
		Buttons.PressedChattingMsg(new GameObject("Message0"));
		Buttons.PressedEmoticon(new GameObject("Emoticon0"));
		Assert.Null(Client.LastSent(301, 43));
		Assert.Equal("比赛场不允许聊天！", GlobalClass.MsgBox.MessageBuffer.Last().Msg);
	}

	// Our player picks role 2, which readies them: the desk waits for the others.
	static void ChooseRole()
	{
		TelnenexDataClass.ChooseRoleResult choice = new TelnenexDataClass.ChooseRoleResult();
		choice.roleID = 2;
		Client.Receive(302, 131, choice);
	}

	// The room's desk list: desk 0 is ours, desk 1 has the given waiting players.
	static void Desks(string desk1)
	{
		DeskInfo ours = new DeskInfo(), other = new DeskInfo();
		ours.deskPlayersInfo = Client.Chars("0," + Table.MyId + ",2;", 256);
		other.deskId = 1;
		other.deskPlayersInfo = Client.Chars(desk1, 256);
		Client.Receive(300, 11, DataParse.DataPackage(ours).Concat(DataParse.DataPackage(other)).ToArray());
		Host.Frames(2);
	}

	[Fact]
	public void ChangingToADeskWithWaitingPlayersIsForVipsOnly()
	{
		Table.Enter();
		// The role is chosen first, so the desk offer can appear.
		ChooseRole();
		foreach (int id in new[] { 1003, 1004 })
			Client.Receive(300, 14, Table.Player(id, "P" + id));
		// Desk 1 with two waiting players opens the offer; its text shows the desk as "02" and the
		// count as "2位".
		Desks("0,1003,2;3,1004,2;");
		UIPanel offer = GameObject.Find("UI_ShibujiaruPanel").GetComponent<UIPanel>(), member = GameObject.Find("UI_HuiyuangongnengPanel").GetComponent<UIPanel>();
		Assert.Equal(1f, offer.alpha);
		Assert.Equal("当前[ff9900]02[-]号桌已有[ff9900]2位[-]玩家正在等待游戏，是否加入？", Text(GameObject.Find("UI_ShibujiaruPanel/wenjiaru_BG/MsgLabel")));
		// Not a member: the member-feature panel instead of a desk change.
		Buttons.PressedQuedingButtoninShibujianruPanel();
		Host.Frames(10);
		// The offer closes, the member panel opens, and no 301/53 leave is sent.
		Assert.Equal("0 1", offer.alpha + " " + member.alpha);
		Assert.Null(Client.LastSent(301, 53));
		Buttons.PressedQuedingButtoninHuiyuangongnengPanel();
		Assert.Equal(0f, member.alpha);
		PlayerList me = Table.Player(Table.MyId, "Me");
		// Receiving vipPoint 1 for our own id makes the player a member.
		me.vipPoint = 1;
		Client.Receive(300, 17, me);
		// The offer comes back when the other desk changes.
		Desks("0,1003,2;");
		Assert.Equal(1f, offer.alpha);
		Buttons.PressedQuedingButtoninShibujianruPanel();
		Assert.Equal(0f, offer.alpha);
		// As a member, confirming sends the leave (301/53); the leave reply then sends 300/30 with
		// quickJoin 1 and userNum 4.
		Assert.NotNull(Client.LastSent(301, 53));
		Client.Receive(301, 23, new UserLeftAction());
		JoinDesk join = DataParse.AnalysisData<JoinDesk>(Client.LastSent(300, 30));
		Assert.Equal("1 4", join.quickJoin + " " + join.userNum);
		Client.Sfs.Sent.Clear();
		JoinGameDeskResult joined = new JoinGameDeskResult();
		joined.result = (int)RoomDeskID.JoinDeskError.成功坐下;
		joined.deskId = 1;
		// A seat result for desk 1 sends 301/51.
		Client.Receive(300, 13, joined);
		Assert.NotNull(Client.LastSent(301, 51));
		// Seated at seat 1 of desk 1, the table starts over with the new desk's roles.
		TelnenexGameStateManager before = Main.GameStateManager;
		DeskInfo desk = new DeskInfo();
		desk.deskId = 1;
		desk.deskPlayersInfo = Client.Chars("0,1003,2;1," + Table.MyId + ",2;", 256);
		Client.Receive(300, 16, desk);
		UserAction seated = new UserAction();
		seated.deskID = 1;
		seated.station = 1;
		Client.Receive(301, 1, seated);
		TelnenexDataClass.StationRoleID roles = new TelnenexDataClass.StationRoleID();
		roles.result = Client.Chars("0,4;1,-1;2,-1;", 64);
		Client.Receive(302, 134, roles);
		Assert.Equal("HSGame", Application.loadedLevelName);
		// A new state manager has taken over and waits in role selection; seat 0's role 4 shows on
		// the left, as seen from seat 1.
		Assert.NotSame(before, Main.GameStateManager);
		Assert.Same(Main.GameStateManager.StateSelectRole, Main.GameStateManager.StateCurrect);
		Assert.Equal(4, Main.GameView.RolesVO.RolesVO[(int)DeskDircetion.左边].RoleId);
	}

	[Fact]
	public void InvitingSendsTheChosenUnseatedRoomPlayer()
	{
		Table.Enter();
		BobSits();
		PlayerList eve = Table.Player(1005, "Eve");
		// vipPoint 2 is expected to show the icon_hongzuan sprite on Eve's row.
		eve.vipPoint = 2;
		Client.Receive(300, 14, eve);
		Buttons.PressedYaoqinginControllerPanel();
		Assert.Equal(1f, Scene.uiYaoqingPanel.GetComponent<UIPanel>().alpha);
		// The room's unseated players are offered, Eve among them; Bob already sits at the desk.
		string[] offered = Scene.resYaoqing.Values.Where(r => r.activeSelf).Select(r => Text(r.transform.Find("nickname").gameObject)).ToArray();
		Assert.Contains("Eve", offered);
		Assert.DoesNotContain("Bob", offered);
		GameObject row = Scene.resYaoqing.Values.First(r => r.activeSelf && Text(r.transform.Find("nickname").gameObject) == "Eve");
		Assert.Equal("user1005 icon_hongzuan", Text(row.transform.Find("account").gameObject) + " " + row.transform.Find("vipLevel").GetComponent<UISprite>().spriteName);
		// Picking a row closes the panel and sends 200/23 with desk index 0 and Eve's login name.
		Buttons.SelectPlayertoYaoqing(row);
		Assert.Equal(0f, Scene.uiYaoqingPanel.GetComponent<UIPanel>().alpha);
		InvitePlayerGameWithMeResult invite = DataParse.AnalysisData<InvitePlayerGameWithMeResult>(Client.LastSent(200, 23));
		Assert.Equal("0 user1005", invite.deskIndex + " " + new string(invite.loginName).Trim());
	}

	[Fact]
	public void BrokePlayerIsKickedAfterTheCollapseEffectWithJoinsHeld()
	{
		Table.Enter();
		BobSits();
		KickPlayerResult broke = new KickPlayerResult();
		// Seat 1 is marked broke; the collapse effect does not fire on the same frame.
		broke.bResult = 2;
		broke.station = 1;
		broke.station2 = 1;
		Client.Receive(301, 7, broke);
		Animator effect = GameObject.Find("FlyingAllInPrefab1").GetComponent<Animator>();
		Assert.Empty(effect.Triggers);
		// Cid joins seat 2 while the kick is pending; the join is held, so seat 2 keeps RoleId -1.
		Client.Receive(300, 14, Table.Player(1003, "Cid"));
		Table.Desk("0," + Table.MyId + ",2;1,1002,2;2,1003,2;");
		Table.Join(2);
		Assert.Equal(-1, Main.GameView.RolesVO.RolesVO[2].RoleId);
		// After 60 frames the effect's Show trigger fires and the kick is recorded.
		Host.Frames(60);
		Assert.Equal(new[] { "Show" }, effect.Triggers);
		Assert.True(Main.GameStateManager.GameJudge.IsOthersKicked);
		// After 100 more frames the collapse flag is cleared and the table scene stays loaded.
		Host.Frames(100);
		Assert.False(Main.GameStateManager.GameJudge.IsReceiveCollapseMessage);
		Assert.Equal("HSGame", Application.loadedLevelName);
		// After 150 more frames the held join is applied and seat 2 has RoleId 2.
		Host.Frames(150);
		Assert.Equal(2, Main.GameView.RolesVO.RolesVO[2].RoleId);
	}

	/// <summary>
	/// Status field of the last 301/53 leave request the client sent.
	/// </summary>
	static int LeaveStatus()
	{
		return DataParse.AnalysisData<UserLeftAction>(Client.LastSent(301, 53)).status;
	}

	/// <summary>
	/// The five frames give a reply that changes scene time to load.
	/// </summary>
	static void LeaveReply(int status)
	{
		UserLeftAction reply = new UserLeftAction();
		reply.status = status;
		Client.Receive(301, 23, reply);
		Host.Frames(5);
	}

	[Fact]
	public void LeavingTheTableReturnsToTheRoom()
	{
		Table.Enter();
		ChooseRole();
		Buttons.PressedBackinControllerPanel();
		// Pressing back sends status 0 and clears the role choice before any reply arrives.
		Assert.Equal(0, LeaveStatus());
		Assert.False(GlobalClass.CurrentPlayer.HasSelectedRole);
		// Reply 0 loads HSRoom, resets the desk position and sets our room entry's desk number to
		// -1.
		LeaveReply(0);
		Assert.Equal("HSRoom", Application.loadedLevelName);
		Assert.Equal(DeskPosition.Init, GlobalClass.CurrentPlayer.DeskIndex);
		Assert.Equal(-1, GlobalClass.RoomUsersList.Find(u => u.UserID == Table.MyId).DeskNumber);
	}

	[Fact]
	public void ForcedQuitDuringPlayReturnsToTheHall()
	{
		Table.Enter();
		ChooseRole();
		// The deal alone puts the table in play, which is what makes a plain leave refused.
		TelnenexDataClass.SendCard deal = new TelnenexDataClass.SendCard();
		deal.cardID = Client.Chars("103,203,303,104,204,105,106,107,108,109,110,111,112;", 64);
		Client.Receive(302, 101, deal);
		UIPanel forceQuit = Scene.uiQiangTuiPanel.GetComponent<UIPanel>();
		// The server refuses a plain leave during play and the force-quit question opens; cancelling
		// keeps the player at the table.
		Buttons.PressedBackinControllerPanel();
		LeaveReply(2);
		Assert.Equal(1f, forceQuit.alpha);
		Buttons.PressedQuxiaoQiangTuiPanel();
		Assert.Equal(0f, forceQuit.alpha);
		Assert.Equal("HSGame", Application.loadedLevelName);
		Buttons.PressedBackinControllerPanel();
		LeaveReply(2);
		Buttons.PressedQuedinginQiangTuiPanel();
		// Confirming the force-quit sends status 2; 60 frames later the hall is loaded and the
		// connection is closed.
		Assert.Equal(2, LeaveStatus());
		Host.Frames(60);
		Assert.Equal("HSHall", Application.loadedLevelName);
		Assert.Equal(DeskPosition.Init, GlobalClass.CurrentPlayer.DeskIndex);
		Assert.False(Client.Sfs.IsConnected());
	}
	[Fact]
	public void DroppedConnectionDuringPlayShowsTheOverlayAndLogsInToTheRoomAgain()
	{
		Table.Full();
		Table.Deal("103,203,303,104,204,105,106,107,108,109,110,111,112;");
		// Cleared so that the check below proves a new connection to the room's localhost:9339 was
		// made after the drop.
		Client.Sfs.LastZone = null;
		Client.Sfs.DropConnection();
		Host.Frames(3);
		GameObject overlay = GameObject.Find("Reconnect(Clone)");
		Assert.Equal(1.653408f, overlay.transform.localScale.x);
		Assert.Equal("localhost:9339", Client.Sfs.LastZone);
		// The room finds the player at desk 0: the overlay goes, the desk's members are asked for
		// and the restore brings the hand back with play going on.
		Client.Receive(200, 9, new RoomLoginInfo { uNameID = Table.GameId });
		Assert.False(overlay.activeSelf);
		Assert.NotNull(Client.LastSent(301, 52));
		TelnenexDataClass.ReloadData data = new TelnenexDataClass.ReloadData();
		data.stationRoleID = Client.Chars("0|2;1|3;2|1;3|3;", 64);
		data.myCards = Client.Chars("103,204,305,", 64);
		data.otherCardNum = Client.Chars("1|5;2|8;3|9;", 32);
		data.gamePhase = 3;
		data.opStation = 0;
		Client.Receive(302, 104, data);
		// Three ids give three point sprites, sorted before the compare.
		Assert.Equal("b_4 r_3 r_5", string.Join(" ", Hand().OrderBy(s => s)));
		Assert.Same(Main.GameStateManager.StateStartRound, Main.GameStateManager.StateCurrect);
		Assert.Equal(0, Main.GameStateManager.CurrectPlayingStation);
	}

	// The match invitation (room 9) opens between rounds. Refusing closes it; accepting without the
	// mahjong game installed says so; with it installed, a player short of the limit is offered the
	// pay page.
	[Theory]
	[InlineData("refuse")]
	[InlineData("accept")]
	[InlineData("poor")]
	public void MatchInvitationIsAcceptedOrRefused(string answer)
	{
		// The bundle's path is built under the data folder; the poor case creates an empty file
		// there, and the finally block deletes it.
		string mahjong = Path.Combine(Application.dataPath, "../AssetsBundle/MaJiang/YBMJ.unity3d");
		try
		{
			Table.Full();
			if (answer == "poor") { Directory.CreateDirectory(Path.GetDirectoryName(mahjong)); File.WriteAllText(mahjong, ""); }
			Client.Receive(200, (int)MessageID.AssistantID.MatchBeginNotice, new MatchBeginNotcie { roomid = 9, gameid = Table.GameId });
			if (answer == "poor")
				Client.Receive(200, (int)MessageID.AssistantID.GameRoomList, new GameRoomInfo { uRoomID = 9, uGameID = Table.GameId, limitMoney = 100000, szGameRoomName = Client.Chars("Match", 64),
					szServiceIP = Client.Chars("localhost", 32), beginTime = Client.Chars("", 32), endTime = Client.Chars("", 32) });
			GameObject tip = GameObject.Find("MatchTip_Window(Clone)");
			Assert.Equal(0.2972492f, tip.transform.localScale.x);
			Host.Click(GameObject.Find("MatchTip_Window(Clone)/" + (answer == "refuse" ? "MatchTip_cancel" : "MatchTip_confirm")));
			// Unity's overloaded equality makes a destroyed object compare equal to null, so this
			// checks that the window is gone.
			Assert.True(tip == null);
			if (answer == "accept")
				Assert.Equal("您还没有下载麻将游戏，请在选择游戏界面点击麻将游戏", GlobalClass.MsgBox.MessageBuffer.Last().Msg);
			if (answer == "poor")
			{
				Host.Click(GameObject.Find("MatchTip2_Window(Clone)/MatchTip2_confirm"));
				// Confirming the second window opens exactly one URL.
				Assert.Single(Host.OpenedUrls);
			}
		}
		finally { if (answer == "poor") File.Delete(mahjong); }
	}
}
