/*
 * Holds the client's shared state as static fields that any code reads and writes directly. The
 * list, dictionary and object fields with initializers start empty, so readers can iterate them
 * before any data arrives. CurrentRoomInfo, kickUser, JoinMatchRoom, ConfigData, MsgBox and the
 * other fields without one start null, false or 0 until some code assigns them. GameInvate and
 * HallRightNavUI read the room's user list, the current player, the current desk and the last
 * viewed user detail from here.
 */
using System.Collections.Generic;
using UnityEngine;
using MessageStruct;

/// <summary>
/// 全局数据：登录、大厅、房间、桌子、好友、商城的共享状态
/// </summary>
public static class GlobalClass
{
    public enum EGameMenuID
    {
        Game_Menu_Table_Shop
    }

    //玩家、房间、桌子
    public static UserInfo CurrentPlayer = new UserInfo();
    public static RoomInfo CurrentRoomInfo;
    /// <summary>
    /// Starts as a desk built with ClientDeskInfo(4); GameInvate puts its DeskID into each invite
    /// it sends.
    /// </summary>
    public static ClientDeskInfo CurrenDeskInfo = new ClientDeskInfo(4);
    public static List<RoomInfo> RoomList = new List<RoomInfo>();
    public static List<ClientDeskInfo> RoomDeskList = new List<ClientDeskInfo>();
    /// <summary>
    /// GameInvate takes from this list the users whose DeskNumber is -1, other than CurrentPlayer.
    /// HallRightNavUI takes the first user whose NickName matches, so two users with one nickname
    /// resolve to the earlier one.
    /// </summary>
    public static List<UserInfo> RoomUsersList = new List<UserInfo>();
    public static List<FriendInfo> OtherUsersInRoom = new List<FriendInfo>();
    public static UserInfo kickUser;
    public static RoomInfo JoinMatchRoom;
    public static HallServerInfo HallInfo = new HallServerInfo();
    public static int Src_RoomID;
    public static int Src_GameID;
    public static int Src_DeskNum;
    public static int Src_DeskIndex;
    public static int selectedRoomTypeID;

    //好友、聊天
    public static List<FriendInfo> MyFriendList = new List<FriendInfo>();
    public static List<FriendInfo> MyBlackList = new List<FriendInfo>();
    public static List<FriendInfo> OnlineFriends = new List<FriendInfo>();
    public static List<ChatMessageResult> ChatMessageResultList = new List<ChatMessageResult>();
    /// <summary>
    /// Nullable: HallRightNavUI draws its detail card only when this has a value whose dwUserID
    /// equals the picked user's UserID, so a stale detail of another user is never drawn.
    /// </summary>
    public static GetUserInfoResult? LastViewFriendDetail;
    /// <summary>
    /// Drawn as the picture on that same card, next to the fields of LastViewFriendDetail.
    /// </summary>
    public static Texture2D LastFriendLogo;
    public static string GameFilter = string.Empty;   //屏蔽字，以'|'分隔
    public static int LabaCount;

    //状态
    public static bool IsReconnect;
    public static bool IsStartHeartSend;
    public static bool IsRequestHallData;
    public static bool IsRequestDeskData;
    public static bool IsQiangTuing;
    public static bool IsYiQuanSai;
    public static bool IsCircleBaoMing;
    public static bool IsShowCircle;
    public static bool IsShop;
    public static bool IsLeaveDesktop;
    public static bool isHSjumpMJ;
    public static bool isGHSLoaddone;
    public static bool isGBzLoad;
    public static bool Boyhand;
    public static bool Girlhand;
    public static bool LoadLoginRes;
    public static bool LoadCommonRes;
    public static bool LoadMaJiangRes;
    public static bool LoadYanBianHongShiRes;
    public static bool LoadYanBianHuaTuRes;
    public static bool LoadGBzRes;
    public static bool LoadDdzRes;
    public static bool LoadMJokerRes;
    public static CurrentState CurrentHallState;
    public static HallShop.Shop ShopSelect;
    public static string ShopBackSence;
    public static string LoadLevelName;

    //比赛、排行
    public static List<MatchKind> MatchID = new List<MatchKind>();
    public static List<MatchRank> RoomMatchRank = new List<MatchRank>();
    public static List<TopListResult> HallMoneyRank = new List<TopListResult>();
    public static int Level;
    public static int MatchCount;
    public static int WinMoney;
    public static int MatchLeftTime;
    public static int KickUserTip;
    public static int HeartReceiveCount;

    //商城
    public static List<EShopPropList> EShopPropList = new List<EShopPropList>();
    public static List<EShopPropList> MjzyList = new List<EShopPropList>();
    public static List<EShopPropList> XiaohaoList = new List<EShopPropList>();
    public static List<EShopPropList> XingxiangList = new List<EShopPropList>();
    public static List<EShopPropList> MyItemList = new List<EShopPropList>();
    public static List<MyUsingItemList> MyUsingItemList = new List<MyUsingItemList>();
    public static GameObject HandObject_boy;
    public static GameObject HandObject_girl;

    /// <summary>
    /// GameInfo equals and hashes by ID only, so Contains or Remove on this list matches any entry
    /// with the same ID, whatever its Name.
    /// </summary>
    public static List<GameInfo> AllGamesInfo = new List<GameInfo>();
    public static List<MaJiangGameRoomInfo> CircleRoomInfo = new List<MaJiangGameRoomInfo>();
    public static MaJiangSettingData ConfigData;
    public static Dictionary<string, List<ExperienceLevel>> GameLevelConfig = new Dictionary<string, List<ExperienceLevel>>();
    public static System.Threading.Thread GameTime;
    public static AssetBundle NewBundle;
    public static AdvertisementList AdvertisList = new AdvertisementList();
    public static MessageDialog MsgBox;
}

/// <summary>
/// 大厅服务器
/// </summary>
public class HallServerInfo
{
    public string lobbyIpAddr;
    public int port;
    public int onlinePlayers;
}
