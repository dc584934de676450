using System.Linq;
using MessageStruct;
using UnityEngine;
using Xunit;

// The sister game (吉林红十): its room, its table and a round's start.
[Collection("Program")]
public class JilinTests
{
	[Fact]
	public void AFreeSeatInTheJilinRoomLoadsTheTable()
	{
		Jilin.Room();
		Assert.Equal("JiLinHongShiRoom", Application.loadedLevelName);
		// The desk list's first free seat: refused, its message shows and the room stays.
		Host.PressButton("");
		Host.Frames(2);
		JoinDesk join = DataParse.AnalysisData<JoinDesk>(Client.LastSent(300, 30));
		Assert.Equal("0 0", join.deskId + " " + join.station);
		Jilin.Seated(RoomDeskID.JoinDeskError.IP相同);
		Assert.Equal("1 此桌已有相同IP玩家，请选择其他游戏桌！", GameObject.Find("PopupResultPanel").GetComponent<UIPanel>().alpha + " " + GameObject.Find("PopupResultPanel/ResultBG/msgLabel").GetComponent<UILabel>().text);
		Assert.Equal("JiLinHongShiRoom", Application.loadedLevelName);
		Host.PressButton("");
		Host.Frames(2);
		Jilin.Seated(RoomDeskID.JoinDeskError.成功坐下);
		// The "hs" bundle loads first, then MJ_Loading loads the table.
		Assert.True(GlobalClass.LoadYanBianHongShiRes);
		Assert.Contains("LoadLeve :   JiLinHongShiMain", Host.Log);
		Assert.Equal("JiLinHongShiMain", Application.loadedLevelName);
	}

	[Fact]
	public void AnAvatarInTheJilinDeskListAsksForThatPlayersDetails()
	{
		Jilin.Room();
		Client.Receive(300, 12, new[] { "Me", "Bob", "Cid", "Dan", "Eve" }.SelectMany((nick, i) => DataParse.DataPackage(Table.Player(Table.MyId + i, nick))).ToArray());
		Client.Receive(300, 11, new DeskInfo { deskPlayersInfo = Client.Chars("0,1002,3;1,1003,3;2,1004,3;3,1005,3;", 256) });
		// The full desk draws no free seat, so the first button pressed is Bob's avatar.
		Host.PressButton("");
		Host.Frames(2);
		Assert.Equal(1002, DataParse.AnalysisData<GetUserInfo>(Client.LastSent(200, 412)).userid);
		Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
	}

	[Fact]
	public void ARunningJilinGameIsResumedAtLogin()
	{
		Table.Reconnect(Jilin.GameId);
		Assert.Equal("JiLinHongShiMain", Application.loadedLevelName);
		Assert.NotNull(Client.LastSent(301, 52));
		Assert.Null(Client.LastSent(301, 51));
	}

	[Fact]
	public void TheTableStartsSeatsPlayersAndReadiesOnARole()
	{
		JlhsMain main = Jilin.Enter();
		Assert.NotNull(Client.LastSent(301, 51));
		Assert.Equal(4, main.GameView.RolesVO.RolesVO.Count);
		Assert.NotNull(main.GameView.ScenesVO.CheckOutFrame);
		Assert.NotNull(main.GameView.ScenesVO.ScenesTips);
		Assert.True(main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart);
		Assert.Same(main.GameStateManager.StateSelectRole, main.GameStateManager.StateCurrect);
		Assert.True(GameObject.Find("Role_Select_Out_Frame").GetComponent<UITexture>().enabled);
		// The check-out frame, surrender and tie screens wait hidden.
		Assert.False(main.GameResource.ResourceInScenes.resCheckOutFrame["UI_Gameclearingbox"].activeSelf);
		Assert.False(main.GameResource.ResourceInScenes.resCheckOutFrame["Gameclearingbox_bg"].activeSelf);
		Assert.False(main.GameResource.ResourceInScenes.resTimeCountGroup["Surrender"].activeSelf);
		Assert.False(main.GameResource.ResourceInScenes.resTimeCountGroup["tie"].activeSelf);
		Table.Desk("0,1001,2;1,1002,2;3,1004,3;");
		Table.Join(1);
		Table.Join(3);
		Assert.Equal("Right", main.RightPlayer.NickName);
		Assert.Equal(DeskDircetion.左边, main.LeftPlayer.DeskDirection);
		Assert.Contains(GameObject.Find("Chat Area").GetComponent<UITextList>().lines, l => l.Contains("Right进入了"));
		// A second role clicked before the server answers sends nothing.
		Host.Click(GameObject.Find("Role_Head_2"));
		Host.Click(GameObject.Find("Role_Head_4"));
		Assert.Equal(2, System.BitConverter.ToInt32(Client.LastSent(302, 130), 0));
		Assert.Single(Client.Sent(), m => m.Item1 == 302 && m.Item2 == 130);
		Client.Receive(302, 131, new TelnenexDataClass.ChooseRoleResult { roleID = 2 });
		Assert.True(GlobalClass.CurrentPlayer.IsReady);
		Assert.Same(main.GameStateManager.StateWaitStart, main.GameStateManager.StateCurrect);
		Assert.False(GameObject.Find("Role_Select_Out_Frame").GetComponent<UITexture>().enabled);
	}

	[Fact]
	public void LeavingTheTableReturnsToTheJilinRoom()
	{
		Jilin.Enter();
		Table.ChooseRole();
		HSGameUIButtons buttons = GameObject.Find("UI Root").GetComponent<HSGameUIButtons>();
		UIPanel forceQuit = GameObject.Find("UI_QiangTuiPanel").GetComponent<UIPanel>();
		// A leave the server refuses opens the force-quit question; cancelling keeps the table.
		buttons.PressedBackinControllerPanel();
		Client.Receive(301, 23, new UserLeftAction { status = 2 });
		Assert.Equal(1f, forceQuit.alpha);
		buttons.PressedQuxiaoQiangTuiPanel();
		Assert.Equal("JiLinHongShiMain", Application.loadedLevelName);
		buttons.PressedBackinControllerPanel();
		Assert.Equal(0, DataParse.AnalysisData<UserLeftAction>(Client.LastSent(301, 53)).status);
		Client.Receive(301, 23, new UserLeftAction { status = 0 });
		Host.Frames(5);
		Assert.Equal("JiLinHongShiRoom", Application.loadedLevelName);
		Assert.Equal(DeskPosition.Init, GlobalClass.CurrentPlayer.DeskIndex);
	}

	[Fact]
	public void TheDealGivesEachSeatTenSortedThenCalling()
	{
		JlhsMain main = Jilin.Full();
		Table.Deal("214,103,310,405,111,207,312,104,409,204;", forehander: 2);
		// After the shuffle the dealer deals round by round, four cards a round.
		Assert.Same(main.GameStateManager.StateDeal, main.GameStateManager.StateCurrect);
		Host.Frames(80);
		Assert.Equal(2, main.GameView.RolesVO.RolesVO[2].GetLastCardCount());
		Host.Frames(320);
		// An A and two fours stay in point order (the red-ten game groups them as 4-4-A; this game has no such group).
		Assert.Equal("fangkuair_3 fangkuair_4 meihuab_4 heitaob_5 meihuab_7 heitaob_9 hongtaor_10 fangkuair_11 hongtaor_12 meihuab_1", Table.Hand());
		Assert.Equal(10, main.GameView.RolesVO.RolesVO[2].GetLastCardCount());
		Assert.Same(main.GameStateManager.StateBidCard, main.GameStateManager.StateCurrect);
	}
}
