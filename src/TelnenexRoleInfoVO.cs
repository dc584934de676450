/*
 * Fills and toggles the local player's information panel: head, VIP badge, nickname, money, level,
 * experience, win/draw/loss counts, win rate and escapes. The constructor fetches each widget from
 * the scene's resSelfInformations table by a fixed key and fills them at once through
 * InitRoleInfo. UpdateRoleInfo refills them, while ShowRoleInfo and HideRoleInfo only switch the
 * UISprite or UILabel components on or off. Most values come from GlobalClass.CurrentPlayer;
 * experience and level come from the role model and the game config. Clear and Dispose drop the
 * widget references, after which the other methods would dereference null.
 */
using System;
using UnityEngine;

public class TelnenexRoleInfoVO : IDisposable
{
    private TelnenexResource GameResource;

    private TelnenexGameConfigData GameConfigData;

    //角色VO
    private TelnenexRoleModelInScenes roleModelInScenes;
    //角色头像
    private GameObject roleHeadPlane;
    //角色VIP
    private GameObject roleBlueDiamondPlane;
    //角色昵称
    private GameObject roleNickNamePlane;
    //角色金钱
    private GameObject roleMoneyPlane;
    //角色等级
    private GameObject roleLevelPlane;
    //角色升级所需经验
    private GameObject roleNeedExpPlane;
    //角色胜场数
    private GameObject roleWinNumPlane;
    //角色和场数
    private GameObject roleDrawNumPlane;
    //角色失场数
    private GameObject roleLoseNumPlane;
    //角色获胜概率
    private GameObject roleWinProbabilityPlane;
    //角色逃跑数
    private GameObject roleEscapeNumPlane;   

    //字体颜色
    private Color FontColor;

    private bool isDisposed;

    public TelnenexRoleInfoVO(TelnenexRoleModelInScenes roleModelInScenes ,TelnenexResource GameResource, TelnenexGameConfigData GameConfigData)
    {
        isDisposed = false;
        this.GameResource = GameResource;
        this.GameConfigData = GameConfigData;
        this.roleModelInScenes = roleModelInScenes;

        roleHeadPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_Head"];
        roleBlueDiamondPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_BlueDiamond"];
        roleNickNamePlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_NickName"];
        roleMoneyPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_Money"];
        roleLevelPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_Level"];
        roleNeedExpPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_NeedExp"];
        roleWinNumPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_WinNum"];
        roleDrawNumPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_DrawNum"];
        roleLoseNumPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_LoseNum"];
        roleWinProbabilityPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_WinProbability"];
        roleEscapeNumPlane = GameResource.ResourceInScenes.resSelfInformations["Role_Information_EscapeNum"];

        // RGB 99, 52, 24 scaled to Unity's 0–1 range; every label filled below uses this color.
        FontColor = new Color(99 / 255f * 1.0f, 52 / 255f * 1.0f, 24 / 255f * 1.0f);

        // Runs last because it needs all the widget references and FontColor set above.
        InitRoleInfo();
    }
    /// <summary>
    /// 初始化角色显示
    /// </summary>
    private void InitRoleInfo()
    {
        // Head and level sprites are left blank; no sprite name is chosen for them anywhere in
        // this class.
        roleHeadPlane.GetComponent<UISprite>().spriteName = string.Empty;

        roleNickNamePlane.GetComponent<UILabel>().color = FontColor;
        roleNickNamePlane.GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.NickName;

        roleMoneyPlane.GetComponent<UILabel>().color = FontColor;
        roleMoneyPlane.GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString();

		UnityEngine.Debug.Log("更新当前玩家信息——————");

        // The badge object is active only when IsVIP is above 0. Values 1, 2 and 3 each pick an
        // icon, and any other positive value keeps whatever sprite was already set. The icon
        // choice also depends on the UISprite component being enabled, which ShowRoleInfo and
        // HideRoleInfo set.
        roleBlueDiamondPlane.SetActive(GlobalClass.CurrentPlayer.IsVIP > 0);
        if (roleBlueDiamondPlane.GetComponent<UISprite>().enabled)
        {
            if (GlobalClass.CurrentPlayer.IsVIP == 1)
            {
                roleBlueDiamondPlane.GetComponent<UISprite>().spriteName =  "icon_lanzuan";
            }
            else if(GlobalClass.CurrentPlayer.IsVIP == 2)
            {
                roleBlueDiamondPlane.GetComponent<UISprite>().spriteName = "icon_hongzuan";
            }
            else if (GlobalClass.CurrentPlayer.IsVIP == 3)
            {
                roleBlueDiamondPlane.GetComponent<UISprite>().spriteName = "icon_huangzuan";
            }
        }

        roleLevelPlane.GetComponent<UISprite>().spriteName = string.Empty;

        roleNeedExpPlane.GetComponent<UILabel>().color = FontColor;
        // Shows current experience against what the next level needs; for example, 120 and 300
        // give "( 120 / 300 )".
        roleNeedExpPlane.GetComponent<UILabel>().text = "( " + roleModelInScenes.CurrectExp + " / " + GameConfigData.GetNextExpNeed(roleModelInScenes.Level).ToString() + " )";

        roleWinNumPlane.GetComponent<UILabel>().color = FontColor;
        roleWinNumPlane.GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WinCount.ToString();

        roleDrawNumPlane.GetComponent<UILabel>().color = FontColor;
        roleDrawNumPlane.GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.MidCount.ToString();

        roleLoseNumPlane.GetComponent<UILabel>().color = FontColor;
        roleLoseNumPlane.GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.LoseCount.ToString();

        roleWinProbabilityPlane.GetComponent<UILabel>().color = FontColor;
        // Win rate is wins over all finished games, escapes included. It is 0 when there are no
        // wins, which also avoids dividing by zero. Three wins and one loss give 0.75, shown as
        // "75%".
        float winPro = GlobalClass.CurrentPlayer.WinCount == 0 ? 0 : (float)GlobalClass.CurrentPlayer.WinCount /
        (float)(GlobalClass.CurrentPlayer.WinCount + GlobalClass.CurrentPlayer.EscapeCount + GlobalClass.CurrentPlayer.LoseCount + GlobalClass.CurrentPlayer.MidCount);
        // These clamps keep a tiny non-zero rate from showing 0% (it becomes 1%) and keep a rate
        // just below 1 from rounding up to 100%. For example, 199 wins and 1 loss give 0.995,
        // which is clamped to 0.99 and shown as "99%".
        if(winPro > 0 && winPro < 0.0001)
        {
            winPro = 0.01f;
        }
        if(winPro > 0.99 && winPro < 1)
        {
            winPro = 0.99f;
        }
        roleWinProbabilityPlane.GetComponent<UILabel>().text = (System.Math.Round(winPro*100)).ToString() + "%";

        roleEscapeNumPlane.GetComponent<UILabel>().color = FontColor;
        roleEscapeNumPlane.GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.EscapeCount.ToString();
    }

    /// <summary>
    /// 刷新角色显示
    /// </summary>
    public void UpdateRoleInfo()
    {
        // Refreshes by rerunning the full fill, so it reads the current player and role model
        // again. Call it only before Clear or Dispose.
        InitRoleInfo();
        roleHeadPlane.GetComponent<UISprite>().spriteName = string.Empty;
    }

    public void Clear()
    {
        // Drops only the widget references; the role model, resources and config stay. isDisposed
        // is left untouched, so Dispose may still run later.
        roleHeadPlane = null;       
        roleBlueDiamondPlane = null;
        roleNickNamePlane = null;
        roleMoneyPlane = null;
        roleLevelPlane = null;
        roleNeedExpPlane = null;
        roleWinNumPlane = null;
        roleDrawNumPlane = null;
        roleLoseNumPlane = null;
        roleWinProbabilityPlane = null;
        roleEscapeNumPlane = null;  
    }


    public void ShowRoleInfo()
    {
        // The badge sprite follows IsVIP here and in HideRoleInfo alike, so hiding the panel
        // leaves a VIP player's badge sprite enabled.
        roleBlueDiamondPlane.GetComponent<UISprite>().enabled = GlobalClass.CurrentPlayer.IsVIP > 0 ? true : false;

        roleHeadPlane.GetComponent<UISprite>().enabled = true;        
        roleNickNamePlane.GetComponent<UILabel>().enabled = true;
        roleMoneyPlane.GetComponent<UILabel>().enabled = true;
        roleLevelPlane.GetComponent<UISprite>().enabled = true;
        roleNeedExpPlane.GetComponent<UILabel>().enabled = true;
        roleWinNumPlane.GetComponent<UILabel>().enabled = true;
        roleDrawNumPlane.GetComponent<UILabel>().enabled = true;
        roleLoseNumPlane.GetComponent<UILabel>().enabled = true;
        roleWinProbabilityPlane.GetComponent<UILabel>().enabled = true;
        roleEscapeNumPlane.GetComponent<UILabel>().enabled = true;        
    }

    public void HideRoleInfo()
    {
        roleBlueDiamondPlane.GetComponent<UISprite>().enabled = GlobalClass.CurrentPlayer.IsVIP > 0 ? true : false;

        roleHeadPlane.GetComponent<UISprite>().enabled = false;        
        roleNickNamePlane.GetComponent<UILabel>().enabled = false;
        roleMoneyPlane.GetComponent<UILabel>().enabled = false;
        roleLevelPlane.GetComponent<UISprite>().enabled = false;
        roleNeedExpPlane.GetComponent<UILabel>().enabled = false;
        roleWinNumPlane.GetComponent<UILabel>().enabled = false;
        roleDrawNumPlane.GetComponent<UILabel>().enabled = false;
        roleLoseNumPlane.GetComponent<UILabel>().enabled = false;
        roleWinProbabilityPlane.GetComponent<UILabel>().enabled = false;
        roleEscapeNumPlane.GetComponent<UILabel>().enabled = false;
    }

    public bool IsDisposed
    {
        get { return isDisposed; }
    }

    public void Dispose()
    {
        // The finalizer runs the same cleanup, so suppressing finalization here avoids a second
        // pass.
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

            // The explicit and finalizer paths both null these references, and the isDisposed flag
            // makes repeated calls do nothing further.
            roleHeadPlane = null;
            roleBlueDiamondPlane = null;
            roleNickNamePlane = null;
            roleMoneyPlane = null;
            roleLevelPlane = null;
            roleNeedExpPlane = null;
            roleWinNumPlane = null;
            roleDrawNumPlane = null;
            roleLoseNumPlane = null;
            roleModelInScenes = null;
            roleWinProbabilityPlane = null;
            roleEscapeNumPlane = null;
            GameResource = null;
        }
        isDisposed = true;

    }


    ~TelnenexRoleInfoVO()
    {
        Dispose(false);
    }
}
