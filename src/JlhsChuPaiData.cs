/*
 * Holds the cards one player has played. InitChuPaiDataList parses "seat|id,id,...," into a mapped
 * seat direction, the id text and a new list of JlhsCardData, one per id. GetCountRenTen counts
 * ids 310 and 110. The clearing and disposing methods dispose each card before removing it, and
 * Dispose also drops the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 游戏出牌数据
/// </summary>
public class JlhsChuPaiData : System.IDisposable
{
    #region 游戏出牌数据属性
    /// <summary>
    /// 座位方向
    /// </summary>
    private int seatDirection;
    /// <summary>
    /// 出牌数据
    /// </summary>
    private string outCardData;
    /// <summary>
    /// 出牌数据列表（
    /// </summary>
    private List<JlhsCardData> outCardDataList;

    private bool isDisposed;

    #endregion

    #region 游戏出牌数据方法
    /// <summary>
    /// 游戏牌堆数据构造函数
    /// </summary>
    public JlhsChuPaiData()
    {
        outCardDataList = new List<JlhsCardData>();
    }
    /// <summary>
    /// 初始化出牌数据列表
    /// </summary>
    /// <param name="chuPaiData"></param>
    public void InitChuPaiDataList(string chuPaiData)
    {
        // Clear drops the old entries without disposing them, unlike ClearChuPaiDataList.
        outCardDataList.Clear();

        //出牌数据传进来的总体格式为：12|132,67,120,环幺,
        chuPaiData = chuPaiData.Trim().Remove(chuPaiData.LastIndexOf(','), 1);//先去掉最后一个逗号，以确保分割出来得到的数据没有空项
        string[] pdata = chuPaiData.Trim().Split(new Char[] { '|' });

        seatDirection = (int)JlhsGameConfigData.GetPlayerDirection(int.Parse(pdata[0].Trim()));

        outCardData = pdata[1].Trim();

        string[] t = outCardData.Split(new Char[] { ',' });
        JlhsCardData m = null;
        foreach (string i in t)
        {
            // Each id must be an integer, or int.Parse throws.
            m = new JlhsCardData(int.Parse(i));
            outCardDataList.Add(m);
        }
        m = null;

    }



    /// <summary>
    /// Appends each matching id and a comma to the caller's string and returns how many matched.
    /// For cards 310, 67 and 110 with an empty string, it returns 2 and the string becomes
    /// "310,110,".
    /// </summary>
    public int GetCountRenTen(ref string cardId)
    {
        int num = 0;
        foreach (var item in outCardDataList)
        {
            if (item.Id == 310 || item.Id == 110)
            {
                cardId += item.Id + ",";
                num++;
            }
        }
        return num;
    }






    /// <summary>
    /// 清理玩家出牌数据
    /// </summary>
    public void ClearChuPaiDataList()
    {
        // Always works on the head entry, disposing it before removing it, until the list is
        // empty.
        while (outCardDataList.Count > 0)
        {
            outCardDataList[0].Dispose();
            outCardDataList.Remove(outCardDataList[0]);
        }
    }
    #endregion

    #region 属性访问器
    public int SeatDirection
    {
        get
        {
            return seatDirection;
        }
        set
        {
            seatDirection = value;
        }
    }

    /// <summary>
    /// 当前玩家的出牌数据
    /// </summary>
    public string OutCardData
    {
        get
        {
            return outCardData;
        }
        set
        {
            outCardData = value;
        }
    }

    /// <summary>
    /// 当前玩家的出牌数据列表
    /// </summary>
    public List<JlhsCardData> OutCardDataList
    {
        get
        {
            return outCardDataList;
        }
        set
        {
            outCardDataList = value;
        }
    }

    /// <summary>
    /// 出牌数据数量
    /// </summary>
    public int Count
    {
        get
        {
            return outCardDataList.Count;
        }
    }

    #endregion


    #region 接口IDisposable成员
    /// <summary>
    /// 清理非.NET类库资源。
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// 获取对象是否已释放
    /// </summary>
    public bool IsDisposed
    {
        get
        {
            return isDisposed;
        }
    }

    /// <summary>
    /// 清理非.NET类库资源。
    /// </summary>
    /// <param name="Diposing">True表明用户调用</param>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
                //清理资源
            }
            // Runs from both Dispose() and the finalizer. Afterwards the list is null, so Count
            // and OutCardDataList's users must not be called on a disposed object.
            JlhsCardData _cdata = null;
            while (outCardDataList.Count > 0)
            {
                _cdata = outCardDataList[0];
                _cdata.Dispose();
                outCardDataList.Remove(_cdata);
                outCardDataList.TrimExcess();
                _cdata = null;
            }
            outCardDataList = null;
        }
        isDisposed = true;
    }

    /// <summary>
    /// Only runs if Dispose() was never called.
    /// </summary>
    ~JlhsChuPaiData()
    {
        Dispose(false);
    }
    #endregion
}
