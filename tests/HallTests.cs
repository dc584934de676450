/*
 * Drives the hall scene the way a logged-in player would. Each test starts the client, feeds
 * server packets as a main id, an assistant id and a struct, then presses controller methods or
 * clicks objects. It advances frames through Host and checks the scene graph, GlobalClass state
 * and the last packet sent on a given id pair. InHall builds the common starting state, and InShop
 * adds the shop's item list on top of it. Order matters: Room(i) finds entries only after a room
 * list has arrived, and Shown reads the box only after a message has been queued.
 */
using System.Linq;
using System.Threading;
using cn.sharesdk.unity3d;
using MessageID;
using MessageStruct;
using UnityEngine;
using Xunit;

// Hall jobs after login: room list and entering a room, coin ranking, shop, share for coins, exit
// and coming back from a room.
public class HallTests
{

	/// <summary>
	/// Starts the client, submits the credentials and answers with an empty LobbyLoginSuccess
	/// packet on main id 200. It returns the login controller, which later tests use to press hall
	/// buttons.
	/// </summary>
	static HSLoginUIController LogIn()
	{
		Client.Start();
		HSLoginUIController login = Client.LogIn("player1", "secret1");
		Client.Receive(200, (int)AssistantID.LobbyLoginSuccess, new LobbyLoginResult());
		return login;
	}

	// Logged in, the server sends the player's data, the coin ranking and the rooms
	// (id, coin level, money limit): 50, 500 and 5000-coin rooms.
	static HSLoginUIController InHall(int coin)
	{
		HSLoginUIController login = LogIn();
		// Every text field is handed over as a char array of the length given to Client.Chars; the
		// only value that changes between tests is the coin.
		Client.Receive(200, (int)AssistantID.UserInfo, new LobbyLoginResult { coin = coin, shenqi = 1000, bBoy = 1, szName = Client.Chars("player1", 32),
			nickName = Client.Chars("Nick", 32), myHeadLogo = Client.Chars("images/boy1.png", 128) });
		// Twenty TopListResult packages are joined into one byte array. The money for row i is
		// 1000000 - i, so rich1 holds 999,999 and rich20 holds 999,980, which is the row-19 value
		// the ranking test checks.
		Client.Receive(200, (int)AssistantID.MoneyRank, Enumerable.Range(1, 20).SelectMany(i =>
			DataParse.DataPackage(new TopListResult { money = 1000000 - i, userNick = Client.Chars("rich" + i, 32) })).ToArray());
		Rooms();
		return login;
	}

	static void Rooms()
	{
		// Each row is {room id, coin level, money limit}, and the port is 9000 + id. Child index
		// 0, 1 and 2 are rooms 1, 2 and 3, on ports 9001, 9002 and 9003, which is why entering
		// Room(1) expects port 9002.
		Client.Receive(200, (int)AssistantID.GameRoomList, new[] { new[] { 1, 50, 0 }, new[] { 2, 500, 20000 }, new[] { 3, 5000, 200000 } }.SelectMany(r =>
			DataParse.DataPackage(new GameRoomInfo { uRoomID = r[0], uGameID = 10101010, uServicePort = 9000 + r[0], coin = r[1], limitMoney = r[2],
				szGameRoomName = Client.Chars("", 64), szServiceIP = Client.Chars("127.0.0.1", 32), beginTime = Client.Chars("", 32), endTime = Client.Chars("", 32) })).ToArray());
	}

	/// <summary>
	/// The index counts list entries in the order they arrived, not room ids.
	/// </summary>
	static Transform Room(int i) { return GameObject.Find("FangJianScrollView").transform.GetChild(i); }

	// Presses a room entry's button and hands in the server's answer to the room login.
	static void Enter(int room, RoomLoginInfo answer)
	{
		Room(room).Find("jinruButton").GetComponent<HSRoomSelect>().PressedJinruButton();
		// Three frames pass between the press and the handed-in answer, so the answer arrives
		// after the press has been processed.
		Host.Frames(3);
		Client.Receive(200, (int)AssistantID.RoomLoginResult, answer);
	}

	// The message box: its text once the next frame has taken the message from the queue.
	static string Shown()
	{
		Host.Frame();
		// Checking the panel's alpha first makes a missing popup fail here instead of returning
		// text left over from an earlier message.
		Assert.Equal(1f, GameObject.Find("PopupResultPanel").GetComponent<UIPanel>().alpha);
		return GameObject.Find("PopupResultPanel/ResultBG/msgLabel").GetComponent<UILabel>().text;
	}

	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	[Fact]
	public void RoomListGreysUnaffordableRoomsAndEntersARoom()
	{
		// With 50000 coins, the room limited to 20000 is open. The one limited to 200000 shows the
		// grey sprite and hides its button.
		InHall(50000);
		Assert.Equal(1f, GameObject.Find("HallPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal("dizhu_bg1", Room(1).GetComponent<UISprite>().spriteName);
		Assert.Equal("dizhu_bg", Room(2).GetComponent<UISprite>().spriteName);
		Assert.False(Room(2).Find("jinruButton").gameObject.activeSelf);
		// labaCount from the room login answer is expected to end up in GlobalClass.LabaCount.
		Enter(1, new RoomLoginInfo { uNameID = 10101010, labaCount = 3 });
		Host.Frames(3);
		Assert.Equal("HSRoom", Application.loadedLevelName);
		Assert.Equal(9002, GlobalClass.CurrentRoomInfo.ServicePort);
		Assert.Equal(3, GlobalClass.LabaCount);
	}

	// Once the coins pass a greyed room's limit, the next room list brings its button back.
	[Fact]
	public void RoomListReopensARoomOnceCoinsRise()
	{
		InHall(50000);
		Assert.False(Room(2).Find("jinruButton").gameObject.activeSelf);
		// Coins rise to 250000, past the 200000 limit. The button only comes back once Rooms()
		// resends the list, so a coin update alone is not what the test relies on.
		Client.Receive(200, (int)AssistantID.UserInfo, new LobbyLoginResult { coin = 250000, bBoy = 1, nickName = Client.Chars("Nick", 32), myHeadLogo = Client.Chars("images/boy1.png", 128) });
		Rooms();
		Assert.True(Room(2).Find("jinruButton").gameObject.activeSelf);
		Enter(2, new RoomLoginInfo { uNameID = 10101010 });
		Host.Frames(3);
		Assert.Equal("HSRoom", Application.loadedLevelName);
		Assert.Equal(9003, GlobalClass.CurrentRoomInfo.ServicePort);
	}

	[Fact]
	public void FiftyCoinRoomRefusesRichPlayer()
	{
		// With 150000 coins, the 50-coin room refuses on the client side before any room login, so
		// CurrentRoomInfo stays null.
		InHall(150000);
		Room(0).Find("jinruButton").GetComponent<HSRoomSelect>().PressedJinruButton();
		Assert.Equal("您的金币已超过15万，请进入高倍场进行游戏", Shown());
		Assert.Null(GlobalClass.CurrentRoomInfo);
	}

	/// <summary>
	/// Each resultID maps to its own message. Code 7 falls through to the unknown case, which
	/// embeds the number, and the scene stays HSHall in every case.
	/// </summary>
	[Theory]
	[InlineData(1, "房间已满员，开通会员可以进入。")]
	[InlineData(3, "登陆房间失败，您的金币不足20000")]
	[InlineData(4, "您强退了，账号正在游戏中，请等待游戏结束")]
	[InlineData(7, "房间登陆失败，未知错误。ErrorType=7")]
	public void RoomLoginRefusalShowsItsReason(int result, string message)
	{
		InHall(50000);
		Enter(1, new RoomLoginInfo { resultID = result });
		Assert.Equal(message, Shown());
		Assert.Equal("HSHall", Application.loadedLevelName);
	}

	[Fact]
	public void AnotherRoomIsEnteredAfterARefusedOne()
	{
		InHall(50000);
		// A refused login must not block the next one: room index 0 (id 1, port 9001) still
		// enters.
		Enter(1, new RoomLoginInfo { resultID = 1 });
		Shown();
		Enter(0, new RoomLoginInfo { uNameID = 10101010 });
		Host.Frames(3);
		Assert.Equal("HSRoom", Application.loadedLevelName);
		Assert.Equal(9001, GlobalClass.CurrentRoomInfo.ServicePort);
	}

	[Fact]
	public void MatchRoomEntryEntersTheMatchRoom()
	{
		LogIn();
		// The hall is built by hand here, without the ranking, and the room list is a single match
		// room with bMatchRoom = 1. That alone turns its button to the match sprite.
		Client.Receive(200, (int)AssistantID.UserInfo, new LobbyLoginResult { coin = 50000, nickName = Client.Chars("Nick", 32), myHeadLogo = Client.Chars("images/boy1.png", 128) });
		Client.Receive(200, (int)AssistantID.GameRoomList, new GameRoomInfo { uRoomID = 9, uGameID = 10101010, uServicePort = 9009, coin = 500, bMatchRoom = 1,
			szGameRoomName = Client.Chars("Match", 64), szServiceIP = Client.Chars("127.0.0.1", 32), beginTime = Client.Chars("2026-12-14 10:00:00.0000", 32), endTime = Client.Chars("2026-12-14 22:00:00.0000", 32) });
		Assert.Equal("bisai_jinru", Room(0).Find("jinruButton").GetComponent<UISprite>().spriteName);
		Enter(0, new RoomLoginInfo { uNameID = 10101010 });
		Host.Frames(3);
		Assert.Equal("HSRoom", Application.loadedLevelName);
		Assert.True(GlobalClass.CurrentRoomInfo.bMatchRoom);
	}

	// The match's remaining time counts down on a timer thread that ends at 0; the next remaining
	// time starts a new one.
	[Fact]
	public void MatchCountdownEndsAndANewOneStarts()
	{
		InHall(50000);
		Enter(1, new RoomLoginInfo { uNameID = 10101010 });
		Host.Frames(3);
		for (int i = 0; i < 2; i++)
		{
			// A remaining time of 1 on main id 301 sets GlobalClass.GameTime. SpinUntil then waits
			// up to 5000 ms for it to clear, and the second pass proves a new countdown can start
			// after one ends.
			Client.Receive(301, (int)RoomDeskID.DeskID.LeftTime, new LeftTime { lefttime = 1 });
			Assert.NotNull(GlobalClass.GameTime);
			Assert.True(SpinWait.SpinUntil(() => GlobalClass.GameTime == null, 5000));
		}
	}

	[Fact]
	public void CoinRankingShowsTopTwenty()
	{
		HSLoginUIController hall = InHall(50000);
		hall.PressedJinBiPaiMingButtoninBottomPanel();
		Assert.Equal(1f, GameObject.Find("JinBiPaiMingPanel").GetComponent<UIPanel>().alpha);
		Transform rows = GameObject.Find("JinBiPaiMingPanel/BG/paimingScrollView").transform;
		// The order is zero-padded to two digits, the nickname keeps its trailing '\0' padding
		// until trimmed, and the money uses thousands separators.
		Assert.Equal("01", rows.GetChild(0).Find("orderLabel").GetComponent<UILabel>().text);
		Assert.Equal("rich1", rows.GetChild(0).Find("nicknameLabel").GetComponent<UILabel>().text.TrimEnd('\0'));
		Assert.Equal("999,980", rows.GetChild(19).Find("moneyLabel").GetComponent<UILabel>().text);
		hall.PressedTuiChuPaiMingButtoninJinBiPaiMingPanel();
		Assert.Equal(1f, GameObject.Find("MiddlePanel").GetComponent<UIPanel>().alpha);
	}

	// The shop's items: index 1 ingot, 4 bag, 5 and 6 gift boxes, 7 loudspeaker.
	static HSLoginUIController InShop(int coin)
	{
		HSLoginUIController hall = InHall(coin);
		// Eight props, where prop i has price i*100000, sqPrice i*100 and giftMoney i*10000.
		Client.Receive(200, (int)AssistantID.GetEShopPropList, Enumerable.Range(1, 8).SelectMany(i => DataParse.DataPackage(new EShopPropList
			{ propID = i, categoryID = 1, sex = 3, price = i * 100000, sqPrice = i * 100, giftMoney = i * 10000, propName = Client.Chars("p" + i, 32), Intro = Client.Chars("", 256) })).ToArray());
		hall.PressedShangChengButtoninBottomPanel();
		return hall;
	}

	[Fact]
	public void ShopBuysItemsWithCountAndRefreshesBalance()
	{
		HSLoginUIController hall = InShop(2000000);
		Assert.Equal(1f, GameObject.Find("ShangChengPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal("60万", Text("ItemScrollView/xiaolihe/maisongButton/Label"));
		hall.PressedShopItemButtoninShangChengPanel(GameObject.Find("ItemScrollView/laba"));
		GameObject count = GameObject.Find("PopupShangChengPanel/PopupBG/RightBottom/InputLabaCount");
		count.GetComponent<UIInput>().value = "3";
		hall.OnChangeLabaCounter(count);
		// The buy packet carries propID 8, so laba is prop 8 at 800,000. Three of them cost
		// 2,400,000, and 2,000,000 minus that leaves -400,000.
		Assert.Equal("2,400,000", Text("PopupShangChengPanel/PopupBG/Right/chanpinjiageLabel"));
		Assert.Equal("-400,000", Text("PopupShangChengPanel/PopupBG/Right/zhaoduiLabel"));
		hall.PressedGouMaiButtoninPopupShangChengPanel();
		// The last packet sent on (200, 509) is parsed back into BuyItem to check the item and
		// count.
		BuyItem buy = DataParse.AnalysisData<BuyItem>(Client.LastSent(200, 509));
		Assert.Equal(8, buy.propID);
		Assert.Equal(3, buy.num);
		Client.Receive(200, (int)AssistantID.BuyProps, new BuyItemResult { result = 2 });
		Assert.Equal("对不起，您的账户余额不足", Shown());
		// A money update refreshes the top labels; shenqi 55 is shown as 5.5.
		Client.Receive(200, (int)AssistantID.GetUserMoneyInfo, new LobbyLoginResult { coin = 2500000, shenqi = 55 });
		Assert.Equal("2,500,000", Text("TopPanel/jinbiBG/jinbiLabel"));
		Assert.Equal("5.5", Text("TopPanel/shenqibiBG/shenqibiLabel"));
	}

	[Fact]
	public void ShopGiftNeedsAnAccount()
	{
		HSLoginUIController hall = InShop(2000000);
		hall.PressedShopItemButtoninShangChengPanel(GameObject.Find("ItemScrollView/dalihe"));
		// dalihe is sent as propID 7 at 700,000, so 2,000,000 - 700,000 leaves 1,300,000.
		Assert.Equal("1,300,000", Text("PopupShangChengPanel/PopupBG/Right/zhaoduiLabel"));
		hall.PressedGouMaiButtoninPopupShangChengPanel();
		Assert.Equal("请输入赠送玩家游戏账号！", Shown());
		// With no account entered, only the prompt appears and nothing goes out on (200, 511).
		Assert.Null(Client.LastSent(200, 511));
		GameObject.Find("PopupShangChengPanel/PopupBG/RightBottom/InputOtherNickName").GetComponent<UIInput>().value = "friend01";
		hall.PressedGouMaiButtoninPopupShangChengPanel();
		PresentItem gift = DataParse.AnalysisData<PresentItem>(Client.LastSent(200, 511));
		Assert.Equal(7, gift.propID);
		// sendAccount is a fixed-length char array, so it is trimmed before comparing.
		Assert.Equal("friend01", new string(gift.sendAccount).Trim());
		Client.Receive(200, (int)AssistantID.SendPropsResult, new BuyItemResult { result = 1 });
		Assert.Equal("恭喜您，赠送成功！", Shown());
	}

	[Fact]
	public void GiftReceivedIsAcknowledgedAndShown()
	{
		HSLoginUIController hall = InHall(50000);
		Client.Receive(200, (int)AssistantID.ReceivePresent, new ReceivedPresent { nickName = Client.Chars("Bob", 32), propName = Client.Chars("金锭", 32) });
		// Receiving a present is expected to send an acknowledgement on (200, 232) right away,
		// before the player opens it.
		Assert.NotNull(Client.LastSent(200, 232));
		Assert.True(GameObject.Find("liwuButton").GetComponent<UISprite>().enabled);
		hall.PressedLiWuButtoninTopPanel();
		Assert.Equal("Bob：赠送给我《金锭》道具,请重新登录,到我的物品查收.", Shown());
		Assert.False(PlayerPrefs.HasKey("RecievedLiwu"));
	}

	[Fact]
	public void ShareForCoinsSendsOpenIdAndShowsReward()
	{
		InHall(50000);
		Host.Click(GameObject.Find("fenxiang"));
		Host.Frames(3);
		// With no open id set, the share click sends nothing on (200, 520). The second click,
		// after ShareSDK.HostOpenId is set, sends it as the uid.
		Assert.Null(Client.LastSent(200, 520));
		ShareSDK.HostOpenId = "wx-openid-1";
		Host.Click(GameObject.Find("fenxiang"));
		Host.Frames(3);
		Assert.Equal("wx-openid-1", DataParse.AnalysisData<Send_WEIXIN>(Client.LastSent(200, 520)).uid);
		Client.Receive(200, (int)AssistantID.WEIXIN_Result, new WEIXINMoney { WXMoney = 500 });
		Assert.True(GameObject.Find("Tip2").activeSelf);
		Assert.Equal("恭喜您分享成功,！获得金币:500", Text("Tip2_content"));
	}

	// Once in the hall, Hall.OnApplicationQuit cancels the quit (a standalone player honours that),
	// so the quit request is what is seen.
	[Fact]
	public void ExitFromHallAsksThenDisconnectsAndQuits()
	{
		HSLoginUIController hall = InHall(50000);
		hall.PressedTuiChuButtoninBottomPanel();
		Assert.Equal("是否退出游戏？", Shown());
		HSShowResult box = GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>();
		Assert.True(box.exitContainer.activeSelf);
		// Cancel keeps the connection. The same box object is then reused for the second press,
		// where OK disconnects and quits.
		box.OnClick_Cancel();
		Assert.True(Client.Sfs.IsConnected());
		hall.PressedTuiChuButtoninBottomPanel();
		Shown();
		box.OnClick_OK();
		Assert.False(Client.Sfs.IsConnected());
		Assert.True(Host.HasQuit);
	}

	[Theory]
	[InlineData("网络不给力，请尝试重新登陆", true)]
	[InlineData("其他", false)]
	public void ClosingDisconnectedMessageQuitsOnKnownTexts(string text, bool quits)
	{
		HSLoginUIController hall = InHall(50000);
		// Two frames after the connection drops let the disconnected panel come up. Its label text
		// is then overwritten to pick which case PressedCloseDisconnectMsg sees.
		Client.Sfs.DropConnection();
		Host.Frames(2);
		GameObject label = GameObject.Find("DisconnectedPanel/msgLabel");
		label.GetComponent<UILabel>().text = text;
		hall.PressedCloseDisconnectMsg(label);
		// The panel is hidden for either text; only the known text quits.
		Assert.Equal(0f, GameObject.Find("DisconnectedPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal(quits, Host.HasQuit);
	}

	[Fact]
	public void ComingBackFromRoomShowsTheHall()
	{
		InHall(50000);
		Enter(1, new RoomLoginInfo { uNameID = 10101010 });
		Host.Frames(3);
		// Leaving through the room's bottom-panel button returns to HSHall. The server then
		// resends the login success and the user info, and the hall must show them instead of the
		// login panel.
		GameObject.Find("UI Root").GetComponent<HSRoomUIController>().PressedtuichuButton1inBottomPanel();
		Host.Frames(3);
		Assert.Equal("HSHall", Application.loadedLevelName);
		Client.Receive(200, (int)AssistantID.LobbyLoginSuccess, new LobbyLoginResult());
		Client.Receive(200, (int)AssistantID.UserInfo, new LobbyLoginResult { coin = 60000, bBoy = 1, nickName = Client.Chars("Nick", 32), myHeadLogo = Client.Chars("images/boy1.png", 128) });
		Assert.Equal(1f, GameObject.Find("HallPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal(0f, GameObject.Find("LoginPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal("60,000", Text("TopPanel/jinbiBG/jinbiLabel"));
	}

	// A game's resource pack, once every bundle is loaded, reports its progress as exactly 1.
	[Theory]
	[InlineData(typeof(AssetsLoader.MJokerRes))]
	[InlineData(typeof(AssetsLoader.GanbieZhuRes))]
	public void ResourcePackProgressEndsAtOne(System.Type pack)
	{
		Client.Start();
		IResLoader res = (IResLoader)System.Activator.CreateInstance(pack);
		// The loader's enumerator is stepped by hand, one Host frame per step, until it is
		// exhausted.
		for (System.Collections.IEnumerator load = res.Load(); load.MoveNext(); )
			Host.Frames(1);
		Assert.Equal(1f, res.LoadingProgress);
	}

	// A download (an advert's or a logo's) goes through while another client's upload still waits
	// for its server.
	[Fact]
	public void DownloadGoesThroughWhileAnotherUploadRuns()
	{
		// A random temp directory with a trailing slash, so the plain string joins below form
		// valid paths.
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()) + "/";
		System.IO.Directory.CreateDirectory(dir + "src");
		System.IO.File.WriteAllText(dir + "src/ad.png", "image");
		// Port 0 picks a free port, and this listener never answers, so the upload stays waiting
		// for the whole test.
		System.Net.Sockets.TcpListener silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		silent.Start();
		try
		{
			new WebClient().UploadFileAsync("http://127.0.0.1:" + ((System.Net.IPEndPoint)silent.LocalEndpoint).Port + "/up",
				new System.Collections.Generic.Dictionary<string, string> { { "id", "1" } }, dir + "src/ad.png");
			string saved = new WebClient().DownloadImage(new System.Uri(dir + "src/ad.png").AbsoluteUri, dir);
			Assert.Equal("image", System.IO.File.ReadAllText(saved));
		}
		finally { silent.Stop(); System.IO.Directory.Delete(dir, true); }
	}
}
