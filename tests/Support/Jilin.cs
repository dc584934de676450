using System.Linq;
using MessageStruct;
using UnityEngine;

// Brings the player from the program's start to the sister game (吉林红十): the room entry loads HSRoom,
// whose room login result loads JiLinHongShiRoom; a seat there loads MJ_Loading → JiLinHongShiMain.
public static class Jilin
{
	public const int GameId = 10101011;

	// Logs in and enters the Jilin room, whose desk list holds one empty desk.
	public static JlhsRoom Room()
	{
		Table.Room(GameId);
		// In HSRoom the room login result, as after a room switch, loads JiLinHongShiRoom.
		RoomLoginInfo login = new RoomLoginInfo();
		login.deskId = -1;
		login.uNameID = GameId;
		Client.Receive(200, 9, login);
		Host.Frames(3);
		Table.Desks();
		return GameObject.Find("UI Root").GetComponent<JlhsRoom>();
	}

	// The server's answer to a seat request.
	public static void Seated(RoomDeskID.JoinDeskError result)
	{
		JoinGameDeskResult joined = new JoinGameDeskResult();
		joined.result = (int)result;
		Client.Receive(300, 13, joined);
		Host.Frames(10);
	}

	// Sits at the first free seat and receives the table's answer to its game data request.
	public static JlhsMain Enter()
	{
		Room();
		Host.PressButton("");
		Host.Frames(2);
		Seated(RoomDeskID.JoinDeskError.成功坐下);
		Table.Arrive();
		return GameObject.Find("UI Root").GetComponent<JlhsMain>();
	}

	// All four seated and our role chosen.
	public static JlhsMain Full()
	{
		JlhsMain main = Enter();
		Table.Others();
		return main;
	}

	// The server's report of the calling (either red-ten game): the red tens shown ("seat|id,id;") and, after a jiu, its cards.
	public static void CallingShown(string liang, string jiu = null)
	{
		if (jiu == null)
		{
			TelnenexDataClass.LiangCardResult shown = new TelnenexDataClass.LiangCardResult();
			shown.liangCardResult = Client.Chars(liang, 32);
			Client.Receive(302, 107, shown);
			return;
		}
		TelnenexDataClass.QiuCardResult pulled = new TelnenexDataClass.QiuCardResult();
		pulled.liangCardResult = Client.Chars(liang, 32);
		pulled.jiuCardResult = Client.Chars(jiu, 32);
		Client.Receive(302, 109, pulled);
	}
}
