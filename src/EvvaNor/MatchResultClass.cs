/*
 * Read-only record of one player's line in the round result. The constructor sets five private
 * fields and each getter returns one of them; with no setters, a line cannot change after it is
 * built.
 */
namespace EvvaNor
{
	/// <summary>
	/// One player's line of the EvvaNor round result.
	/// </summary>
	public class MatchResultClass
	{
		private int userSite;
		private string userName;
		private int multiple;
		private int money;
		private int remainCards;

		public MatchResultClass(int userSite, string userName, int multiple, int money, int remainCards)
		{
			this.userSite = userSite;
			this.userName = userName;
			this.multiple = multiple;
			this.money = money;
			this.remainCards = remainCards;
		}

		public int GetUserSite()
		{
			return userSite;
		}

		public string GetUserName()
		{
			return userName;
		}

		public int GetMultiple()
		{
			return multiple;
		}

		public int GetMoney()
		{
			return money;
		}

		public int GetRemainCards()
		{
			return remainCards;
		}
	}
}
