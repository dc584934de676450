/*
 * Keeps the records of one round and judges hands against the last one played. The reveal and jiu
 * results arrive as character buffers and are parsed by Split into seat entries, and the checkout
 * string is parsed into TelnenexCheckOutData. RecordOutCardType stores the sorted last hand with
 * its type, count, top point and seat. AnalyzeCardStyleWithOutCardWill, CompareCardType and
 * CompareMaxPoint all read those fields, so a new hand is judged against whatever was recorded
 * last, and a 0 from CompareCardType means the same type, which CompareMaxPoint then settles.
 * InitGameData clears the round records but leaves GameOver, the kick flags, CheckOutDataList,
 * CurrectChuPaiData and CurrectPlayingStation as they are.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 游戏裁判：本局的记录和出牌规则
/// </summary>
public class TelnenexGameJudge
{
	public TelnenexPlayingState PlayingState;
	//一局结束后才接收准备消息
	public bool GameOver = true;
	//红十已经亮出
	public bool IsVisable;
	//叫牌次数
	public int JiaoPaiTime;
	//先出牌的座位号
	public int Forehander;
	public List<TelnenexBidCardData> LiangPaiDataList = new List<TelnenexBidCardData>();
	public TelnenexBidCardData JiuPaiData;
	public int CountDingPai;
	/// <summary>
	/// -1 means nobody surrendered; the ding-or-surrender state ends the round as soon as this
	/// holds a seat.
	/// </summary>
	public int SurrenderSeat = -1;
	//破产踢人效果
	public bool IsReceiveCollapseMessage;
	public bool IsMeKicked;
	public bool IsOthersKicked;
	public bool HasPlayedCollapsePrefabs;
	public List<TelnenexCheckOutData> CheckOutDataList = new List<TelnenexCheckOutData>();

	public TelnenexChuPaiData CurrectChuPaiData = new TelnenexChuPaiData();
	//0 出牌，1 岔牌，2 勾牌
	public int OutCardType;
	public EnumTelnenexCardType LastCardType;
	public int LastMaxPoint;
	public int LastOutCardCount;
	public int LastOutCardStation = -1;
	/// <summary>
	/// Set through TelnenexGameStateManager.CurrectPlayingStation; the ding-or-surrender state
	/// reads it to find the seat that dinged and puts it back to -1.
	/// </summary>
	public int CurrectPlayingStation = -1;
	//上一手牌，按点数排序
	private List<TelnenexCardVO> lastCards = new List<TelnenexCardVO>();

	public void InitGameData()
	{
		PlayingState = TelnenexPlayingState.NOState;
		IsVisable = false;
		JiaoPaiTime = 0;
		LiangPaiDataList.Clear();
		JiuPaiData = null;
		CountDingPai = 0;
		SurrenderSeat = -1;
		HasPlayedCollapsePrefabs = false;
		OutCardType = 0;
		LastCardType = EnumTelnenexCardType.NoCardType;
		LastMaxPoint = 0;
		LastOutCardCount = 0;
		LastOutCardStation = -1;
		lastCards.Clear();
	}

	public void RecordJiaoPaiTime()
	{
		JiaoPaiTime++;
	}

	/// <summary>
	/// "seat|id,id;" entries: one entry when a seat holds both red tens, two when two seats hold one each.
	/// </summary>
	public void RecordLiangCardResult(char[] result)
	{
		// Cleared first, so a repeated result replaces the list instead of adding to it.
		LiangPaiDataList.Clear();
		foreach (string item in Split(result))
		{
			LiangPaiDataList.Add(new TelnenexBidCardData(item));
		}
	}

	public void RecordJiuCardResult(char[] result)
	{
		string[] items = Split(result);
		// Only the first entry counts; a buffer holding only NUL or spaces gives null.
		JiuPaiData = items.Length > 0 ? new TelnenexBidCardData(items[0]) : null;
	}

	/// <summary>
	/// Four "seat|exp,money,result[,cards]" entries separated by ';'.
	/// </summary>
	public void RecordCheckOutResult(bool liang, bool ding, string result, TelnenexGameConfigData GameConfigData)
	{
		CheckOutDataList.Clear();
		// RemoveEmptyEntries drops the empty piece after a trailing ';', so "a;b;" gives two
		// entries.
		foreach (string item in result.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
		{
			CheckOutDataList.Add(new TelnenexCheckOutData(item, GameConfigData));
		}
	}

	private static string[] Split(char[] data)
	{
		// Trims NUL and space from both ends before splitting, so padding after the last entry
		// adds nothing; an all-padding buffer gives an empty array.
		return new string(data).Trim('\0', ' ').Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// 记录刚出的牌：牌型、张数、最大点数和出牌方位
	/// </summary>
	public void RecordOutCardType(List<TelnenexCardVO> outCards)
	{
		List<TelnenexCardVO> cards = new List<TelnenexCardVO>(outCards);
		cards.Sort();
		// Runs before lastCards and LastCardType are replaced, so a cha or gou is recognised
		// against the hand before this one.
		LastCardType = AnalyzeCardStyleWithOutCardWill(cards);
		LastOutCardCount = cards.Count;
		// After sorting, the last card holds the top point, e.g. 5,3,5 sorts to 3,5,5 and gives 5;
		// an empty hand gives 0.
		LastMaxPoint = cards.Count > 0 ? (int)cards[cards.Count - 1].cardData.Point : 0;
		// The seat comes from CurrectChuPaiData, so that must be filled for this hand before the
		// call.
		LastOutCardStation = CurrectChuPaiData.SeatDirection;
		// Keeps the sorted copy, so later changes to the caller's list do not reach lastCards.
		lastCards = cards;
	}

	/// <summary>
	/// 分析要出的牌的牌型。A pair on a single of the same point is a cha, and the fourth card on a
	/// cha is a gou.
	/// </summary>
	public EnumTelnenexCardType AnalyzeCardStyleWithOutCardWill(List<TelnenexCardVO> outCards)
	{
		List<TelnenexCardVO> cards = new List<TelnenexCardVO>(outCards);
		cards.Sort();
		if (cards.Count == 0)
			return EnumTelnenexCardType.NoCardType;
		// The cha and gou checks come first: after a single, a matching pair is a ChaCard rather
		// than a Pair, and after a cha a fitting card is a GouCard rather than a SingleCard.
		if (LastCardType == EnumTelnenexCardType.SingleCard && TelnenexChaCard.IsEffectiveCardType(cards, lastCards))
			return EnumTelnenexCardType.ChaCard;
		if (LastCardType == EnumTelnenexCardType.ChaCard && cards.Count == 1 && TelnenexGouCard.IsEffectiveCardType(cards, lastCards))
			return EnumTelnenexCardType.GouCard;
		if (TelnenexSingleCard.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.SingleCard;
		// The ten pairs are tested before Pair, so cards that pass either test never come out as a
		// Pair.
		if (TelnenexDoubleRedTen.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.DoubleRedTen;
		if (TelnenexDoubleBlackTen.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.DoubleBlackTen;
		if (TelnenexPair.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.Pair;
		if (TelnenexSisibi.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.Sisibi;
		if (TelnenexCannon.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.Cannon;
		if (TelnenexBoom.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.Boom;
		if (TelnenexDragon.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.Dragon;
		if (TelnenexDoubleDragon.IsEffectiveCardType(cards))
			return EnumTelnenexCardType.DoubleDragon;
		return EnumTelnenexCardType.NoCardType;
	}

	/// <summary>
	/// 比较牌型：&gt;0 合法并且压过上一手（或者随便出），0 牌型相同要比点数，&lt;0 不合法
	/// </summary>
	public int CompareCardType(List<TelnenexCardVO> outCards)
	{
		int type = (int)AnalyzeCardStyleWithOutCardWill(outCards);
		if (type == (int)EnumTelnenexCardType.NoCardType)
			return -1;
		switch (LastCardType)
		{
			case EnumTelnenexCardType.NoCardType:
				// With no previous hand, any recognised type is accepted.
				return 1;
			case EnumTelnenexCardType.SingleCard:
				return TelnenexSingleCard.CompareCardType(type);
			case EnumTelnenexCardType.Pair:
				return TelnenexPair.CompareCardType(type);
			case EnumTelnenexCardType.Dragon:
				return TelnenexDragon.CompareCardType(type);
			case EnumTelnenexCardType.DoubleDragon:
				return TelnenexDoubleDragon.CompareCardType(type);
			case EnumTelnenexCardType.Cannon:
				return TelnenexCannon.CompareCardType(type);
			case EnumTelnenexCardType.Sisibi:
				return TelnenexSisibi.CompareCardType(type);
			case EnumTelnenexCardType.Boom:
				return TelnenexBoom.CompareCardType(type);
			case EnumTelnenexCardType.DoubleRedTen:
				return TelnenexDoubleRedTen.CompareCardType(type);
			case EnumTelnenexCardType.DoubleBlackTen:
				return TelnenexDoubleBlackTen.CompareCardType(type);
			case EnumTelnenexCardType.ChaCard:
				return TelnenexChaCard.CompareCardType(type);
			// The default branch also catches GouCard.
			default:
				return TelnenexGouCard.CompareCardType(type);
		}
	}

	/// <summary>
	/// 同牌型比较点数：&gt;0 压过上一手。Runs must also have the same length.
	/// </summary>
	public int CompareMaxPoint(List<TelnenexCardVO> outCards)
	{
		List<TelnenexCardVO> cards = new List<TelnenexCardVO>(outCards);
		cards.Sort();
		switch (LastCardType)
		{
			case EnumTelnenexCardType.SingleCard:
				return TelnenexSingleCard.ComparePoint(cards, lastCards);
			case EnumTelnenexCardType.Pair:
				return TelnenexPair.ComparePoint(cards, lastCards);
			case EnumTelnenexCardType.Dragon:
				// Runs of a different length lose outright, e.g. a five-card dragon against a
				// six-card one gives -1 without comparing points.
				return cards.Count == lastCards.Count ? TelnenexDragon.ComparePoint(cards, lastCards) : -1;
			case EnumTelnenexCardType.DoubleDragon:
				return cards.Count == lastCards.Count ? TelnenexDoubleDragon.ComparePoint(cards, lastCards) : -1;
			case EnumTelnenexCardType.Cannon:
				return TelnenexCannon.ComparePoint(cards, lastCards);
			case EnumTelnenexCardType.Boom:
				return TelnenexBoom.ComparePoint(cards, lastCards);
			// Sisibi, both ten pairs, cha, gou and NoCardType have no point comparison and always
			// give -1 here.
			default:
				return -1;
		}
	}
}
