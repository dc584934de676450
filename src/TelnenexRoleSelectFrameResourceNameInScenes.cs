/// <summary>
/// 岩壁黑桃角色选择界面遮罩层资源名在场景中
/// </summary>
public class TelnenexRoleSelectFrameResourceNameInScenes
{
    /// <summary>
    /// 角色选择框外圆黑框
    /// </summary>
    public const string Role_Select_OutFrame = "Role_Select_Out_Frame";
    /// <summary>
    /// 角色选择框内容
    /// </summary>
    public const string Role_Select_BG = "Role_Select_BG";
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public const string Role_Close = "Role_Close";
    /// <summary>
    /// 转动内部白色轮廓
    /// </summary>
    public const string Role_Select_Inner_Flash = "Role_Select_Inner_Flash";

    /// <summary>
    /// 角色1头像
    /// </summary>
    public const string Role_Head_0 = "Role_Head_0";
    /// <summary>
    /// 角色2头像
    /// </summary>
    public const string Role_Head_1 = "Role_Head_1";
    /// <summary>
    /// 角色3头像
    /// </summary>
    public const string Role_Head_2 = "Role_Head_2";
    /// <summary>
    /// 角色4头像
    /// </summary>
    public const string Role_Head_3 = "Role_Head_3";
    /// <summary>
    /// 角色5头像
    /// </summary>
    public const string Role_Head_4 = "Role_Head_4";

    /// <summary>
    /// 角色1选中后光环头像
    /// </summary>
    public const string Role_Selected_0 = "Role_Selected_0";
    /// <summary>
    /// 角色2选中后光环头像
    /// </summary>
    public const string Role_Selected_1 = "Role_Selected_1";
    /// <summary>
    /// 角色3选中后光环头像
    /// </summary>
    public const string Role_Selected_2 = "Role_Selected_2";
    /// <summary>
    /// 角色4选中后光环头像
    /// </summary>
    public const string Role_Selected_3 = "Role_Selected_3";
    /// <summary>
    /// 角色5选中后光环头像
    /// </summary>
    public const string Role_Selected_4 = "Role_Selected_4";
}
