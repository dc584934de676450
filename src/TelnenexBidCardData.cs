/*
 * Parses one shown-card record into a seat direction and a card list, e.g. "2|110,310," gives
 * Cards "110,310" and CardCount 2, since the trailing comma goes first.
 */
using System;

/// <summary>
/// 亮牌/揪牌记录："seat|id,id,"
/// </summary>
public class TelnenexBidCardData
{
    public int SeatDirection;
    //"id,id"，没有结尾的逗号
    public string Cards;
    public int CardCount;

    public TelnenexBidCardData(string data)
    {
        string[] pdata = data.Trim().Split(new Char[] { '|' });
        SeatDirection = (int)TelnenexGameConfigData.GetPlayerDirection(int.Parse(pdata[0].Trim()));
        Cards = pdata[1].Trim().TrimEnd(',');
        CardCount = Cards.Split(new Char[] { ',' }).Length;
    }
}
