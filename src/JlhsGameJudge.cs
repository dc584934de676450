/*
 * Keeps the record of one round and judges plays against the last hand. Server bid results arrive
 * as char buffers. They are trimmed, split on ';' and parsed into JlhsBidCardData. Checkout
 * strings become JlhsCheckOutData entries. RecordOutCardType stores a sorted copy of the hand just
 * played, with its type, count, highest point and seat. CompareCardType and later CompareMaxPoint
 * then measure the next hand against that record. InitGameData resets the round fields but leaves
 * GameOver, Forehander, the kick flags, CheckOutDataList, CurrectChuPaiData and
 * CurrectPlayingStation as they are.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 游戏裁判：本局的记录和出牌规则
/// </summary>
public class JlhsGameJudge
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
	public List<JlhsBidCardData> LiangPaiDataList = new List<JlhsBidCardData>();
	public JlhsBidCardData JiuPaiData;
	public int CountDingPai;
	/// <summary>
	/// -1 means no seat has surrendered; InitGameData puts it back to -1.
	/// </summary>
	public int SurrenderSeat = -1;
	//破产踢人效果
	public bool IsReceiveCollapseMessage;
	public bool IsMeKicked;
	public bool IsOthersKicked;
	public bool HasPlayedCollapsePrefabs;
	public List<JlhsCheckOutData> CheckOutDataList = new List<JlhsCheckOutData>();
	//四个方位桌面上放牌的位置，JlhsGameStateManager 创建时填入
	public List<UnityEngine.GameObject> OutCardPositionList = new List<UnityEngine.GameObject>();

	public JlhsChuPaiData CurrectChuPaiData = new JlhsChuPaiData();
	//0 出牌，1 岔牌，2 勾牌
	public int OutCardType;
	public EnumJlhsCardType LastCardType;
	public int LastMaxPoint;
	public int LastOutCardCount;
	/// <summary>
	/// -1 means no hand has been played yet this round.
	/// </summary>
	public int LastOutCardStation = -1;
	public int CurrectPlayingStation = -1;
	//上一手牌，按点数排序
	private List<JlhsCardVO> lastCards = new List<JlhsCardVO>();

	/// <summary>
	/// Call this before each round. It clears the last-hand record, so the next CompareCardType
	/// sees NoCardType and accepts any valid lead.
	/// </summary>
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
		LastCardType = EnumJlhsCardType.NoCardType;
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
		LiangPaiDataList.Clear();
		foreach (string item in Split(result))
		{
			LiangPaiDataList.Add(new JlhsBidCardData(item));
		}
	}

	public void RecordJiuCardResult(char[] result)
	{
		string[] items = Split(result);
		// An empty or all-blank buffer gives no entries, so JiuPaiData becomes null. If there are
		// several entries, only the first is kept.
		JiuPaiData = items.Length > 0 ? new JlhsBidCardData(items[0]) : null;
	}

	/// <summary>
	/// Four "seat|exp,money,result[,cards]" entries separated by ';'.
	/// </summary>
	public void RecordCheckOutResult(bool liang, bool ding, string result, JlhsGameConfigData GameConfigData)
	{
		// The list is rebuilt only from result; the liang and ding arguments are not read here.
		CheckOutDataList.Clear();
		foreach (string item in result.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
		{
			CheckOutDataList.Add(new JlhsCheckOutData(item, GameConfigData));
		}
	}

	private static string[] Split(char[] data)
	{
		// Trim strips NUL padding and spaces at both ends, and RemoveEmptyEntries drops the empty
		// piece after a trailing ';'. For example, "2|a,b;" followed by NUL padding splits into
		// the single entry "2|a,b".
		return new string(data).Trim('\0', ' ').Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// 记录刚出的牌：牌型、张数、最大点数和出牌方位
	/// </summary>
	public void RecordOutCardType(List<JlhsCardVO> outCards)
	{
		// Sorting a copy leaves the caller's list in its order. The sorted copy becomes lastCards,
		// which CompareMaxPoint compares against.
		List<JlhsCardVO> cards = new List<JlhsCardVO>(outCards);
		cards.Sort();
		LastCardType = AnalyzeCardStyleWithOutCardWill(cards);
		LastOutCardCount = cards.Count;
		// This takes the point of the last card after sorting. An empty hand records 0.
		LastMaxPoint = cards.Count > 0 ? (int)cards[cards.Count - 1].cardData.Point : 0;
		// The seat comes from CurrectChuPaiData, so that must be set before this is called.
		LastOutCardStation = CurrectChuPaiData.SeatDirection;
		lastCards = cards;
	}

	/// <summary>
	/// 分析要出的牌的牌型。A single red ten (110, 310) is a SingleRenTen.
	/// </summary>
	public EnumJlhsCardType AnalyzeCardStyleWithOutCardWill(List<JlhsCardVO> outCards)
	{
		List<JlhsCardVO> cards = new List<JlhsCardVO>(outCards);
		cards.Sort();
		if (cards.Count == 0)
			return EnumJlhsCardType.NoCardType;
		// The checks run in a fixed order and the first checker that accepts the cards decides the
		// type, so moving a check can change the result for hands that more than one checker
		// accepts.
		if (TelnenexSingleCard.IsEffectiveCardType(cards))
			return cards[0].cardData.Id == 110 || cards[0].cardData.Id == 310 ? EnumJlhsCardType.SingleRenTen : EnumJlhsCardType.SingleCard;
		if (TelnenexDoubleRedTen.IsEffectiveCardType(cards))
			return EnumJlhsCardType.DoubleRedTen;
		if (TelnenexPair.IsEffectiveCardType(cards))
			return EnumJlhsCardType.Pair;
		if (TelnenexCannon.IsEffectiveCardType(cards))
			return EnumJlhsCardType.Cannon;
		if (TelnenexBoom.IsEffectiveCardType(cards))
			return EnumJlhsCardType.Boom;
		if (TelnenexDragon.IsEffectiveCardType(cards))
			return EnumJlhsCardType.Dragon;
		if (TelnenexDoubleDragon.IsEffectiveCardType(cards))
			return EnumJlhsCardType.DoubleDragon;
		return EnumJlhsCardType.NoCardType;
	}

	/// <summary>
	/// 比较牌型：&gt;0 合法并且压过上一手（或者随便出），0 牌型相同要比点数，&lt;0 不合法.
	/// A single red ten is compared as a single.
	/// </summary>
	public int CompareCardType(List<JlhsCardVO> outCards)
	{
		// A single red ten is folded into SingleCard, so the Telnenex comparers see it as an
		// ordinary single.
		int type = (int)AnalyzeCardStyleWithOutCardWill(outCards);
		if (type == (int)EnumJlhsCardType.NoCardType)
			return -1;
		if (type == (int)EnumJlhsCardType.SingleRenTen)
			type = (int)EnumJlhsCardType.SingleCard;
		switch (LastCardType)
		{
			case EnumJlhsCardType.NoCardType:
				// Nothing is on the table yet, so any valid type may lead.
				return 1;
			case EnumJlhsCardType.SingleCard:
			case EnumJlhsCardType.SingleRenTen:
				return TelnenexSingleCard.CompareCardType(type);
			case EnumJlhsCardType.Pair:
				return TelnenexPair.CompareCardType(type);
			case EnumJlhsCardType.Dragon:
				return TelnenexDragon.CompareCardType(type);
			case EnumJlhsCardType.DoubleDragon:
				return TelnenexDoubleDragon.CompareCardType(type);
			case EnumJlhsCardType.Cannon:
				return TelnenexCannon.CompareCardType(type);
			case EnumJlhsCardType.Boom:
				return TelnenexBoom.CompareCardType(type);
			default:
				// This branch handles DoubleRedTen and any other value that no case names.
				return TelnenexDoubleRedTen.CompareCardType(type);
		}
	}

	/// <summary>
	/// 同牌型比较点数：&gt;0 压过上一手。Runs must also have the same length.
	/// </summary>
	public int CompareMaxPoint(List<JlhsCardVO> outCards)
	{
		List<JlhsCardVO> cards = new List<JlhsCardVO>(outCards);
		cards.Sort();
		switch (LastCardType)
		{
			case EnumJlhsCardType.SingleCard:
			case EnumJlhsCardType.SingleRenTen:
				return TelnenexSingleCard.ComparePoint(cards, lastCards);
			case EnumJlhsCardType.Pair:
				return TelnenexPair.ComparePoint(cards, lastCards);
			case EnumJlhsCardType.Dragon:
				// Runs of different length never beat each other. A 5-card dragon against a 6-card
				// dragon returns -1 without comparing points.
				return cards.Count == lastCards.Count ? TelnenexDragon.ComparePoint(cards, lastCards) : -1;
			case EnumJlhsCardType.DoubleDragon:
				return cards.Count == lastCards.Count ? TelnenexDoubleDragon.ComparePoint(cards, lastCards) : -1;
			case EnumJlhsCardType.Cannon:
				return TelnenexCannon.ComparePoint(cards, lastCards);
			case EnumJlhsCardType.Boom:
				return TelnenexBoom.ComparePoint(cards, lastCards);
			default:
				// NoCardType and DoubleRedTen end up here, so no same-type point comparison can
				// win against them.
				return -1;
		}
	}
}
