/// <summary>
/// 岩壁黑桃预制件资源名在场景中
/// </summary>
public class TelnenexRolePrefabsResourceNameInScenes
{
    /// <summary>
    /// 发牌预制
    /// </summary>
    public const string DealCard = "UI_DealCard";
    /// <summary>
    /// 发牌牌背
    /// </summary>
    public const string DealCard_Card = "Card";
    /// <summary>
    /// 发牌过程
    /// </summary>
    public const string DealCard_SendCard = "SendCard";

    /// <summary>
    /// 发牌声音
    /// </summary>
    public const string DealCardSound = "Deal";

    /// <summary>
    /// 其他声音
    /// </summary>
    public const string OtherSound = "OtherSound";

    /// <summary>
    /// 亮单张红十
    /// </summary>
    public const string Sound_LiangSingleRedTen = "LiangSingleRedTen";
    /// <summary>
    /// 亮一对红十
    /// </summary>
    public const string Sound_LiangDoubleRedTen = "LiangDoubleRedTen";
    /// <summary>
    /// 定牌
    /// </summary>
    public const string Sound_DingPai = "DingPai";
    /// <summary>
    /// 九牌
    /// </summary>
    public const string Sound_JiuPai = "JiuPai";

    /// <summary>
    /// 和
    /// </summary>
    public const string Sound_Tie = "Tie";
    /// <summary>
    /// 输
    /// </summary>
    public const string Sound_Lost = "Lost";
    /// <summary>
    /// 赢
    /// </summary>
    public const string Sound_Win = "Win";
    /// <summary>
    /// 投光
    /// </summary>
    public const string Sound_Surrender = "Lost";
    /// <summary>
    /// 飞机
    /// </summary>
    public const string HumanSound_Plane = "HumanSound_{0}";
 
    /// <summary>
    /// 亮牌
    /// </summary>
    public const string HumanSound_LiangPai = "LiangPai_{0}";
 
    /// <summary>
    /// 九牌
    /// </summary>
    public const string HumanSound_JiuPai = "JiuPai_{0}";
 
    /// <summary>
    /// 定牌
    /// </summary>
    public const string HumanSound_DingPai = "DingPai_{0}";
 
    /// <summary>
    /// 投光
    /// </summary>
    public const string HumanSound_Surrender = "Surrender_{0}";
 
    /// <summary>
    /// 不出
    /// </summary>
    public const string HumanSound_Pass = "Pass_{0}";
 
    /// <summary>
    /// 放弃
    /// </summary>
    public const string HumanSound_GiveUp = "GiveUp_{0}";
 
    /// <summary>
    /// 够牌
    /// </summary>
    public const string HumanSound_GouPai = "Gou_{0}_{1}";
 
    /// <summary>
    /// 插牌
    /// </summary>
    public const string HumanSound_ChaPai = "Cha_{0}_{1}";
 
    /// <summary>
    /// 单牌
    /// </summary>
    public const string HumanSound_Single = "Single_{0}_{1}";
 
    /// <summary>
    /// 对牌
    /// </summary>
    public const string HumanSound_Pair = "Pair_{0}_{1}";
 
    /// <summary>
    /// 三带一
    /// </summary>
    public const string HumanSound_Cannon = "Cannon_{0}_{1}";

    /// <summary>
    /// 各种44牌
    /// </summary>
    public const string HumanSound_A44 = "A44_{0}";

    /// <summary>
    /// 炸弹
    /// </summary>
    public const string HumanSound_Boom = "Boom_{0}";

    /// <summary>
    /// 双红十
    /// </summary>
    public const string HumanSound_DoubleRenTen = "DoubleRenTen_{0}";

    /// <summary>
    /// 双黑十
    /// </summary>
    public const string HumanSound_DoubleBlackTen = "DoubleBlackTen_{0}";

    /// <summary>
    /// 最大龙
    /// </summary>
    public const string HumanSound_MaxDragon = "Dragon_{0}_MaxDragon";

    /// <summary>
    /// 三龙
    /// </summary>
    public const string HumanSound_Dragon_3 = "Dragon_{0}_{1}_{2}_{3}";

    /// <summary>
    /// 四龙
    /// </summary>
    public const string HumanSound_Dragon_4 = "Dragon_{0}_{1}_{2}_{3}_{4}";

    /// <summary>
    /// 长龙第一句
    /// </summary>
    public const string HumanSound_Dragon_MoreThan4_First = "Dragon_{0}_LongDragon";

    /// <summary>
    /// 长龙第二句
    /// </summary>
    public const string HumanSound_Dragon_MoreThan4_Second = "Dragon_{0}_LongDragon_{1}";

    /// <summary>
    /// 两条龙
    /// </summary>
    public const string HumanSound_DoubleDragon = "DoubleDragon_{0}_{1}";

    /// <summary>
    /// 加倍音效
    /// </summary>
    public const string JiabeiSound = "Hs_jiabei_1";
}
