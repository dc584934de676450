/// <summary>
/// 向服务器发送玩家的操作
/// </summary>
public class TelnenexServer
{
    private TelnenexMain main;

    public TelnenexServer(TelnenexMain main)
    {
        this.main = main;
    }

    /// <summary>
    /// Hands roleId straight to TelnenexMain's choose-role request, unchecked.
    /// </summary>
    public void SentChooseRole(int roleId)
    {
        main.OnRequestChooseRole(roleId);
    }
}
