using UnityEngine;

/// <summary>
/// 比赛房的排名窗口. The rank itself is shown in the top bar label (TelnenexMain.UserRank).
/// </summary>
public class GameRank
{
    public GameRank(GameParent owner, GUISkin skin)
    {
    }
}
