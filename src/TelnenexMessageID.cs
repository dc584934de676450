/// <summary>
/// 红十游戏消息号
/// </summary>
public class TelnenexMessageID
{
    /// <summary>
    /// Each name is the TelnenexMain handler GameParent.OnExtensionResponse calls by reflection, so
    /// names must not change. A reply to a request takes the request's number plus one.
    /// </summary>
    public enum ResponseID : int
    {
        OnResponseGetConfigData = 100,
        OnResponseDeal = 101,
        OnResponseTurnNextPhase = 102,
        OnResponseStartJiaoCard = 103,
        OnResponseRestoreData = 104,
        OnResponseGetLiangCardResult = 107,
        OnResponseGetQiuCardResult = 109,
        OnResponseNoticeDingCardOrSurrender = 110,
        OnResponseGetSurrenderResult = 113,
        OnResponseGetDingCardResult = 115,
        OnResponseNextTurnPlayer = 116,
        OnResponseGetChuCardsResult = 118,
        OnResponseGetNewRound = 119,
        OnResponseWaitForChaCard = 120,
        OnResponseWaitForGouCard = 121,
        OnResponseGetCancelResult = 126,
        OnResponseGetSquare = 127,
        OnResponseGetPingJu = 128,
        OnResponseGetChooseRoleResult = 131,
        OnResponseGetRoles = 134,
        OnResponseGetPassResult = 136,
    }
}
