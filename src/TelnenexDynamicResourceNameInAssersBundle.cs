/// <summary>
/// 岩壁黑桃动态资源名在资源包里
/// </summary>
public class TelnenexDynamicResourceNameInAssersBundle
{
    /// <summary>
    /// 角色头像
    /// </summary>
    public const string Role_Head = "role_head_{0}_{1}";
    /// <summary>
    /// 角色坐下时的姿态
    /// </summary>
    public const string Role_Body_SitDown = "Role_Body_SitDown_{0}_{1}";
    /// <summary>
    /// 角色在玩牌时的姿态
    /// </summary>
    public const string Role_Body_Playing = "role_body_playing_{0}_{1}";
    /// <summary>
    /// 角色在等待换位置时的姿态
    /// </summary>
    public const string Role_Body_Waitting = "role_body_waitting_{0}_{1}";
    /// <summary>
    /// 角色在玩牌并且心情好时的姿态
    /// </summary>
    public const string Role_Body_Happiness = "role_body_happiness_{0}_{1}";
    /// <summary>
    /// 角色在玩牌并且心情不好时的姿态
    /// </summary>
    public const string Role_Body_Sad = "role_body_sad_{0}_{1}";
    /// <summary>
    /// 角色等级信息
    /// </summary>
    public const string Role_Level = "role_level_{0}";
    /// <summary>
    /// 角色等级信息
    /// </summary>
    public const string Role_Level_Common = "level{0}";
    /// <summary>
    /// 角色玩牌排名
    /// </summary>
    public const string Role_Rank = "mingci_{0}";

    
    /// <summary>
    /// 盖盘等级
    /// </summary>
    public const string CheckOut_Level = "dengji_{0}";
    /// <summary>
    /// 盖盘男性标识
    /// </summary>
    public const string CheckOut_Sex_Boy = "sex_boy";
    /// <summary>
    /// 盖盘女性标识
    /// </summary>
    public const string CheckOut_Sex_Girl = "sex_girl";
    /// <summary>
    /// 盖盘背景
    /// </summary>
    public const string CheckOutFrame_BackGroud = "gameclearingbox_0{0}";
    /// <summary>
    /// 亮牌动作标识
    /// </summary>
    public const string Role_Bubble_Rect_LiangPai = "jiaopai_liang";
    /// <summary>
    /// 九牌动作标识
    /// </summary>
    public const string Role_Bubble_Rect_JiuPai = "jiaopai_jiu";
    /// <summary>
    /// 够牌动作标识
    /// </summary>
    public const string Role_Bubble_Rect_GouPai = "jiaopai_gou";
    /// <summary>
    /// 定牌动作标识
    /// </summary>
    public const string Role_Bubble_Rect_DingPai = "jiaopai_ding";
    /// <summary>
    /// 插牌动作标识
    /// </summary>
    public const string Role_Bubble_Rect_ChaPai = "jiaopai_cha";

    /// <summary>
    /// 不出圆形气泡
    /// </summary>
    public const string Role_Bubble_Circle_Pass = "Qipao_Pass_{0}";

    /// <summary>
    /// 亮牌圆形气泡
    /// </summary>
    public const string Role_Bubble_Circle_LiangPai = "qipao_liang";
    /// <summary>
    /// 九牌圆形气泡
    /// </summary>
    public const string Role_Bubble_Circle_JiuPai = "qipao_jiu";
    /// <summary>
    /// 够牌圆形气泡
    /// </summary>
    public const string Role_Bubble_Circle_GouPai = "qipao_gou";
    /// <summary>
    /// 定牌圆形气泡
    /// </summary>
    public const string Role_Bubble_Circle_DingPai = "qipao_ding";
    /// <summary>
    /// 插牌圆形气泡
    /// </summary>
    public const string Role_Bubble_Circle_ChaPai = "qipao_cha";

    /// <summary>
    /// 加倍动画
    /// </summary>
    public const string PingJu_Animation = "Hs_jiabei_ani";
    
}
