/// <summary>
/// One prize rank of a match game, filled from the match forecast.
/// </summary>
public class MatchKind
{
	public int GameId;
	public int rankOrder;
	public string MatchName;
	public int giftMoney;
	public int giftPrize;
	public int giftVirtualMoney;
	public string prizeRemark;

	public MatchKind(int rankOrder, int gameId)
	{
		this.rankOrder = rankOrder;
		GameId = gameId;
	}
}
