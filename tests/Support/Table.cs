using System.Linq;
using MessageStruct;
using UnityEngine;

// Brings the player from the program's start to the red-ten table: log in, enter a room, sit down,
// MJ_Loading → HSGame.
public static class Table
{
	public const int MyId = 1001, RoomId = 7, GameId = 10101010;

	public static PlayerList Player(int id, string nick)
	{
		PlayerList p = new PlayerList();
		p.userId = id;
		p.money = 5000;
		p.username = Client.Chars("user" + id, 32);
		p.userNick = Client.Chars(nick, 32);
		p.logoID = Client.Chars("", 128);
		return p;
	}

	// running: the lobby still holds a game of it (room 7) for the player.
	public static void LogIn(int gameId = GameId, bool running = false)
	{
		Client.Start();
		Client.LogIn("user" + MyId, "secret");
		LobbyLoginResult me = new LobbyLoginResult();
		me.dwUserID = MyId;
		me.coin = 5000;
		me.szName = Client.Chars("user" + MyId, 32);
		me.nickName = Client.Chars("Me", 32);
		me.authCode = Client.Chars("", 64);
		me.vipEndTime = Client.Chars("", 32);
		me.myHeadLogo = Client.Chars("/Image/head1.png", 128);
		if (running)
		{
			me.gameID = gameId;
			me.roomID = RoomId;
		}
		Client.Receive(200, 1);
		Client.Receive(200, 7, me);
		Client.Receive(200, (int)MessageID.AssistantID.MoneyRank, Enumerable.Range(0, 20).SelectMany(i => DataParse.DataPackage(new TopListResult { money = 100, userNick = Client.Chars("rich" + i, 32) })).ToArray());
		RoomList(gameId);
	}

	// Logs in while the lobby still holds a running game (of the red-ten game unless another is
	// named; room 7, desk 0, seat 0) and follows the reconnect through the room login and desk list
	// to the table, seated with Bob, Cid and Dan.
	public static void Reconnect(int gameId = GameId)
	{
		LogIn(gameId, running: true);
		RoomLoginInfo login = new RoomLoginInfo();
		login.uNameID = gameId;
		Client.Receive(200, 9, login);
		Client.Receive(300, 12, new[] { Player(MyId, "Me"), Player(1002, "Bob"), Player(1003, "Cid"), Player(1004, "Dan") }.SelectMany(p => DataParse.DataPackage(p)).ToArray());
		DeskInfo desk = new DeskInfo();
		desk.deskPlayersInfo = Client.Chars("0," + MyId + ",3;1,1002,3;2,1003,3;3,1004,3;", 256);
		Client.Receive(300, 11, desk);
		Host.Frames(5);
		Join(0);
	}

	// The server's room list: the one room, of the red-ten game unless another is named.
	public static void RoomList(int gameId = GameId)
	{
		GameRoomInfo room = new GameRoomInfo();
		room.uRoomID = RoomId;
		room.uGameID = gameId;
		room.uServicePort = 9339;
		room.coin = 100;
		room.szGameRoomName = Client.Chars("Room", 64);
		room.szServiceIP = Client.Chars("localhost", 32);
		room.beginTime = Client.Chars("", 32);
		room.endTime = Client.Chars("", 32);
		Client.Receive(200, 207, DataParse.DataPackage(room));
	}

	// Logs in and presses the room's entry (of the red-ten game unless another is named); the room lets the player in.
	public static void Room(int gameId = GameId)
	{
		LogIn(gameId);
		GameObject.Find("FangJianScrollView/fangjian0/jinruButton").GetComponent<HSRoomSelect>().PressedJinruButton();
		Host.Frames(3);
		RoomLoginInfo login = new RoomLoginInfo();
		login.deskId = -1;
		login.uNameID = gameId;
		Client.Receive(200, 9, login);
		Host.Frames(3);
	}

	// Enters the room, which lists its players and one empty desk, presses quick join (desk 1) and loads the table.
	public static void Sit()
	{
		Room();
		Desks();
		GameObject.Find("UI Root").GetComponent<HSRoomUIController>().PressedkuaisujinruButtoninMiddlePanel();
		JoinGameDeskResult joined = new JoinGameDeskResult();
		joined.result = (int)RoomDeskID.JoinDeskError.成功坐下;
		Client.Receive(300, 13, joined);
		Host.Frames(5);
	}

	// The room's players and its desks, all empty.
	public static void Desks()
	{
		Client.Receive(300, 12, new[] { "Me", "Right", "Across", "Left" }.SelectMany((nick, i) => DataParse.DataPackage(Player(MyId + i, nick))).ToArray());
		DeskInfo desk = new DeskInfo();
		desk.deskPlayersInfo = Client.Chars("", 256);
		Client.Receive(300, 11, desk);
	}

	// The desk as the server lists it: "seat,userId,state;" for each seated player.
	public static void Desk(string players)
	{
		DeskInfo desk = new DeskInfo();
		desk.deskPlayersInfo = Client.Chars(players, 256);
		Client.Receive(300, 16, desk);
	}

	public static void Join(int seat)
	{
		UserAction join = new UserAction();
		join.station = seat;
		Client.Receive(301, 1, join);
	}

	// Sits at seat 0 of desk 1 and receives the table's answer to the game data request: the desk,
	// the own join and the roles chosen so far ("seat,role;").
	public static TelnenexMain Enter(string roles = "0,-1;1,-1;2,-1;3,-1;")
	{
		Sit();
		Arrive(roles);
		return GameObject.Find("UI Root").GetComponent<TelnenexMain>();
	}

	// The table's answer to the game data request once seated at seat 0 (either red-ten game's table).
	public static void Arrive(string roles = "0,-1;1,-1;2,-1;3,-1;")
	{
		Desk("0," + MyId + ",2;");
		Join(0);
		TelnenexDataClass.StationRoleID list = new TelnenexDataClass.StationRoleID();
		list.result = Client.Chars(roles, 64);
		Client.Receive(302, 134, list);
	}

	// Clicks role head 2 and receives the server's answer: the player is seated and ready.
	public static void ChooseRole(int seat = 0)
	{
		Host.Click(GameObject.Find("Role_Head_2"));
		TelnenexDataClass.ChooseRoleResult chosen = new TelnenexDataClass.ChooseRoleResult();
		chosen.station = seat;
		chosen.roleID = 2;
		Client.Receive(302, 131, chosen);
	}

	// All four seated (the others already ready) and our own role chosen.
	public static TelnenexMain Full()
	{
		TelnenexMain main = Enter();
		Others();
		return main;
	}

	// The three others join, already ready, and we choose role 2.
	public static void Others()
	{
		Desk("0," + MyId + ",2;1," + (MyId + 1) + ",3;2," + (MyId + 2) + ",3;3," + (MyId + 3) + ",3;");
		Join(1);
		Join(2);
		Join(3);
		ChooseRole();
	}

	// The deal ("id,id,...;"), then the shuffle's 3 seconds.
	public static void Deal(string cards, int forehander = 0, bool wait = true)
	{
		TelnenexDataClass.SendCard deal = new TelnenexDataClass.SendCard();
		deal.forehander = forehander;
		deal.cardID = Client.Chars(cards, 64);
		Client.Receive(302, 101, deal);
		if (wait) Host.Frames(160);
	}

	public static void Phase(int phase)
	{
		TelnenexDataClass.PhaseGoto message = new TelnenexDataClass.PhaseGoto();
		message.phaseID = phase;
		Client.Receive(302, 102, message);
	}

	// The server names the seat that calls next.
	public static void Calling(int seat)
	{
		TelnenexDataClass.BidCardResponseData message = new TelnenexDataClass.BidCardResponseData();
		message.station = (short)seat;
		Client.Receive(302, 103, message);
	}

	// The hand as its cards' sprites show it, left to right.
	public static string Hand()
	{
		return string.Join(" ", HandCards().Select(c => c.transform.Find("kind0").GetComponent<UISprite>().spriteName + c.transform.Find("num0").GetComponent<UISprite>().spriteName));
	}

	public static GameObject[] HandCards()
	{
		return GameObject.Find("UI_MyCard").transform.Cast<Transform>().Select(t => t.gameObject)
			.Where(c => c.activeSelf && c.name.StartsWith("MyCard_")).OrderBy(c => int.Parse(c.name.Substring(7))).ToArray();
	}

	public static void NextTurn(int seat)
	{
		TelnenexDataClass.CallCard message = new TelnenexDataClass.CallCard();
		message.station = (short)seat;
		Client.Receive(302, 116, message);
	}

	// A play as the server reports it: "seat|id,id,", the seat's cards left and its finish rank.
	public static void Played(string play, int left, int place = 0, int type = 0)
	{
		TelnenexDataClass.OutCardResult message = new TelnenexDataClass.OutCardResult();
		message.OutCardType = type;
		message.OutCardResultData = Client.Chars(play, 64);
		message.leftCardNum = left;
		message.place = place;
		Client.Receive(302, 118, message);
	}

	// Dealt, calling passed, phase 3 with the right-hand seat leading the given play, then our turn.
	public static TelnenexMain Playing(string hand, string lead)
	{
		TelnenexMain main = Full();
		Deal(hand);
		Phase(1);
		Phase(3);
		NextTurn(1);
		Played(lead, 13 - lead.Split(',').Length + 1);
		NextTurn(0);
		return main;
	}

	public static GameObject Card(int index)
	{
		return GameObject.Find("UI_MyCard/MyCard_" + index);
	}

	public static GameObject Button(string name)
	{
		return GameObject.Find("UI_Buttons/" + name);
	}

	public static bool Shown(string button)
	{
		return Button(button).GetComponent<UISprite>().enabled;
	}
}
