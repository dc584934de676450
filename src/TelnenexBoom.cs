/*
 * Rules for the bomb, four cards of one point: recognizing a play, comparing two bombs, and
 * ranking other card types against it through HostileCardTypes. CompareCardType returns 0 for the
 * bomb type itself, 1 for a type listed in HostileCardTypes and -1 for every other type.
 * GetNextHostileCardType returns the first listed type whose number exceeds the given value, or -1
 * when none does.
 */
using System.Collections.Generic;


/// <summary>
/// 炸弹（四张同点）
/// </summary>
public class TelnenexBoom
{
    public static int CardType = (int)EnumTelnenexCardCategory.Zha_Dan;

    public static bool IsEffectiveCardType(IReadOnlyList<ITelnenexCard> currectCards)
    {
        if (currectCards.Count != 4)
        {
            return false;
        }
        foreach (ITelnenexCard item in currectCards)
        {
            if (item.CardData.Point != currectCards[0].CardData.Point)
            {
                return false;
            }
        }
        return true;
    }

    public static int ComparePoint(IReadOnlyList<ITelnenexCard> currectCards, IReadOnlyList<ITelnenexCard> lastCards)
    {
        // Every card of a valid bomb shares one point, so the first card stands for the whole
        // play; both lists must be non-empty.
        return currectCards[0].CardData.Point.CompareTo(lastCards[0].CardData.Point);
    }

    public static int CompareCardType(int currectCardType)
    {
        int retval = -1;
        if (currectCardType == CardType)
        {
            return 0;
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
        // The array is scanned in its written order and stops at the first match.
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
        (int)EnumTelnenexCardCategory.Tian_Ba
    };
}
