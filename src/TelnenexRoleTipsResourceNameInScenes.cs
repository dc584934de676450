/// <summary>
/// 岩壁黑桃角色提示提示资源名在场景中
/// </summary>
public class TelnenexRoleTipsResourceNameInScenes
{
    /// <summary>
    /// 托管
    /// </summary>
    public const string Role_Tips_Hosting = "Tips_Hosting";
    /// <summary>
    /// 非法牌型
    /// </summary>
    public const string Role_Tips_IllegalCardRule = "Tips_Illegal_Card_Rule";
    /// <summary>
    /// 提示大过
    /// </summary>
    public const string Role_Tips_NoCardBig = "Tips_No_Card_Big";
    /// <summary>
    /// 等待亮牌
    /// </summary>
    public const string Role_Tips_WaitForDingCard = "Tips_Wait_For_DingCard";
    /// <summary>
    /// 等待亮牌或秋牌
    /// </summary>
    public const string Role_Tips_WaitForLiangCardOrQiuCard = "Tips_Wait_For_LiangCard_Or_QiuCard";

}
