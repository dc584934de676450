/*
 * Static state shared by the hand's cards during mouse selection: whether the button is held, the
 * chosen card names, the next behavior and direction.
 */
using System.Collections.Generic;

/// <summary>
/// 手牌鼠标选牌的全局状态
/// </summary>
public static class TelnenexCardConstant
{
    public static bool IsMouseDown;

    //被选中的牌的名字 "MyCard_<index>"
    public static List<string> CardListBySelected = new List<string>();

    public static EnumTelnenexCardBehavior NextBehavior;

    public static HsCardMouseDirectionEnum CardDirection;
}
