/*
 * Routes NGUI button callbacks on the card table to the table's main object, and shows or hides
 * panels by setting their alpha. Start takes the GameParent on the same GameObject, casts it to
 * IHSTable, and finds the quick-join panel and its label; later callbacks use one of these two
 * references. Update forwards to ChangeDesk every frame except while a flag is set. The quick-join
 * confirm sets that flag for non-members, and the member panel's confirm clears it. Sending chat
 * starts a five-second cooldown on the chat button. Incoming chat lines are added to the history
 * list and light a marker on the record button until the history is opened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// What the table's buttons call on either red-ten game's main (TelnenexMain, JlhsMain).
/// </summary>
public interface IHSTable
{
    /// <summary>
    /// Holds the scene's panels and the name-keyed lookups (resYaoqing, resChatting,
    /// resShowEmoticon, resShowChatHistory) that the button callbacks read.
    /// </summary>
    TelnenexResourceInScenes ResourceInScenes { get; }
    void ShowVolume();
    void SaveVolume();
    void CancelVolume();
    /// <summary>
    /// Called with 0 from the effect-sound check box and with 1 from the background music check
    /// box.
    /// </summary>
    void ChangeVolume(int selector);
    void ConfirmExitGame();
    void SetTuoGuan();
    void MoveAllCardsDown();
}

/// <summary>
/// Button callbacks for the table scene; it must sit on the same GameObject as the table's main
/// (TelnenexMain or JlhsMain), which Start fetches from its own transform.
/// </summary>
public class HSGameUIButtons : MonoBehaviour 
{
    /// <summary>
    /// The same component as table, kept under its base type for calls that IHSTable does not
    /// expose, such as ChangeDesk, CloseHelp and the invite and chat helpers.
    /// </summary>
    GameParent telnenexMain;
    IHSTable table;
    UIPanel shibujianruPanel;
    GameObject shibujianruMsgLabel;
    /// <summary>
    /// True from the non-member quick-join confirm until the member panel's confirm; while true,
    /// Update skips ChangeDesk.
    /// </summary>
    bool ishuiyuangongnengPanel;
    string str;
    /// <summary>
    /// Desk and seat values last written into the quick-join prompt, compared to skip repeated
    /// prompts.
    /// </summary>
    string prevDestNum;
    string prevSeatNum;
	// Use this for initialization
	void Start () 
    {
        telnenexMain = transform.GetComponent<GameParent>();
        // The cast throws InvalidCastException when the main on this GameObject does not implement
        // IHSTable.
        table = (IHSTable)telnenexMain;
        // GameObject.Find returns only active objects, so these panels must be active at Start;
        // they are hidden through alpha, not deactivated.
        shibujianruPanel = GameObject.Find("UI_ShibujiaruPanel").GetComponent<UIPanel>();
        shibujianruMsgLabel = GameObject.Find("UI_ShibujiaruPanel/wenjiaru_BG/MsgLabel").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Desk changes wait while the member notice opened by
        // PressedQuedingButtoninShibujianruPanel is pending or showing.
        if (ishuiyuangongnengPanel)
        {
            return;
        }
        telnenexMain.ChangeDesk();
	}

    #region ControllerPanel

    //在制定控制面板中 返回大厅
    public void PressedBackinControllerPanel()
    {
        telnenexMain.CloseHelp();
    }

    //在制定控制面板中 托管
    public void PressedTuoGuaninControllerPanel()
    {
        table.SetTuoGuan();
    }

    //在制定控制面板中  设置
    public void PressedSheZhiinControllerPanel()
    {
        table.ShowVolume();
    }

    //在制定控制面板中   聊天
    public void PressedLiaoTianinControllerPanel()
    {
        table.ResourceInScenes.uiChattingPanel.GetComponent<UIPanel>().alpha = 1;
    }

    //在制定控制面板中   记录
    public void PressedJiLuinControllerPanel()
    {
        ShowChatHistoryPanel();
        // Turns off the marker that AddChatMessage turns on for each new chat line.
        GameObject.Find("JiLuButton/Sprite").GetComponent<UISprite>().enabled = false;
    }

    //点击一个玩家邀请至此桌
    public void PressedYaoqinginControllerPanel()
    {
        // The panel is made visible only after its rows have been filled from this list.
        List<UserInfo> RoomPlayersInfo = telnenexMain.GameInvateShow.Invate();
        Debug.Log(RoomPlayersInfo.Count);
        SetUserInfoToYaoqing(RoomPlayersInfo);
        table.ResourceInScenes.uiYaoqingPanel.GetComponent<UIPanel>().alpha = 1;
    }

   
    //双击背景
    public void DoubleClickBackground()
    {
        table.MoveAllCardsDown();
    }

    void SetUserInfoToYaoqing(List<UserInfo> RoomPlayersInfo)
    {
        // Hides every row first so that rows left over from a longer earlier list do not stay
        // visible; keys run from User0 to User(Count-1).
        for (int i = 0; i < table.ResourceInScenes.resYaoqing.Count; i++)
        {
            table.ResourceInScenes.resYaoqing["User" + i].SetActive(false);
        }

        for (int i = 0; i < RoomPlayersInfo.Count; i++)
        {
            // Only indices 0 to 20 are filled, so at most 21 players are listed; with 25 players,
            // the loop stops when i reaches 21.
            if (i > 20)
            {
                break;
            }
            table.ResourceInScenes.resYaoqing["User" + i].SetActive(true);
            // IsVIP values 1, 2 and 3 pick the three badge sprites. A higher value shows the badge
            // with whatever sprite it last had, and 0 or below hides it.
            if(RoomPlayersInfo[i].IsVIP>0)
            {
                table.ResourceInScenes.resYaoqing["User" + i].transform.Find("vipLevel").GetComponent<UISprite>().alpha = 1;
                if (RoomPlayersInfo[i].IsVIP == 1)
                {
                    table.ResourceInScenes.resYaoqing["User" + i].transform.Find("vipLevel").GetComponent<UISprite>().spriteName = "icon_lanzuan";
                }
                else if (RoomPlayersInfo[i].IsVIP == 2)
                {
                    table.ResourceInScenes.resYaoqing["User" + i].transform.Find("vipLevel").GetComponent<UISprite>().spriteName = "icon_hongzuan";
                }
                else if (RoomPlayersInfo[i].IsVIP == 3)
                {
                    table.ResourceInScenes.resYaoqing["User" + i].transform.Find("vipLevel").GetComponent<UISprite>().spriteName = "icon_huangzuan";
                }
            }
            else
            {
                table.ResourceInScenes.resYaoqing["User" + i].transform.Find("vipLevel").GetComponent<UISprite>().alpha = 0;
            }
            
            // Members' nicknames are drawn red and all others white.
            if (RoomPlayersInfo[i].IsVIP > 0)
            {
                table.ResourceInScenes.resYaoqing["User" + i].transform.Find("nickname").GetComponent<UILabel>().text = RoomPlayersInfo[i].NickName;
                table.ResourceInScenes.resYaoqing["User" + i].transform.Find("nickname").GetComponent<UILabel>().color = new Color(1, 0, 0);
            }
            else
            {
                table.ResourceInScenes.resYaoqing["User" + i].transform.Find("nickname").GetComponent<UILabel>().text = RoomPlayersInfo[i].NickName; ;
                table.ResourceInScenes.resYaoqing["User" + i].transform.Find("nickname").GetComponent<UILabel>().color = new Color(1, 1, 1);
            }
            // 10101010 is the game ID that ShowLoadingAndLoad in HSHall maps to the HSGame scene.
            table.ResourceInScenes.resYaoqing["User" + i].transform.Find("level").GetComponent<UISprite>().spriteName = "dengji_" + Common.GetExperienceLevel(10101010, RoomPlayersInfo[i].Experience);
            // N0 adds group separators and no decimals, so 1234567 shows as 1,234,567 under an
            // English culture.
            table.ResourceInScenes.resYaoqing["User" + i].transform.Find("money").GetComponent<UILabel>().text = RoomPlayersInfo[i].WalletMoney.ToString("N0");
            table.ResourceInScenes.resYaoqing["User" + i].transform.Find("account").GetComponent<UILabel>().text = RoomPlayersInfo[i].Account; ;
            Debug.Log("Yaoqing Show");
        }
    }

    //隐藏邀请界面
    public void HideYaoqingPanel()
    {
        table.ResourceInScenes.uiYaoqingPanel.GetComponent<UIPanel>().alpha = 0;
    }

    public void SelectPlayertoYaoqing(GameObject obj)
    {
        // SetUserInfoToYaoqing filled this account label, so the invite goes to the account of the
        // clicked row.
        telnenexMain.GameInvateShow.SendInvate(obj.transform.Find("account").GetComponent<UILabel>().text);
        table.ResourceInScenes.uiYaoqingPanel.GetComponent<UIPanel>().alpha = 0;
    }

    //显示任务
    public void PressedRenwuinControllerPanel()
    {

        table.ResourceInScenes.uiControllerPanel.transform.Find("meirirenwuBG/renwu_bg").GetComponent<UITexture>().alpha = 1;
    }

    //隐藏人物
    public void HideRenwuinControllerPanel()
    {
        table.ResourceInScenes.uiControllerPanel.transform.Find("meirirenwuBG/renwu_bg").GetComponent<UITexture>().alpha = 0;
    }
    #endregion

    #region RoleSelectFramePanel
    //在角色选择界面中返回大厅
    public void PressedCloseButtoninRoleSelectFramePanel()
    {
        telnenexMain.CloseHelp();
    }
    #endregion

    #region GameClearPanel
    //在游戏结算界面继续游戏
    public void PressedJixuButtoninGameClearPanel()
    {
    }

    //在游戏结算界面退回大厅
    public void PressedTuichuButtoninGameClearPanel()
    {
        telnenexMain.CloseHelp();
    }
    #endregion

    #region chattingPanel
    //点击表情
    public void PressedEmoticon(GameObject obj)
    {
        // Everything after the first eight characters of the button name is the emoticon index, so
        // a name made of an eight-character prefix and 12 sends 12. A non-numeric tail makes
        // Convert.ToInt16 throw FormatException, and the panel then stays open.
        string emoString = obj.name.Substring(8);
        Debug.Log(emoString);
        telnenexMain.PublicTELNENEX_Chat.SendEmoticon(System.Convert.ToInt16(emoString));
        HideChattingPanel();
        RechargeChattingButton();
    }

    //选择一条聊天信息
    public void PressedChattingMsg(GameObject obj)
    {
        // Uses the same scheme as PressedEmoticon, with a seven-character prefix in front of the
        // index of a preset message.
        string msgString = obj.name.Substring(7);
        Debug.Log(msgString);
        telnenexMain.PublicTELNENEX_Chat.SendMessage(System.Convert.ToInt16(msgString));
        HideChattingPanel();
        RechargeChattingButton();
    }

    //重置聊天按钮
    void RechargeChattingButton()
    {
        // Disables clicks and empties the fill, then tweens the fill back to 1 over 5 seconds.
        // ActiveChattingButton re-enables the collider after the same 5 seconds, so the refill
        // shows the cooldown.
        GameObject.Find("LiaoTianButton").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("LiaoTianButton").GetComponent<UISprite>().fillAmount = 0;
        TweenFill.Begin(GameObject.Find("LiaoTianButton"), 5, 1);
        StartCoroutine(ActiveChattingButton());
    }

    IEnumerator ActiveChattingButton()
    {
        // WaitForSeconds runs on scaled time, so a Time.timeScale of 0 keeps the button disabled.
        yield return new WaitForSeconds(5.0f);
        GameObject.Find("LiaoTianButton").GetComponent<BoxCollider>().enabled = true;
    }

    //点击message按钮
    public void PressedMessageBtninChattingPanel()
    {
        // Shows the message list and hides the emoticon grid. normalSprite is set together with
        // spriteName so that each button keeps its tab look after hover and press states end.
        table.ResourceInScenes.resChatting["Chat_BG"].transform.Find("MessageContainer").GetComponent<UIWidget>().alpha = 1;
        table.ResourceInScenes.resChatting["Chat_BG"].transform.Find("EmoticonContainer").GetComponent<UIWidget>().alpha = 0;
        GameObject.Find("MessageButton").GetComponent<UISprite>().spriteName = "kuaisuliaotian_butt_wenzi_2";
        GameObject.Find("MessageButton").GetComponent<UIButton>().normalSprite = "kuaisuliaotian_butt_wenzi_2";
        GameObject.Find("EmoticonButton").GetComponent<UISprite>().spriteName = "kuaisuliaotian_butt_biaoqing_1";
        GameObject.Find("EmoticonButton").GetComponent<UIButton>().normalSprite = "kuaisuliaotian_butt_biaoqing_1";
    }

    //点击emoticon按钮
    public void PressedEmoticonBtninChattingPanel()
    {
        // Mirror of PressedMessageBtninChattingPanel: suffix _2 marks the active tab and _1 the
        // inactive one.
        table.ResourceInScenes.resChatting["Chat_BG"].transform.Find("MessageContainer").GetComponent<UIWidget>().alpha = 0;
        table.ResourceInScenes.resChatting["Chat_BG"].transform.Find("EmoticonContainer").GetComponent<UIWidget>().alpha = 1;
        GameObject.Find("MessageButton").GetComponent<UISprite>().spriteName = "kuaisuliaotian_butt_wenzi_1";
        GameObject.Find("MessageButton").GetComponent<UIButton>().normalSprite = "kuaisuliaotian_butt_wenzi_1";
        GameObject.Find("EmoticonButton").GetComponent<UISprite>().spriteName = "kuaisuliaotian_butt_biaoqing_2";
        GameObject.Find("EmoticonButton").GetComponent<UIButton>().normalSprite = "kuaisuliaotian_butt_biaoqing_2";
    }
    #endregion

    #region SettingPanel
    //点击确定按钮
    public void PressedQuedinginSettingPanel()
    {
        table.SaveVolume();
    }

    //点击取消按钮
    public void PressedQuxiaoinSettingPanel()
    {
        table.CancelVolume();
    }

    public void EffectSoundCheckBtn()
    {
        table.ChangeVolume(0);
    }

    public void BGMCheckBtn()
    {
        table.ChangeVolume(1);
    }
    #endregion

    #region Chatting History
    public void HideChatHistoryPanel()
    {
        table.ResourceInScenes.uiShowChatHistoryPanel.GetComponent<UIPanel>().alpha = 0;
    }

    public void ShowChatHistoryPanel()
    {
        // Anchors the history label at its top-left before the panel becomes visible.
        table.ResourceInScenes.uiShowChatHistoryPanel.transform.Find("Chat Area/Label").GetComponent<UILabel>().pivot = UIWidget.Pivot.TopLeft;
        table.ResourceInScenes.uiShowChatHistoryPanel.GetComponent<UIPanel>().alpha = 1;
    }
    #endregion

    public void AddChatMessage(string msg, string msg1, bool isChat, string rMsg, int emoticonIdx, int seatIdx)
    {
        // Only chat messages appear over a seat. An emoticonIdx other than -1 plays that emoticon
        // at the seat; otherwise rMsg shows in the seat's bubble. Non-chat messages go to the
        // history only.
        if (isChat)
        {
            if (emoticonIdx != -1)
            {
                table.ResourceInScenes.resShowEmoticon["Emoticon" + seatIdx].GetComponent<HSShowEmoticon>().ShowEmoticon(emoticonIdx);
            }
            else
            {
                table.ResourceInScenes.resShowEmoticon["MessagePlayer" + seatIdx].GetComponent<HSShowBubbleChat>().ShowChat(rMsg);
            }

        }

        // Both lines are added to the history on every call, and the record button's marker stays
        // lit until PressedJiLuinControllerPanel clears it.
        table.ResourceInScenes.resShowChatHistory["Chat Area"].GetComponent<UITextList>().Add(msg);
        table.ResourceInScenes.resShowChatHistory["Chat Area"].GetComponent<UITextList>().Add(msg1);
        GameObject.Find("JiLuButton/Sprite").GetComponent<UISprite>().enabled = true;
    }

    public void HideChattingPanel()
    {
        table.ResourceInScenes.uiChattingPanel.GetComponent<UIPanel>().alpha = 0;
    }

    #region 立即加入界面
    public void PressedQuedingButtoninShibujianruPanel()
    {
        // An IsVIP of 0 or below counts as a non-member. The flag stops Update's ChangeDesk, and
        // the member notice opens 0.1 seconds later. Members hide the prompt and change desk at
        // once.
        if (GlobalClass.CurrentPlayer.IsVIP <= 0)
        {
            ishuiyuangongnengPanel = true;
            // Invoke looks the method up by name, so renaming ShowHuiyuangongnengPanel also needs
            // this string changed.
            Invoke("ShowHuiyuangongnengPanel", 0.1f);
        }
        else
        {
            shibujianruPanel.alpha = 0;
            telnenexMain.DoChangeDesk();
        }
    }

    /// <summary>
    /// 点击取消加入按钮执行的函数,关闭立即澳加入面板
    /// </summary>
    public void PressedQuxiaoJianru()
    {
        HideShibujianruPanel();
    }

    /// <summary>
    /// 显示会员功能界面
    /// </summary>
    void ShowHuiyuangongnengPanel()
    {
        shibujianruPanel.alpha = 0;
        GameObject.Find("UI_HuiyuangongnengPanel").GetComponent<UIPanel>().alpha = 1;
    }

    /// <summary>
    /// 显示赶快加入的UI界面
    /// </summary>
    public void ShowShibujianruPanel(string destNum,string seatNum)
    {
        // Returns when the same desk and seat as last time arrive. Hiding the panel does not reset
        // these values, so the prompt comes back only when either value changes.
        if ((prevDestNum==destNum)&&(prevSeatNum==seatNum))
        {
            return;
        }

        if (shibujianruPanel.alpha == 0)
        {
            shibujianruPanel.alpha = 1;
        }

        str = string.Empty;
        // The desk number and the seat count are each wrapped in an NGUI color tag, which [-]
        // closes.
        str = "当前["+"ff9900"+"]" + destNum + "["+"-"+"]号桌已有"+"["+"ff9900"+"]" + seatNum + "位["+"-"+"]玩家正在等待游戏，是否加入？";
        shibujianruMsgLabel.GetComponent<UILabel>().text = str;
        prevDestNum = destNum;
        prevSeatNum = seatNum;
    }

    /// <summary>
    /// 隐藏赶快加入的UI界面
    /// </summary>
    public void HideShibujianruPanel()
    {
        // Finds the panel by name again instead of using the cached shibujianruPanel; both lookups
        // use the name UI_ShibujiaruPanel.
        GameObject.Find("UI_ShibujiaruPanel").GetComponent<UIPanel>().alpha = 0;
    }

    #endregion

    #region 会员功能界面
    /// <summary>
    /// 点击确定按钮执行的函数，关闭会员功能面板
    /// </summary>
    public void PressedQuedingButtoninHuiyuangongnengPanel()
    {
        ishuiyuangongnengPanel = false;
        GameObject.Find("UI_HuiyuangongnengPanel").GetComponent<UIPanel>().alpha = 0;
    }
    #endregion

    #region 强退面板
    /// <summary>
    /// 点击确定按钮执行的函数
    /// </summary>
    public void PressedQuedinginQiangTuiPanel()
    {
        // Keeps the forced-exit panel visible while the table's ConfirmExitGame runs.
        table.ResourceInScenes.uiQiangTuiPanel.GetComponent<UIPanel>().alpha = 1;
        table.ConfirmExitGame();
    }

    /// <summary>
    /// 点击取消按钮执行的函数
    /// </summary>
    public void PressedQuxiaoQiangTuiPanel()
    {
        table.ResourceInScenes.uiQiangTuiPanel.GetComponent<UIPanel>().alpha = 0;
    }

    #endregion

    #region 免费赠送后的弹出飘字UI

    /// <summary>
    /// 免费赠送后的弹出飘字UI
    /// </summary>
    /// <param name="lessMoney">玩家开局携带金币少于此数值时，系统赠送金币</param>
    /// <param name="currentCount">剩余赠送次数</param>
    /// <param name="money">系统一次赠送金币数</param>
    /// <param name="totalCount">系统赠送总数</param>
    public void ShowFreePurchaseState(int lessMoney,int currentCount,int money,int totalCount)
    {
         Debug.LogError("您金币少于" + lessMoney + "，系统第" + currentCount + "次赠送" + money + "金币，每天赠送" + totalCount + "次。");
        GameObject.Find("UI_PurchaseBubblePanel/PurchaseBG/Label").GetComponent<UILabel>().text = "您金币少于" + lessMoney + "，系统第" + currentCount + "次赠送" + money + "金币，每天赠送" + totalCount + "次。";
        // Starts the bubble transparent so that ShowPurchase can fade it in; the same text also
        // goes to the error log.
        GameObject.Find("UI_PurchaseBubblePanel/PurchaseBG").GetComponent<UISprite>().alpha = 0;

        StartCoroutine(ShowPurchase());
    }

    IEnumerator ShowPurchase()
    {       
        // Fades in over 0.33 seconds. The 5-second wait starts together with that tween, so the
        // bubble is fully shown for about 4.67 seconds before a 0.5-second fade out.
        TweenAlpha.Begin(GameObject.Find("UI_PurchaseBubblePanel/PurchaseBG").gameObject, 0.33f, 1.0f);
        yield return new WaitForSeconds(5f);
         TweenAlpha.Begin(GameObject.Find("UI_PurchaseBubblePanel/PurchaseBG").gameObject, 0.5f, 0f);

    }
    #endregion

    #region 断线重连
    /// <summary>
    /// 点击提示框里“继续游戏”
    /// </summary>
    public void PressedReconnectOkBtn()
    {
    }

    /// <summary>
    /// 点击提示框里“离开游戏”
    /// </summary>
    public void PressedReconnectCancelBtn(){
    }

    /// <summary>
    /// 断线重连时提示框UI
    /// </summary>
    public void ShowReconnectWindow()
    {
       
    }

    /// <summary>
    /// 断线重连时提示泡泡UI
    /// </summary>
    public void ShowReconnectBubble()
    {
       
    }
    #endregion

    #region 放大背景

    /// <summary>
    /// 在头像上 点下显示玩家详细信息
    /// </summary>
    /// <param name="obj"></param>
    public void PressedAvatar(GameObject obj)
    {
        // The avatar name is expected as a 7-character prefix followed by the seat index, e.g.
        // "Avatar_2" gives 2, which finds the sibling "Player2_Detail".
        int deskindex = int.Parse(obj.name.Substring(7));
        Debug.Log("Player"+deskindex+"_Detail");
        obj.transform.parent.Find("Player" + deskindex + "_Detail").GetComponent<UIPanel>().alpha = 1;
    }

    /// <summary>
    /// 在头像上 松开 隐藏玩家详细信息
    /// </summary>
    /// <param name="obj"></param>
    public void ReleasedAvatar(GameObject obj)
    {
        // Uses the same name scheme as PressedAvatar and hides the detail panel that PressedAvatar
        // showed.
        int deskindex = int.Parse(obj.name.Substring(7));
        obj.transform.parent.Find("Player" + deskindex + "_Detail").GetComponent<UIPanel>().alpha = 0;
    }
    #endregion
}
