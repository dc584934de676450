/// <summary>
/// 岩壁黑桃场景资源名
/// </summary>
public class TelnenexScenesResourceNameInScenes
{
    /// <summary>
    /// 计时器数字
    /// </summary>
    public const string Timer_Count = "Timer_Count";

    /// <summary>
    /// 计时器背景
    /// </summary>
    public const string Timer_Background = "Timer_Background";

    /// <summary>
    /// 计时器指针
    /// </summary>
    public const string Timer_Point = "Timer_Arrow{0}";

    /// <summary>
    /// 计时器前位置
    /// </summary>
    public const string Timer_Prepos = "Timert_{0}";

    /// <summary>
    /// 生气粒子
    /// </summary>
    public const string Lizi_Steam = "Lizi_Steam";

    /// <summary>
    /// 游戏背景
    /// </summary>
    public const string Backgroud = "Telnenex_Backgroud";

    /// <summary>
    /// 投降提示框
    /// </summary>
    public const string Prefabs_Surrender = "UI_SurrenderPanel";

    /// <summary>
    /// 和局提示框
    /// </summary>
    public const string Prefabs_Tie = "UI_TiePanel";

    /// <summary>
    /// 和局提醒框 - 字体左边框
    /// </summary>
    public const string Prefabs_Tie_Left = "tie_left";

    /// <summary>
    /// 和局提醒框 - 裁剪按钮的亮光
    /// </summary>
    public const string Prefabs_Tie_Light = "tie_light";

    /// <summary>
    /// 和局提醒框 - 字体右边框
    /// </summary>
    public const string Prefabs_Tie_Right = "tie_right";

    /// <summary>
    /// 和局提醒框 - 字体
    /// </summary>
    public const string Prefabs_Tie_Tex = "tie_tex";
}
