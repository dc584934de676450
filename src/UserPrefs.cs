/*
 * A lazily created single instance holding two preference flags, where 0 means on and 1 means off.
 * RegetUserPrefs reloads both flags from RegeditOperator by key and falls back to 0 when a value
 * cannot be parsed as an int.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserPrefs
{
    private UserPrefs()
    { }

    static UserPrefs instance;

    /// <summary>
    /// 单例模式得到类的唯一实例
    /// </summary>
    /// <returns></returns>
    public static UserPrefs getInstance()
    {
        // Created on the first call and returned on every later call.
        if (instance == null)
        {
            instance = new UserPrefs();
        }
        return instance;
    }

    /// <summary>
    /// 重新
    /// </summary>
    private void RegetUserPrefs()
    {
        string[] keyArray = { MenuConstant.ALLOW_CHAT_IN_SECRET, MenuConstant.ALLOW_INVITED };
        string filepath = string.Empty;

        // filepath is passed by ref, and its value is not used after the call.
        Dictionary<string, string> resultDict = RegeditOperator.getKeysValue(keyArray, ref filepath);
        // Both keys must be present in resultDict, since the indexer throws on a missing key; a
        // value such as "abc" or an empty string fails TryParse and sets 0, which means on.
        if (!int.TryParse(resultDict[MenuConstant.ALLOW_CHAT_IN_SECRET], out isAllowChatInSecret))
        {
            isAllowChatInSecret = 0;
            Common.Log("isAllowChatInSecret:" + isAllowChatInSecret);
        }

        if (!int.TryParse(resultDict[MenuConstant.ALLOW_INVITED], out isAllowInvited))
        {
            isAllowInvited = 0;
            Common.Log("isAllowInvited:" + isAllowInvited);
        }
    }

    private int isAllowChatInSecret;

    /// <summary>
    /// 0:开 ；1 ： 关
    /// </summary>
    public int IsAllowChatInSecret
    {
        get { return isAllowChatInSecret; }
        set { isAllowChatInSecret = value; }
    }

    private int isAllowInvited;

    /// <summary>
    /// 0:开 ；1 ： 关
    /// </summary>
    public int IsAllowInvited
    {
        get { return isAllowInvited; }
        set { isAllowInvited = value; }
    }
}
