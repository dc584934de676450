/// <summary>
/// 岩壁黑桃场景资源名
/// </summary>
public class NewLod
{
    /// <summary>
    /// Same asset name as TelnenexDynamicResourceNameInAssersBundle.PingJu_Animation; renaming one
    /// leaves the other unchanged.
    /// </summary>
    public const string NewPJ = "Hs_jiabei_ani";        //加倍动画*2       （重载资源地址
    public const string NewPJx4 = "Hs_jiabeiX4_ani";    //加倍动画*4       （重载资源地址
    public const string NewMachts = "MatchTip_Window";   //匹配成功提示弹窗  （重载资源地址
    public const string NewMachtsNo = "MatchTip2_Window";   //匹配成功提示弹窗  （重载资源地址
}
