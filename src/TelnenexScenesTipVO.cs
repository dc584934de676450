/*
 * Shows and hides the surrender and tie overlays, which are panels with an Animator looked up by
 * key in the scene's resTimeCountGroup. InitSurrender and InitTie must run first; until then the
 * play and hide methods return without doing anything, because the panel field is null. Playing
 * makes the panel visible, sets the left and right sprites to zero alpha, then fires the
 * animator's Show trigger. Hiding only sets the panel alpha to zero.
 */
using UnityEngine;
using System;

/// <summary>
/// 认输与和局的提示动画
/// </summary>
public class TelnenexScenesTipVO : IDisposable{

    private TelnenexResource GameResource;

    private GameObject surrender;
    private GameObject surrender_left;
    private GameObject surrender_right;
    private GameObject surrender_light;
    private GameObject surrender_tex;

    private GameObject tie;
    private GameObject tie_left;
    private GameObject tie_right;
    private GameObject tie_light;
    private GameObject tie_tex;

    private bool isDisposed;

    public TelnenexScenesTipVO(TelnenexResource GameResource)
    {
        isDisposed = false;
        this.GameResource = GameResource;
    }

    /// <summary>
    /// 认输画面的加载
    /// </summary>
    public void InitSurrender()
    {
        // This is the same object TelnenexCheckOutFrame uses for its surrender overlay, so alpha
        // set by either class affects both.
        surrender = GameResource.ResourceInScenes.resTimeCountGroup["UI_SurrenderPanel"];
        surrender_left = GameResource.ResourceInScenes.resTimeCountGroup["surrender_left"];
        surrender_right = GameResource.ResourceInScenes.resTimeCountGroup["surrender_right"];
        HideSurrenderPrefabs();
    }

    /// <summary>
    /// 和的画面加载
    /// </summary>
    public void InitTie()
    {
        tie = GameResource.ResourceInScenes.resTimeCountGroup["UI_TiePanel"];
        tie_left = GameResource.ResourceInScenes.resTimeCountGroup["tie_left"];
        tie_right = GameResource.ResourceInScenes.resTimeCountGroup["tie_right"];
        HideTiePrefabs();
    }

    /// <summary>
    /// 认输画面的描绘
    /// </summary>
    public void playSurrenderPrefabs()
    {
        // Only the panel is checked for null; the left and right sprites are assumed to have been
        // found by InitSurrender.
        if (surrender == null)
        {
            return;
        }
        surrender.GetComponent<UIPanel>().alpha = 1F;
        surrender_left.GetComponent<UISprite>().alpha = 0F;
        surrender_right.GetComponent<UISprite>().alpha = 0F;
        Debug.LogError("Play surrender_animation");
        surrender.GetComponent<Animator>().SetTrigger("Show");
    }

    /// <summary>
    /// 隐藏认输动画
    /// </summary>
    public void HideSurrenderPrefabs()
    {
        if (surrender == null)
        {
            return;
        }
        surrender.GetComponent<UIPanel>().alpha = 0F;
    }

    /// <summary>
    /// 和的画面的描绘
    /// </summary>
    public void playTiePrefabs()
    {
        if (tie == null)
        {
            return;
        }
        tie.GetComponent<UIPanel>().alpha = 1F;
        tie_left.GetComponent<UISprite>().alpha = 0F;
        tie_right.GetComponent<UISprite>().alpha = 0F;
        Debug.LogError("Play animation");
        tie.GetComponent<Animator>().SetTrigger("Show");
    }

    /// <summary>
    /// 和的动画的隐藏
    /// </summary>
    public void HideTiePrefabs()
    {
        if (tie == null)
        {
            return;
        }
        tie.GetComponent<UIPanel>().alpha = 0F;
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

    /// <summary>
    /// Only drops references, on both the dispose and finalizer paths. Later play or hide calls
    /// then return early because the panels are null.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
                #region 清理托管资源

                #endregion
            }
            #region 清理非托管资源
            surrender = null;
            surrender_left = null;
            surrender_right = null;
            surrender_light = null;
            surrender_tex = null;
            tie = null;
            tie_left = null;
            tie_right = null;
            tie_light = null;
            tie_tex = null;
            GameResource = null;
            #endregion
        }
        isDisposed = true;
    }

    ~TelnenexScenesTipVO()
    {
        Dispose(false);
    }
}
