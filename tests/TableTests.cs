/*
 * Drives the card table scene end to end through three helpers. Table seats players, deals and
 * pushes server phases. Host feeds clicks and frames. Client records each message the game sends,
 * looked up by main and sub code, and injects server replies. Each test then checks the sent
 * messages, the GameStateManager's current state, the role view objects in RolesVO and named scene
 * objects. Every test starts from Table.Enter, Table.Full, Table.Playing or PhaseTwo, because the
 * assertions read shared globals such as GlobalClass.CurrentPlayer and the live scene hierarchy.
 * Deal, Phase(1), then Calling or Phase(3), then NextTurn are always called in that order.
 */
using System;
using System.Linq;
using MessageStruct;
using UnityEngine;
using Xunit;

// Jobs at the red-ten table (HSGame): entering, seats, role choice, ready, the deal, calling, phase 2,
// selecting cards, plays, hints, cha, auto-play and the end of the round.
public class TableTests
{
	/// <summary>
	/// Shorthand for GameObject.Find. A slash path such as "UI_Gameready/Player1_ready" picks that
	/// child under its named parent.
	/// </summary>
	static GameObject Find(string path) { return GameObject.Find(path); }

	[Fact]
	public void EnterTableRequestsGameDataAndShowsRoleChoice()
	{
		// Seat 1 claims role 3 in the server's list, but nobody sits there yet: the role stays free.
		TelnenexMain main = Table.Enter("0,-1;1,3;2,-1;3,-1;");
		// Entering must send 301/51 and 302/133 but not 301/52, so any change to the entry
		// messages fails here first.
		Assert.NotNull(Client.LastSent(301, 51));
		Assert.Null(Client.LastSent(301, 52));
		Assert.NotNull(Client.LastSent(302, 133));
		Assert.Same(main.GameStateManager.StateSelectRole, main.GameStateManager.StateCurrect);
		Assert.True(Find("Role_Select_Out_Frame").GetComponent<UITexture>().enabled);
		// The panel counts as hidden through alpha 0 rather than being deactivated, so Find still
		// returns it.
		Assert.Equal(0f, Find("UI_ShibujiaruPanel").GetComponent<UIPanel>().alpha);
		Assert.True(main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart);
		// The role-choice countdown is already running with 20 as its total before any click.
		Assert.Equal(20, main.GameView.ScenesVO.ScenesTimer.TimerComponent.TotalTime);
		Assert.Null(Find("Role_Head_3").GetComponent<UITexture>().mainTexture);
		// The local player is always marked with the 当前 direction, while the other seats get
		// directions relative to it.
		Assert.Equal(DeskDircetion.当前, GlobalClass.CurrentPlayer.DeskDirection);
	}

	[Fact]
	public void PlayersSeatedByDirectionAsTheyJoin()
	{
		TelnenexMain main = Table.Enter();
		// Seats 0, 1 and 3 are listed and seat 2 is left empty. The Join calls below bring in
		// seats 1 and 3.
		Table.Desk("0,1001,2;1,1002,2;3,1004,3;");
		Table.Join(1);
		Table.Join(3);
		// Seen from the local seat 0, seat 1 is drawn on the right and seat 3 on the left.
		Assert.Equal("Right", main.RightPlayer.NickName);
		Assert.Equal("Left", main.LeftPlayer.NickName);
		Assert.Equal(DeskDircetion.左边, main.LeftPlayer.DeskDirection);
		// Each join is announced in the chat as the nickname followed by 进入了.
		Assert.Contains(Find("Chat Area").GetComponent<UITextList>().lines, l => l.Contains("Right进入了"));
	}

	[Fact]
	public void ChoosingARoleSendsItAndReadiesThePlayer()
	{
		TelnenexMain main = Table.Enter();
		// The second click, on head 4, must not produce another request. Single below checks that
		// exactly one 302/130 went out, and it carries 2.
		Host.Click(Find("Role_Head_2"));
		Host.Click(Find("Role_Head_4"));
		Assert.Equal(2, BitConverter.ToInt32(Client.LastSent(302, 130), 0));
		Assert.Single(Client.Sent(), m => m.Item1 == 302 && m.Item2 == 130);
		TelnenexDataClass.ChooseRoleResult chosen = new TelnenexDataClass.ChooseRoleResult();
		chosen.roleID = 2;
		// Clicking only sends the request. Ready, HasSelectedRole and the move to StateWaitStart
		// all wait for this 302/131 confirmation.
		Client.Receive(302, 131, chosen);
		Assert.True(GlobalClass.CurrentPlayer.IsReady);
		Assert.True(GlobalClass.CurrentPlayer.HasSelectedRole);
		Assert.Same(main.GameStateManager.StateWaitStart, main.GameStateManager.StateCurrect);
		Assert.False(Find("Role_Select_Out_Frame").GetComponent<UITexture>().enabled);
	}

	[Fact]
	public void RoleChoiceTimeoutKicksBackToRoom()
	{
		Table.Enter();
		// No role is chosen before the countdown runs out. The client then sends 301/53, shows the
		// kick-out popup and loads HSRoom.
		Host.Frames(1010);
		Assert.NotNull(Client.LastSent(301, 53));
		Assert.Equal("由于您长时间未准备，系统已经自动将您请出游戏！", Find("PopupResultPanel/ResultBG/msgLabel").GetComponent<UILabel>().text);
		Assert.Equal("HSRoom", Application.loadedLevelName);
	}

	[Fact]
	public void OthersReadyMarksShownWhileWaiting()
	{
		TelnenexMain main = Table.Enter();
		Table.Desk("0,1001,2;1,1002,2;");
		Table.Join(1);
		Table.ChooseRole();
		UserAction ready = new UserAction();
		ready.station = 1;
		// A 301/4 UserAction for station 1 marks that seat ready. Player1_ready lights up, while
		// Player2_ready stays hidden for the empty seat.
		Client.Receive(301, 4, ready);
		Assert.Equal(1f, Find("UI_Gameready/Player1_ready").GetComponent<UISprite>().alpha);
		Assert.Equal(0f, Find("UI_Gameready/Player2_ready").GetComponent<UISprite>().alpha);
		// The ready flag may sit on the view's player or on the desk's user list, and either one
		// passes.
		Assert.True(main.RightPlayer.IsReady || GlobalClass.CurrenDeskInfo.UserList[1].IsReady);
	}

	[Fact]
	public void DealShufflesThenSortsThirteenCardsAndStartsCalling()
	{
		TelnenexMain main = Table.Full();
		// Cards are numbered with the suit in the hundreds and the rank in the last two digits.
		Table.Deal("214,103,310,405,111,207,312,104,409,206,113,308,115;");
		// The sort orders by the last two digits: 103 comes first and 115 last. Rank 14 is drawn
		// as 1 and rank 15 as 2, so 214 is meihuab_1 and 115 is fangkuair_2.
		Assert.Equal("fangkuair_3 fangkuair_4 heitaob_5 meihuab_6 meihuab_7 hongtaor_8 heitaob_9 hongtaor_10 fangkuair_11 hongtaor_12 fangkuair_13 meihuab_1 fangkuair_2", Table.Hand());
		Assert.Same(main.GameStateManager.StateBidCard, main.GameStateManager.StateCurrect);
		Assert.Equal(PlayerState.USER_PLAY_GAME, GlobalClass.CurrentPlayer.UserState);
		// The seat across shows 13 cards too, so the other seats get counts even though only our
		// own cards are drawn.
		Assert.Equal(13, main.GameView.RolesVO.RolesVO[2].GetLastCardCount());
	}

	[Fact]
	public void CallingShowsRedTensWhenCalledDuringTheShuffle()
	{
		TelnenexMain main = Table.Full();
		// This hand holds 110 and 310, which are what make Button_Liangpai appear below.
		Table.Deal("214,103,310,405,111,207,312,104,409,206,110,308,115;", wait: false);
		// Phase 1 and our call arrive while the shuffle still plays: held, then replayed after the sort.
		Table.Phase(1);
		Table.Calling(0);
		// These frames let the shuffle and the sort finish, so the held phase and call messages
		// are replayed.
		Host.Frames(160);
		Assert.True(Table.Shown("Button_Liangpai"));
		Assert.True(Table.Shown("Button_Fangqi"));
		// Showing sends 302/106 and hides the button at once, before the server answers.
		Host.Click(Table.Button("Button_Liangpai"));
		Assert.NotNull(Client.LastSent(302, 106));
		Assert.False(Table.Shown("Button_Liangpai"));
		TelnenexDataClass.LiangCardResult shown = new TelnenexDataClass.LiangCardResult();
		// The reveal names seat 0 and both tens. In reply, seat 1 may ding, seat 0 may not, and
		// the judge counts 3 possible dings.
		shown.liangCardResult = Client.Chars("0|110,310;", 32);
		Client.Receive(302, 107, shown);
		Assert.Same(main.GameStateManager.StateLiangCard, main.GameStateManager.StateCurrect);
		Assert.True(main.GameStateManager.GameJudge.IsVisable);
		Assert.True(main.GameView.RolesVO.RolesVO[1].CanDingPai);
		Assert.False(main.GameView.RolesVO.RolesVO[0].CanDingPai);
		Assert.Equal(3, main.GameStateManager.GameJudge.CountDingPai);
	}

	[Fact]
	public void JiuNeedsABoomCannonOrSisibiAndRefusesOtherSelections()
	{
		TelnenexMain main = Table.Full();
		// Four fives (105, 205, 305, 405) and no red ten: Jiupai is offered and Liangpai is not.
		Table.Deal("105,205,305,405,111,207,312,104,409,206,113,308,115;");
		Table.Phase(1);
		Table.Calling(0);
		Assert.True(Table.Shown("Button_Jiupai"));
		Assert.False(Table.Shown("Button_Liangpai"));
		// Only the last card, 115, is raised, which is not a valid pull. The client refuses it
		// locally with the illegal-card tip and sends no 302/108.
		Host.Click(Table.Card(12));
		Host.Click(Table.Button("Button_Jiupai"));
		Assert.Null(Client.LastSent(302, 108));
		Assert.Equal(1f, Find("UI_Font_Animation/Tips_Illegal_Card_Rule").GetComponent<UITexture>().alpha);
		// Lower card 12 again, then raise every card whose sprite ends in "_5". Ranks are drawn 1
		// to 13, so only the four fives match.
		Host.Click(Table.Card(12));
		for (int i = 0; i < 13; i++)
			if (Table.Card(i).transform.Find("num0").GetComponent<UISprite>().spriteName.EndsWith("_5")) Host.Click(Table.Card(i));
		Host.Click(Table.Button("Button_Jiupai"));
		// The pulled ids go out in sorted order, each followed by a comma. Trim strips the
		// trailing padding.
		Assert.Equal("105,205,305,405,", new string(DataParse.AnalysisData<TelnenexDataClass.QiuCard>(Client.LastSent(302, 108)).cardIDs).Trim());
	}

	[Fact]
	public void CallingTimeoutGivesUp()
	{
		TelnenexMain main = Table.Full();
		Table.Deal("214,103,309,405,111,207,312,104,409,206,113,308,115;");
		Table.Phase(1);
		Table.Calling(0);
		Assert.True(Table.Shown("Button_Fangqi"));
		// Nothing is chosen before the calling timer runs out. The client sends the same 302/125
		// that Fangqi sends in the cha and gou tests, and hides the button.
		Host.Frames(560);
		Assert.NotNull(Client.LastSent(302, 125));
		Assert.False(Table.Shown("Button_Fangqi"));
	}

	// Deals, lets the server open calling with the given reveal (and pull), then phase 2.
	static TelnenexMain PhaseTwo(string liang, string jiu = null)
	{
		TelnenexMain main = Table.Full();
		Table.Deal("214,103,309,405,111,207,312,104,409,206,113,308,115;");
		Table.Phase(1);
		Table.Calling(1);
		Jilin.CallingShown(liang, jiu);
		Host.Frames(60);
		Table.Phase(2);
		return main;
	}

	[Fact]
	public void PhaseTwoDingIsSentAndShownOnTheSeat()
	{
		// Seat 2 shows both red tens: the other three may ding.
		TelnenexMain main = PhaseTwo("2|110,310;");
		// Another seat showed, so we may ding but not surrender.
		Assert.Same(main.GameStateManager.StateDingCardOrSurrender, main.GameStateManager.StateCurrect);
		Assert.True(Table.Shown("Button_Dingpai"));
		Assert.False(Table.Shown("Button_Touxiang"));
		Host.Click(Table.Button("Button_Dingpai"));
		Assert.NotNull(Client.LastSent(302, 114));
		Assert.False(Table.Shown("Button_Dingpai"));
		TelnenexDataClass.CallCard ding = new TelnenexDataClass.CallCard();
		// The empty 302/115 reply marks seat 0 as dinged, enables seat 0's ding sprite and plays
		// the DingPai_2 clip on one of the scene's sound sources.
		Client.Receive(302, 115, ding);
		Assert.True(main.GameView.RolesVO.RolesVO[0].HasDingPai);
		Assert.True(Find("UI_DingCard/Prefabs_DingCard_0").GetComponent<UISprite>().enabled);
		Assert.Contains(main.GameResource.ResourceInScenes.resSounds.Values, s => s.GetComponent<AudioSource>().clip?.name == "DingPai_2");
	}

	[Fact]
	public void PhaseTwoSurrenderEndsTheRound()
	{
		// We show both red tens and seat 1 pulls us with a boom: we alone may surrender.
		TelnenexMain main = PhaseTwo("0|110,310;", "1|105,205,305,405;");
		Assert.True(Table.Shown("Button_Touxiang"));
		Host.Click(Table.Button("Button_Touxiang"));
		// Surrender sends 302/112. The round ends only on the 302/113 reply, which records seat 0
		// as the surrendering seat and shows the surrender panel.
		Assert.NotNull(Client.LastSent(302, 112));
		TelnenexDataClass.CallCard surrender = new TelnenexDataClass.CallCard();
		Client.Receive(302, 113, surrender);
		Assert.True(main.GameStateManager.GameJudge.GameOver);
		Assert.Equal(0, main.GameStateManager.GameJudge.SurrenderSeat);
		Assert.Equal(1f, Find("UI_SurrenderPanel").GetComponent<UIPanel>().alpha);
	}

	[Fact]
	public void PhaseTwoTimeoutGivesUpAndWaitsForTheOthers()
	{
		TelnenexMain main = PhaseTwo("2|110,310;");
		// The phase-2 timer runs out. The 302/126 reply is then delivered, and the client is
		// expected to have sent 302/125 and to show the wait-for-ding tip.
		Host.Frames(260);
		TelnenexDataClass.Cancel gaveUp = new TelnenexDataClass.Cancel();
		Client.Receive(302, 126, gaveUp);
		Assert.NotNull(Client.LastSent(302, 125));
		Assert.False(Table.Shown("Button_Dingpai"));
		Assert.Equal(1f, Find("UI_Font_Animation/Tips_Wait_For_DingCard").GetComponent<UITexture>().alpha);
	}

	[Fact]
	public void CardsSelectedByDragRaisedAndLoweredByDoubleClick()
	{
		TelnenexMain main = Table.Full();
		// After sorting, cards 2 to 5 are 405, 206, 207 and 308.
		Table.Deal("214,103,309,405,111,207,312,104,409,206,113,308,115;");
		TelnenexRoleVO me = main.GameView.RolesVO.RolesVO[0];
		// Press on the third card, drag over to the sixth and let go: four cards go up.
		Table.Card(2).SendMessage("OnMouseDown");
		for (int i = 3; i <= 5; i++)
		{
			// Each step leaves the previous card and enters the next, as a real drag would, so
			// every card passed over joins the selection.
			Table.Card(i - 1).SendMessage("OnMouseExit");
			Table.Card(i).SendMessage("OnMouseEnter");
		}
		Table.Card(2).SendMessage("OnMouseUp");
		// The order of raised cards is not fixed, so they are compared after sorting by rank.
		Assert.Equal(new[] { 405, 206, 207, 308 }, me.GetOutCardWill().Select(c => c.cardData.Id).OrderBy(i => i % 100));
		// Clicking a raised card lowers it again.
		Host.Click(Table.Card(3));
		Assert.Equal(3, me.GetOutCardWill().Count);
		// A double click on the background lowers every raised card.
		Find("UI Root").GetComponent<HSGameUIButtons>().DoubleClickBackground();
		Assert.Empty(me.GetOutCardWill());
	}

	[Fact]
	public void ClickingACardRaisesItsMatchingPairAgainstAPair()
	{
		// Seat 1 led a pair of fives.
		TelnenexMain main = Table.Playing("214,103,309,405,111,207,312,104,409,206,113,308,115;", "1|305,105,");
		// The seven has no partner: only it goes up. A nine raises the pair of nines.
		Host.Click(Table.Card(4));
		Assert.Single(main.GameView.RolesVO.RolesVO[0].GetOutCardWill());
		Find("UI Root").GetComponent<HSGameUIButtons>().DoubleClickBackground();
		// Card 6 is one of the two nines. Against a pair, clicking it also raises its partner of
		// the same rank.
		Host.Click(Table.Card(6));
		Assert.Equal(new[] { 309, 409 }, main.GameView.RolesVO.RolesVO[0].GetOutCardWill().Select(c => c.cardData.Id).OrderBy(i => i));
	}

	/// <summary>
	/// Sorted, this is 103, 104, 405, 206, 207, 308, the nines 309 and 409 at indexes 6 and 7, then
	/// 111, 312, 113, 214 and 115.
	/// </summary>
	const string Hand = "214,103,309,405,111,207,312,104,409,206,113,308,115;";

	[Fact]
	public void PlayBeatingTheLastIsSentAndPlaysAreDrawnWithCountsAndRanks()
	{
		TelnenexMain main = Table.Playing(Hand, "1|305,105,");
		// The right-hand seat's pair lies on the table, its count shows 11.
		Assert.Equal(new[] { 305, 105 }, main.GameView.RolesVO.RolesVO[1].CurrectOutCardList.Select(c => c.cardData.Id));
		// 13 dealt minus the two cards played leaves 11.
		Assert.Equal(11, main.GameView.RolesVO.RolesVO[1].GetLastCardCount());
		Assert.True(Table.Shown("Button_Chupai"));
		Host.Click(Table.Card(6));
		Host.Click(Table.Button("Button_Chupai"));
		Assert.Equal("309,409,", new string(DataParse.AnalysisData<TelnenexDataClass.OutCard>(Client.LastSent(302, 117)).cardID).Trim());
		// Our play echoed back with a count of 11 removes the two nines from the drawn hand.
		Table.Played("0|309,409,", 11);
		Table.NextTurn(2);
		// The seat across goes out first with a pair of jacks.
		Table.Played("2|211,411,", 0, place: 1);
		Assert.Equal(11, Table.HandCards().Length);
		// The hongtaor_9 sprite for 309 is gone, so no drawn card name contains r_9.
		Assert.DoesNotContain("r_9", Table.Hand());
		Assert.Equal(11, main.GameView.RolesVO.RolesVO[0].GetLastCardCount());
		Assert.True(Find("UI_Rank/Role_Rank_2").GetComponent<UISprite>().enabled);
		Assert.Equal("mingci_1", Find("UI_Rank/Role_Rank_2").GetComponent<UISprite>().spriteName);
	}

	[Theory]
	[InlineData("1|105,305,", 4)]  // a single on a pair: not the same kind
	[InlineData("1|210,410,", 6)]  // nines on tens: too low
	public void PlayNotBeatingTheLastIsRefusedWithItsTip(string lead, int card)
	{
		// A refused play is checked only on our side: nothing is sent, the selection is lowered
		// again and the illegal-card tip shows.
		TelnenexMain main = Table.Playing(Hand, lead);
		Host.Click(Table.Card(card));
		Host.Click(Table.Button("Button_Chupai"));
		Assert.Null(Client.LastSent(302, 117));
		Assert.Empty(main.GameView.RolesVO.RolesVO[0].GetOutCardWill());
		Assert.Equal(1f, Find("UI_Font_Animation/Tips_Illegal_Card_Rule").GetComponent<UITexture>().alpha);
	}

	[Fact]
	public void OddRunOfPairsIsNoDoubleDragonAndIsRefused()
	{
		// We lead 3,3,4,4,5,5 and a six: pairs in a row with one card over are no play.
		TelnenexMain main = Table.Full();
		// Seven cards: pairs of 3, 4 and 5 plus 106. The rest are higher, so the "_3" and "_6"
		// matches below cannot catch 313 or any other card.
		Table.Deal("103,203,104,204,105,205,106,308,309,311,312,313,214;");
		Table.Phase(1);
		Table.Phase(3);
		// Phase 3 followed by NextTurn(0) gives us the lead with no last play to beat.
		Table.NextTurn(0);
		for (int i = 0; i < 13; i++)
			if (new[] { "_3", "_4", "_5", "_6" }.Any(Table.Card(i).transform.Find("num0").GetComponent<UISprite>().spriteName.EndsWith)) Host.Click(Table.Card(i));
		Host.Click(Table.Button("Button_Chupai"));
		Assert.Null(Client.LastSent(302, 117));
		Assert.Empty(main.GameView.RolesVO.RolesVO[0].GetOutCardWill());
		Assert.Equal(1f, Find("UI_Font_Animation/Tips_Illegal_Card_Rule").GetComponent<UITexture>().alpha);
	}

	[Fact]
	public void HintCyclesThroughBeatingPlaysThenPassIsSent()
	{
		// Seat 1 led a single five, so 405 cannot beat it.
		TelnenexMain main = Table.Playing(Hand, "1|105,");
		TelnenexRoleVO me = main.GameView.RolesVO.RolesVO[0];
		Host.Click(Table.Button("Button_Tishi"));
		// Each hint raises the next beating single in ascending rank, first 206 and then 207.
		Assert.Equal(new[] { 206 }, me.GetOutCardWill().Select(c => c.cardData.Id));
		Host.Click(Table.Button("Button_Tishi"));
		Assert.Equal(new[] { 207 }, me.GetOutCardWill().Select(c => c.cardData.Id));
		// Passing sends 302/135, lowers the selection and hides the play button.
		Host.Click(Table.Button("Button_Buchu"));
		Assert.NotNull(Client.LastSent(302, 135));
		Assert.Empty(me.GetOutCardWill());
		Assert.False(Table.Shown("Button_Chupai"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ChaAnsweredWithThePairOrGivenUp(bool answer)
	{
		TelnenexMain main = Table.Full();
		Table.Deal(Hand);
		Table.Phase(1);
		Table.Phase(3);
		Table.NextTurn(2);
		// Seat 2 plays 109 and we hold 309 and 409.
		Table.Played("2|109,", 12);
		TelnenexDataClass.ChaCardResponseData cha = new TelnenexDataClass.ChaCardResponseData();
		// The empty 302/120 offer shows both buttons and pre-raises our two nines. Chapai sends
		// them as a normal play on 302/117, and Fangqi sends 302/125.
		Client.Receive(302, 120, cha);
		Assert.True(Table.Shown("Button_Chapai") && Table.Shown("Button_Fangqi"));
		Assert.Equal(2, main.GameView.RolesVO.RolesVO[0].GetOutCardWill().Count);
		Host.Click(Table.Button(answer ? "Button_Chapai" : "Button_Fangqi"));
		Assert.Equal(answer, Client.LastSent(302, 117) != null);
		Assert.Equal(!answer, Client.LastSent(302, 125) != null);
		Assert.False(Table.Shown("Button_Chapai") || Table.Shown("Button_Fangqi"));
	}

	[Fact]
	public void HintAfterAChaWeCannotAnswerPasses()
	{
		// Seat 2 plays a nine, seat 3 chas it with two nines; we hold no nine.
		TelnenexMain main = Table.Full();
		// This hand has 305 and 411 where the other has 309 and 409, so it holds no nine.
		Table.Deal("214,103,305,405,111,207,312,104,411,206,113,308,115;");
		Table.Phase(1);
		Table.Phase(3);
		Table.NextTurn(2);
		Table.Played("2|109,", 12);
		Table.NextTurn(3);
		// type 1 makes seat 3's two nines count as a cha. The judge's LastCardType below shows
		// this.
		Table.Played("3|209,309,", 11, type: 1);
		Table.NextTurn(0);
		Assert.Equal(EnumTelnenexCardType.ChaCard, main.GameStateManager.GameJudge.LastCardType);
		// With nothing able to answer a cha, the hint raises no cards and sends the same 302/135
		// as Buchu.
		Host.Click(Table.Button("Button_Tishi"));
		Assert.Empty(main.GameView.RolesVO.RolesVO[0].GetOutCardWill());
		Assert.NotNull(Client.LastSent(302, 135));
	}

	[Fact]
	public void GouOfferIsGivenUpWithTheShownButton()
	{
		Table.Full();
		Table.Deal(Hand);
		Table.Phase(1);
		Table.Phase(3);
		Table.NextTurn(2);
		Table.Played("2|203,", 12);
		// The empty 302/121 offer comes after seat 2's single three and shows Goupai with Fangqi.
		Client.Receive(302, 121, new TelnenexDataClass.NoData());
		Assert.True(Table.Shown("Button_Goupai") && Table.Shown("Button_Fangqi"));
		Host.Click(Table.Button("Button_Fangqi"));
		Assert.NotNull(Client.LastSent(302, 125));
		Assert.False(Table.Shown("Button_Goupai") || Table.Shown("Button_Fangqi"));
	}

	[Fact]
	public void AutoPlayPassesForUsUntilCancelled()
	{
		TelnenexMain main = Table.Playing(Hand, "1|105,");
		// Turning auto-play on passes immediately with 302/135, even though the hint test shows
		// beating singles for this hand and lead.
		Find("UI Root").GetComponent<HSGameUIButtons>().PressedTuoGuaninControllerPanel();
		Assert.True(main.GameView.RolesVO.RolesVO[0].IsTuoGuan);
		Assert.NotNull(Client.LastSent(302, 135));
		Assert.Equal(1f, Find("UI_Font_Animation/Tips_Hosting").GetComponent<UITexture>().alpha);
		Assert.True(Table.Shown("Button_Quxiaotuoguan"));
		// Cancelling clears IsTuoGuan and hides the hosting tip, but the pass already sent stays
		// sent.
		Host.Click(Table.Button("Button_Quxiaotuoguan"));
		Assert.False(main.GameView.RolesVO.RolesVO[0].IsTuoGuan);
		Assert.Equal(0f, Find("UI_Font_Animation/Tips_Hosting").GetComponent<UITexture>().alpha);
	}

	[Fact]
	public void RoundEndShowsResultsThenReadyForTheNextRound()
	{
		TelnenexMain main = Table.Playing(Hand, "1|105,");
		TelnenexDataClass.GameSquare square = new TelnenexDataClass.GameSquare();
		// Each entry is "seat|a,money,W or L" with optional extra fields. The money field fills
		// the money label and the chat line, and W or L sets the Happiness or Sad role state.
		square.result = Client.Chars("0|12,300,W;1|-4,-100,L,113`213;2|-4,-100,L,114;3|-4,-100,L,115;", 512);
		Client.Receive(302, 127, square);
		// These frames pass before the results box and StateReadyNextRound are checked.
		Host.Frames(300);
		Assert.Same(main.GameStateManager.StateReadyNextRound, main.GameStateManager.StateCurrect);
		Assert.Equal(1f, Find("UI_Gameclearingbox").GetComponent<UIPanel>().alpha);
		Assert.Equal("Right", Find("UI_Gameclearingbox/playername_1").GetComponent<UILabel>().text);
		Assert.Equal("300", Find("UI_Gameclearingbox/money_0").GetComponent<UILabel>().text);
		Assert.Equal(TelnenexRoleStateEnum.Happiness, main.GameView.RolesVO.RolesVO[0].CurrectState);
		Assert.Equal(TelnenexRoleStateEnum.Sad, main.GameView.RolesVO.RolesVO[2].CurrectState);
		Assert.Contains(Find("Chat Area").GetComponent<UITextList>().lines, l => l.Contains("Me : 300"));
		Assert.Equal("Win", main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip.name);
		// Continuing sends 301/54 and hides the results box.
		Host.Click(Find("UI_Gameclearingbox/jixuButton"));
		Assert.NotNull(Client.LastSent(301, 54));
		Assert.Equal(0f, Find("UI_Gameclearingbox").GetComponent<UIPanel>().alpha);
	}
}
