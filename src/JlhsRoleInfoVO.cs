/*
 * Fills the local player's information panel. The constructor fetches eleven panel objects from
 * resSelfInformations by fixed keys and immediately calls InitRoleInfo. InitRoleInfo writes the
 * head texture, nickname, money, level badge, experience progress, win, draw and loss counts, win
 * rate and escape count. Most values come from GlobalClass.CurrentPlayer; level and current
 * experience come from the role model, and the next-level requirement from GameConfigData.
 * UpdateRoleInfo rewrites everything and then swaps in a highlighted head, ShowRoleInfo and
 * HideRoleInfo toggle the objects, and Clear or Dispose drop the references, after which the other
 * methods cannot run.
 */
using System;
using UnityEngine;

/// <summary>
/// 玩家个人信息及基本参数（只有我的玩家显示在桌面上）
/// </summary>
public class JlhsRoleInfoVO : IDisposable
{
    #region 变量
    private JlhsResource GameResource;
    private JlhsGameConfigData GameConfigData;

    private JlhsRoleModelInScenes roleModelInScenes;

    private GameObject roleHeadPlane;
    private GameObject roleBlueDiamondPlane;
    private GameObject roleNickNamePlane;
    private GameObject roleMoneyPlane;
    private GameObject roleLevelPlane;
    private GameObject roleNeedExpPlane;
    private GameObject roleWinNumPlane;
    private GameObject roleDrawNumPlane;
    private GameObject roleLoseNumPlane;
    private GameObject roleWinProbabilityPlane;
    private GameObject roleEscapeNumPlane;
    private Color FontColor;

    /// <summary>
    /// Set only by Dispose(bool). Clear leaves it false even though it nulls the panel references.
    /// </summary>
    private bool isDisposed;
    #endregion
    #region Constructor
    public JlhsRoleInfoVO(JlhsRoleModelInScenes roleModelInScenes, JlhsResource GameResource, JlhsGameConfigData GameConfigData)
    {
        this.isDisposed = false;

        this.GameResource = GameResource;
        this.GameConfigData = GameConfigData;
        this.roleModelInScenes = roleModelInScenes;

        this.roleHeadPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_Head"];
        this.roleBlueDiamondPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_BlueDiamond"];
        this.roleNickNamePlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_NickName"];
        this.roleMoneyPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_Money"];
        this.roleLevelPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_Level"];
        this.roleNeedExpPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_NeedExp"];
        this.roleWinNumPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_WinNum"];
        this.roleDrawNumPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_DrawNum"];
        this.roleLoseNumPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_LoseNum"];
        this.roleWinProbabilityPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_WinProbability"];
        this.roleEscapeNumPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_EscapeNum"];

        // Color takes channels from 0 to 1, so the 0 to 255 values are divided by 255 (99/255 is
        // about 0.39).
        this.FontColor = new Color(99f / 255, 52f / 255, 24f / 255);

        // Runs last so that every panel field above is already assigned when the text and textures
        // are written.
        this.InitRoleInfo();
    }
    #endregion

    #region 逻辑
    /// <summary>
    /// 初始化个人信息
    /// </summary>
    private void InitRoleInfo()
    {
        #region 头像
        this.roleHeadPlane.GetComponent<MeshRenderer>().material.mainTexture = GlobalClass.CurrentPlayer.Head;
        #endregion
        #region 昵称
        this.roleNickNamePlane.GetComponent<Renderer>().material.color = this.FontColor;
        this.roleNickNamePlane.GetComponent<TextMesh>().text = GlobalClass.CurrentPlayer.NickName;
        #endregion
        #region 金豆数
        this.roleMoneyPlane.GetComponent<Renderer>().material.color = this.FontColor;
        this.roleMoneyPlane.GetComponent<TextMesh>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString();
        #endregion
        #region 等级
        // The level badge texture is chosen by key, so Level 5 looks up "level5" in the common
        // images.
        this.roleLevelPlane.GetComponent<MeshRenderer>().material.mainTexture = AssetsLoader.CoomonRes.images[string.Format("level{0}", roleModelInScenes.Level)] as Texture2D;//当前等级
        #endregion
        #region 升级所需经验
        this.roleNeedExpPlane.GetComponent<Renderer>().material.color = this.FontColor;
        // Shows progress toward the next level as "( current / needed )". For example, CurrectExp
        // 120 with GetNextExpNeed(Level) returning 300 gives "( 120 / 300 )".
        this.roleNeedExpPlane.GetComponent<TextMesh>().text = "( " + roleModelInScenes.CurrectExp + " / " + GameConfigData.GetNextExpNeed(roleModelInScenes.Level).ToString() + " )";
        #endregion
        #region 胜场次数
        this.roleWinNumPlane.GetComponent<Renderer>().material.color = this.FontColor;
        this.roleWinNumPlane.GetComponent<TextMesh>().text = GlobalClass.CurrentPlayer.WinCount.ToString();
        #endregion
        #region 和场次数
        this.roleDrawNumPlane.GetComponent<Renderer>().material.color = this.FontColor;
        this.roleDrawNumPlane.GetComponent<TextMesh>().text = GlobalClass.CurrentPlayer.MidCount.ToString();
        #endregion
        #region 败场次数
        this.roleLoseNumPlane.GetComponent<Renderer>().material.color = this.FontColor;
        this.roleLoseNumPlane.GetComponent<TextMesh>().text = GlobalClass.CurrentPlayer.LoseCount.ToString();
        #endregion
        #region 胜率
        this.roleWinProbabilityPlane.GetComponent<Renderer>().material.color = this.FontColor;
        float winPr;
        // Zero wins gives 0 at once, which also avoids dividing by a zero total when no games are
        // recorded. Otherwise the rate is wins over all games including escapes: 3 wins, 4 losses,
        // 2 draws and 1 escape give 3/10 = 0.3.
        if (GlobalClass.CurrentPlayer.WinCount == 0)
            winPr = 0f;
        else
            winPr = ((float)GlobalClass.CurrentPlayer.WinCount / (GlobalClass.CurrentPlayer.WinCount + GlobalClass.CurrentPlayer.EscapeCount + GlobalClass.CurrentPlayer.LoseCount + GlobalClass.CurrentPlayer.MidCount));
        // A nonzero rate under 0.0001 is raised to 0.01 so it shows 1%. A rate above 0.99 but
        // below 1 is capped at 0.99, so 0.996 shows 99% instead of rounding up to 100%.
        if (winPr > 0 && winPr < 0.0001) winPr = 0.01f;
        if (winPr > 0.99 && winPr < 1) winPr = 0.99f;
        // Math.Round with no mode rounds halves to the even neighbour, so 12.5 becomes 12; a rate
        // of 0.3 becomes "30%".
        this.roleWinProbabilityPlane.GetComponent<TextMesh>().text = Math.Round((double)(winPr * 100)).ToString() + "%";
        #endregion
        #region 逃跑次数
        this.roleEscapeNumPlane.GetComponent<Renderer>().material.color = this.FontColor;
        this.roleEscapeNumPlane.GetComponent<TextMesh>().text = GlobalClass.CurrentPlayer.EscapeCount.ToString();
        #endregion
    }
    /// <summary>
    /// 更新信息
    /// </summary>
    public void UpdateRoleInfo()
    {
        // InitRoleInfo sets the head from CurrentPlayer.Head first, so the highlighted texture
        // must be assigned after it. In the other order the highlight would be overwritten.
        this.InitRoleInfo();
        //增加头像选中状态
        this.roleHeadPlane.GetComponent<MeshRenderer>().material.mainTexture = TelnenexResourceInAssetsBundle.Images[string.Format("role_head_{0}_{1}", roleModelInScenes.RoleId, "light")] as Texture2D;
    }
    /// <summary>
    /// 清除个人信息
    /// </summary>
    public void Clear()
    {
        // Drops only the panel references; roleModelInScenes, GameResource and isDisposed are left
        // as they are. Any later Show, Hide or Update call would hit these null fields.
        this.roleHeadPlane = null;
        this.roleBlueDiamondPlane = null;
        this.roleNickNamePlane = null;
        this.roleMoneyPlane = null;
        this.roleLevelPlane = null;
        this.roleNeedExpPlane = null;
        this.roleWinNumPlane = null;
        this.roleDrawNumPlane = null;
        this.roleLoseNumPlane = null;
        this.roleWinProbabilityPlane = null;
        this.roleEscapeNumPlane = null;
    }
    /// <summary>
    /// 显示玩家信息
    /// </summary>
    public void ShowRoleInfo()
    {
        // The blue diamond follows IsVIP (shown when above 0) in both ShowRoleInfo and
        // HideRoleInfo, so hiding the panel still leaves it visible for a VIP.
        this.roleBlueDiamondPlane.active = GlobalClass.CurrentPlayer.IsVIP > 0 ? true : false;
        this.roleHeadPlane.active = true;
        this.roleNickNamePlane.active = true;
        this.roleMoneyPlane.active = true;
        this.roleLevelPlane.active = true;
        this.roleNeedExpPlane.active = true;
        this.roleWinNumPlane.active = true;
        this.roleDrawNumPlane.active = true;
        this.roleLoseNumPlane.active = true;
        this.roleWinProbabilityPlane.active = true;
        this.roleEscapeNumPlane.active = true;
    }
    /// <summary>
    /// 隐蔽玩家信息
    /// </summary>
    public void HideRoleInfo()
    {
        this.roleBlueDiamondPlane.active = GlobalClass.CurrentPlayer.IsVIP > 0 ? true : false;
        this.roleHeadPlane.active = false;
        this.roleNickNamePlane.active = false;
        this.roleMoneyPlane.active = false;
        this.roleLevelPlane.active = false;
        this.roleNeedExpPlane.active = false;
        this.roleWinNumPlane.active = false;
        this.roleDrawNumPlane.active = false;
        this.roleLoseNumPlane.active = false;
        this.roleWinProbabilityPlane.active = false;
        this.roleEscapeNumPlane.active = false;
    }
    #endregion
    #region 资源释放
    /// <summary>
    /// 资源是否已经释放
    /// </summary>
    public bool IsDisposed
    {
        get { return this.isDisposed; }
    }
    /// <summary>
    /// 释放资源
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        // Stops the finalizer from calling Dispose(false) again after an explicit Dispose.
        GC.SuppressFinalize(this);
    }
    protected void Dispose(bool Diposing)
    {
        // The flag makes repeat calls do nothing. The same references are nulled whether the call
        // comes from Dispose or from the finalizer.
        if (!this.isDisposed)
        {
            if (Diposing)
            {
            }
            this.roleHeadPlane = null;
            this.roleBlueDiamondPlane = null;
            this.roleNickNamePlane = null;
            this.roleMoneyPlane = null;
            this.roleLevelPlane = null;
            this.roleNeedExpPlane = null;
            this.roleWinNumPlane = null;
            this.roleDrawNumPlane = null;
            this.roleLoseNumPlane = null;
            this.roleModelInScenes = null;
            this.roleWinProbabilityPlane = null;
            this.roleEscapeNumPlane = null;
            this.GameResource = null;
        }
        this.isDisposed = true;
    }
    /// <summary>
    /// 析构函数
    /// </summary>
    ~JlhsRoleInfoVO()
    {
        // Runs only if Dispose was not called first, since Dispose suppresses finalization.
        this.Dispose(false);
    }
    #endregion
}
