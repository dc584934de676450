namespace EvvaNor
{
	/// <summary>
	/// A card of the EvvaNor game; a virtual value of 0 means the card stands for no other value.
	/// </summary>
	public class CardClass
	{
		private int cardValue;
		private int virtualValue;

		public CardClass(int cardValue, int virtualValue)
		{
			this.cardValue = cardValue;
			this.virtualValue = virtualValue;
		}

		public int GetCardValue()
		{
			return cardValue;
		}

		public int GetVirtualValue()
		{
			return virtualValue;
		}
	}
}
