/// <summary>
/// 出牌阶段的子状态
/// </summary>
public enum TelnenexPlayingState
{
    /// <summary>
    /// NOState is what the judge's InitGameData resets to; the sort-out state moves it on to
    /// WaitForBidThen.
    /// </summary>
    NOState,
    WaitForBidCard,
    WaitForBidThen,
    LiangPai,
    JiuPai,
    WaitForChuPai,
    ChuPai,
    WaitForChaPai,
    WaitForGouPai,
    Pass
}

/// <summary>
/// 牌型。The values equal EnumTelnenexCardCategory's, since the hint chain casts one to the other.
/// </summary>
public enum EnumTelnenexCardType
{
    /// <summary>
    /// NoCardType (0) marks both "no hand yet" and "not a valid combination": the judge returns it
    /// for an empty or unmatched selection, and CompareCardType turns it into -1.
    /// </summary>
    NoCardType = 0,
    SingleCard = 1,
    Pair = 2,
    Dragon = 3,
    DoubleDragon = 4,
    Cannon = 5,
    Sisibi = 6,
    Boom = 7,
    DoubleRedTen = 8,
    DoubleBlackTen = 9,
    /// <summary>
    /// ChaCard and GouCard come only from the judge's check against the previous hand: a cha only
    /// after a SingleCard, a gou only after a ChaCard.
    /// </summary>
    ChaCard = 10,
    GouCard = 11
}

public enum EnumTelnenexCardCategory
{
    Single = 1,
    Dui_Zi = 2,
    Dan_Long = 3,
    Shuang_Long = 4,
    WuTong = 5,
    NiuZai = 6,
    Zha_Dan = 7,
    Tian_Ba = 8,
    ShiZi = 9,
    DouDiZhu_WangZha = 10,
    Da_Wang = 11
}

/// <summary>
/// 牌点 = id % 100
/// </summary>
public enum EnumTelnenexCardPoint
{
    Three = 3,
    Four = 4,
    Five = 5,
    Six = 6,
    Seven = 7,
    Eight = 8,
    Nine = 9,
    Ten = 10,
    J = 11,
    Q = 12,
    K = 13,
    A = 14,
    Two = 15,
    /// <summary>
    /// TWO is an alias with the same value 15, so the two names compare equal; Two sits numerically
    /// above A (14).
    /// </summary>
    TWO = Two
}

public enum EnumTelnenexBidCardType
{
    SingleRedTen,
    DoubleRedTen,
    JiuCardCannon,
    JiuCardBoom
}

public enum EnumTelnenexCardBehavior
{
    NoBehavior,
    MoveUp,
    MoveDown
}

public enum TelnenexRoleStateEnum
{
    NoState,
    SelectRole,
    SitDown,
    Playing,
    Waitting,
    Happiness,
    Sad
}

/// <summary>
/// 逻辑座位号 0-3
/// </summary>
public enum TelnenexRoleSeatIDEnum
{
    NoSeat = -1,
    RightDown = 0,
    RightUp = 1,
    LeftUp = 2,
    LeftDown = 3
}

public enum TelnenexRoleBubbleRectEnum
{
    LiangPai,
    JiuPai,
    DingPai,
    ChaPai,
    GouPai
}

public enum TelnenexRoleBubbleCircleEnum
{
    LiangPai,
    JiuPai,
    DingPai,
    ChaPai,
    GouPai,
    Pass
}

/// <summary>
/// Int constants, since they are compared with and passed as plain ints.
/// </summary>
public static class EnumTelnenexMissionType
{
    public const int NoMission = 0;
}

public static class EnumTelnenexPlayerEnterRoomStatus
{
    public const int AskForGoOutTable = 3;
}

/// <summary>
/// 逻辑座位号，可直接当作 int 使用
/// </summary>
public struct EnumTelnenexPlayerStation
{
    private int station;

    /// <summary>
    /// Stores any int unchecked, so a value outside 0-3 round-trips unchanged through the implicit
    /// int conversion, e.g. (EnumTelnenexPlayerStation)2 converts back to 2.
    /// </summary>
    public static explicit operator EnumTelnenexPlayerStation(int station)
    {
        EnumTelnenexPlayerStation s;
        s.station = station;
        return s;
    }

    public static implicit operator int(EnumTelnenexPlayerStation s)
    {
        return s.station;
    }
}
