using System.Linq;
using MessageStruct;
using UnityEngine;
using Xunit;

// The sister game (吉林红十): the end of a round, its check-out frame and the ready for the next.
[Collection("Program")]
public class JilinEndRoundTests
{
	static GameObject Box(string name) { return GameObject.Find("UI_Gameclearingbox/" + name); }

	static string Text(string name) { return Box(name).GetComponent<TextMesh>().text; }

	static string Texture(GameObject o) { return o.GetComponent<MeshRenderer>().material.mainTexture.name; }

	// Dealt and playing: the right-hand seat led, our turn.
	static JlhsMain Playing()
	{
		JlhsMain main = Jilin.Full();
		Table.Deal("214,103,310,405,111,207,312,104,409,206;", forehander: 1);
		Host.Frames(400);
		Table.Phase(3);
		Table.NextTurn(1);
		Table.Played("1|105,", 9);
		Table.NextTurn(0);
		return main;
	}

	// The round's result: "seat|exp,money,W/L/D,remaining cards;".
	static void Square(string result) { TableRoundTests.Square(result); }

	[Fact]
	public void RoundEndShowsCardsMoodsResultsThenReadiesAndRemovesTheLeaver()
	{
		JlhsMain main = Playing();
		// The left-hand player quits mid-round: the seat stays until the round is over.
		Client.Receive(301, 3, new UserAction { station = 3 });
		Assert.Equal(TelnenexRoleSeatIDEnum.LeftDown, main.GameView.RolesVO.RolesVO[3].Seat);
		Square("0|12,300,W;1|-4,-100,L,113`213;2|-4,-100,L,114;3|-4,-100,L,115;");
		Assert.Equal("r_13 b_13", string.Join(" ", GameObject.Find("UI_TableCard/Container1").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && !t.name.StartsWith("Child")).Select(t => t.name)));
		Assert.Contains("Me : 300   Right : -100   Across : -100   Left : -100", GameObject.Find("Chat Area").GetComponent<UITextList>().lines.Last());
		Host.Frames(60);
		Assert.Equal(TelnenexRoleStateEnum.Happiness, main.GameView.RolesVO.RolesVO[0].CurrectState);
		Assert.Equal(TelnenexRoleStateEnum.Sad, main.GameView.RolesVO.RolesVO[2].CurrectState);
		Host.Frames(150);
		// One winner's frame: each seat's name, level, exp and money; the win sound.
		Assert.True(GameObject.Find("UI_Gameclearingbox").activeSelf);
		Assert.Equal("gameclearingbox_01 level1", Texture(Box("Gameclearingbox_bg")) + " " + Texture(Box("level_1")));
		Assert.Equal("Right 12 300 -100", Text("playername_1") + " " + Text("exp_0") + " " + Text("money_0") + " " + Text("money_1"));
		Assert.Equal("Win", main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip.name);
		// Then ready for the next round, the leaver's seat emptied.
		Assert.Same(main.GameStateManager.StateReadyNextRound, main.GameStateManager.StateCurrect);
		Assert.Equal(TelnenexRoleSeatIDEnum.NoSeat, main.GameView.RolesVO.RolesVO[3].Seat);
		GameObject box = GameObject.Find("UI_Gameclearingbox");
		Host.Click(Box("jixuButton"));
		Assert.NotNull(Client.LastSent(301, 54));
		Assert.False(box.activeSelf);
	}

	// A newcomer who takes the leaver's seat mid-round is held until the round is over, then seated.
	[Fact]
	public void AJoinDuringTheRoundIsSeatedAfterIt()
	{
		JlhsMain main = Playing();
		Client.Receive(301, 3, new UserAction { station = 3 });
		Client.Receive(300, 14, Table.Player(1005, "Newcomer"));
		Table.Desk("0,1001,2;1,1002,2;2,1003,2;3,1005,2;");
		Table.Join(3);
		Assert.Equal("Left", main.LeftPlayer.NickName);
		Square("0|12,300,W;1|-4,-100,L;2|-4,-100,L;3|-4,-100,L;");
		Host.Frames(210);
		Assert.Equal("Newcomer", main.LeftPlayer.NickName);
		Assert.Contains(GameObject.Find("Chat Area").GetComponent<UITextList>().lines, l => l.Contains("Newcomer进入了"));
		Assert.Equal(TelnenexRoleStateEnum.SelectRole, main.GameView.RolesVO.RolesVO[3].CurrectState);
	}

	// No winner: the tie screen and sound, then the frame; the server's doubling plays its effect,
	// which the ready click clears.
	[Fact]
	public void NoWinnerShowsTheTieScreenAndTheDoubling()
	{
		JlhsMain main = Playing();
		Square("0|0,0,D;1|0,0,D;2|0,0,D;3|0,0,D;");
		Host.Frames(60);
		GameObject tie = main.GameResource.ResourceInScenes.resTimeCountGroup["tie"];
		Assert.True(tie.activeSelf);
		Assert.Equal("Tie", main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip.name);
		Assert.Equal(TelnenexRoleStateEnum.SitDown, main.GameView.RolesVO.RolesVO[1].CurrectState);
		TelnenexDataClass.PingJuFanBei pingJu = new TelnenexDataClass.PingJuFanBei();
		pingJu.Pjfb = 1;
		Client.Receive(302, 128, pingJu);
		Assert.True(GameObject.Find("JiaBei2Container").GetComponent<Animator>().GetBool("Forward"));
		Host.Frames(150);
		Assert.False(tie.activeSelf);
		Assert.Equal("gameclearingbox_00", Texture(Box("Gameclearingbox_bg")));
		Host.Click(Box("jixuButton"));
		Assert.False(GameObject.Find("JiaBei2Container").GetComponent<Animator>().GetBool("Forward"));
	}

	// Not readying before the countdown ends leaves the table for the Jilin room.
	[Fact]
	public void NoReadyInTimeLeavesForTheJilinRoom()
	{
		Playing();
		Square("0|12,300,W;1|-4,-100,L;2|-4,-100,L;3|-4,-100,L;");
		Host.Frames(250);
		Assert.Equal("JiLinHongShiMain", Application.loadedLevelName);
		Host.Frames(1100);
		Assert.NotNull(Client.LastSent(301, 53));
		Assert.Equal("JiLinHongShiRoom", Application.loadedLevelName);
	}
}
