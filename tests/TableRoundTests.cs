/*
 * Plays red-ten rounds to their result (302/127) from Table.Playing, a seat-0 deal after seat 1
 * led 105, and checks what happens after the round: joins held until the results, the task prize
 * tip before the results box, and the ×2 or ×4 effect after a tie.
 */
using System;
using System.Linq;
using MessageStruct;
using UnityEngine;
using Xunit;

// Red-ten table: joins held during a round, the tie's ×2/×4 effect, the hint's steps.
public class TableRoundTests
{
	/// <summary>
	/// Thirteen card ids; Playing gives the lead "1|105," 13 - 2 + 1 = 12 cards left, since
	/// splitting on commas yields two pieces.
	/// </summary>
	const string Hand = "214,103,309,405,111,207,312,104,409,206,113,308,115;";

	/// <summary>
	/// True if any chat history line contains the text.
	/// </summary>
	static bool Said(string text) { return GameObject.Find("Chat Area").GetComponent<UITextList>().lines.Any(l => l.Contains(text)); }

	internal static void Square(string result)
	{
		TelnenexDataClass.GameSquare square = new TelnenexDataClass.GameSquare();
		square.result = Client.Chars(result, 512);
		Client.Receive(302, 127, square);
	}

	[Fact]
	public void JoinDuringPlayIsHeldAndReplayedAfterTheRound()
	{
		TelnenexMain main = Table.Playing(Hand, "1|105,");
		// The left-hand player quits mid-round and a newcomer takes the seat.
		UserAction leave = new UserAction();
		leave.station = 3;
		// Seat 3 leaves mid-round and a newcomer takes the seat, yet the left name stays, no entry
		// line appears and one join is cached.
		Client.Receive(301, 3, leave);
		Client.Receive(300, 14, Table.Player(1005, "Newcomer"));
		Table.Desk("0,1001,2;1,1002,2;2,1003,2;3,1005,2;");
		Table.Join(3);
		Assert.Equal("Left", main.LeftPlayer.NickName);
		Assert.False(Said("Newcomer进入了"));
		Assert.Single(main.UserJoinCacheList);
		Square("0|12,300,W;1|-4,-100,L,113`213;2|-4,-100,L,114;3|-4,-100,L,115;");
		// After the results and 300 frames, the cached join is applied, announced and removed from
		// the list.
		Host.Frames(300);
		Assert.Same(main.GameStateManager.StateReadyNextRound, main.GameStateManager.StateCurrect);
		Assert.Equal("Newcomer", main.LeftPlayer.NickName);
		Assert.True(Said("Newcomer进入了"));
		Assert.Empty(main.UserJoinCacheList);
	}

	[Fact]
	public void RoundCompletingTheDailyTaskShowsThePrizeTipThenTheResults()
	{
		TelnenexMain main = Table.Playing(Hand, "1|105,");
		Client.Receive(301, 35, new TaskCount { taskOneCount = 20, taskTwoCount = 40, taskThreeCount = 80 });
		Client.Receive(301, 32, new GameCountRoomConfig { gameCount = 20, money_20 = 500, jiangquan_20 = 2 });
		// Prize type 1 while the round is playing makes the results show the 500 and 2 tip first;
		// 400 frames later the results box is up.
		Client.Receive(301, 33, new byte[] { 1 });
		Square("0|12,300,W;1|-4,-100,L,113`213;2|-4,-100,L,114;3|-4,-100,L,115;");
		Assert.Equal("500 2", GameObject.Find("MIssionTip(Clone)/mision_money").GetComponent<SpriteText>().Text + " " + GameObject.Find("MIssionTip(Clone)/mision_prizent").GetComponent<SpriteText>().Text);
		Host.Frames(400);
		Assert.Same(main.GameStateManager.StateReadyNextRound, main.GameStateManager.StateCurrect);
		Assert.Equal(1f, GameObject.Find("UI_Gameclearingbox").GetComponent<UIPanel>().alpha);
	}

	// After a tie the server doubles the stakes: 1 plays the ×2 effect, 2 the ×4 one, other values nothing;
	// the ready click clears it.
	[Theory]
	[InlineData(1, true, false)]
	[InlineData(2, false, true)]
	[InlineData(0, false, false)]
	public void TieShowsTheTimesTwoOrTimesFourEffect(int doubling, bool timesTwo, bool timesFour)
	{
		TelnenexMain main = Table.Playing(Hand, "1|105,");
		// All four seats draw, so the tie panel is up after 40 frames, before the doubling
		// message.
		Square("0|0,0,D;1|0,0,D;2|0,0,D;3|0,0,D;");
		Host.Frames(40);
		Assert.Equal(1f, GameObject.Find("UI_TiePanel").GetComponent<UIPanel>().alpha);
		TelnenexDataClass.PingJuFanBei pingJu = new TelnenexDataClass.PingJuFanBei();
		pingJu.Pjfb = doubling;
		Client.Receive(302, 128, pingJu);
		Assert.Equal(timesTwo, GameObject.Find("JiaBei2Container").GetComponent<Animator>().GetBool("Forward"));
		Assert.Equal(timesFour, GameObject.Find("JiaBei4Container").GetComponent<Animator>().GetBool("Forward"));
		Assert.Equal(doubling > 0 ? "Hs_jiabei_1" : "Tie", main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip.name);
		Host.Frames(300);
		// The ready click on the results box turns off both effects.
		Host.Click(GameObject.Find("UI_Gameclearingbox/jixuButton"));
		Assert.False(GameObject.Find("JiaBei2Container").GetComponent<Animator>().GetBool("Forward") || GameObject.Find("JiaBei4Container").GetComponent<Animator>().GetBool("Forward"));
	}
}
