/*
 * Builds the seat-to-role view table once from the game model's role data, and disposes every role
 * view along with itself.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds one TelnenexRoleVO per occupied seat, keyed by seat direction.
/// </summary>
public class TelnenexRoleListVO : IDisposable
{
    //角色的视图层数据集合(Key 表示对应地座椅号)
    private Dictionary<int, TelnenexRoleVO> rolesVO;

    private TelnenexGameModel GameModel;

    private TelnenexResource GameResource;

    private bool isDisposed;
    /// <summary>
    /// 构造函数
    /// </summary>
    public TelnenexRoleListVO(TelnenexGameModel GameModel, TelnenexResource GameResource)
    {
        this.GameModel = GameModel;
        this.GameResource = GameResource;
        rolesVO = new Dictionary<int, TelnenexRoleVO>();
        InitRolesVO();
    }

    private void InitRolesVO()
    {
        TelnenexRoleVO tempTelnenexRoleVO = null;
        // Takes a snapshot of the seats at construction; seats added to RolesDataInScenes later
        // get no view unless RolesVO is replaced.
        foreach (int SeatDirection in GameModel.RoleInfo.RolesDataInScenes.Keys)
        {
            tempTelnenexRoleVO = new TelnenexRoleVO(GameModel.RoleInfo.RolesDataInScenes[SeatDirection], GameResource, GameModel.GaneCinfigData);
            rolesVO.Add(SeatDirection, tempTelnenexRoleVO);
        }

        tempTelnenexRoleVO = null;
    }

    /// <summary>
    /// The setter swaps the whole table, and Dispose then disposes whatever table is held at that
    /// time.
    /// </summary>
    public Dictionary<int, TelnenexRoleVO> RolesVO
    {
        get { return rolesVO; }
        set { rolesVO = value; }
    }

    public bool IsDisposed
    {
        get { return isDisposed; }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
                
            }

            if (rolesVO.Count > 0)
            {
                TelnenexRoleVO tempYroleVO = null;
                // Iterates over a copy of the keys because removing from a Dictionary while
                // enumerating it throws. Each view is removed before its own Dispose runs.
                foreach (int seatDirection in new List<int>(rolesVO.Keys))
                {
                    tempYroleVO = rolesVO[seatDirection];
                    rolesVO.Remove(seatDirection);
                    tempYroleVO.Dispose();
                }
              
              
                tempYroleVO = null;
            }
            // After this, RolesVO returns null.
            rolesVO = null;
            GameModel = null;
        }
        isDisposed = true;
    }


    ~TelnenexRoleListVO()
    {
        Dispose(false);
    }
}
