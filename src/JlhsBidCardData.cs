/*
 * Parses one player's pile string, "seat|id,id,...,", into a mapped seat direction, the raw card
 * text and the number of cards. The Dispose members only track a flag.
 */
using UnityEngine;
using System;

/// <summary>
/// 游戏牌堆数据
/// </summary>
public class JlhsBidCardData : System.IDisposable
{
    #region 游戏牌堆数据属性
    /// <summary>
    /// 座位方向
    /// </summary>
    private int seatDirection;
    /// <summary>
    /// 游戏牌堆数据
    /// </summary>
    private string cards;//12|132,67,68,398,
                       //13|37,55,56,356,
                       //13|363,56,57,355,

    /// <summary>
    /// 游戏牌堆数据数量
    /// </summary>
    private int cardCount;

    private bool isDisposed;
    #endregion

    #region 游戏牌堆数据方法
    /// <summary>
    /// 游戏牌堆数据构造函数
    /// </summary>
    public JlhsBidCardData(string data)
    {
        isDisposed = false;

        //游戏牌堆数据传进来的总体格式为：
        //seatDirection + "|" + 牌ID,牌ID,牌ID,牌ID,
        string[] pdata = data.Trim().Split(new Char[] { '|' });

        // The seat number is mapped through GetPlayerDirection. A non-numeric seat makes int.Parse
        // throw, and text without '|' has no pdata[1].
        seatDirection = (int)JlhsGameConfigData.GetPlayerDirection(int.Parse(pdata[0].Trim()));

        // The raw text is kept untrimmed, trailing comma included.
        cards = pdata[1];

        // RemoveEmptyEntries drops the empty item after the trailing comma: "12|132,67,68,398,"
        // gives a count of 4.
        string[] t = pdata[1].Trim().Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        cardCount = t.Length;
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
    /// 当前玩家牌堆数据
    /// </summary>
    public string Cards
    {
        get
        {
            return cards;
        }
        set
        {
            cards = value;
        }
    }

    /// <summary>
    /// 当前玩家牌堆数据数量
    /// </summary>
    public int CardCount
    {
        get
        {
            return cardCount;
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
        }
        // Set in every case, so later calls do nothing further.
        isDisposed = true;
    }

    /// <summary>
    /// Only runs if Dispose() was never called, since Dispose() suppresses finalization.
    /// </summary>
    ~JlhsBidCardData()
    {
        Dispose(false);
    }
    #endregion

}
