using System;
using System.Linq;
using MessageStruct;
using UnityEngine;
using Xunit;

// Table jobs 12-16: leaving, changing desk and inviting, chat at the table, the side panels, and
// reconnecting during play.
public class TableExtrasTests
{
	static TelnenexMain Main { get { return GameObject.Find("UI Root").GetComponent<TelnenexMain>(); } }
	static HSGameUIButtons Buttons { get { return GameObject.Find("UI Root").GetComponent<HSGameUIButtons>(); } }
	static TelnenexResourceInScenes Scene { get { return Main.GameResource.ResourceInScenes; } }

	// Logs in while the lobby still holds a running game (room 7, desk 0, seat 0) and follows the
	// reconnect through the room login and desk list to the table, seated with Bob, Cid and Dan.
	static void Reconnect()
	{
		Client.Start();
		GameObject.Find("LoginPanel/BG/InputUserId").transform.Find("Label").GetComponent<UILabel>().text = "user" + Table.MyId;
		GameObject.Find("LoginPanel/BG/InputPassword").GetComponent<UIInput>().value = "secret";
		GameObject.Find("UI Root").GetComponent<HSLoginUIController>().PressedDengLuinLoginPanel();
		Host.Frames(3);
		LobbyLoginResult me = new LobbyLoginResult();
		me.dwUserID = Table.MyId;
		me.coin = 5000;
		me.szName = Client.Chars("user" + Table.MyId, 32);
		me.nickName = Client.Chars("Me", 32);
		me.authCode = Client.Chars("", 64);
		me.vipEndTime = Client.Chars("", 32);
		me.myHeadLogo = Client.Chars("/Image/head1.png", 128);
		me.gameID = Table.GameId;
		me.roomID = Table.RoomId;
		Client.Receive(200, 1);
		Client.Receive(200, 7, me);
		GameRoomInfo room = new GameRoomInfo();
		room.uRoomID = Table.RoomId;
		room.uGameID = Table.GameId;
		room.uServicePort = 9339;
		room.szGameRoomName = Client.Chars("Room", 64);
		room.szServiceIP = Client.Chars("localhost", 32);
		room.beginTime = Client.Chars("", 32);
		room.endTime = Client.Chars("", 32);
		Client.Receive(200, 207, DataParse.DataPackage(room));
		RoomLoginInfo login = new RoomLoginInfo();
		login.uNameID = Table.GameId;
		Client.Receive(200, 9, login);
		Client.Receive(300, 12, new[] { Table.Player(Table.MyId, "Me"), Table.Player(1002, "Bob"), Table.Player(1003, "Cid"), Table.Player(1004, "Dan") }.SelectMany(p => DataParse.DataPackage(p)).ToArray());
		DeskInfo desk = new DeskInfo();
		desk.deskPlayersInfo = Client.Chars("0," + Table.MyId + ",3;1,1002,3;2,1003,3;3,1004,3;", 256);
		Client.Receive(300, 11, desk);
		Host.Frames(5);
		Table.Join(0);
	}

	// The own hand as shown: the point sprite of each shown card.
	static string[] Hand()
	{
		Transform panel = Scene.uiMyCardPanel.transform;
		return Enumerable.Range(0, panel.childCount).Select(i => panel.GetChild(i)).Where(c => c.name.StartsWith("MyCard_") && c.gameObject.activeSelf)
			.Select(c => c.Find("num0").GetComponent<UISprite>().spriteName).ToArray();
	}

	[Fact]
	public void ReconnectDuringPlayRestoresSeatsHandRedTensDingTablePlayAndPhase()
	{
		Reconnect();
		Assert.Equal("HSGame", Application.loadedLevelName);
		Assert.NotNull(Client.LastSent(301, 52));
		Assert.Null(Client.LastSent(301, 51));
		TelnenexDataClass.ReloadData data = new TelnenexDataClass.ReloadData();
		// Seat 3 is reported empty ("-1") and is skipped.
		data.stationRoleID = Client.Chars("0|2;1|3;2|1;3|-1;", 64);
		data.liangCardStatus = Client.Chars("1|110,310,;", 32);
		data.qiuCardStatus = Client.Chars("", 32);
		data.myCards = Client.Chars("103,204,305,406,113,", 64);
		data.otherCardNum = Client.Chars("1|5;2|8;3|0;", 32);
		data.gamePhase = 3;
		data.place = Client.Chars("3;", 16);
		data.outHongShiData = Client.Chars("1|110,310", 32);
		data.peakCardStation = 2;
		data.maxCards = Client.Chars("1|107,207,", 64);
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
}
