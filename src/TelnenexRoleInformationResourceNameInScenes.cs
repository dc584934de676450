/// <summary>
/// 岩壁黑桃角色详细信息资源名在场景中
/// </summary>
public class TelnenexRoleInformationResourceNameInScenes
{
    /// <summary>
    /// 头像
    /// </summary>
    public const string Role_Information_Head = "Role_Information_Head";
    /// <summary>
    /// 蓝钻
    /// </summary>
    public const string Role_Information_BlueDiamond = "Role_Information_BlueDiamond";
    /// <summary>
    /// 昵称
    /// </summary>
    public const string Role_Information_NickName = "Role_Information_NickName";
    /// <summary>
    /// 金钱
    /// </summary>
    public const string Role_Information_Money = "Role_Information_Money";
    /// <summary>
    /// 角色等级
    /// </summary>
    public const string Role_Information_Level = "Role_Information_Level";
    /// <summary>
    /// 当前经验值
    /// </summary>
    public const string Role_Information_CurrectExp = "Role_Information_CurrectExp";
    /// <summary>
    /// 升级所需经验值
    /// </summary>
    public const string Role_Information_NeedExp = "Role_Information_NeedExp";
    /// <summary>
    /// 赢的局数
    /// </summary>
    public const string Role_Information_WinNum = "Role_Information_WinNum";
    /// <summary>
    /// 输的局数
    /// </summary>
    public const string Role_Information_LoseNum = "Role_Information_LoseNum";
    /// <summary>
    /// 输赢概率
    /// </summary>
    public const string Role_Information_WinProbability = "Role_Information_WinProbability";
    /// <summary>
    /// 逃跑数
    /// </summary>
    public const string Role_Information_EscapeNum = "Role_Information_EscapeNum";
    /// <summary>
    /// 平的局数
    /// </summary>
    public const string Role_Information_DrawNum = "Role_Information_DrawNum";
}
