using System;
using System.Linq;
using MessageStruct;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// Jobs at the red-ten table (HSGame): entering, seats, role choice, ready, the deal, calling, phase 2, selecting cards.
public class TableTests
{
	readonly ITestOutputHelper output;
	public TableTests(ITestOutputHelper output) { this.output = output; }

	void Dump()
	{
		foreach (string l in Host.Log.SkipWhile(l => !l.StartsWith("LoadLeve"))) output.WriteLine(l);
		foreach (var s in Client.Sent()) output.WriteLine("SENT " + s.Item1 + "/" + s.Item2);
	}

	static GameObject Find(string path) { return GameObject.Find(path); }

	[Fact]
	public void EnterTableRequestsGameDataAndShowsRoleChoice()
	{
		// Seat 1 claims role 3 in the server's list, but nobody sits there yet: the role stays free.
		TelnenexMain main = Table.Enter("0,-1;1,3;2,-1;3,-1;");
		Dump();
		Assert.NotNull(Client.LastSent(301, 51));
		Assert.Null(Client.LastSent(301, 52));
		Assert.NotNull(Client.LastSent(302, 133));
		Assert.Same(main.GameStateManager.StateSelectRole, main.GameStateManager.StateCurrect);
		Assert.True(Find("Role_Select_Out_Frame").GetComponent<UITexture>().enabled);
		Assert.True(main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart);
		Assert.Equal(20, main.GameView.ScenesVO.ScenesTimer.TimerComponent.TotalTime);
		Assert.Null(Find("Role_Head_3").GetComponent<UITexture>().mainTexture);
		Assert.Equal(DeskDircetion.当前, GlobalClass.CurrentPlayer.DeskDirection);
	}

	[Fact]
	public void PlayersSeatedByDirectionAsTheyJoin()
	{
		TelnenexMain main = Table.Enter();
		Table.Desk("0,1001,2;1,1002,2;3,1004,3;");
		Table.Join(1);
		Table.Join(3);
		Dump();
		Assert.Equal("Right", main.RightPlayer.NickName);
		Assert.Equal("Left", main.LeftPlayer.NickName);
		Assert.Equal(DeskDircetion.左边, main.LeftPlayer.DeskDirection);
		Assert.Contains(Find("Chat Area").GetComponent<UITextList>().lines, l => l.Contains("Right进入了"));
	}

	[Fact]
	public void ChoosingARoleSendsItAndReadiesThePlayer()
	{
		TelnenexMain main = Table.Enter();
		Host.Click(Find("Role_Head_2"));
		Host.Click(Find("Role_Head_4"));
		Assert.Equal(2, BitConverter.ToInt32(Client.LastSent(302, 130), 0));
		Assert.Single(Client.Sent(), m => m.Item1 == 302 && m.Item2 == 130);
		TelnenexDataClass.ChooseRoleResult chosen = new TelnenexDataClass.ChooseRoleResult();
		chosen.roleID = 2;
		Client.Receive(302, 131, chosen);
		Dump();
		Assert.True(GlobalClass.CurrentPlayer.IsReady);
		Assert.True(GlobalClass.CurrentPlayer.HasSelectedRole);
		Assert.Same(main.GameStateManager.StateWaitStart, main.GameStateManager.StateCurrect);
		Assert.False(Find("Role_Select_Out_Frame").GetComponent<UITexture>().enabled);
	}

	[Fact]
	public void RoleChoiceTimeoutKicksBackToRoom()
	{
		Table.Enter();
		Host.Frames(1010);
		Dump();
		Assert.NotNull(Client.LastSent(301, 53));
		Assert.Equal("由于您长时间未准备，系统已经自动将您请出游戏！", Find("PopupResultPanel/ResultBG/msgLabel").GetComponent<UILabel>().text);
		Assert.Equal("HSRoom", Application.loadedLevelName);
	}
}
