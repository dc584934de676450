/*
 * The card classes hold the rules for each card category of a red-ten game as static methods.
 * IsEffectiveCardType decides whether a played set forms the category, and ComparePoint ranks two
 * plays of that category. CompareCardType tells whether another category value beats this one (1),
 * counts as the same category (0, only where a CardType or alias is checked), or neither (-1).
 * GetNextHostileCardType steps through a class's HostileCardTypes array to find the next beating
 * category. Several checks index cards by position and so rely on the order the caller passes.
 * TelnenexCheckOutData parses one player's end-of-game settlement string into seat, name, level,
 * coin and leftover-card fields.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A hand card of either red-ten game (TelnenexCardVO, JlhsCardVO), as the card-type checks below read it.
/// </summary>
public interface ITelnenexCard
{
    /// <summary>
    /// Every check below that takes ITelnenexCard reads only Point, Variety or Id through this
    /// property.
    /// </summary>
    TelnenexCardData CardData { get; }
}

/// <summary>
/// Rules for a cha play, which is judged against the last single card rather than on its own.
/// </summary>
public class TelnenexChaCard
{
    /// <summary>
    /// True only when lastCard holds exactly one card and currectCards passes TelnenexPair's
    /// two-card check with the same point as that card; e.g. a pair of sevens on a single seven is
    /// true, on a single eight false.
    /// </summary>
    public static bool IsEffectiveCardType(List<TelnenexCardVO> currectCards, List<TelnenexCardVO> lastCard)
    {
        bool retValue = false;
        // Any count other than one, including an empty last play, rejects the cha before any card
        // is indexed.
        if (lastCard.Count < 1 || lastCard.Count > 1)
        {
            return retValue;
        }
        if (TelnenexPair.IsEffectiveCardType(currectCards))
        {
            if (currectCards[0].cardData.Point == lastCard[0].cardData.Point)
            {
                retValue = true;                
            }
        }
        return retValue;
    }
    /// <summary>
    /// Gives -1 for every input, so no cha outranks another by point.
    /// </summary>
    public static int ComparePoint(List<TelnenexCardVO> currectCards, List<TelnenexCardVO> lastCards)
    {
        return -1;
    }

    /// <summary>
    /// Returns 1 when the category value appears in HostileCardTypes and -1 otherwise; with no
    /// same-category branch, 0 is never returned.
    /// </summary>
    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;
        foreach (int i in HostileCardTypes)
        {
            if (currectCardType == i)
            {
                retval = 1;                
            }
        }        
        return retval;
    }
    /// <summary>
    /// Only Da_Wang is listed as beating a cha.
    /// </summary>
    public static int[] HostileCardTypes =
    {
        (int)EnumTelnenexCardCategory.Da_Wang
    };
}


/// <summary>
/// 对黑
/// </summary>
public class TelnenexDoubleBlackTen
{
    /// <summary>
    /// Two tens whose suits are each HEITAO or MEIHUA; card order does not matter, and any other
    /// count returns false before indexing.
    /// </summary>
    public static bool IsEffectiveCardType(List<TelnenexCardVO> currectCards)
    {
        bool retValue = false;
        if (currectCards.Count != 2)
        {
            return false;
        }
        if (currectCards[0].cardData.Point == EnumTelnenexCardPoint.Ten
            && currectCards[1].cardData.Point == EnumTelnenexCardPoint.Ten)
        {
            if ((currectCards[0].cardData.Variety == EnumCardVariety.HEITAO
                || currectCards[0].cardData.Variety == EnumCardVariety.MEIHUA)
                && (currectCards[1].cardData.Variety == EnumCardVariety.HEITAO
                || currectCards[1].cardData.Variety == EnumCardVariety.MEIHUA))
            {
                retValue = true;
            }
        }
        return retValue;
    }
    public static int ComparePoint(List<TelnenexCardVO> currectCards, List<TelnenexCardVO> lastCards)
    {
        // Compares only the first card of each play through TelnenexCardVO.CompareTo, so the
        // ordering that type defines, not Point alone, decides the result.
        int retValue = currectCards[0].CompareTo(lastCards[0]);
        return retValue;        
    }

    /// <summary>
    /// 1 means the category is listed as able to beat this one; there is no 0 branch here.
    /// </summary>
    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;
        foreach (int i in HostileCardTypes)
        {
            if (currectCardType == i)
            {
                retval = 1;                
            }
        }        
        return retval;
    }

    /// <summary>
    /// Scans HostileCardTypes in array order and returns the first entry greater than value, or -1
    /// when none is; a value below every entry gives the first entry.
    /// </summary>
    public static int GetNextHostileCardType(int value)
    {
        int retval = -1;        
        foreach (int i in HostileCardTypes)
        {
            if (i > value)
            {
                retval = i;
                break;
            }           
        }
        return retval;
    }

    /// <summary>
    /// 能压对黑的牌型
    /// </summary>
    public static int[] HostileCardTypes =
    {
        (int)EnumTelnenexCardCategory.Dui_Zi,
        (int)EnumTelnenexCardCategory.WuTong,
        (int)EnumTelnenexCardCategory.NiuZai,
        (int)EnumTelnenexCardCategory.Zha_Dan,
        (int)EnumTelnenexCardCategory.Tian_Ba
    };
}


/// <summary>
/// 双龙
/// </summary>
public class TelnenexDoubleDragon
{
    /// <summary>
    /// Category value this class treats as its own in CompareCardType.
    /// </summary>
    public static int CardType = (int)EnumTelnenexCardCategory.Shuang_Long;
    /// <summary>
    /// Needs six or more cards in an even count, laid out as pairs whose points rise by exactly one
    /// from pair to pair, with no Two anywhere; e.g. 3,3,4,4,5,5 passes, while 3,3,5,5,6,6 fails at
    /// the first pair because 5 minus 3 is 2.
    /// </summary>
    public static bool IsEffectiveCardType(IReadOnlyList<ITelnenexCard> currectCards)
    {
        bool retValue = false;
        int offset;
        if (currectCards.Count < 6 || currectCards.Count % 2 != 0)
        {
            return false;
        }
        // Steps a pair at a time; each pass looks at cards i and i+1 and, except on the last pair,
        // at i+2 as the start of the next pair.
        for (int i = 0; i < currectCards.Count - 1; i += 2)
        {
            // offset is how many cards remain from i, so 2 marks the final pair, which has no next
            // pair to compare against.
            offset = currectCards.Count - i;
            if (currectCards[i].CardData.Point == EnumTelnenexCardPoint.Two
            || currectCards[i + 1].CardData.Point == EnumTelnenexCardPoint.Two)
            {
                return false;
            }
            if (offset == 2)
            {
                retValue = currectCards[i].CardData.Point == currectCards[i + 1].CardData.Point;
            }
            else
            {
                if (currectCards[i].CardData.Point == currectCards[i + 1].CardData.Point
                && (int)(currectCards[i + 2].CardData.Point - currectCards[i].CardData.Point) == 1)
                {
                    retValue = true;
                }
                else
                {
                    return false;
                }
            }
        }
        // Reached only after the final pair, so the value carries that pair's equality test.
        return retValue;
    }

    public static int ComparePoint(IReadOnlyList<ITelnenexCard> currectCards, IReadOnlyList<ITelnenexCard> lastCards)
    {        
        // Compares only the last card of each play, the highest when the cards are ascending; the
        // two play lengths are not compared here.
        int retValue = currectCards[currectCards.Count - 1].CardData.Point.CompareTo(lastCards[lastCards.Count - 1].CardData.Point);
        return retValue;
                
    }

    /// <summary>
    /// 0 for another double dragon, 1 for a category in HostileCardTypes, -1 for anything else.
    /// </summary>
    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;

        if (currectCardType == CardType)
        {
            retval = 0;
            return retval;
        }
        foreach (int i in HostileCardTypes)
        {
            if (currectCardType == i)
            {
                retval = 1;
            }
        }
        return retval;
    }

    /// <summary>
    /// Same scan as the other classes: first HostileCardTypes entry greater than value, else -1.
    /// </summary>
    public static int GetNextHostileCardType(int value)
    {
        int retval = -1;        
        foreach (int i in HostileCardTypes)
        {
            if (i > value)
            {
                retval = i;
                break;
            }           
        }
        return retval;
    }


    /// <summary>
    /// Only Zha_Dan and Tian_Ba are listed as beating a double dragon.
    /// </summary>
    public static int[] HostileCardTypes =
    {
        (int)EnumTelnenexCardCategory.Zha_Dan,
        (int)EnumTelnenexCardCategory.Tian_Ba        
    };

}


/// <summary>
/// 双红十
/// </summary>
public class TelnenexDoubleRedTen
{
    /// <summary>
    /// Two tens whose suits are each FANGKUAI or HONGTAO, the mirror of the double black ten check.
    /// </summary>
    public static bool IsEffectiveCardType(IReadOnlyList<ITelnenexCard> currectCards)
    {
        bool retValue = false;
        if (currectCards.Count != 2)
        {
            return false;
        }
        if (currectCards[0].CardData.Point == EnumTelnenexCardPoint.Ten
            && currectCards[1].CardData.Point == EnumTelnenexCardPoint.Ten)
        {
            if ((currectCards[0].CardData.Variety == EnumCardVariety.FANGKUAI
                || currectCards[0].CardData.Variety == EnumCardVariety.HONGTAO)
                && (currectCards[1].CardData.Variety == EnumCardVariety.FANGKUAI
                || currectCards[1].CardData.Variety == EnumCardVariety.HONGTAO))
            {
                retValue = true;
            }
        }
        return retValue;
    }

    /// <summary>
    /// Always -1, so two double red tens are never ranked by point.
    /// </summary>
    public static int ComparePoint(IReadOnlyList<ITelnenexCard> currectCards, IReadOnlyList<ITelnenexCard> lastCards)
    {
        int retValue = -1;
        return retValue;
    }

    /// <summary>
    /// Only ShiZi, the single entry in HostileCardTypes, yields 1; every other value yields -1.
    /// </summary>
    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;
        foreach (int i in HostileCardTypes)
        {
            if (currectCardType == i)
            {
                retval = 1;                
            }
        }        
        return retval;
    }

    public static int GetNextHostileCardType(int value)
    {
        int retval = -1;        
        foreach (int i in HostileCardTypes)
        {
            if (i > value)
            {
                retval = i;
                break;
            }           
        }
        return retval;
    }

    /// <summary>
    /// 能压双红十的牌型
    /// </summary>
    public static int[] HostileCardTypes =
    {
        (int)EnumTelnenexCardCategory.ShiZi
    };
}


/// <summary>
/// 单龙
/// </summary>
public class TelnenexDragon
{
    /// <summary>
    /// Category value matched for the 0 result in CompareCardType.
    /// </summary>
    public static int CardType = (int)EnumTelnenexCardCategory.Dan_Long;
    /// <summary>
    /// Three or more cards, each exactly one point above the one before, so the caller must pass
    /// them ascending; e.g. 5,6,7 passes and 5,6,8 stops at index 2 since 8 minus 6 is 2.
    /// </summary>
    public static bool IsEffectiveCardType(IReadOnlyList<ITelnenexCard> currectCards)
    {
        bool retValue = false;
        if (currectCards.Count < 3)
        {
            return false;
        }
        // Starting at 1 lets each pass compare a card with its predecessor; the Two test therefore
        // covers indexes 1 onward.
        for (int i = 1; i < currectCards.Count; i++)
        {
            if (currectCards[i].CardData.Point == EnumTelnenexCardPoint.Two)
            {
                return false;
            }
            retValue = (int)(currectCards[i].CardData.Point
                - currectCards[i - 1].CardData.Point) == 1;
            // The first gap ends the scan, so retValue is true at the end only if every step was
            // exactly one.
            if (!retValue)
            {
                return retValue;
            }
        }        
        return retValue;
    }

    public static int ComparePoint(IReadOnlyList<ITelnenexCard> currectCards, IReadOnlyList<ITelnenexCard> lastCards)
    {
        // Ranks two straights by their last card, the top one for ascending input.
        int retValue = currectCards[currectCards.Count - 1].CardData.Point.CompareTo(lastCards[lastCards.Count - 1].CardData.Point);
        return retValue;
    }

    /// <summary>
    /// 0 for another single dragon, 1 for WuTong, NiuZai, Zha_Dan or Tian_Ba, -1 otherwise.
    /// </summary>
    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;        
        if (currectCardType == CardType)
        {
            retval = 0;
            return retval;
        }
        foreach (int i in HostileCardTypes)
        {
            if (currectCardType == i)
            {
                retval = 1;
            }
        }
        return retval;
    }

    public static int GetNextHostileCardType(int value)
    {
        int retval = -1;        
        foreach (int i in HostileCardTypes)
        {
            if (i > value)
            {
                retval = i;
                break;
            }           
        }
        return retval;
    }

    /// <summary>
    /// Same beating list as TelnenexPair's.
    /// </summary>
    public static int[] HostileCardTypes =
    {
        (int)EnumTelnenexCardCategory.WuTong,
        (int)EnumTelnenexCardCategory.NiuZai,
        (int)EnumTelnenexCardCategory.Zha_Dan,
        (int)EnumTelnenexCardCategory.Tian_Ba
    };

}


/// <summary>
/// 勾牌
/// </summary>
public class TelnenexGouCard
{
    /// <summary>
    /// A gou play is valid when lastCards is non-empty and the first card of each list has the same
    /// point.
    /// </summary>
    public static bool IsEffectiveCardType(List<TelnenexCardVO> currectCard, List<TelnenexCardVO> lastCards)
    {
        bool retValue = false;
        if (lastCards.Count < 1)
        {
            return retValue;
        }
        if (currectCard[0].cardData.Point == lastCards[0].cardData.Point)
        {
            retValue = true;                
        }

        return retValue;
    }

    public static int ComparePoint(List<TelnenexCardVO> currectCards, List<TelnenexCardVO> lastCards)
    {
        // Always -1.
        return -1;
    }

    /// <summary>
    /// Returns -1 for every value, so no category is reported as beating a gou play.
    /// </summary>
    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;
        return retval;
    }
}


/// <summary>
/// 对子
/// </summary>
public class TelnenexPair
{
    public static int CardType = (int)EnumTelnenexCardCategory.Dui_Zi;
    /// <summary>
    /// Two cards of the same point, except that the cards with Ids 110 and 310, in either order,
    /// never form a pair even when their points match.
    /// </summary>
    public static bool IsEffectiveCardType(IReadOnlyList<ITelnenexCard> currectCards)
    {
        bool retValue = false;
        if (currectCards.Count == 2)
        {
            if ((currectCards[0].CardData.Id == 110 && currectCards[1].CardData.Id == 310)
                || (currectCards[0].CardData.Id == 310 && currectCards[1].CardData.Id == 110))
            {
                return retValue; ;
            }
            if (currectCards[0].CardData.Point == currectCards[1].CardData.Point) 
            {
                retValue = true;
            }
           
        }
        return retValue;
    }
    public static int ComparePoint(IReadOnlyList<ITelnenexCard> currectCards, IReadOnlyList<ITelnenexCard> lastCards)
    {
        // Ranks pairs by the first card's point, which equals the second's for a valid pair.
        int retValue = currectCards[0].CardData.Point.CompareTo(lastCards[0].CardData.Point);
        return retValue;        
    }

    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;

        // ShiZi is handled as the same category as a pair; the CardType test holds only while that
        // public static field keeps its Dui_Zi value.
        if (currectCardType == (int)EnumTelnenexCardCategory.ShiZi && CardType == (int)EnumTelnenexCardCategory.Dui_Zi)
        {
            retval = 0;
            return retval;
        }
        if (currectCardType == CardType)
        {
            retval = 0;
            return retval;
        }
        foreach (int i in HostileCardTypes)
        {
            if (currectCardType == i)
            {
                retval = 1;
            }
        }

        return retval;
    }

    public static int GetNextHostileCardType(int value)
    {
        int retval = -1;        
        foreach (int i in HostileCardTypes)
        {
            if (i > value)
            {
                retval = i;
                break;
            }           
        }
        return retval;
    }


    /// <summary>
    /// Pairs and single cards share WuTong, NiuZai, Zha_Dan and Tian_Ba as beaters; single cards
    /// also list DouDiZhu_WangZha.
    /// </summary>
    public static int[] HostileCardTypes =
    {
        (int)EnumTelnenexCardCategory.WuTong,
        (int)EnumTelnenexCardCategory.NiuZai,
        (int)EnumTelnenexCardCategory.Zha_Dan,
        (int)EnumTelnenexCardCategory.Tian_Ba
    };
}


/// <summary>
/// 单牌
/// </summary>
public class TelnenexSingleCard
{
    public static int CardType = (int)EnumTelnenexCardCategory.Single;
    /// <summary>
    /// Any one card is a single; no point or suit is checked.
    /// </summary>
    public static bool IsEffectiveCardType(IReadOnlyList<ITelnenexCard> currectCards)
    {
        bool retValue = false;
        if (currectCards.Count == 1)
        {
            retValue = true;
        }
        return retValue;
    }

    public static int ComparePoint(IReadOnlyList<ITelnenexCard> currectCards, IReadOnlyList<ITelnenexCard> lastCards)
    {
        // An empty last play gives 1 before lastCards[0] would be indexed, so a single always wins
        // against nothing.
        if (lastCards.Count == 0)
        {
            return 1;
        }
        int retValue = currectCards[0].CardData.Point.CompareTo(lastCards[0].CardData.Point);
        return retValue;
    }

    /// <summary>
    /// 0 for another single, 1 for a listed beating category, -1 otherwise.
    /// </summary>
    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;

        if (currectCardType == CardType)
        {
            retval = 0;
            return retval;
        }

        foreach (int i in HostileCardTypes)
        {
            if (currectCardType == i)
            {
                retval = 1;                
            }
        }
        return retval;
    }

    public static int GetNextHostileCardType(int value)
    {
        int retval = -1;
        
        foreach (int i in HostileCardTypes)
        {
            if (i > value)
            {
                retval = i;
                break;
            }           
        }
        return retval;
    }

    public static int[] HostileCardTypes =
    {
        (int)EnumTelnenexCardCategory.WuTong,
        (int)EnumTelnenexCardCategory.NiuZai,
        (int)EnumTelnenexCardCategory.Zha_Dan,
        (int)EnumTelnenexCardCategory.Tian_Ba,
        (int)EnumTelnenexCardCategory.DouDiZhu_WangZha
    };

}


/// <summary>
/// 四喜比
/// </summary>
public class TelnenexSisibi
{
    /// <summary>
    /// Requires exactly three cards reading Four, Four, A after sorting, so it depends on
    /// TelnenexCardVO's ordering placing both Fours before the A.
    /// </summary>
    public static bool IsEffectiveCardType(List<TelnenexCardVO> currectCards)
    {
        // Sorting changes the caller's list in place and runs before the count test, so even a
        // rejected list comes back reordered.
        currectCards.Sort();
        bool retValue = false;
        if (currectCards.Count != 3)
        {
            return false;
        }
        if (currectCards[0].cardData.Point == EnumTelnenexCardPoint.Four
            && currectCards[1].cardData.Point == EnumTelnenexCardPoint.Four
            && currectCards[2].cardData.Point == EnumTelnenexCardPoint.A)
        {
            retValue = true;
        }        
        return retValue;
    }
    public static int ComparePoint(List<TelnenexCardVO> currectCards, List<TelnenexCardVO> lastCards)
    {
        // Always -1, so point never ranks one sisibi over another.
        int retValue = -1;
        return retValue;
    }

    /// <summary>
    /// 1 only for Zha_Dan or Tian_Ba, -1 for everything else.
    /// </summary>
    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;

        foreach (int i in HostileCardTypes)
        {
            if (currectCardType == i)
            {
                retval = 1;                
            }
        }        
        return retval;
    }

    public static int GetNextHostileCardType(int value)
    {
        int retval = -1;        
        foreach (int i in HostileCardTypes)
        {
            if (i > value)
            {
                retval = i;
                break;
            }           
        }
        return retval;
    }

    /// <summary>
    /// 可以压四喜比得类型
    /// </summary>
    public static int[] HostileCardTypes =
    {        
        (int)EnumTelnenexCardCategory.Zha_Dan,
        (int)EnumTelnenexCardCategory.Tian_Ba
    };
}


/// <summary>
/// 公告数据类
/// </summary>
public class TelnenexCheckOutData : IDisposable
{    
    private int seatIndex;     //该玩家逻辑桌位号
    private int seatDirection;  //该玩家在我面前的方位
    private int exp;            //该场游戏后该玩家的经验
    private int level;          //该场游戏后该玩家的等级
    private bool sex;            //该玩家的性别
    private int money;          //该场游戏结束后该玩家的金币
    private string playerName;  //该场游戏玩家昵称
    private int currectExp;     //该玩家当前等级加成后的经验    
    private string gameResult;  //该玩家本局游戏输赢得金币数
    /// <summary>
    /// 玩家剩余的牌数据
    /// </summary>
    private string remainCardData;
    /// <summary>
    /// Copied from the matched user's IsVIP, not from the settlement string.
    /// </summary>
    private int vip;

    private bool isDisposed; //是否已经释放

    /// <summary>
    /// 构造器
    /// </summary>
    /// <param name="checkOurData"></param>
    /// <param name="GameConfigData"></param>
    public TelnenexCheckOutData(string checkOurData, TelnenexGameConfigData GameConfigData)
    {        
        // Fields are separated by '|': array[0] is the seat index and array[1] a comma list of
        // exp, money, game result and an optional leftover-card field; e.g. "2|150,3000,-200"
        // gives seat 2, exp 150, money 3000, gameResult "-200" and an empty remainCardData.
        isDisposed = false;
        string[] array = checkOurData.Trim().Split(new char[]{'|'});
        // int.Parse throws FormatException if the trimmed seat field is not an integer.
        seatIndex = int.Parse(array[0].Trim());
        //根据该玩家的桌位以及自己的桌位可以算出 该玩家的方位
        seatDirection = (int)TelnenexGameConfigData.GetPlayerDirection(seatIndex);
        //获得玩家昵称
        UserInfo userInfo = null;
        // Null slots in the desk's user list are skipped; the first user whose DeskIndex equals
        // the seat is taken.
        foreach (UserInfo item in GlobalClass.CurrenDeskInfo.UserList)
        {
            if (item == null)
            {                 
                continue;        
            }
            if ((int)item.DeskIndex == this.seatIndex)
            {
                userInfo = item;
                break;
            }
        }
        // When no desk entry matches, the current player is used if its DeskDirection equals the
        // direction just computed for this seat.
        if (userInfo == null)
        {
            if ((int)GlobalClass.CurrentPlayer.DeskDirection == this.seatDirection)
            {
                userInfo = GlobalClass.CurrentPlayer;
            }           
        }
        // userInfo is still null if both lookups fail, and reading NickName then throws
        // NullReferenceException.
        playerName = userInfo.NickName;
        sex = userInfo.Sex;
        vip = userInfo.IsVIP;
        string[] sub = array[1].Split(new char[] { ',' });
        //经验
        exp = int.Parse(sub[0]);
        // Level and currectExp come from the user's stored Experience, not from the exp just
        // parsed from the string.
        GameConfigData.GetLevelAndExp(userInfo.Experience, ref level, ref currectExp);
        //金币
        money = int.Parse(sub[1]);
        //玩家本局输赢得金币       
        gameResult = sub[2];
        // Without a fourth comma field, remainCardData is empty rather than null.
        if (sub.Length > 3)
        {
            remainCardData = sub[3];
        }
        else
        {
            remainCardData = string.Empty;
        }        
    }

    #region 公告数据-获得和设置属性值
    /// <summary>
    /// 该玩家的经验
    /// </summary>
    public int Exp
    {
        get { return exp; }       
        set { exp = value; }
    }
    /// <summary>
    /// 该玩家的等级
    /// </summary>
    public int Level
    {
        get { return level; }
        set { level = value; }
    }
    /// <summary>
    /// 玩家的金币
    /// </summary>
    public int Money
    {
        get { return money; }
        set { money = value; }
    }
    /// <summary>
    /// 玩家的昵称
    /// </summary>
    public string PlayerName
    {
        get { return playerName; }
        set { playerName = value; }
    }
    /// <summary>
    /// 性别
    /// </summary>
    public bool Sex
    {
        get { return sex; }
        set { sex = value; }
    }

    /// <summary>
    /// vip
    /// </summary>
    public int Vip
    {
        get { return vip; }
        set { vip = value; }
    }
    /// <summary>
    /// 该玩家的逻辑桌位号
    /// </summary>
    public int SeatIndex
    {
        get { return seatIndex; }
        set { seatIndex = value; }
    }
    /// <summary>
    /// 当前积累的经验
    /// </summary>
    public int CurrectExp
    {
        get { return currectExp; }
        set { currectExp = value; }
    }
    /// <summary>
    /// 该玩家的方位
    /// </summary>
    public int SeatDirection
    {
        get { return seatDirection; }
        set { seatDirection = value; }
    }
    /// <summary>
    /// 玩家本局输赢的金币
    /// </summary>
    public string GameResult
    {
        get { return gameResult; }
        set { gameResult = value; }
    }
    /// <summary>
    /// 玩家本局剩余的牌数据
    /// </summary>
    public string RemainCardData
    {
        get { return remainCardData; }
        set { remainCardData = value; }
    }
    #endregion

    public bool IsDisposed
    {
        get { return isDisposed; }
    }
    /// <summary>
    /// 释放内存
    /// </summary>
    public void Dispose()
    {        
        // After Dispose(true), the finalizer is suppressed, so the Dispose(false) path in
        // ~TelnenexCheckOutData does not run.
        Dispose(true);
        GC.SuppressFinalize(this);        
    }

    /// <summary>
    /// No resources are released on either path; the only effect is setting isDisposed, which
    /// happens even when it was already true.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if(!isDisposed)
        {
            if(Diposing)
            {
                //释放托管资源
                
            }
        }
        isDisposed = true;
    }

    ~TelnenexCheckOutData()
    {
        // Finalizer path, reached only if Dispose was never called.
        Dispose(false);
    }
}
