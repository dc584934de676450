/*
 * Parses a played-cards message into a seat direction and a card list, then counts the red tens in
 * it. InitChuPaiDataList clears the list each call, so it holds only the latest play.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 游戏出牌数据
/// </summary>
public class TelnenexChuPaiData
{
    public int SeatDirection;
    //"id,id"，没有结尾的逗号
    public string OutCardData;
    public List<TelnenexCardData> OutCardDataList = new List<TelnenexCardData>();

    /// <summary>
    /// 出牌数据的格式为：12|132,67,120,  后面可能跟着 '\0'
    /// </summary>
    public void InitChuPaiDataList(string chuPaiData)
    {
        OutCardDataList.Clear();
        // Stripping '\0' and spaces, then the trailing comma, keeps Split from giving an empty
        // last id that int.Parse would reject; e.g. "12|132,67,120," gives ids 132, 67 and 120.
        string[] pdata = chuPaiData.Trim('\0', ' ').TrimEnd(',').Split(new Char[] { '|' });
        SeatDirection = (int)TelnenexGameConfigData.GetPlayerDirection(int.Parse(pdata[0].Trim()));
        OutCardData = pdata[1].Trim();
        foreach (string i in OutCardData.Split(new Char[] { ',' }))
        {
            OutCardDataList.Add(new TelnenexCardData(int.Parse(i)));
        }
    }

    /// <summary>
    /// 红十(110, 310)的张数，并把它们的 id 以 "id," 追加到 cardId
    /// </summary>
    public int GetCountRenTen(ref string cardId)
    {
        // cardId is appended to, not reset, so ids from earlier calls stay in front.
        int num = 0;
        foreach (TelnenexCardData item in OutCardDataList)
        {
            if (item.Id == 310 || item.Id == 110)
            {
                cardId += item.Id + ",";
                num++;
            }
        }
        return num;
    }
}
