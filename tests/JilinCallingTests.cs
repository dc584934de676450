using System.Linq;
using UnityEngine;
using Xunit;

// The sister game's (吉林红十) calling (show red tens, jiu, give up) and its ding-or-surrender phase.
[Collection("Program")]
public class JilinCallingTests
{
	// All four seated, our ten cards dealt and sorted, then the server opens calling.
	static JlhsMain Calling(string hand, int seat = 0)
	{
		JlhsMain main = Jilin.Full();
		Table.Deal(hand);
		Host.Frames(400);
		Table.Phase(1);
		Table.Calling(seat);
		return main;
	}

	static TelnenexResourceInScenes Scene(JlhsMain main)
	{
		return main.GameResource.ResourceInScenes;
	}

	static bool Says(JlhsMain main, string line)
	{
		return Scene(main).resSounds.Values.Any(s => s.GetComponent<AudioSource>().clip?.name == line);
	}

	// The calling and ding buttons on screen.
	static string Offered()
	{
		return string.Join(" ", new[] { "Liangpai", "Jiupai", "Dingpai", "Touxiang", "Fangqi" }.Where(b => Table.Shown("Button_" + b)));
	}

	[Fact]
	public void CallingShowsOurRedTenThenTheOtherSeats()
	{
		JlhsMain main = Calling("105,205,305,110,111,207,312,104,409,206;");
		// A red ten comes before the cannon: show it or give up.
		Assert.Equal("Liangpai Fangqi", Offered());
		Host.Click(Table.Button("Button_Liangpai"));
		Assert.NotNull(Client.LastSent(302, 106));
		Assert.Equal("", Offered());
		// We and the seat across each show one red ten: ours at once with our role's voice, theirs a second later.
		Jilin.CallingShown("0|110;2|310;");
		Assert.Same(main.GameStateManager.StateLiangCard, main.GameStateManager.StateCurrect);
		Assert.True(Scene(main).resLiangCard["UI_SingleRedTen_0"].activeSelf);
		Assert.False(Scene(main).resLiangCard["UI_SingleRedTen_2"].activeSelf);
		Assert.True(Says(main, "LiangPai_2"));
		Host.Frames(60);
		Assert.True(Scene(main).resLiangCard["2_Danhong10Card1"].activeSelf);
		Assert.Equal("False True False True", string.Join(" ", main.GameView.RolesVO.RolesVO.Values.Select(r => r.CanDingPai)));
	}

	[Fact]
	public void JiuTakesACannonAndRefusesAnIllegalSelection()
	{
		JlhsMain main = Calling("105,205,305,103,111,207,312,104,409,206;");
		Assert.Equal("Jiupai Fangqi", Offered());
		// A single card is no jiu: refused with its tip, nothing sent.
		Host.Click(Table.Card(9));
		Host.Click(Table.Button("Button_Jiupai"));
		Assert.Null(Client.LastSent(302, 108));
		Assert.Equal(1f, GameObject.Find("UI_Font_Animation/Tips_Illegal_Card_Rule").GetComponent<UITexture>().alpha);
		Host.Click(Table.Card(9));
		foreach (GameObject card in Table.HandCards().Where(c => c.transform.Find("num0").GetComponent<UISprite>().spriteName.EndsWith("_5")))
			Host.Click(card);
		Host.Click(Table.Button("Button_Jiupai"));
		Assert.Equal("105,205,305,", new string(DataParse.AnalysisData<TelnenexDataClass.QiuCard>(Client.LastSent(302, 108)).cardIDs).Trim());
		Assert.Equal("", Offered());
		// Our cannon pulls the right-hand seat's two red tens: the jiu first, the red tens a second later.
		Jilin.CallingShown("1|110,310;", "0|105,205,305;");
		Assert.Same(main.GameStateManager.StateJiuCard, main.GameStateManager.StateCurrect);
		Assert.True(Scene(main).resJiuCard["0_CannonCard_3"].activeSelf);
		Assert.True(Says(main, "JiuPai_2"));
		Assert.False(Scene(main).resLiangCard["UI_DoubleRedTen_1"].activeSelf);
		Host.Frames(60);
		Assert.True(Scene(main).resLiangCard["UI_DoubleRedTen_1"].activeSelf);
		Assert.True(main.GameView.RolesVO.RolesVO[1].CanSurrender);
	}

	[Fact]
	public void CallingTimesOutAsAGiveUp()
	{
		JlhsMain main = Calling("214,103,309,405,111,207,312,104,409,206;");
		Assert.Equal("Fangqi", Offered());
		Host.Frames(560);
		Assert.NotNull(Client.LastSent(302, 125));
		Assert.Equal("", Offered());
		TelnenexDataClass.Cancel gaveUp = new TelnenexDataClass.Cancel();
		Client.Receive(302, 126, gaveUp);
		Assert.True(Says(main, "GiveUp_2"));
	}

	// Calling opened at the right-hand seat, the server's report of the red tens shown (and of a jiu), then phase 2.
	static JlhsMain DingOrSurrender(string liang, string jiu = null)
	{
		JlhsMain main = Calling("214,103,309,405,111,207,312,104,409,206;", 1);
		Jilin.CallingShown(liang, jiu);
		Host.Frames(60);
		Table.Phase(2);
		Assert.Same(main.GameStateManager.StateDingCardOrSurrender, main.GameStateManager.StateCurrect);
		return main;
	}

	[Fact]
	public void DingIsSentAndShownOnOurSeat()
	{
		// The seat across shows both red tens: we may ding or give up.
		JlhsMain main = DingOrSurrender("2|110,310;");
		Assert.Equal("Dingpai Fangqi", Offered());
		Assert.Equal(0f, GameObject.Find("UI_Font_Animation/Tips_Wait_For_DingCard").GetComponent<UITexture>().alpha);
		Host.Click(Table.Button("Button_Dingpai"));
		Assert.NotNull(Client.LastSent(302, 114));
		Assert.Equal("", Offered());
		Client.Receive(302, 115, new TelnenexDataClass.CallCard());
		Assert.True(main.GameView.RolesVO.RolesVO[0].HasDingPai);
		Assert.True(GameObject.Find("UI_DingCard/Prefabs_DingCard_0").GetComponent<UISprite>().enabled);
		Assert.True(Says(main, "DingPai_2"));
	}

	[Fact]
	public void TheRedTenSeatWaitsWithItsTipWhileAnotherDings()
	{
		JlhsMain main = DingOrSurrender("0|110,310;");
		Assert.Equal("", Offered());
		Assert.Equal(1f, GameObject.Find("UI_Font_Animation/Tips_Wait_For_DingCard").GetComponent<UITexture>().alpha);
		TelnenexDataClass.CallCard ding = new TelnenexDataClass.CallCard();
		ding.station = 3;
		Client.Receive(302, 115, ding);
		Assert.True(GameObject.Find("UI_DingCard/Prefabs_DingCard_3").GetComponent<UISprite>().enabled);
	}

	[Fact]
	public void SurrenderAfterAJiuEndsTheRoundWithItsScreen()
	{
		// We show both red tens and the right-hand seat pulls us with a boom: we may surrender.
		JlhsMain main = DingOrSurrender("0|110,310;", "1|105,205,305,405;");
		Assert.Equal("Dingpai Touxiang Fangqi", Offered());
		Assert.False(Scene(main).resTimeCountGroup["surrender_tex"].activeSelf);
		Host.Click(Table.Button("Button_Touxiang"));
		Assert.NotNull(Client.LastSent(302, 112));
		Assert.Equal("", Offered());
		Client.Receive(302, 113, new TelnenexDataClass.CallCard());
		Assert.True(main.GameStateManager.GameJudge.GameOver);
		Assert.Equal(0, main.GameStateManager.GameJudge.SurrenderSeat);
		Assert.True(Scene(main).resTimeCountGroup["surrender_tex"].activeSelf);
	}
}
