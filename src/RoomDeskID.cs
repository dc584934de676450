/// <summary>
/// 包含有服务器返回的或者要发送的数据包类型
/// </summary>
public class RoomDeskID
{
    #region DeskID

    /// <summary>
    /// Values are wire codes shared with the server, so renumbering any member breaks message
    /// routing; declaration order is free.
    /// </summary>
    public enum DeskID : int
    {
        UserJoin = 1,//用户坐下
        UserCut = 2,
        UserLeave = 3,  //用户离开
        UserReady = 4,        //用户准备
        UserReCome = 5,       //用户重回
        TuoGuanAction = 6,    //系统托管
        KickUserResult = 7,   //踢人
        UserForceExit = 8,//强退
        UserProp = 9,//道具信息
        /// <summary>
        /// Members are not in numeric order: 21 and 20 sit apart from 1–9, so check the whole enum
        /// before adding a value.
        /// </summary>
        RecomeInfo = 21,  //重回
        RecomeFail = 20, //重回失败
        LeaveDeskResult = 23,//用户离开桌子
        GetGameConfigData = 30,  //获取游戏参数
        LeftTime = 31,  //游戏限时
        RoomSystemMsg = 40,  //系统消息
        RoomGeneralMsg = 41,  //取得聊天信息
        RoomSpeakerMsg = 42,  //喇叭消息
        SystemMision = 32,//奖励条件
        SystemMisionType = 33,//奖励类型
        SystemMisionCount = 34, //奖励次数
        SystemMisionGameCountLimit = 35,//奖励次数限制
        客户端请求发起游戏桌公聊 = 43, 客户端请求坐下坐到指定位置 = 51, 客户端获取桌子成员列表 = 52, 客户端请求桌长踢玩家操作 = 56,
    }

    #endregion

    #region JoinDeskError

    /// <summary>
    /// Seating results share a range with RequestID (50–56), so read a code only against the enum
    /// of its own message type.
    /// </summary>
    public enum JoinDeskError : int
    {
        未知错误 = 0,
        /// <summary>
        /// Only 50 means the seat was taken; 0 and 51–68 all mean the join failed.
        /// </summary>
        成功坐下 = 50,
        该桌游戏玩家已满 = 51,
        已经有人存在 = 52,
        IP相同 = 53,
        密码错误 = 54,
        断线率太高 = 55,
        分数太低 = 56,
        分数太高 = 57,
        不受欢迎 = 58,
        分数不够 = 59,
        不能离开 = 60,
        比赛结束 = 61,
        您的金币不足 = 62,
        不允许旁观 = 63,
        没有查找到可用的桌子 = 64,
        黑名单 = 65,
        此桌游戏玩家已满 = 66,
        本次比赛已结束 = 67,
        您的金币不足房主设置的金币限制 = 68,
    }

    #endregion

    #region RequestID

    /// <summary>
    /// Several members share a value (41, 42), so converting a code to a name gives whichever
    /// member is matched first.
    /// </summary>
    public enum RequestID : int
    {
        RoomSystemMsg = 40, //系统推送
        RoomGeneralMsg = 41,  //聊天
        RoomSpeakerMsg = 42,  //大喇叭
        ASS_GM_FORCE_EXIT = 50,  //超级踢会
        ASS_REQUEST_ENTER = 51,   //用户坐下请求
        ASS_REQUEST_RECOME = 52,    //用户重回请求
        ASS_REQUEST_LEFT = 53,   //用户离开请求
        ASS_REQUEST_READY = 54, //用户准备请求
        ASS_REQUEST_TRUSTEE = 55,  //用户托管请求
        ASS_ROOM_GENERAL_MSG = 41,  //取得聊天信息
        ASS_ROOM_SPEAKER = 42,   //世界聊天
        ASS_REQUEST_KICK_PLAYER = 56, //踢人
        /// <summary>
        /// Paired with RoomID.ASS_RESPONSE_DESK_PWD (45) as the reply.
        /// </summary>
        ASS_REQUEST_DESK_PWD = 33, //发送用户密码请求
    }

    #endregion

    #region RoomID

    /// <summary>
    /// Codes 40–42 match DeskID and RequestID, so room, desk and request messages tell these apart
    /// only by their enum.
    /// </summary>
    public enum RoomID : int
    {
        RoomDeskInfo = 11, //房间牌桌具体信息
        RoomUserList = 12,  //房间玩家信息列表
        JoinDeskResult = 13,  //房间用户加入结果
        UserEnterRoom = 14,  //进入房间
        UserLeaveRoom = 15,   //离开房间
        UpdateDeskData = 16,   //牌桌数据更新信息
        UpdateSingleInfo = 17,      //玩家数据更新信息
        GetGameLevelInfo = 18,   //获取游戏等级信息
        SystemSendMoney = 19, //系统赠送
        RoomSystemMsg = 40,  //系统推送
        RoomGeneralMsg = 41,  //聊天
        RoomSpeakerMsg = 42,  //大喇叭
        GetMantchRank = 43, //取得头部信息
        UserRank = 44,//取得用户排行信息
        UpdateSigleDesk = 20, //更新单个牌桌
        ASS_RESPONSE_DESK_PWD = 45, //发送用户密码回应
        客户端请求加入桌子 = 30, 客户端请求房间桌子列表 = 31,
    }

    #endregion
}
