/// <summary>
/// 桌位号：0 起，Init 为未入座
/// </summary>
public enum DeskPosition
{
    /// <summary>
    /// Seats are numbered from 0, so -1 can never collide with a real seat.
    /// </summary>
    Init = -1
}

/// <summary>
/// 相对本家的方位，作为数组下标
/// </summary>
public enum DeskDircetion
{
    当前 = 0,
    右边 = 1,
    对面 = 2,
    左边 = 3,
    none = 4
}

public enum MsgDialogType
{
    Alert,
    Infomation,
    Question,
    Prompt,
    JinBiBuZu,
    Prize,
    MatchTip,
    Jieyaceshi
}

/// <summary>
/// 询问框的按钮组，与 MessageBufferStruct.ZheZhao 比较
/// </summary>
public enum ZheZhaoType
{
    /// <summary>
    /// No member has the value 105.
    /// </summary>
    OK = 100,
    ZhanlaiLianjie = 101,
    BiSaiTongYi = 102,
    JinRuBiSai = 103,
    TuichuBiSai = 104,
    LianLuoJackPot = 106
}

public enum GameStatus
{
    Waiting,
    Ready,
    Begin,
    Gameing,
    Ending
}

public enum CurrentState
{
    Login,
    GameSelect,
    RoomSelect,
    DeskSelect
}

/// <summary>
/// 服务器的用户状态
/// </summary>
public enum PlayerState
{
    USER_NO_STATE = 0,
    USER_LOOK_STATE = 1,
    USER_SITTING = 2,
    USER_ARGEE = 3,
    USER_WATCH_GAME = 4,
    /// <summary>
    /// The values are not consecutive, so casting a server number works only for these exact
    /// values.
    /// </summary>
    USER_PLAY_GAME = 21
}

public enum VipType
{
    LBlue = 1,
    LRed = 2,
    LYellow = 3
}

/// <summary>
/// 名字用于提示文字
/// </summary>
public enum VipLevel
{
    /// <summary>
    /// The member names appear in tip text, so renaming one changes what players see.
    /// </summary>
    蓝钻 = 1,
    红钻 = 2,
    黄钻 = 3
}

public enum LoseConnectType
{
    ByChangeRoom = 1
}

/// <summary>
/// 私聊设置，与 UserPrefs.IsAllowChatInSecret 比较（0:开；1:关）
/// </summary>
public enum MsgModpractType
{
    SecretChatPractNone = 1
}

/// <summary>
/// 商城消息
/// </summary>
public enum MessageType
{
    EMsg_meqp_ShopPropInfo = 501,
    EMsg_meqp_Use = 507,
    EMsg_meqp_BuyItems = 509,
    EMsg_meqp_PresentItems = 511,
    EMsg_meqp_Cancel = 513,
    EMsg_meqp_GetPropCount = 515,
    EMsg_meqp_ExitEquip = 517
}

public enum CMDRequest
{
    SM = 200
}

public enum CMDSM
{
    LoginSuccess = 215
}

public enum MenuListState
{
    HIDE_MENULIST,
    SHOW_MENULIST
}

public enum SettingFormState
{
    HIDE_FORM,
    SHOW_FORM
}

/// <summary>
/// 花色
/// </summary>
public enum EnumCardVariety
{
    /// <summary>
    /// As numbers, spades rank highest at 4 and diamonds lowest at 1. The big king is 5 and the
    /// small king is 6.
    /// </summary>
    HEITAO = 4,
    HONGTAO = 3,
    MEIHUA = 2,
    FANGKUAI = 1,
    BIGKING = 5,
    SMALLKING = 6
}

public enum HsCardMouseDirectionEnum
{
    LefToRight,
    RightToLeft
}
