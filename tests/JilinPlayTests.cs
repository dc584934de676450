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
}
