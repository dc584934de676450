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
}
