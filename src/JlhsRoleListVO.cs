/*
 * Builds and owns one JlhsRoleVO per entry in GameModel.RoleInfo.RolesDataInScenes, keyed by the
 * same int, at construction time. Dispose removes and disposes each of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JlhsRoleListVO : IDisposable
{
    #region 变量
    private Dictionary<int, JlhsRoleVO> rolesVO;
    private JlhsGameModel GameModel;
    private JlhsResource GameResource;

    //资源释放
    private bool isDisposed;
    #endregion
    #region Constructor
    public JlhsRoleListVO(JlhsGameModel GameModel, JlhsResource GameResource)
    {
        this.GameModel = GameModel;
        this.GameResource = GameResource;

        this.rolesVO = new Dictionary<int, JlhsRoleVO>();

        this.InitRolesVO();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void InitRolesVO()
    {
        JlhsRoleVO roleVO = null;
        // Entries added to RolesDataInScenes after construction get no view, since this loop runs
        // once from the constructor.
        foreach (int roleIndex in this.GameModel.RoleInfo.RolesDataInScenes.Keys)
        {
            roleVO = new JlhsRoleVO(this.GameModel.RoleInfo.RolesDataInScenes[roleIndex], this.GameResource, this.GameModel.GaneCinfigData);
            this.rolesVO.Add(roleIndex, roleVO);
        }
        roleVO = null;
    }
    #endregion
    #region Property methods
    public Dictionary<int, JlhsRoleVO> RolesVO
    {
        get { return rolesVO; }
        set { rolesVO = value; }
    }
    #endregion

    #region 资源释放
    public bool IsDisposed
    {
        get { return this.isDisposed; }
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    protected void Dispose(bool Diposing)
    {
        if (!this.isDisposed)
        {
            if (Diposing)
            {
            }
            if (this.rolesVO.Count > 0)
            {
                JlhsRoleVO roleVO = null;
                // The keys are copied first because removing from a Dictionary while enumerating
                // its Keys throws an InvalidOperationException.
                foreach (int roleIndex in new List<int>(this.rolesVO.Keys))
                {
                    roleVO = this.rolesVO[roleIndex];
                    this.rolesVO.Remove(roleIndex);
                    roleVO.Dispose();
                }
                roleVO = null;
            }
            // After this, RolesVO returns null.
            this.rolesVO = null;
            this.GameModel = null;
        }
        this.isDisposed = true;
    }
    ~JlhsRoleListVO()
    {
        this.Dispose(false);
    }
    #endregion
}
