/// <summary>
/// 岩壁黑桃动态资源名在场景中
/// </summary>
public class TelnenexDynamicResourceNameInScenes
{
    /// <summary>
    /// 角色选择框头像
    /// </summary>
    public const string RoleSelectFrame_HeadFace = "Role_Head_{0}";
    /// <summary>
    /// 角色选择效框光圈平面
    /// </summary>
    public const string RoleSelectFrame_SelectedImage = "Role_Selected_{0}";
    /// <summary>
    /// 角色选择框头像平面
    /// </summary>
    public const string RoleSelectFrame_BodyPlane = "Avatar_{0}";

    /// <summary>
    /// 角色简略信息面板
    /// </summary>
    public const string RoleMiniInfo_InfoPlane = "PlayerInfo_{0}";

    /// <summary>
    /// 角色详细信息面板
    /// </summary>
    public const string RoleDetailInfo_Panel = "Player{0}_Detail";

    /// <summary>
    /// 蓝钻平面
    /// </summary>
    public const string RoleMiniInfo_BlueDiamond = "UI_BlueDiamond_{0}";

    /// <summary>
    /// 等级平面
    /// </summary>
    public const string RoleMiniInfo_Level = "UI_Level_{0}";

    /// <summary>
    /// 金钱数字平面
    /// </summary>
    public const string RoleMiniInfo_MoneyNum = "UI_Money_Count_{0}";

    /// <summary>
    /// 金钱图标平面
    /// </summary>
    public const string RoleMiniInfo_MoneyIcon = "UI_Money_Icon_{0}";

    /// <summary>
    /// 玩家昵称平面
    /// </summary>
    public const string RoleMiniInfo_NickName = "UI_Name_{0}";

    /// <summary>
    /// 计时器
    /// </summary>
    public const string RoleMiniInfo_TimerFlash = "Timer_Flash_{0}";

    /// <summary>
    /// 插牌气泡提示
    /// </summary>
    public const string RoleBubbleTips_ChaCard = "Bubble_Tips_ChaCard_{0}";
    /// <summary>
    /// 亮牌气泡提示
    /// </summary>
    public const string RoleBubbleTips_LiangCard = "Bubble_Tips_LiangCard_{0}";

    /// <summary>
    /// 玩家剩余牌张数
    /// </summary>
    public const string RoleBubbleTips_LastCardCounts = "LastCards{0}";

    /// <summary>
    /// 玩家排名
    /// </summary>
    public const string Role_Rank = "Role_Rank_{0}";

    /// <summary>
    /// 提示不管牌型
    /// </summary>
    public const string Role_Tips_Pass = "Tips_Pass_{0}";

    /// <summary>
    /// 定牌动画
    /// </summary>
    public const string Role_Tips_DingCard_Animation = "Prefabs_DingCard_{0}";

    /// <summary>
    /// 定牌平面
    /// </summary>
    public const string Role_Tips_DingCard_Plane = "dingpai_{0}";

    /// <summary>
    /// 龙牌单张红十
    /// </summary>
    public const string SingleRedTen = "UI_SingleRedTen_{0}";
    /// <summary>
    /// 单张红十牌
    /// </summary>
    public const string SingleRedTen_Card = "{0}_Danhong10Card1";
    /// <summary>
    /// 单张红十粒子
    /// </summary>
    public const string SingleRedTen_Effects = "{0}_Danhong10_Dust";

    /// <summary>
    /// 龙牌单对红十
    /// </summary>
    public const string DoubleRedTen = "UI_DoubleRedTen_{0}";
    /// <summary>
    /// 单对红十第一张牌
    /// </summary>
    public const string DoubleRedTen_Card_01 = "Hong10Card1_{0}";
    /// <summary>
    /// 单对红十第二张牌
    /// </summary>
    public const string DoubleRedTen_Card_02 = "Hong10Card2_{0}";
    /// <summary>
    /// 单对红十方片粒子
    /// </summary>
    public const string DoubleRedTen_Effects_Fangkuai = "fangkuai_{0}";
    /// <summary>
    /// 单对红十红桃粒子
    /// </summary>
    public const string DoubleRedTen_Effects_Hongtao = "hongtao_{0}";
    /// <summary>
    /// 单对红十红十粒子
    /// </summary>
    public const string DoubleRedTen_Effects = "hong10_dust_{0}";


    /// <summary>
    /// 龙牌九牌炮
    /// </summary>
    public const string JiuCardCannon = "JiuPaiCannon_{0}";
    /// <summary>
    /// 九牌炮第一张牌
    /// </summary>
    public const string JiuCardCannon_Card_01 = "{0}_CannonCard_1";
    /// <summary>
    /// 九牌炮第二张牌
    /// </summary>
    public const string JiuCardCannon_Card_02 = "{0}_CannonCard_2";
    /// <summary>
    /// 九牌炮第三张牌
    /// </summary>
    public const string JiuCardCannon_Card_03 = "{0}_CannonCard_3";
    /// <summary>
    /// 九牌炮粒子
    /// </summary>
    public const string JiuCardCannon_Effects = "{0}_CannonDust";

    /// <summary>
    /// 龙牌九牌炸弹
    /// </summary>
    public const string JiuCardBoom = "JiuPaiBoom_{0}";
    /// <summary>
    /// 九牌炸弹第一张牌
    /// </summary>
    public const string JiuCardBoom_Card_01 = "{0}_Card_1";
    /// <summary>
    /// 九牌炸弹第二张牌
    /// </summary>
    public const string JiuCardBoom_Card_02 = "{0}_Card_2";
    /// <summary>
    /// 九牌炸弹第三张牌
    /// </summary>
    public const string JiuCardBoom_Card_03 = "{0}_Card_3";
    /// <summary>
    /// 九牌炸弹第四张牌
    /// </summary>
    public const string JiuCardBoom_Card_04 = "{0}_Card_4";
    /// <summary>
    /// 九牌炸弹粒子
    /// </summary>
    public const string JiuCardBoom_Effects = "{0}_Dust";

    /// <summary>
    /// 盖盘面板
    /// </summary>
    public const string CheckOutFrame = "UI_Gameclearingbox";
    /// <summary>
    /// 盖盘面板背景
    /// </summary>
    public const string CheckOutFrame_BackGroud = "Gameclearingbox_bg";
    /// <summary>
    /// 当前经验值平面
    /// </summary>
    public const string CheckOutFrame_Exp = "exp_{0}";
    /// <summary>
    /// 当前等级平面
    /// </summary>
    public const string CheckOutFrame_Level = "level_{0}";
    /// <summary>
    /// 当前金钱平面
    /// </summary>
    public const string CheckOutFrame_Money = "money_{0}";
    /// <summary>
    /// 当前昵称平面
    /// </summary>
    public const string CheckOutFrame_PlayerName = "playername_{0}";
    /// <summary>
    /// 当前VIP平面
    /// </summary>
    public const string CheckOutFrame_Vip = "vip_{0}";
    /// <summary>
    /// 当前预制体
    /// </summary>
   
    public const string Role_Prefabs_Ready = "Player{0}_ready";
    /// <summary>
    /// 当前预制体
    /// </summary>
  
    public const string Role_Ready = "static_ready_{0}";
    
}
