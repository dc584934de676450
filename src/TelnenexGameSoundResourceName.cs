/// <summary>
/// 岩壁黑桃游戏声音类
/// </summary>
public class TelnenexGameSoundResourceName
{
    /// <summary>
    /// 游戏背景播放对象
    /// </summary>
    public const string Sound_GameObjcet_BackGround = "BackGround";

    /// <summary>
    /// 发牌声音播放对象
    /// </summary>
    public const string Sound_GameObjcet_Deal = "Deal";

    /// <summary>
    /// 出牌玩家声音播放对象
    /// </summary>
    public const string Sound_GameObjcet_ShowCardSound = "ShowCard";

    /// <summary>
    /// 洗牌时的声音播放对象
    /// </summary>
    public const string Sound_GameObjcet_Shuffling = "Shuffling";
}
