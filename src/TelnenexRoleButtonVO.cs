/*
 * Looks up the in-game action buttons, their gray variants and the check-out frame's two buttons
 * once, by fixed keys, from the scene resource collections, and keeps them as fields so the rest
 * of the game can show or hide each one. Showing or hiding a button toggles only its UISprite and
 * BoxCollider, so the GameObject stays active, keeps its transform and can be moved. Some Display
 * methods take a state number and place the button on the world position of one of five anchor
 * objects held in tempBtns. The constructor hides every stored button before returning. Dispose
 * drops the button references.
 */
using System;

using UnityEngine;

/// <summary>
/// TelnenexRoleButtonVO 按键显示聚合类
/// 可以清楚明了的看到按键的状态
/// </summary>
public class TelnenexRoleButtonVO : IDisposable
{
    #region 变量定义
    /// <summary>
    /// TelnenexResource
    /// </summary>
    private TelnenexResource GameResource = null;

    /// <summary>
    /// resButtons["Button_Buchu"]
    /// </summary>
    public GameObject ButtonBuChu = null;

    /// <summary>
    /// resButtons["Button_Buchu_Gray"]
    /// </summary>
    public GameObject ButtonBuChuGray = null;

    /// <summary>
    /// resButtons["Button_Chapai"]
    /// </summary>
    public GameObject ButtonChaPai = null;

    /// <summary>
    /// resButtons["Button_Chupai"]
    /// </summary>
    public GameObject ButtonChuPai = null;

    /// <summary>
    /// resButtons["Button_Dingpai"]
    /// </summary>
    public GameObject ButtonDingPai = null;

    /// <summary>
    /// resButtons["Button_Dingpai_Gray"]
    /// </summary>
    public GameObject ButtonDingPaiGray = null;

    /// <summary>
    /// resButtons["Button_Fangqi"]
    /// </summary>
    public GameObject ButtonFangQi = null;

    /// <summary>
    /// resButtons["Button_Fangqi_Gray"]
    /// </summary>
    public GameObject ButtonFangQiGray = null;

    /// <summary>
    /// resButtons["Button_Goupai"]
    /// </summary>
    public GameObject ButtonGouPai = null;
    
    /// <summary>
    /// resButtons["Button_Jiupai"]
    /// </summary>
    public GameObject ButtonJiuPai = null;

    /// <summary>
    /// resButtons["Button_Jiupai_Gray"]
    /// </summary>
    public GameObject ButtonJiuPaiGray = null;

    /// <summary>
    /// resButtons["Button_Liangpai"]
    /// </summary>
    public GameObject ButtonLiangPai = null;

    /// <summary>
    /// resButtons["Button_Liangpai_Gray"]
    /// </summary>
    public GameObject ButtonLiangPaiGray = null;

    /// <summary>
    /// resButtons["Button_Quxiaotuoguan"]
    /// </summary>
    public GameObject ButtonCancelTuoGuan = null;

    /// <summary>
    /// resCheckOutFrame["jixuButton"]
    /// </summary>
    public GameObject ButtonReady = null;

    /// <summary>
    /// resCheckOutFrame["tuichuButton"]
    /// </summary>
    public GameObject ButtonTuiChu = null;

    /// <summary>
    /// resButtons["Button_Tishi"]
    /// </summary>
    public GameObject ButtonTishi = null;

    /// <summary>
    /// resButtons["Button_Touxiang"]
    /// </summary>
    public GameObject ButtonTouXiang = null;

    /// <summary>
    /// resButtons["Button_Touxiang_Gray"]
    /// </summary>
    public GameObject ButtonTouXiangGray = null;

    /// <summary>
    /// 临时按键变量0-4
    /// resButtons["Button_*"]
    /// </summary>
    private GameObject[] tempBtns = null;

    /// <summary>
    /// 声明联接是否释放到标志位
    /// </summary>
    private bool isDisposed = false;
    #endregion

    #region 初始化
    /// <summary>
    /// TelnenexRoleButtonVO 按键显示聚合类的默认的构造函数
    /// </summary>
    /// <param name="GameResource">TelnenexResource</param>
    public TelnenexRoleButtonVO(TelnenexResource GameResource)
    {
        // Kept for DisplayButtonCancelTuoGuan, which reaches into resController through it; every
        // button is read once here and stored in its own field.
        this.GameResource = GameResource;
        //游戏按键
        this.ButtonBuChu = GameResource.ResourceInScenes.resButtons["Button_Buchu"];
        // Each button is fetched by a fixed key at construction time, so each key must be present
        // in resButtons when this object is built; later calls only use the stored references and
        // never look the keys up again.
        this.ButtonChaPai = GameResource.ResourceInScenes.resButtons["Button_Chapai"];
        this.ButtonChuPai = GameResource.ResourceInScenes.resButtons["Button_Chupai"];
        this.ButtonDingPai = GameResource.ResourceInScenes.resButtons["Button_Dingpai"];
        this.ButtonFangQi = GameResource.ResourceInScenes.resButtons["Button_Fangqi"];
        this.ButtonGouPai = GameResource.ResourceInScenes.resButtons["Button_Goupai"];
        this.ButtonJiuPai = GameResource.ResourceInScenes.resButtons["Button_Jiupai"];
        this.ButtonLiangPai = GameResource.ResourceInScenes.resButtons["Button_Liangpai"];
        this.ButtonCancelTuoGuan = GameResource.ResourceInScenes.resButtons["Button_Quxiaotuoguan"];
        // Unlike the others, the ready and exit buttons come from resCheckOutFrame and are handled
        // as a pair: no method shows or hides ButtonTuiChu on its own, it follows ButtonReady in
        // HideButtonReady and DisplayButtonReady.
        this.ButtonReady = GameResource.ResourceInScenes.resCheckOutFrame["jixuButton"];
        this.ButtonTuiChu = GameResource.ResourceInScenes.resCheckOutFrame["tuichuButton"];
        this.ButtonTishi = GameResource.ResourceInScenes.resButtons["Button_Tishi"];
        this.ButtonTouXiang = GameResource.ResourceInScenes.resButtons["Button_Touxiang"];
        //游戏按键置灰
        this.ButtonBuChuGray = GameResource.ResourceInScenes.resButtons["Button_Buchu_Gray"];
        // The gray variants are separate GameObjects, not a tinted state of the normal buttons, so
        // showing a gray one does not hide its normal counterpart and the reverse; both must be
        // switched explicitly.
        this.ButtonFangQiGray = GameResource.ResourceInScenes.resButtons["Button_Fangqi_Gray"];
        this.ButtonJiuPaiGray = GameResource.ResourceInScenes.resButtons["Button_Jiupai_Gray"];
        this.ButtonLiangPaiGray = GameResource.ResourceInScenes.resButtons["Button_Liangpai_Gray"];
        this.ButtonDingPaiGray = GameResource.ResourceInScenes.resButtons["Button_Dingpai_Gray"];
        this.ButtonTouXiangGray = GameResource.ResourceInScenes.resButtons["Button_Touxiang_Gray"];
        //临时按键变量0-4
        this.tempBtns = new GameObject[5];
        // These five anchors supply world positions for the state-driven Display methods; this
        // class never shows, hides or moves the anchors themselves. Indexes 0 and 3 serve DingPai,
        // JiuPai, JiuPaiGray and LiangPai, while 1, 2 and 4 serve only FangQi.
        this.tempBtns[0] = GameResource.ResourceInScenes.resButtons["Button_0"];
        this.tempBtns[1] = GameResource.ResourceInScenes.resButtons["Button_1"];
        this.tempBtns[2] = GameResource.ResourceInScenes.resButtons["Button_2"];
        this.tempBtns[3] = GameResource.ResourceInScenes.resButtons["Button_3"];
        this.tempBtns[4] = GameResource.ResourceInScenes.resButtons["Button_4"];
        // Runs last because it dereferences the fields assigned above; it leaves every button
        // invisible and unclickable, so nothing appears until a Display method is called.
        InitButtonVO();
    }

    /// <summary>
    /// 初始化聚合类
    /// </summary>
    private void InitButtonVO()
    {
        // The twelve calls here plus the six gray ones below cover every stored button;
        // ButtonTuiChu is hidden inside HideButtonReady.
        this.HideButtonBuChu();
        this.HideButtonChaPai();
        this.HideButtonChuPai();
        this.HideButtonDingPai();
        this.HideButtonFangQi();
        this.HideButtonGouPai();
        this.HideButtonJiuPai();
        this.HideButtonLiangPai();
        this.HideButtonCancelTuoGuan();
        this.HideButtonReady();
        this.HideButtonTishi();
        this.HideButtonTouXiang();
        //灰色
        this.HideButtonBuChuGray();
        this.HideButtonFangQiGray();
        this.HideButtonJiuPaiGray();
        this.HideButtonLiangPaiGray();
        this.HideButtonDingPaiGray();
        this.HideButtonTouXiangGray();
    }

    /// <summary>
    /// 添加按钮事件
    /// </summary>
    private void AddButtonEvent()
    {

    }
    #endregion

    #region 界面层级控制-按键层级显示/隐藏控制
    #region Button_Buchu
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonBuChu()
    {
        // Hiding disables only the sprite renderer and the box collider; the GameObject stays
        // active, so it stops drawing and receiving clicks but keeps its position and leaves its
        // other components as they are.
        this.ButtonBuChu.GetComponent<UISprite>().enabled = false;
        this.ButtonBuChu.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonBuChu()
    {
        // Sprite and collider are switched together so that visibility and clickability stay in
        // step; every Hide/Display pair in this class follows the same rule.
        this.ButtonBuChu.GetComponent<UISprite>().enabled = true;
        this.ButtonBuChu.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region Button_Buchu_Gray
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonBuChuGray()
    {
        this.ButtonBuChuGray.GetComponent<UISprite>().enabled = false;
        this.ButtonBuChuGray.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonBuChuGray()
    {
        this.ButtonBuChuGray.GetComponent<UISprite>().enabled = true;
        this.ButtonBuChuGray.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region Button_Chapai
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonChaPai()
    {
		ButtonChaPai.GetComponent<UISprite>().enabled = false;
		ButtonChaPai.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonChaPai()
    {
		ButtonChaPai.GetComponent<UISprite>().enabled = true;
		ButtonChaPai.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region Button_ChuPai
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonChuPai()
    {
		ButtonChuPai.GetComponent<UISprite>().enabled = false;
		ButtonChuPai.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonChuPai()
    {
		ButtonChuPai.GetComponent<UISprite>().enabled = true;
        ButtonChuPai.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion
    
    #region Button_Dingpai
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonDingPai()
    {
		ButtonDingPai.GetComponent<UISprite>().enabled = false;
		ButtonDingPai.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonDingPai(int state)
    {
        this.ButtonDingPai.GetComponent<UISprite>().enabled = true;
        this.ButtonDingPai.GetComponent<BoxCollider>().enabled = true;

        // state picks an anchor slot: 1 moves the button onto tempBtns[0], 4 onto tempBtns[3]. Any
        // other value, for example 2, keeps whatever position the button already had, so it shows
        // where it was last placed.
        switch (state)
        {
            case 1:
                // transform.position is in world space, so the button lands exactly on the
                // anchor's world position whatever parents the two objects have.
                ButtonDingPai.transform.position = tempBtns[0].transform.position;
                break;
            case 4:
                ButtonDingPai.transform.position = tempBtns[3].transform.position;
                break;
            default:
                break;
        }          
    }
    #endregion

    #region Button_Dingpai_Gray
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonDingPaiGray()
    {
		ButtonDingPaiGray.GetComponent<UISprite>().enabled = false;
		ButtonDingPaiGray.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonDingPaiGray()
    {
		ButtonDingPaiGray.GetComponent<UISprite>().enabled = true;
        ButtonDingPaiGray.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region Button_Fangqi
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonFangQi()
    {
		// The null check lets this run after Dispose has cleared the field; InitButtonVO calls it
		// during construction, right after the field is assigned.
		if(ButtonFangQi!=null)
		{
			ButtonFangQi.GetComponent<UISprite>().enabled = false;
			ButtonFangQi.GetComponent<BoxCollider>().enabled = false;
		}

    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonFangQi(int state)
    {
		this.ButtonFangQi.GetComponent<UISprite>().enabled = true;
		this.ButtonFangQi.GetComponent<BoxCollider>().enabled = true;
		// The mapping differs from the other state-driven buttons: 0 uses tempBtns[1], 1 uses
		// tempBtns[4] and 2 uses tempBtns[2]. For example, DisplayButtonFangQi(1) puts this button
		// on anchor 4, while DisplayButtonDingPai(1) puts DingPai on anchor 0, so the same state
		// number places the two buttons in different slots.
		switch(state)
		{
		case 0:
			ButtonFangQi.transform.position = tempBtns[1].transform.position;
			break;
		case 1:
            // Anchor 4 is used only by this case.
            ButtonFangQi.transform.position = tempBtns[4].transform.position;
			break;
		case 2:
			ButtonFangQi.transform.position = tempBtns[2].transform.position;
			break;
		default:
			break;
		}

    }
    #endregion
    
    #region Button_Fangqi_Gray
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonFangQiGray()
    {
		ButtonFangQiGray.GetComponent<UISprite>().enabled = false;
        ButtonFangQiGray.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayFangQiGray()
    {
		ButtonFangQiGray.GetComponent<UISprite>().enabled = true;
        ButtonFangQiGray.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region Button_Goupai
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonGouPai()
    {
		ButtonGouPai.GetComponent<UISprite>().enabled = false;
		ButtonGouPai.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonGouPai()
    {
		ButtonGouPai.GetComponent<UISprite>().enabled = true;
        ButtonGouPai.GetComponent<BoxCollider>().enabled = true;
        
    }
    #endregion

    #region Button_Jiupai
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonJiuPai()
    {
		if(ButtonJiuPai != null)
		{
			ButtonJiuPai.GetComponent<UISprite>().enabled = false;
			ButtonJiuPai.GetComponent<BoxCollider>().enabled = false;
		}

    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonJiuPai(int state)
    {
        Debug.Log("JJJJJJJJJJJJJJjjjjjjjjjjjjjj");
        ButtonJiuPai.GetComponent<UISprite>().enabled = true;
		ButtonJiuPai.GetComponent<BoxCollider>().enabled = true;
		// Same mapping as DingPai and LiangPai: state 1 goes to anchor 0, state 4 to anchor 3, and
		// any other value leaves the position unchanged.
		switch(state)
		{
		case 1:
			ButtonJiuPai.transform.position = tempBtns[0].transform.position;
			break;
		case 4:
			ButtonJiuPai.transform.position = tempBtns[3].transform.position;
			break;
		default:
			break;
		}
    }
    #endregion
    
    #region Button_Jiupai_Gray
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonJiuPaiGray()
    {
		if(ButtonJiuPaiGray != null)
		{
			ButtonJiuPaiGray.GetComponent<UISprite>().enabled = false;
			ButtonJiuPaiGray.GetComponent<BoxCollider>().enabled = false;
		}

    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonJiuPaiGray(int state)
    {
        Debug.Log("GGGGGGGGGGGGgggggggggggggg");
        ButtonJiuPaiGray.GetComponent<UISprite>().enabled = true;
		ButtonJiuPaiGray.GetComponent<BoxCollider>().enabled = true;

		// The gray variant is placed by its own state argument and does not copy ButtonJiuPai's
		// position; to keep the pair in one slot, both Display methods need the same state.
		switch(state)
		{
		case 1:
			ButtonJiuPaiGray.transform.position = tempBtns[0].transform.position;
			break;
		case 4:
			ButtonJiuPaiGray.transform.position = tempBtns[3].transform.position;
			break;
		default:
			break;
		}
    }
    #endregion

    #region Button_Liangpai
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonLiangPai()
    {
		if(ButtonLiangPai != null)
		{
			ButtonLiangPai.GetComponent<UISprite>().enabled = false;
			ButtonLiangPai.GetComponent<BoxCollider>().enabled = false;
		}

    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonLiangPai(int state)
    {
		ButtonLiangPai.GetComponent<UISprite>().enabled = true;
        ButtonLiangPai.GetComponent<BoxCollider>().enabled = true;
		switch(state)
		{
		case 1:
			ButtonLiangPai.transform.position = tempBtns[0].transform.position;
			break;
		case 4:
			ButtonLiangPai.transform.position = tempBtns[3].transform.position;
			break;
		default:
			break;
		}
    }
    #endregion

    #region Button_Liangpai_Gray
    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonLiangPaiGray()
    {
		// Unlike DisplayButtonLiangPai, this takes no state and never moves the gray button, so it
		// appears at whatever position it already has.
		ButtonLiangPaiGray.GetComponent<UISprite>().enabled = true;
        ButtonLiangPaiGray.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonLiangPaiGray()
    {
		if(ButtonLiangPaiGray != null)
		{
			ButtonLiangPaiGray.GetComponent<UISprite>().enabled = false;
            ButtonLiangPaiGray.GetComponent<BoxCollider>().enabled = false;
		}

    }
    #endregion

    #region Button_Cancel_TuoGuan
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonCancelTuoGuan()
    {
		ButtonCancelTuoGuan.GetComponent<UISprite>().enabled = false;
        ButtonCancelTuoGuan.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonCancelTuoGuan()
    {
		ButtonCancelTuoGuan.GetComponent<UISprite>().enabled = true;
		ButtonCancelTuoGuan.GetComponent<BoxCollider>().enabled = true;
		// Showing the cancel button also turns off the sprite of resController's TuoGuanButton,
		// leaving its collider alone; nothing in this class turns that sprite back on, and
		// HideButtonCancelTuoGuan does not restore it.
		this.GameResource.ResourceInScenes.resController["TuoGuanButton"].GetComponent<UISprite> ().enabled = false;
    }
    #endregion

    #region Button_Ready/Button_TuiChu
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonReady()
    {
        // When ButtonReady is null, ButtonTuiChu is left untouched as well, since the two are only
        // handled together.
        if (ButtonReady == null)
            return;
		ButtonReady.GetComponent<UISprite>().enabled = false;
		ButtonReady.GetComponent<BoxCollider>().enabled = false;
		ButtonTuiChu.GetComponent<UISprite> ().enabled = false;
		ButtonTuiChu.GetComponent<BoxCollider> ().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonReady()
    {
		// Shows both check-out buttons at once; this class offers no way to show one without the
		// other.
		ButtonReady.GetComponent<UISprite>().enabled = true;
		ButtonReady.GetComponent<BoxCollider>().enabled = true;
		ButtonTuiChu.GetComponent<UISprite> ().enabled = true;
		ButtonTuiChu.GetComponent<BoxCollider> ().enabled = true;
    }
    #endregion

    #region Button_Tishi
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonTishi()
    {
		ButtonTishi.GetComponent<UISprite>().enabled = false;
		ButtonTishi.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonTishi()
    {
		ButtonTishi.GetComponent<UISprite>().enabled = true;
        ButtonTishi.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region Button_Touxiang
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonTouXiang()
    {
		ButtonTouXiang.GetComponent<UISprite>().enabled = false;
		ButtonTouXiang.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonTouXiang()
    {
		ButtonTouXiang.GetComponent<UISprite>().enabled = true;
		ButtonTouXiang.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region Button_Touxiang_Gray
    /// <summary>
    /// 隐藏按键
    /// </summary>
    public void HideButtonTouXiangGray()
    {
		ButtonTouXiangGray.GetComponent<UISprite>().enabled = false;
        ButtonTouXiangGray.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 显示按键
    /// </summary>
    public void DisplayButtonTouXiangGray()
    {
		ButtonTouXiangGray.GetComponent<UISprite>().enabled = true;
        ButtonTouXiangGray.GetComponent<BoxCollider>().enabled = true;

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
        // True once Dispose or the finalizer has run; it can be checked before calling methods
        // that dereference the cleared fields.
        get { return isDisposed; }
    }

    /// <summary>
    /// 终结器
    /// </summary>
    ~TelnenexRoleButtonVO()
    {
        //必须为 false
        Dispose(false);
    }

    /// <summary>
    /// 强制垃圾回收，只能被调用一次
    /// </summary>
    public void Dispose()
    {
        // Dispose(true) clears the references, and SuppressFinalize then keeps the finalizer from
        // running Dispose(false) later for this object.
        Dispose(true);//必须为 true
        //如果在终结器触发之前调用Dispose()， 告诉垃圾回收器不再调用终结器。 调用 Dispose 后，就没有必要由终结器完成清理任务
        GC.SuppressFinalize(this);}

    /// <summary>
    /// 释放资源
    /// </summary>
    /// <param name="Diposing"></param>
    protected void Dispose(bool Diposing)
    {
        // The flag makes repeated calls harmless: only the first call clears anything, and later
        // calls just set the flag again.
        if (!this.isDisposed)
        {
            if (Diposing)
            {
				
            }
            // The fields are cleared on both the Dispose and the finalizer path. Only references
            // are dropped; the scene objects are not destroyed or hidden, so they stay as the last
            // Hide or Display call left them.
            ButtonBuChu = null;
            ButtonChaPai = null;
            ButtonChuPai = null;
            ButtonDingPai = null;
            ButtonFangQi = null;
            ButtonGouPai = null;
            ButtonJiuPai = null;
            ButtonLiangPai = null;
            ButtonCancelTuoGuan = null;
            ButtonReady = null;
            ButtonTuiChu = null;
            ButtonTishi = null;
            ButtonTouXiang = null;

            ButtonBuChuGray = null;
            ButtonDingPaiGray = null;
            ButtonFangQiGray = null;
            ButtonJiuPaiGray = null;
            ButtonLiangPaiGray = null;
            ButtonTouXiangGray = null;
            // After this, only the null-checked Hide methods, IsDisposed and Dispose can still be
            // called; every other method dereferences a field that is now null.
            GameResource = null;
        }
        isDisposed = true;
    }
    #endregion
    #endregion  
}
