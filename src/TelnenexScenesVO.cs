/*
 * Groups the scene's timer, results frame, tip overlays, role-select frame, background and sound
 * object under one owner. InitScenesVO creates the timer and runs its InitTimer, creates the
 * results frame and tips, and finds the background and sound objects. The results frame and tips
 * still need their own Init methods. The role-select frame is never created here and must be set
 * through its property.
 */
using System;
using UnityEngine;

public class TelnenexScenesVO : IDisposable
{
    #region 字段信息

    private TelnenexResource GameResource;

    private TelnenexRolesSelectFrame scenesRolesSelectFrame;                                 //游戏人物选择界面
    private TelnenexTimerVO scenesTimer;                                              //游戏时间
    private TelnenexCheckOutFrame checkOutFrame;                                      //结算界面
    private TelnenexScenesTipVO scenesTips;                                           //提示信息界面
    private GameObject backGround;                                                //游戏背景界面

    private GameObject otherSound;
    private bool isDisposed;

    #endregion

    #region 构造函数

    public TelnenexScenesVO(TelnenexResource GameResource)
    {
        isDisposed = false;
        this.GameResource = GameResource;
    }

    #endregion

    #region 场景管理函数
    /// <summary>
    /// 默认加载的场景
    /// </summary>
    public void InitScenesVO()
    {
        //场景时间的默认加载
        scenesTimer = new TelnenexTimerVO(GameResource);
        scenesTimer.InitTimer();

        checkOutFrame = new TelnenexCheckOutFrame(GameResource);

        scenesTips = new TelnenexScenesTipVO(GameResource);
        // Throws a NullReferenceException if no active object matches BGPanel/Texture, since
        // GameObject.Find then returns null.
        backGround = GameObject.Find("BGPanel/Texture").gameObject;

        otherSound = GameResource.ResourceInScenes.resSounds["OtherSound"];
    }

    public TelnenexTimerVO ScenesTimer
    {
        get { return scenesTimer; }
        set { scenesTimer = value; }
    }

    public TelnenexCheckOutFrame CheckOutFrame
    {
        get { return checkOutFrame; }
        set { checkOutFrame = value; }
    }

    public TelnenexRolesSelectFrame ScenesRolesSelectFrame
    {
        get { return scenesRolesSelectFrame; }
        set { scenesRolesSelectFrame = value; }
    }

    public TelnenexScenesTipVO ScenesTips
    {
        get { return scenesTips; }
        set { scenesTips = value; }
    }

    public GameObject BackGround
    {
        get { return backGround; }
    }

    public GameObject OtherSound
    {
        get { return otherSound; }
    }
    #endregion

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
        // All four children are disposed without null checks, on both the dispose and finalizer
        // paths, so each must have been assigned before this runs, including the role-select frame
        // set from outside.
        if (!isDisposed)
        {
            if (Diposing)
            {
                #region 清理托管资源

                #endregion
            }
            #region 清理非托管资源
            //人物选择界面
            scenesRolesSelectFrame.Dispose();
            //判断场景界面
            scenesTimer.Dispose();
            //结算界面           
            checkOutFrame.Dispose();
            //提示信息界面
            scenesTips.Dispose();
            GameResource = null;
            #endregion
        }
        isDisposed = true;
    }

    ~TelnenexScenesVO()
    {
        Dispose(false);
    }
}
