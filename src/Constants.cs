using UnityEngine;

public static class ConstantData
{
    /// <summary>
    /// 游戏ID
    /// </summary>
    public enum GameID
    {
        /// <summary>
        /// These values are the server's game ids and must match it.
        /// </summary>
        HS = 10101010,          //延边红十
        HS_Jilin = 10101011,    //吉林红十
        DdzRoom = 10000300,     //斗地主
        GBZ = 20038400,         //延边麻将
        JLMJ = 20037400,        //吉林麻将
        DZMJ = 20000400,        //大众麻将
        GB = 30000003           //干部主
    }

    /// <summary>
    /// 每桌人数
    /// </summary>
    public enum GameMaxPlayer
    {
        GB = 5
    }
}

/// <summary>
/// HALL_AD_DIRECTORY has no trailing separator, but HALL_USER_LOGO does, so join file names
/// accordingly. Both sit beside the data folder. GAMEACTIVITY_PATH is a Resources name without
/// extension.
/// </summary>
public static class ConfigConstant
{
    /// <summary>
    /// 大厅广告图片目录（不带结尾的分隔符）
    /// </summary>
    public static readonly string HALL_AD_DIRECTORY = Application.dataPath + "/../HallAd";

    /// <summary>
    /// 玩家头像目录
    /// </summary>
    public static readonly string HALL_USER_LOGO = Application.dataPath + "/../UserLogo/";

    /// <summary>
    /// 活动配置（Resources 下的 GameActivity.xml）
    /// </summary>
    public const string GAMEACTIVITY_PATH = "GameActivity";
}

/// <summary>
/// 120/255 is about 0.47 per channel, a mid grey.
/// </summary>
public static class ConstString
{
    /// <summary>
    /// 鼠标划过的牌的颜色
    /// </summary>
    public static readonly Color CardMouseEnterColor = new Color(120f / 255f, 120f / 255f, 120f / 255f);
}

public static class GlobalConst
{
    /// <summary>
    /// 邀请设置，与 UserPrefs.IsAllowInvited 比较（0:允许所有人）
    /// </summary>
    public enum VipInvatedType
    {
        /// <summary>
        /// The value 0, "allow everyone", has no member.
        /// </summary>
        DenyAll = 1,
        OnlyFriends = 2
    }
}

public static class MenuConstant
{
    public const string ALLOW_CHAT_IN_SECRET = "AllowChatInSecret";
    public const string ALLOW_INVITED = "AllowInvited";
}

public static class SmartMessageType
{
    public const int sendmsgtype_game = 200;
}

public static class LoginUser
{
    public enum Sex
    {
        MALE = 1
    }
}

public static class UserPrefValues
{
    /// <summary>
    /// 私聊设置（0:开；1:关）
    /// </summary>
    public enum IsAllowChatInSecret
    {
        /// <summary>
        /// The value 0, "on", has no member.
        /// </summary>
        DISABLE = 1
    }
}
