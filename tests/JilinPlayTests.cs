using System.Linq;
using MessageStruct;
using UnityEngine;
using Xunit;

// The sister game's play (吉林红十): selecting cards, the Jlhs auto-raise, plays, hint, pass and auto-play.
[Collection("Program")]
public class JilinPlayTests
{
	// Sorted: 3 4 5 6 7 8 9 J Q A.
	const string Hand = "203,304,405,206,207,308,409,211,312,114;";

	// All four seated, our ten cards dealt, calling passed, play with the right-hand seat leading, then our turn.
	static JlhsMain Playing(string hand, string lead)
	{
		JlhsMain main = Jilin.Full();
		Table.Deal(hand);
		Host.Frames(400);
		Table.Phase(1);
		Table.Phase(3);
		Table.NextTurn(1);
		Table.Played(lead, 10 - lead.Split(',').Length + 1);
		Table.NextTurn(0);
		return main;
	}

	static int[] Raised(JlhsMain main)
	{
		return main.GameView.RolesVO.RolesVO[0].GetOutCardWill().Select(c => c.cardData.Id).ToArray();
	}

	[Fact]
	public void CardsSelectedByDragAutoRaisedAndLoweredByDoubleClick()
	{
		JlhsMain main = Playing(Hand, "1|103,104,105,");
		// Press on the 8, drag over to the jack and let go: the three go up, a seventh of a card's height.
		Table.Card(5).SendMessage("OnMouseDown");
		Table.Card(6).SendMessage("OnMouseEnter");
		Table.Card(7).SendMessage("OnMouseEnter");
		Table.Card(5).SendMessage("OnMouseUp");
		Assert.Equal(new[] { 308, 409, 211 }, Raised(main));
		Assert.Equal(GameObject.Find("UI_MyCard/Card0").transform.localPosition.y + 14, Table.Card(6).transform.localPosition.y);
		Assert.Equal(Color.white, Table.Card(6).GetComponent<UISprite>().color);
		// A double click on the table lowers them all.
		GameObject table = GameObject.Find("Telnenex_Backgroud");
		Host.Click(table);
		Host.Click(table);
		Assert.Empty(Raised(main));
		Assert.Equal(GameObject.Find("UI_MyCard/Card0").transform.localPosition.y, Table.Card(6).transform.localPosition.y);
		// Against a dragon one card stays alone; a second raises the smallest dragon beating it that holds both.
		Host.Click(Table.Card(3));
		Assert.Equal(new[] { 206 }, Raised(main));
		Host.Click(Table.Card(4));
		Assert.Equal(new[] { 405, 206, 207 }, Raised(main));
	}

	// Against a pair, a cannon or a boom one click raises the smallest that beats it, holding the card;
	// against a double dragon a third selected card does. The points raised after each click:
	[Theory]
	[InlineData("1|107,207,", "8 8")]
	[InlineData("1|107,207,307,", "8 8 8")]
	[InlineData("1|103,203,303,403,", "8 8 8 8")]
	[InlineData("1|103,203,104,204,105,205,", "4", "4 5", "4 4 5 5 6 6")]
	public void OneClickRaisesThePlayThatBeatsTheLast(string lead, params string[] raised)
	{
		// Sorted: 4 4 5 5 6 6 8 8 8 8.
		JlhsMain main = Playing("204,304,205,305,206,306,108,208,308,408;", lead);
		for (int i = 0; i < raised.Length; i++)
		{
			Host.Click(Table.Card(raised.Length == 1 ? 6 : 2 * i));
			Assert.Equal(raised[i], string.Join(" ", Raised(main).Select(id => id % 100).OrderBy(p => p)));
		}
	}

	static string Voice(int role)
	{
		return GameObject.Find("UI_Sounds/HumanSound_" + role).GetComponent<AudioSource>().clip.name;
	}

	static string Sent()
	{
		return new string(DataParse.AnalysisData<TelnenexDataClass.OutCard>(Client.LastSent(302, 117)).cardID).Trim();
	}

	[Fact]
	public void PlayBeatingTheLastIsSentAndPlaysAreDrawnWithCountsAndVoices()
	{
		JlhsMain main = Playing(Hand, "1|105,");
		// The right-hand seat's five lies on the table, its count shows 9 and its voice names the card.
		Assert.Equal(new[] { 105 }, main.GameView.RolesVO.RolesVO[1].CurrectOutCardList.Select(c => c.cardData.Id));
		Assert.Equal(9, main.GameView.RolesVO.RolesVO[1].GetLastCardCount());
		Assert.Equal("Single_1_5", Voice(1));
		// A five does not beat a five: nothing is sent, the card goes down and the tip shows.
		Host.Click(Table.Card(2));
		Host.Click(Table.Button("Button_Chupai"));
		Assert.Null(Client.LastSent(302, 117));
		Assert.Empty(Raised(main));
		Assert.Equal(1f, GameObject.Find("UI_Font_Animation/Tips_Illegal_Card_Rule").GetComponent<UITexture>().alpha);
		Host.Click(Table.Card(3));
		Host.Click(Table.Button("Button_Chupai"));
		Assert.Equal("206,", Sent());
		Table.Played("0|206,", 9);
		Assert.Equal(9, Table.HandCards().Length);
		Assert.DoesNotContain("meihuab_6", Table.Hand());
		// The seat across lays a single red ten, ranked as a ten.
		Table.NextTurn(2);
		Table.Played("2|310,", 8);
		Assert.Equal(new[] { 310 }, main.GameView.RolesVO.RolesVO[2].CurrectOutCardList.Select(c => c.cardData.Id));
		Assert.Equal(8, main.GameView.RolesVO.RolesVO[2].GetLastCardCount());
		Assert.Equal("Single_2_10", Voice(2));
	}

	[Fact]
	public void HintStepsUpPassIsSentAndAutoPlayLeadsForUs()
	{
		JlhsMain main = Playing(Hand, "1|105,");
		Host.Click(Table.Button("Button_Tishi"));
		Assert.Equal(new[] { 206 }, Raised(main));
		Host.Click(Table.Button("Button_Tishi"));
		Assert.Equal(new[] { 207 }, Raised(main));
		Host.Click(Table.Button("Button_Buchu"));
		Assert.NotNull(Client.LastSent(302, 135));
		Assert.Empty(Raised(main));
		Assert.False(Table.Shown("Button_Chupai"));
		// Hosted, our lead is played for us two seconds later: the smallest card.
		GameObject.Find("UI Root").GetComponent<HSGameUIButtons>().PressedTuoGuaninControllerPanel();
		Assert.Equal(1f, GameObject.Find("UI_Font_Animation/Tips_Hosting").GetComponent<UITexture>().alpha);
		Client.Receive(302, 119);
		Table.NextTurn(0);
		Assert.Null(Client.LastSent(302, 117));
		Host.Frames(110);
		Assert.Equal("203,", Sent());
	}

	// A single red ten is ranked as a single, so a cannon beats it: with no higher single the hint raises the cannon.
	[Fact]
	public void HintAnswersASingleRedTenWithACannon()
	{
		JlhsMain main = Playing("203,303,403,204,205,206,207,208,209,309;", "1|110,");
		Host.Click(Table.Button("Button_Tishi"));
		Assert.Equal(new[] { 3, 3, 3 }, Raised(main).Select(id => id % 100));
		Assert.Null(Client.LastSent(302, 135));
	}
}
