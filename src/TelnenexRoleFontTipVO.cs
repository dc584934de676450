/*
 * Fetches the text tips for one seat from resFontAnimations and shows or hides each one by setting
 * its widget alpha to 1 or 0, without disabling components. Five tips are looked up by fixed keys;
 * only the pass tip depends on the seat, and it is the one read as a UISprite rather than a
 * UITexture. The constructor hides all six through InitFontTip. Clear and Dispose both drop the
 * tip references.
 */
using System;

using UnityEngine;

/// <summary>
/// TelnenexRoleFontTipVO 字体提示聚合类
/// </summary>
public class TelnenexRoleFontTipVO : IDisposable
{
    #region 变量定义
    /// <summary>
    /// 座位 TelnenexResource
    /// </summary>
    private TelnenexResource GameResource = null;

    /// <summary>
    /// 托管字体提示 tipshosting
    /// </summary>
    private GameObject tipshosting = null;

    /// <summary>
    /// 无效牌型字体提示 tipsIllegalCardRule
    /// </summary>
    private GameObject tipsIllegalCardRule = null;

    /// <summary>
    /// 没牌能要啦字体提示 tipsNoCardBig
    /// </summary>
    private GameObject tipsNoCardBig = null;

    /// <summary>
    /// 没压到字体提示 tipsPass
    /// </summary>
    private GameObject tipsPass = null;

    /// <summary>
    /// 等待定牌字体提示 tipsWaitForDingCard
    /// </summary>
    private GameObject tipsWaitForDingCard = null;

    /// <summary>
    /// 等待亮牌求牌字体提示 tipsWaitForLiangCardOrQiuCard
    /// </summary>
    private GameObject tipsWaitForLiangCardOrQiuCard = null;

    /// <summary>
    /// 声明联接是否释放到标志位
    /// </summary>
    private bool isDisposed = false;
    #endregion

    #region 初始化
    /// <summary>
    /// TelnenexRoleFontTipVO 的默认构造函数
    /// </summary>
    /// <param name="seatDirection">座位方向</param>
    /// <param name="GameResource">TelnenexResource</param>
    public TelnenexRoleFontTipVO(int seatDirection, TelnenexResource GameResource)
    {
        // Kept only so Dispose can clear it; the lookups below go through the parameter.
        this.GameResource = GameResource;
        this.tipshosting =
           GameResource.ResourceInScenes.resFontAnimations["Tips_Hosting"];
        this.tipsIllegalCardRule =
           GameResource.ResourceInScenes.resFontAnimations["Tips_Illegal_Card_Rule"];
        this.tipsNoCardBig =
           GameResource.ResourceInScenes.resFontAnimations["Tips_No_Card_Big"];
        // seatDirection is used only here, formatted into the key: a seat of 2 reads
        // "Tips_Pass_2". The other five keys are the same for every seat.
        this.tipsPass =
           GameResource.ResourceInScenes.resFontAnimations[string.Format("Tips_Pass_{0}", seatDirection)];
        this.tipsWaitForDingCard =
           GameResource.ResourceInScenes.resFontAnimations["Tips_Wait_For_DingCard"];
        this.tipsWaitForLiangCardOrQiuCard =
           GameResource.ResourceInScenes.resFontAnimations["Tips_Wait_For_LiangCard_Or_QiuCard"];
        InitFontTip();
    }

    /// <summary>
    /// 初始化提示
    /// </summary>
    public void InitFontTip()
    {
        // Alpha 0 hides a tip while its component stays enabled, and 0 is exactly the value the
        // Display methods test for.
        this.tipshosting.GetComponent<UITexture>().alpha = 0f;
        this.tipsIllegalCardRule.GetComponent<UITexture>().alpha = 0f;
        this.tipsNoCardBig.GetComponent<UITexture>().alpha = 0f;
        // The pass tip is read as a UISprite and the others as UITexture; each method touching
        // tipsPass uses the same UISprite type.
        this.tipsPass.GetComponent<UISprite>().alpha = 0f;
        this.tipsWaitForDingCard.GetComponent<UITexture>().alpha = 0f;
        this.tipsWaitForLiangCardOrQiuCard.GetComponent<UITexture>().alpha = 0f;
    }

    /// <summary>
    /// 清空聚合类
    /// </summary>
    public void Clear()
    {
        // Drops the six tip references but leaves GameResource and isDisposed unchanged;
        // afterwards InitFontTip and every Hide and Display method would dereference null. Calling
        // Dispose after Clear still works, since it only assigns null.
        this.tipshosting = null;
        this.tipsIllegalCardRule = null;
        this.tipsNoCardBig = null;
        this.tipsPass = null;
        this.tipsWaitForDingCard = null;
        this.tipsWaitForLiangCardOrQiuCard = null;
    }
    #endregion

    #region 界面层级控制-提示字体层级显示/隐藏控制
    #region Tips_Hosting
    /// <summary>
    /// 隐藏提示托管
    /// </summary>
    public void HideTipsHosting()
    {
        this.tipshosting.GetComponent<UITexture>().alpha = 0f;
    }

    /// <summary>
    /// 显示提示托管
    /// </summary>
    public void DisplayTipsHosting()
    {
        // Alpha is set to 1 only when it is exactly 0; a tip partway through a fade, say at 0.4,
        // keeps that value rather than jumping to full. The other Display methods use the same
        // test.
        if (this.tipshosting.GetComponent<UITexture>().alpha == 0f)
        {
            this.tipshosting.GetComponent<UITexture>().alpha = 1f;
        }
    }
    #endregion

    #region Tips_Illegal_Card_Rule
    /// <summary>
    /// 隐藏提示无效牌型
    /// </summary>
    public void HideTipsIllegalCardRule()
    {
        this.tipsIllegalCardRule.GetComponent<UITexture>().alpha = 0f;
    }

    /// <summary>
    /// 显示提示无效牌型
    /// </summary>
    public void DisplayTipsIllegalCardRule()
    {
        if (this.tipsIllegalCardRule.GetComponent<UITexture>().alpha == 0f)
        {
            this.tipsIllegalCardRule.GetComponent<UITexture>().alpha = 1f;
        }
    }
    #endregion

    #region Tips_No_Card_Big
    /// <summary>
    /// 隐藏提示没有牌比上家大
    /// </summary>
    public void HideTipsNoCardBig()
    {
        this.tipsNoCardBig.GetComponent<UITexture>().alpha = 0f;
    }

    /// <summary>
    /// 显示提示没有牌比上家大
    /// </summary>
    public void DisplayTipsNoCardBig()
    {
        if (this.tipsNoCardBig.GetComponent<UITexture>().alpha == 0f)
        {
            this.tipsNoCardBig.GetComponent<UITexture>().alpha = 1f;
        }
    }
    #endregion

    #region Tips_Pass
    /// <summary>
    /// 隐藏提示没压
    /// </summary>
    public void HideTipsPass()
    {
        this.tipsPass.GetComponent<UISprite>().alpha = 0f;
    }

    /// <summary>
    /// 显示提示没压
    /// </summary>
    public void DisplayTipsPass()
    {
        if (this.tipsPass.GetComponent<UISprite>().alpha == 0f)
        {
            this.tipsPass.GetComponent<UISprite>().alpha = 1f;
        }
    }
    #endregion

    #region Tips_Wait_For_DingCard
    /// <summary>
    /// 隐藏提示等待定牌
    /// </summary>
    public void HideTipsWaitForDingCard()
    {
        this.tipsWaitForDingCard.GetComponent<UITexture>().alpha = 0f;
    }

    /// <summary>
    /// 显示提示等待定牌
    /// </summary>
    public void DisplayTipsWaitForDingCard()
    {
        if (this.tipsWaitForDingCard.GetComponent<UITexture>().alpha == 0f)
        {
            this.tipsWaitForDingCard.GetComponent<UITexture>().alpha = 1f;
        }
    }
    #endregion

    #region Tips_Wait_For_LiangCard_Or_QiuCard
    /// <summary>
    /// 隐藏提示等待亮牌或者求牌
    /// </summary>
    public void HideTipsWaitForLiangCardOrQiuCard()
    {
        this.tipsWaitForLiangCardOrQiuCard.GetComponent<UITexture>().alpha = 0f;
    }

    /// <summary>
    /// 显示提示等待亮牌或者求牌
    /// </summary>
    public void DisplayTipsWaitForLiangCardOrQiuCard()
    {
        if (this.tipsWaitForLiangCardOrQiuCard.GetComponent<UITexture>().alpha == 0f)
        {
            this.tipsWaitForLiangCardOrQiuCard.GetComponent<UITexture>().alpha = 1f;
        }
    }
    #endregion
    #endregion

    #region 工具方法区
    #region Dispose 方法
    /// <summary>
    /// 返回是否释放的标志位
    /// </summary>
    public bool IsDisposed
    {
        get { return isDisposed; }
    }

    /// <summary>
    /// 终结器
    /// </summary>
    ~TelnenexRoleFontTipVO()
    {
        //必须为 false
        Dispose(false);
    }

    /// <summary>
    /// 强制垃圾回收，只能被调用一次
    /// </summary>
    public void Dispose()
    {
        // Dispose(true) clears the references, and SuppressFinalize keeps the finalizer from
        // repeating the work later.
        Dispose(true);//必须为 true
        //如果在终结器触发之前调用Dispose()， 告诉垃圾回收器不再调用终结器。 调用 Dispose 后，就没有必要由终结器完成清理任务
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    /// <param name="Diposing"></param>
    protected void Dispose(bool Diposing)
    {
        // Only the first call clears anything. The references are dropped on both the Dispose and
        // the finalizer path, and the tip objects themselves are not destroyed.
        if (!this.isDisposed)
        {
            if (Diposing)
            {

            }

            tipshosting = null;
            tipsIllegalCardRule = null;
            tipsNoCardBig = null;
            tipsPass = null;
            tipsWaitForDingCard = null;
            tipsWaitForLiangCardOrQiuCard = null;
            GameResource = null;
        }
        isDisposed = true;
    }
    #endregion
    #endregion 
}
