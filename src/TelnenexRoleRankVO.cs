/*
 * Shows or hides one seat's rank sprite. The sprite is looked up in the shared resource table by
 * seat direction and is switched by setting its sprite name and enabled flag.
 */
using System;

using UnityEngine;

public class TelnenexRoleRankVO : IDisposable
{

    private TelnenexResource GameResource;

    private GameObject rankPlane;

    private bool isDisposed;

    public TelnenexRoleRankVO(int seatDirection, TelnenexResource GameResource)
    {
        isDisposed = false;

        this.GameResource = GameResource;

        // The key embeds the raw seat number; for example, seat 1 uses Role_Rank_1.
        rankPlane = GameResource.ResourceInScenes.resRanks[string.Format("Role_Rank_{0}", seatDirection)];
    }

    public void InitRankVO()
    {
        HideRankVO();
    }

    /// <summary>
    /// 清除玩家排名显示面片
    /// </summary>
    public void Clear()
    {
        //2013/01/17 新布局
        rankPlane.GetComponent<UISprite>().enabled = false;
        // After Clear the field is null, so no other method may be called on this instance.
        rankPlane = null;
    }
    
    /// <summary>
    /// 显示玩家排名
    /// </summary>
    /// <param name="rank"></param>
    public void DisplayGameRank(int rank)
    {
        //2013/01/17 新布局
        rankPlane.GetComponent<UISprite>().spriteName = string.Format("mingci_{0}", rank);
        Debug.Log("111名次面片显示！！！");
        // The sprite name is set before the sprite is enabled, so rank 3 appears directly as
        // mingci_3.
        rankPlane.GetComponent<UISprite>().enabled = true;
    }

    /// <summary>
    /// 隐藏玩家排名显示
    /// </summary>
    public void HideRankVO()
    {
        rankPlane.GetComponent<UISprite>().enabled = false;
    }
    
    /// <summary>
    /// 释放接口方法实现
    /// </summary>
    #region IDisposable Members

    public bool IsDisposed
    {
        get
        {
            return isDisposed;
        }
    }
    
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Drops references only; the rank sprite keeps its current visibility.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
            }

            rankPlane = null;

            GameResource = null;
        }

        isDisposed = true;
    }

    #endregion

    ~TelnenexRoleRankVO()
    {
        Dispose(false);
    }
}
