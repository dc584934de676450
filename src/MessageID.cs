namespace MessageID
{
    public enum MainID : int
    {
        System = 200,
        RoomDesk = 300,
    }

    public enum UserStatue : int
    {
        StatueReady = 3,
    }

    /// <summary>
    /// Main IDs 100 and 200. Each name is the public handler method the dispatchers call by
    /// reflection, so names must not change. A reply to a request sent as a literal number takes
    /// that number plus one; the others are numbered from 1.
    /// </summary>
    public enum AssistantID : int
    {
        LobbyLoginSuccess = 1,
        LoginFail = 2,
        AccountNotExist = 3,
        PasswordWrong = 4,
        RepeatLogin = 5,
        AnotherLogin = 6,
        UserInfo = 7,
        GetUserMoneyInfo = 8,
        RoomLoginResult = 9,
        Get_ServerReset = 10,
        GetAnnouncement = 11,
        ReceiveSystemAffiche = 12,
        GetMsgFroGm = 13,
        VipEndTip = 14,
        AllPlayerCountsUpdate = 15,
        RoomPlayerCountsUpdate = 16,
        MoneyRank = 17,
        MatchBeginNotice = 18,
        AllowJoinEvvaNor = 19,
        CompleatMisssionMessage = 20,
        GetActivityInfo = 21,
        PUT_GIVE_POWER = 22,
        PUT_MATCHPRIZEINFO = 23,
        ReceiveInvate = 24,
        ReceivePresent = 25,
        ReceiveAddFriendOK = 26,
        ReceiveAskForYou = 27,
        ReceiveFriendList = 28,
        ReceiveDelFriend = 29,
        UserOtherInfo = 30,
        UseItemResult = 31,
        CancelItemResult = 32,
        SmartfoxReqGameRoomList = 206,
        GameRoomList = 207,
        CircleInfo = 218,
        GameList = 223,
        PutHeartBeat = 228,
        Match_Forecase = 238,
        ReceiveFriendToBlackList = 404,
        ReceiveChatMessage = 411,
        ReceiveFriendDetailInfo = 413,
        ReceiveAddFriendResult = 415,
        FriendStateUpdate = 418,
        GetEShopPropList = 502,
        GetMyItemList = 504,
        GetMyUsingItemList = 506,
        BuyProps = 510,
        SendPropsResult = 512,
        ReceivedPropCount = 516,
        WEIXIN_Result = 521,
        BigLabaMessage = 601,
    }
}
