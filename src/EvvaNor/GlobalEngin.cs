/*
 * Holds card-value conversion, comparison functions for sorting cards and match results, and a set
 * of static fields shared as game and UI state. MessageControl toggles the window flags kept here,
 * and ResultWindowControl reads matchResult to fill the result panel. The comparers return -1, 0
 * or 1, so they can be passed straight to List.Sort.
 */
using System.Collections.Generic;
using SmartFoxClientAPI.Data;


namespace EvvaNor
{
	public static class GlobalEngin
	{
		/// <summary>
		/// Maps card value 14 to 1 and 16 to 2; any other value comes back unchanged, so 5 stays 5.
		/// </summary>
		public static int ConvertCardValueToOriginal(int cardValue)
		{
			switch(cardValue)
			{
			case 14:
				return 1;
			case 16:
				return 2;
			default:
				return cardValue;
			}
		}
		/// <summary>
		/// Orders match results by ascending user site, and equal sites compare as 0.
		/// </summary>
		public static int CompareMatchSite(MatchResultClass a, MatchResultClass b)
		{
			if (a.GetUserSite () == b.GetUserSite ())
				return 0;
			else if (a.GetUserSite () > b.GetUserSite ())
				return 1;
			else
				return -1;
		}
		public static int CompareCard(CardClass a, CardClass b)
		{
			if (a.GetCardValue() == b.GetCardValue())
				return 0;
			else if (a.GetCardValue() > b.GetCardValue())
				return 1;
			else
				return -1;
		}
		/// <summary>
		/// Same test as CompareCard with the sign reversed, so sorting gives descending card value:
		/// a=3 and b=7 returns 1, which puts 7 first.
		/// </summary>
		public static int DeCompareCard(CardClass a, CardClass b)
		{
			if (a.GetCardValue() == b.GetCardValue())
				return 0;
			else if (a.GetCardValue() < b.GetCardValue())
				return 1;
			else
				return -1;
		}

		/// <summary>
		/// Ascending comparison in which a nonzero virtual value replaces the card value on either
		/// side, and zero means none is set. For example, a with virtual 10 and card 3 against b
		/// with card 7 and no virtual value compares 10 with 7 and returns 1.
		/// </summary>
		public static int CompareCard_J(CardClass a, CardClass b)
		{
			if (a.GetVirtualValue() != 0 && b.GetVirtualValue() != 0)
			{
				if (a.GetVirtualValue() == b.GetVirtualValue())
					return 0;
				else if (a.GetVirtualValue() > b.GetVirtualValue())
					return 1;
				else
					return -1;
			}
			else if(a.GetVirtualValue() != 0)
			{
				if (a.GetVirtualValue() == b.GetCardValue())
					return 0;
				else if (a.GetVirtualValue() > b.GetCardValue())
					return 1;
				else
					return -1;
			}
			else if(b.GetVirtualValue() != 0)
			{
				if (a.GetCardValue() == b.GetVirtualValue())
					return 0;
				else if (a.GetCardValue() > b.GetVirtualValue())
					return 1;
				else
					return -1;
			}
			else
			{
				if (a.GetCardValue() == b.GetCardValue())
					return 0;
				else if (a.GetCardValue() > b.GetCardValue())
					return 1;
				else
					return -1;
			}
		}
		/// <summary>
		/// Descending counterpart of CompareCard_J, with the same rule for nonzero virtual values.
		/// </summary>
		public static int DeCompareCard_J(CardClass a, CardClass b)
		{
			if (a.GetVirtualValue() != 0 && b.GetVirtualValue() != 0)
			{
				if (a.GetVirtualValue() == b.GetVirtualValue())
					return 0;
				else if (a.GetVirtualValue() < b.GetVirtualValue())
					return 1;
				else
					return -1;
			}
			else if(a.GetVirtualValue() != 0)
			{
				if (a.GetVirtualValue() == b.GetCardValue())
					return 0;
				else if (a.GetVirtualValue() < b.GetCardValue())
					return 1;
				else
					return -1;
			}
			else if(b.GetVirtualValue() != 0)
			{
				if (a.GetCardValue() == b.GetVirtualValue())
					return 0;
				else if (a.GetCardValue() < b.GetVirtualValue())
					return 1;
				else
					return -1;
			}
			else
			{
				if (a.GetCardValue() == b.GetCardValue())
					return 0;
				else if (a.GetCardValue() < b.GetCardValue())
					return 1;
				else
					return -1;
			}
		}

		public static List<BotInfoClass>	botsInfo		=	new List<BotInfoClass>();
		public static Room	curRoom;
		public static int selectedRoomIndex;
		public static bool determinedFlag			=	false;
		public static bool ignoreThrowTimeFlag		=	false;
		public static int[] cardValueStates			=	new int[19];
		public static bool isPlaying					=	true;
		public static bool logged					=	false;
		public static CardClass[] originCards		=	new CardClass[55];
		public static UnityEngine.Texture2D[] cardTexture = new UnityEngine.Texture2D[54];
		public static UnityEngine.Vector2[] playerPos	=	new UnityEngine.Vector2[5];
		public static int myUserId					=	-1;
		public static bool requestFlag				=	false;
		public static List<CardClass> autoDeterminedCards = new List<CardClass>();
		public static List<CardClass> determinedCards = new List<CardClass>();
		public static List<CardClass> myCards			=	new List<CardClass>();
		/// <summary>
		/// ResultWindowControl shows entry 0 in its own-player panel and entries 1 onward in the
		/// other-player slots.
		/// </summary>
		public static List<MatchResultClass> matchResult	=	new List<MatchResultClass>();
		public static int firstThrowSite				=	-1;
		public static int currentMultiple			=	1;
		public static int gameRemainCardsCount		=	0;
		/// <summary>
		/// MessageControl toggles the window flags below; the broadcast and invite flags are also
		/// forced to false when those windows close.
		/// </summary>
		public static bool broadCastMessageShow = false;
		public static bool broadCastInviteShow = false;
		public static bool settingWindowShow = false;
		public static bool exitWindowShow	=	false;
		public static bool isPickedCard		=	false;
		public static bool firstPickedCardState	=	false;
		public static int myLevel;
		public static int currentExp;
	}
}
