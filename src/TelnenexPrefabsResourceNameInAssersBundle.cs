/// <summary>
/// 岩壁黑桃预制件资源名在AssetBundle里
/// </summary>
public class TelnenexPrefabsResourceNameInAssersBundle
{
    /// <summary>
    /// 洗牌特效
    /// </summary>
    public const string ShufflingPrefab = "Shuffling";

    /// <summary>
    /// 投降提醒框
    /// </summary>
    public const string Prefab_Surrender = "UI_SurrenderPanel";

    /// <summary>
    /// 投降提醒框 - 左边框
    /// </summary>
    public const string Prefab_Surrender_Left = "surrender_left";

    /// <summary>
    /// 投降提醒框 - 右边框
    /// </summary>
    public const string Prefab_Surrender_Right = "surrender_right";

    /// <summary>
    /// 投降提醒框 - 裁剪按钮的亮光
    /// </summary>
    public const string Prefab_Surrender_Light = "surrender_light";

    /// <summary>
    /// 投降提醒框 - 字体
    /// </summary>
    public const string Prefab_Surrender_Tex = "surrender_tex";

    /// <summary>
    /// 和局提醒框
    /// </summary>
    public const string Prefab_Tie = "UI_TiePanel";

    /// <summary>
    /// 和局提醒框 - 字体左边框
    /// </summary>
    public const string Prefab_Tie_Left = "tie_left";

    /// <summary>
    /// 和局提醒框 - 字体右边框
    /// </summary>
    public const string Prefab_Tie_Right = "tie_right";

    /// <summary>
    /// 和局提醒框 - 裁剪按钮的亮光
    /// </summary>
    public const string Prefab_Tie_Light = "tie_light";

    /// <summary>
    /// 和局提醒框 - 字体
    /// </summary>
    public const string Prefab_Tie_Tex = "tie_tex";

    /// <summary>
    /// 提示规则时的高亮显示特效预制
    /// </summary>
    public const string Prefab_Highlight = "Highlight4";

    /// <summary>
    /// 飞向自己到ALLIN位置的动画
    /// </summary>
    public const string FlyingAllIn_Prefab = "FlyingAllIn";
}
