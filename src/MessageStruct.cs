/*
 * Defines the value types that network message bodies are marshalled to and from, a shared
 * five-int header, and one in-memory type that merges two shop lists. Byte layout comes from field
 * order, Pack = 1 and each MarshalAs size, so changing a field's type, order or SizeConst shifts
 * every later field and breaks agreement with the bytes read or written. Text travels either as
 * fixed char arrays, which keep every slot including trailing zeros, or as ByValTStr strings,
 * which are cut and zero-terminated to fit. FriendInfo also defines equality and ordering for
 * friend lists.
 */
using System.Runtime.InteropServices;

// Wire structs: sequential, little-endian, char[] fields are fixed-size UTF-16 arrays. Structs of
// plain ints need no layout attribute.
namespace MessageStruct
{
    /// <summary>
    /// Five 4-byte ints with no padding make a 20-byte header.
    /// </summary>
    public struct NetMessageHead
    {
        public int uMessageSize;
        public int bMainID;
        public int bAssistantID;
        public int bHandleCode;
        public int bReserve;
    }

    /// <summary>
    /// Pack = 1 puts the first int right after the 2-byte short at offset 2 instead of padding to
    /// 4, giving 2 + 6*4 + 256*2 = 538 bytes; CharSet.Unicode makes each char 2 bytes rather than
    /// 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct DeskInfo
    {
        public short deskId;
        public int deskStatus;
        public int userCount;
        public int deskPwd;
        public int moenylimi;
        public int isGuiBin;
        public int bJiaBei;
        /// <summary>
        /// When read in, this array always has 256 elements; shorter text leaves zero chars in the
        /// remaining slots.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] deskPlayersInfo;
    }

    /// <summary>
    /// A short and eight ints with no gap: 34 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct OnePersonDeskInfo
    {
        public short deskId;
        public int deskStatus;
        public int guiBin;
        public int bJiabei;
        public int deskPwd;
        public int moenylimi;
        public int station;
        public int userState;
        public int userId;
    }

    /// <summary>
    /// Four ints then 32 + 128 chars: 16 + 320 = 336 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct GetUserInfoResult
    {
        public int dwUserID;
        public int bBoy;
        public int age;
        public int email;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] city;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public char[] Logo;
    }

    public struct AddToBlackListResult
    {
        public int result;
        public int destUserID;
    }

    public struct DelFriendResult
    {
        public int result;
        public int destUserID;
    }

    /// <summary>
    /// An int then 32 chars: 68 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct AddFriendRequestSuccess
    {
        public int result;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] nickName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct FriendUpdateYou
    {
        public int opFlag;
        public int friendID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] nickName;
    }

    /// <summary>
    /// With Pack = 1 this is 5 bytes, an int then one byte; default packing would round it up to 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct AgreeOrRefuseFriendRequest
    {
        public int friendID;
        public byte opFlag;
    }

    /// <summary>
    /// Same size as FriendInfo, eight ints and two 32-char names (160 bytes), but the ints sit in a
    /// different order, so one cannot be read as the other.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct AddFriendResult
    {
        public int result;
        public int userId;
        public int bBoy;
        public int deskid;
        public int groupid;
        public int isVip;
        public int roomid;
        public int status;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] loginName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] userNick;
    }

    public struct FriendStatusUpdate
    {
        public int userid;
        public int onOrOffline;
        public int GameID;
        public int deskID;
    }

    public struct onlinePlayerCount
    {
        public int playerCount;
    }

    public struct roomPlayerCount
    {
        public int roomID;
        public int playerCount;
    }

    /// <summary>
    /// Eleven ints (44 bytes) then 32 + 32 + 128 chars (384 bytes): 428 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct PlayerList
    {
        public int userId;
        public int bBoy;
        public int vipPoint;
        public int money;
        public int virtualMoney;
        public int Lottery;
        public int uCutCount;
        public int uWinCount;
        public int uLostCount;
        public int uMidCount;
        public int experience;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] username;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] userNick;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public char[] logoID;
    }

    /// <summary>
    /// Identical layout to ChatMessage below, 576 bytes; the two differ only in type name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ChatMessageResult
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] loginname;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] msg;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ChatMessage
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] loginname;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] msg;
    }

    public struct GetPropNum
    {
        public int propID;
    }

    public struct GetPropNumResult
    {
        public int propID;
        public int num;
    }

    public struct MaJiangSettingData
    {
        public int diZhu;
    }

    /// <summary>
    /// Thirteen ints (52 bytes) then five arrays totalling 288 chars (576 bytes): 628 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct LobbyLoginResult
    {
        public int dwUserID;
        public int coin;
        public int shenqi;
        public int jiangquan;
        public int bBoy;
        public int isVip;
        public int roomID;
        public int gameID;
        public int deskId;
        public int deskStation;
        public int weixincount;
        public int myFigureImg;
        public int lobbyOnlinePlayers;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] szName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] nickName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] authCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] vipEndTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public char[] myHeadLogo;
    }

    public struct GetUserInfo
    {
        public int userid;
    }

    public struct AddToBlackList
    {
        public int friendid;
    }

    /// <summary>
    /// Two ints then 512 chars: 1032 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ScrollMessage
    {
        public int id;
        public int type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public char[] message;
    }

    /// <summary>
    /// 4 + (512 + 256) * 2 = 1540 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct Announcement
    {
        public int id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public char[] message;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] url;
    }

    public struct WEIXINMoney
    {
        public int WXMoney;
        public int WXCount;
        public int currentCount;
    }

    public struct PresentMoney
    {
        public int money;
        public int lessMoney;
        public int currentCount;
        public int totalCount;
    }

    public struct UserLeftAction
    {
        public int status;
    }

    public struct UserRank
    {
        public int level;
        public int winMoney;
        public int matchCount;
    }

    /// <summary>
    /// Like GetUserInfoResult without bBoy: 12 + 320 = 332 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct UserOtherInfo
    {
        public int dwUserID;
        public int age;
        public int email;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] city;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public char[] myHeadLogo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct GMToPlayer
    {
        /// <summary>
        /// ByValTStr with CharSet.Unicode reserves 512 chars (1024 bytes) and keeps the last for
        /// the terminating zero, so at most 511 characters go out and longer text is cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)] public string msgContent;
    }

    public struct LeftTime
    {
        public int lefttime;
    }

    public struct RoomUserLeft
    {
        public int userID;
    }

    /// <summary>
    /// An int then two bytes: 6 bytes with Pack = 1, where default packing would give 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct KickPlayerResult
    {
        public int bResult;
        public byte station;
        public byte station2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct KickPlayer
    {
        /// <summary>
        /// Only a short, so 2 bytes.
        /// </summary>
        public short station;
    }

    public struct RoomLoginInfo
    {
        public int resultID;
        public int uNameID;
        public int labaCount;
        public int deskId;
    }

    /// <summary>
    /// Two ints, two shorts, four ints, then the password: 8 + 4 + 16 + 64 = 92 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct JoinDesk
    {
        public int quickJoin;
        public int userNum;
        public short deskId;
        public short station;
        public int lookMode;
        public int moenylimi;
        public int DiZhuChenger;
        public int GuiBin;
        /// <summary>
        /// Keeps at most 31 characters; the 32nd slot holds the terminating zero.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string password;
    }

    public struct JoinGameDeskResult
    {
        public int result;
        public int deskId;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct taskSystemTip
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public char[] Content;
    }

    /// <summary>
    /// Eleven ints then 64 + 32 + 32 + 32 chars: 44 + 320 = 364 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct GameRoomInfo
    {
        public int uRoomID;
        public int uGameID;
        public int uServicePort;
        public int uPeopleCount;
        public int maxRoomPlayers;
        public int coin;
        public int limitMoney;
        public int applyMoney;
        public int serversMoney;
        public int isOneRound;
        public int bMatchRoom;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] szGameRoomName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] szServiceIP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] beginTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] endTime;
    }

    public struct MatchBeginNotcie
    {
        public int roomid;
        public int gameid;
    }

    public struct GameList
    {
        public int uGameID;
    }

    public struct PlayCount
    {
        public int playCount;
    }

    public struct TaskCount
    {
        public int taskOneCount;
        public int taskTwoCount;
        public int taskThreeCount;
    }

    public struct GameCountRoomConfig
    {
        public int gameCount;
        public int money_20;
        public int jiangquan_20;
        public int money_40;
        public int jiangquan_40;
        public int money_80;
        public int jiangquan_80;
        public int vipProPor;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ReceivedPresent
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] nickName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] propName;
    }

    /// <summary>
    /// Every element is an int, so default layout has no padding: three ints plus three 3-int
    /// arrays make 48 bytes.
    /// </summary>
    public struct MaJiangGameRoomInfo
    {
        public int uRoomID;
        public int yqsApplyMoney;
        public int chip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public int[] yqsPrizeMoney;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public int[] yqsPrizeLottery;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public int[] yqsPrizeExperience;
    }

    public struct RoomOtherInfo
    {
        public int uRoomID;
    }

    public struct MatchGameID
    {
        public int gameID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct GameListResult
    {
        public int uGameID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] uGameName;
    }

    /// <summary>
    /// Fourteen ints (56 bytes) then 32 + 256 chars (576 bytes): 632 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct EShopPropList
    {
        public int propID;
        public int categoryID;
        public int propType;
        public int sex;
        public int isMoneyProp;
        public int isHot;
        public int isShow;
        public int period;
        public int minPropCount;
        public int price;
        public int vipPrice;
        public int sqPrice;
        public int vipSqPrice;
        public int giftMoney;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] propName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] Intro;
    }

    public struct MyItemList
    {
        public int propID;
        public int propCount;
    }

    public struct UseItemResult
    {
        public int propID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct BuyItemResult
    {
        /// <summary>
        /// A single byte, so the body is 1 byte.
        /// </summary>
        public byte result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ActivityInfo
    {
        public int activityId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] extendInfo;
    }

    /// <summary>
    /// Four ints then 64 + 32 + 256 chars: 16 + 704 = 720 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct MatchPrizeInfo
    {
        public int rankOrder;
        public int giftMoney;
        public int giftPrize;
        public int giftVirtualMoney;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] MatchName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] MatchDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] prizeRemark;
    }

    /// <summary>
    /// MatchPrizeInfo without the 32-char MatchDate: 16 + (64 + 256) * 2 = 656 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct MatchForecast
    {
        public int rankOrder;
        public int giftMoney;
        public int giftPrize;
        public int giftVirtualMoney;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] MatchName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] prizeRemark;
    }

    public struct UserAction
    {
        public int deskID;
        public int station;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct MyUsingItemList
    {
        public int propID;
        public int isEquip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] endTime;
    }

    public struct BuyItem
    {
        public int propID;
        public int num;
        public int moneyType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct PresentItem
    {
        public int propID;
        public int num;
        public int moneyType;
        public int friendID;
        /// <summary>
        /// Only 20 chars, shorter than the 32 used for names elsewhere; the struct is 16 + 40 = 56
        /// bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] sendAccount;
    }

    public struct CancelItem
    {
        public int propID;
    }

    public struct UseItem
    {
        public int propID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct TopListResult
    {
        public int money;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] userNick;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct InvitePlayerGameWithMeResult
    {
        public int deskIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] loginName;
    }

    public struct RequestDeskPwd
    {
        public int DeskID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct MatchRank
    {
        public int WinMoney;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] nickName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct DeskPwd
    {
        /// <summary>
        /// Keeps at most 31 characters in a 64-byte body.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string deskPwd;
    }

    public struct RequestReady
    {
        public int ready;
    }

    public struct NoticeFrindOnlie
    {
        public int gameID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct Send_WEIXIN
    {
        public int hongshiflag;
        /// <summary>
        /// An int then 64 chars make 132 bytes, and at most 63 characters of uid are kept.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string uid;
    }

    /// <summary>
    /// Has no fields, so it carries no data of its own.
    /// </summary>
    public struct CancelItemResult
    {
    }

    /// <summary>
    /// Equal by userId, so lists replace an entry by remove-and-add; sorted online first, then by
    /// userId.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct FriendInfo : System.IComparable<FriendInfo>
    {
        /// <summary>
        /// Eight ints then two 32-char names: 160 bytes.
        /// </summary>
        public int userId;
        public int bBoy;
        public int isVip;
        public int status;
        public int groupid;
        public int roomid;
        public int deskid;
        public int GameID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] loginName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] userNick;

        /// <summary>
        /// Builds an entry for a player known locally: status is fixed at 1, and room and game come
        /// from the current room rather than from u.
        /// </summary>
        public FriendInfo(UserInfo u)
        {
            userId = u.UserID;
            bBoy = u.Sex ? 1 : 0;
            isVip = u.IsVIP;
            status = 1;
            roomid = GlobalClass.CurrentRoomInfo.RoomID;
            deskid = u.DeskNumber;
            GameID = GlobalClass.CurrentRoomInfo.GameID;
            // ToCharArray gives arrays as long as the strings, not the 32 slots a received entry
            // has.
            loginName = u.Account.ToCharArray();
            userNick = u.NickName.ToCharArray();
        }

        public override bool Equals(object obj)
        {
            // Compares only userId, so entries for the same user match even if status or room
            // differ; any object that is not a FriendInfo gives false.
            return obj is FriendInfo && ((FriendInfo)obj).userId == userId;
        }

        public override int GetHashCode()
        {
            // Returning userId makes equal entries hash alike, as hash-based collections require.
            return userId;
        }

        public int CompareTo(FriendInfo other)
        {
            // Higher status sorts first, then lower userId: status 1 against 0 gives 0 - 1 = -1,
            // so the status-1 entry comes first; with equal status, userId 5 against 9 gives -4,
            // so 5 comes first.
            return status != other.status ? other.status - status : userId - other.userId;
        }
    }

    /// <summary>
    /// Not on the wire: the shop merges EShopPropList and MyUsingItemList into it.
    /// </summary>
    public struct MyPropList
    {
        /// <summary>
        /// The fourteen ints match EShopPropList's fields in the same order.
        /// </summary>
        public int propID;
        public int categoryID;
        public int propType;
        public int sex;
        public int isMoneyProp;
        public int isHot;
        public int isShow;
        public int period;
        public int minPropCount;
        public int price;
        public int vipPrice;
        public int sqPrice;
        public int vipSqPrice;
        public int giftMoney;
        public bool IsUsing;
        public bool IsWearing;
        /// <summary>
        /// These arrays have no MarshalAs size, so they keep whatever length they are given.
        /// </summary>
        public char[] propName;
        public char[] Intro;
        public char[] endTime;
    }
}
