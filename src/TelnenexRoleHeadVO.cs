/*
 * Binds one role's head image in the role-select scene to that role's data object: it finds the
 * head widget by role id, picks a light and a gray texture for it, and keeps the widget's first
 * child as a selection marker. Callers show or hide the whole head, swap textures and toggle the
 * marker; UpdateHeadPlaneTexture does texture and marker together, and it skips the selected case
 * while the current player is ready or sitting. The selection flag and role id live in the shared
 * TelnenexRoleModelInRoleVO rather than here.
 */
using System;
using UnityEngine;

/// <summary>
/// TelnenexRoleHeadVO 角色选择聚合类头像
/// </summary>
public class TelnenexRoleHeadVO : IDisposable
{
    #region 变量定义
    /// <summary>
    /// TelnenexResource
    /// </summary>
    private TelnenexResource GameResource = null;

    /// <summary>
    /// TelnenexRoleHeadVO TelnenexResource.ResourceInScenes.resRoleSelects["Role_Head_"+RoleId]
    /// </summary>
    private GameObject headPlane = null;

    /// <summary>
    /// 明亮头像
    /// </summary>
    private Texture2D lightHead = null;

    /// <summary>
    /// 灰色头像
    /// </summary>
    private Texture2D grayHead = null;

    /// <summary>
    /// 被选中的标识  headPlane.transform.GetChild(0).gameObject;
    /// </summary>
    private GameObject selectedImagePlane = null;

    /// <summary>
    /// 角色聚合类 TelnenexRoleModelInRoleVO modelInRoleVO
    /// </summary>
    private TelnenexRoleModelInRoleVO modelInRoleVO = null;

    /// <summary>
    /// 声明联接是否释放到标志位
    /// </summary>
    private bool isDisposed = false;
    #endregion

    #region 初始化
    /// <summary>
    /// TelnenexRoleHeadVO 的默认构造函数
    /// </summary>
    /// <param name="modelInRoleVO">TelnenexRoleModelInRoleVO</param>
    /// <param name="GameResource">TelnenexResource</param>
    public TelnenexRoleHeadVO(TelnenexRoleModelInRoleVO modelInRoleVO, TelnenexResource GameResource)
    {
        this.modelInRoleVO = modelInRoleVO;
        this.GameResource = GameResource;
        // Role id 3, for example, reads "Role_Head_3" from resRoleSelects; the texture is enabled
        // at once, so the head is drawn from construction on.
        this.headPlane = GameResource.ResourceInScenes.resRoleSelects[string.Format("Role_Head_{0}",modelInRoleVO.RoleId)];
        this.headPlane.GetComponent<UITexture>().enabled = true;
        // The marker is taken to be child 0 of the head; its UISprite is what every selection
        // method toggles.
        this.selectedImagePlane = headPlane.transform.GetChild(0).gameObject;

		// Textures come from the static TelnenexMain.hsGameResource, not from the GameResource
		// argument. In each role_headN array, index 0 is the light image and index 1 the gray one.
		// A role id outside 0 to 4 leaves both textures null.
		switch(modelInRoleVO.RoleId)
		{
		case 0:
			this.lightHead=TelnenexMain.hsGameResource.role_head0[0];
			this.grayHead=TelnenexMain.hsGameResource.role_head0[1];
			break;
		case 1:
			this.lightHead=TelnenexMain.hsGameResource.role_head1[0];
			this.grayHead=TelnenexMain.hsGameResource.role_head1[1];
			break;
		case 2:
			this.lightHead=TelnenexMain.hsGameResource.role_head2[0];
			this.grayHead=TelnenexMain.hsGameResource.role_head2[1];
			break;
		case 3:
			this.lightHead=TelnenexMain.hsGameResource.role_head3[0];
			this.grayHead=TelnenexMain.hsGameResource.role_head3[1];
			break;
		case 4:
			this.lightHead=TelnenexMain.hsGameResource.role_head4[0];
			this.grayHead=TelnenexMain.hsGameResource.role_head4[1];
			break;
		default:
			break;
		}
    }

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
    ~TelnenexRoleHeadVO()
    {
        //必须为 false
        Dispose(false);
    }

    /// <summary>
    /// 强制垃圾回收，只能被调用一次
    /// </summary>
    public void Dispose()
    {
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
        if (!this.isDisposed)
        {
            if (Diposing)
            {
				
            }
            // modelInRoleVO is not cleared here, so RoleID and IsSelected keep reading it after
            // Dispose, while the head, marker and texture methods would dereference null.
            headPlane = null;
            lightHead = null;
            grayHead = null;
            selectedImagePlane = null;
            GameResource = null;
        }
        isDisposed = true;
    }
    #endregion

    #region 头像控制
    #region HeadPlane
    /// <summary>
    /// 显示HeadPlane
    /// </summary>
    public void ShowHeadPlane()
    {
        this.headPlane.GetComponent<UITexture>().enabled = true;
        this.headPlane.GetComponent<BoxCollider>().enabled = true;
        this.headPlane.GetComponent<UIEventTrigger>().enabled = true;
    }

    /// <summary>
    /// 隐藏HeadPlane
    /// </summary>
    public void HideHeadPlane()
    {
        this.headPlane.GetComponent<UITexture>().enabled = false;
        this.headPlane.GetComponent<BoxCollider>().enabled = false;
        this.headPlane.GetComponent<UIEventTrigger>().enabled = false;
        // Hiding the head also hides the selection marker, so no marker stays visible without its
        // head; ShowHeadPlane does not bring the marker back.
        if (this.selectedImagePlane.GetComponent<UISprite>().enabled)
        {
            this.selectedImagePlane.GetComponent<UISprite>().enabled = false;
        }
    }

    /// <summary>
    /// 更新头像纹理图片
    /// </summary>
    /// <param name="isSelected">是否被选中</param>
    public void UpdateHeadPlaneTexture(bool isSelected)
    {
        if (isSelected)
        {
            // While the current player is ready or sitting, a selection request changes nothing
            // and the texture and marker stay as they were; deselecting is not blocked by this
            // check.
            if (GlobalClass.CurrentPlayer.IsReady || GlobalClass.CurrentPlayer.UserState == PlayerState.USER_SITTING)
                return;
            // A selected head shows the gray texture plus the marker, and a deselected one shows
            // the light texture with no marker.
            this.headPlane.GetComponent<UITexture>().mainTexture = grayHead;
            this.selectedImagePlane.GetComponent<UISprite>().enabled = true;
            
        }
        else   // 没被选中
        {
            headPlane.GetComponent<UITexture>().mainTexture = lightHead;
            this.selectedImagePlane.GetComponent<UISprite>().enabled = false;
        }
    }

    /// <summary>
    /// 变灰头像streaming纹理
    /// </summary>
    public void GrayHeadTexture()
    {
        headPlane.GetComponent<UITexture>().mainTexture = grayHead;
    }

    /// <summary>
    /// 明亮头像streaming纹理
    /// </summary>
    public void LightHeadTexture()
    {
        headPlane.GetComponent<UITexture>().mainTexture = lightHead;
    }
    #endregion

    #region SelectedImagePlane
    /// <summary>
    /// 显示SelectedImagePlane
    /// </summary>
    public void DisplaySelectedTip()
    {
        this.selectedImagePlane.GetComponent<UISprite>().enabled = true;
    }

    /// <summary>
    /// 隐藏SelectedImagePlane
    /// </summary>
    public void HideSelectedTip()
    {
        this.selectedImagePlane.GetComponent<UISprite>().enabled = false;
    }
    #endregion

    /// <summary>
    /// 获得MouseEvent
    /// </summary>
    /// <returns>MouseEvent组件</returns>
    public MouseEvent GetMouseEventComponent()
    {
        // Returns null when Dispose has cleared headPlane, or when the head has no MouseEvent
        // component.
        MouseEvent mouseEventComponent = null;
        if (headPlane != null)
        {
            mouseEventComponent =
                this.headPlane.GetComponent<MouseEvent>();
        }
        
        return mouseEventComponent;
    }
    #endregion

    #region 属性定义区
    /// <summary>
    /// 头像streaming纹理
    /// </summary>
    public Texture2D GrayHead
    {
        get { return this.grayHead; }
        // Replacing a texture does not redraw the head; the new one takes effect at the next call
        // that assigns mainTexture.
        set { this.grayHead = value; }
    }

    /// <summary>
    /// 明亮头像streaming纹理
    /// </summary>
    public Texture2D LightHead
    {
        get { return this.lightHead; }
        set { this.lightHead = value; }
    }

    /// <summary>
    /// 头像被选择标识
    /// </summary>
    public bool IsSelected
    {
        // Writes go straight to the shared model object, so anything else holding the same
        // TelnenexRoleModelInRoleVO sees the change.
        get { return this.modelInRoleVO.IsSelected; }
        set { this.modelInRoleVO.IsSelected = value; }
    }

    /// <summary>
    /// 角色的编号
    /// </summary>
    public int RoleID
    {
        get { return this.modelInRoleVO.RoleId; }
    }
    #endregion
}
