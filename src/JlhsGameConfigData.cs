/// <summary>
/// 揪亮红十的游戏配置与红十相同
/// </summary>
public class JlhsGameConfigData : TelnenexGameConfigData
{
}
