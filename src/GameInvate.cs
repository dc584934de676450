using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 邀请房间里的玩家到本桌一起游戏
/// </summary>
public class GameInvate
{
    private GameParent owner;

    public GameInvate(GameParent owner, GUISkin skin)
    {
        this.owner = owner;
    }

    /// <summary>
    /// 可以邀请的玩家：房间里还没有入座的其他玩家
    /// </summary>
    public List<UserInfo> Invate()
    {
        return GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == -1 && item.UserID != GlobalClass.CurrentPlayer.UserID);
    }

    /// <summary>
    /// The server hands the invite on to that account as InvitePlayerGameWithMeResult (200/24)
    /// with the inviter's account in place of the invitee's.
    /// </summary>
    public void SendInvate(string account)
    {
        MessageStruct.InvitePlayerGameWithMeResult invate = new MessageStruct.InvitePlayerGameWithMeResult();
        invate.deskIndex = GlobalClass.CurrenDeskInfo.DeskID;
        invate.loginName = DataParse.InitCharArray(account.Trim().ToCharArray(), 32, ' ');
        owner.SendData(invate, 200, 23);
    }
}
