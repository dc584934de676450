/// <summary>
/// 岩壁黑桃角色按钮资源名在场景中
/// </summary>
public class TelnenexRoleButtonResourceNameInScenes
{
    /// <summary>
    /// 不出
    /// </summary>
    public const string Role_Button_BuChu = "Button_Buchu";
    /// <summary>
    /// 插牌
    /// </summary>
    public const string Role_Button_ChaPai = "Button_Chapai";
    /// <summary>
    /// 出牌
    /// </summary>
    public const string Role_Button_ChuPai = "Button_Chupai";
    /// <summary>
    /// 定牌
    /// </summary>
    public const string Role_Button_DingPai = "Button_Dingpai";
    /// <summary>
    /// 放弃
    /// </summary>
    public const string Role_Button_FangQi = "Button_Fangqi";
    /// <summary>
    /// 够牌
    /// </summary>
    public const string Role_Button_GouPai = "Button_Goupai";
    /// <summary>
    /// 比九牌
    /// </summary>
    public const string Role_Button_JiuPai = "Button_Jiupai";
    /// <summary>
    /// 比配牌
    /// </summary>
    public const string Role_Button_LiangPai = "Button_Liangpai";
    /// <summary>
    /// 取消投光
    /// </summary>
    public const string Role_Button_QuXiaoTouGuan = "Button_Quxiaotuoguan";
    /// <summary>
    /// 继续
    /// </summary>
    public const string Role_Button_Ready = "jixuButton";
    /// <summary>
    /// 退出
    /// </summary>
    public const string Role_Button_Tuichu = "tuichuButton";
    /// <summary>
    /// 提示
    /// </summary>
    public const string Role_Button_Tishi = "Button_Tishi";
    /// <summary>
    /// 投光
    /// </summary>
    public const string Role_Button_TouXiang = "Button_Touxiang";
    /// <summary>
    /// 不出置灰
    /// </summary>
    public const string Role_Button_BuChu_Gray = "Button_Buchu_Gray";
    /// <summary>
    /// 放弃置灰
    /// </summary>
    public const string Role_Button_FangQi_Gray = "Button_Fangqi_Gray";
    /// <summary>
    /// 比九牌置灰
    /// </summary>
    public const string Role_Button_JiuPai_Gray = "Button_Jiupai_Gray";
    /// <summary>
    /// 比配牌置灰
    /// </summary>
    public const string Role_Button_LiangPai_Gray = "Button_Liangpai_Gray";
    /// <summary>
    /// 投光置灰
    /// </summary>
    public const string Role_Button_Touxiang_Gray = "Button_Touxiang_Gray";
    /// <summary>
    /// 定牌置灰
    /// </summary>
    public const string Role_Button_Dingpai_Gray = "Button_Dingpai_Gray";

    /// <summary>
    /// 空白按钮
    /// </summary>
    public const string Button_0 = "Button_0";
    /// <summary>
    /// 空白按钮
    /// </summary>
    public const string Button_1 = "Button_1";
    /// <summary>
    /// 空白按钮
    /// </summary>
    public const string Button_2 = "Button_2";
    /// <summary>
    /// 空白按钮
    /// </summary>
    public const string Button_3 = "Button_3";
    /// <summary>
    /// 空白按钮
    /// </summary>
    public const string Button_4 = "Button_4";


}
