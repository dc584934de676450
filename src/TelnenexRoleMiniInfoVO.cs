/*
 * Binds one seat's player information into scene UI objects: the head panel, the nickname label,
 * the detail panel and the timer flash sprite. All four are picked from the shared resource tables
 * by the seat direction. The constructor looks the objects up and at once fills them from global
 * player, desk and room state, and UpdateMiniInfo refills them the same way. The timer methods
 * only toggle the flash sprite. Clear hides the widgets and drops the references, while Dispose
 * drops them without touching the UI, so no other call on the same instance should follow either
 * one.
 */
using System;
using UnityEngine;

/***********************************************
 * 
 * 　　describe：UI玩家头像和信息展示类
 * 
 * **********************************************/


public class TelnenexRoleMiniInfoVO : IDisposable
{
    /// <summary>
    /// Source of the per-direction UI lookup tables; kept only so that Dispose can release it.
    /// </summary>
    private TelnenexResource GameResource;

    /// <summary>
    /// The seat this instance represents; its SeatDirection chooses both the UI objects and which
    /// player's data is shown.
    /// </summary>
    private TelnenexRoleModelInScenes roleModelInScenes;
    private GameObject rolePlayerInfoPlane;
    private GameObject roleDetailInfoPanel;
    private GameObject roleNickNamePlane;
    private GameObject roleTimerFlashIconPlane;

    private bool isAddMouseEvent;

    //***********************************************************
    private bool isDisposed;

    /// <summary>
    /// GlobalClass player, desk and room data must be ready before construction, because the panels
    /// are filled before the constructor returns.
    /// </summary>
    public TelnenexRoleMiniInfoVO(TelnenexRoleModelInScenes roleModelInScenes, TelnenexResource GameResource)
    {
        isDisposed = false;
        isAddMouseEvent = false;

        this.GameResource           = GameResource;

        this.roleModelInScenes = roleModelInScenes;
        // The seat direction's integer value forms every lookup key. For example, a value of 2
        // gives PlayerInfo_2, Player2_Detail, UI_Name_2 and Timer_Flash_2.
        int direction = (int)roleModelInScenes.SeatDirection;

        rolePlayerInfoPlane = GameResource.ResourceInScenes.resPlayerUIs[string.Format("PlayerInfo_{0}", direction)];
        roleDetailInfoPanel = GameResource.ResourceInScenes.resPlayerUIs[string.Format("Player{0}_Detail", direction)];
        roleNickNamePlane   = GameResource.ResourceInScenes.resPlayerUIs[string.Format("UI_Name_{0}", direction)];

        // The flash sprite comes from the time-count group table rather than resPlayerUIs, keyed
        // by the same direction number.
        roleTimerFlashIconPlane = GameResource.ResourceInScenes.resTimeCountGroup[string.Format("Timer_Flash_{0}", direction)];

        InitRoleMiniInfoVO();

        
    }

    /// <summary>
    /// 初始化玩家头像面片详情
    /// </summary>
    private void InitRoleMiniInfoVO()
    {
        // Chooses the data source by seat. If the seat matches
        // GlobalClass.CurrentPlayer.DeskDirection, it uses the local player's record; otherwise it
        // uses the first UserList entry whose DeskIndex maps to this seat. The values are then
        // written to the nickname label and to the children under BG in the detail panel. If no
        // entry matches, the labels keep whatever they showed before, and only the head panel
        // alpha and the timer sprite change.
        Debug.Log("--->>>>>>>>>>>> : InitRoleMiniInfoVo");
        ///设置玩家头像面片为可见状态
        rolePlayerInfoPlane.GetComponent<UIPanel>().alpha = 1;

        ///..................................处理玩家昵称显示
        string roleNickName;

        ///..................................处理玩家详细信息显示
        int walletMoney;
        int gameWinCount;
        // Total games is wins plus losses plus MidCount, so the win percentage below is taken over
        // all three kinds of result.
        int gameGameCount;
        int gameRunAway;

        // Level comes from Common.GetExperienceLevel applied to experience, and it is shown as the
        // sprite named dengji_ followed by the level number.
        int roleLevel;
        //2012.05.29 v1.7 角色类型
        int roletype;

        ///如果是当前玩家
        if (roleModelInScenes.SeatDirection == GlobalClass.CurrentPlayer.DeskDirection)
        {
            ///昵称
            roleNickName = GlobalClass.CurrentPlayer.NickName;

            ///金币
            walletMoney = GlobalClass.CurrentPlayer.WalletMoney;

            ///胜场
            gameWinCount = GlobalClass.CurrentPlayer.WinCount;

            ///游戏总场
            gameGameCount = GlobalClass.CurrentPlayer.WinCount + GlobalClass.CurrentPlayer.LoseCount + GlobalClass.CurrentPlayer.MidCount;

            ///逃跑数
            gameRunAway = GlobalClass.CurrentPlayer.EscapeCount;

            ///等级
            roleLevel = Common.GetExperienceLevel(10101010, GlobalClass.CurrentPlayer.Experience);

            ///角色类型
            roletype = GlobalClass.CurrentPlayer.IsVIP;

            ///主界面系统名称
            roleNickNamePlane.GetComponent<UILabel>().text = roleNickName;
            // The label is enabled again here because Clear disables it.
            roleNickNamePlane.GetComponent<UILabel>().enabled = true;
            //2012.05.29 v1.7 玩家类型的颜色
            if (roletype > 0)
            {
                // Any positive role type colours the name red; zero and negative values leave it
                // white.
                roleNickNamePlane.GetComponent<UILabel>().color = Color.red;
            }
            else
            {
                roleNickNamePlane.GetComponent<UILabel>().color = Color.white;
            }

            ///2013/01/17  新增布局，修改玩家信息绑定

            ///详细信息昵称
            roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().text = roleNickName;
            Debug.Log("aaa");
        //2012.05.29 v1.7 玩家类型的颜色
            if (roletype > 0)
            {
                roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().color = Color.red;
            }
            else
            {
                roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().color = Color.white;
            }
            Debug.Log("aaa");

            // Only zero hides the vip sprite, so a negative role type shows it while the name
            // stays white. A value matching none of the three VipType cases keeps the previous
            // sprite name.
            if (roletype == 0)
            {
                roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().enabled = false;
                Debug.Log("aaa");
            }
            else
            {
                roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().enabled = true;
            //2012.07.20 v1.9 针对新的黄钻蓝钻红钻
                if (roletype == (int)VipType.LBlue)
                {
                    roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_lanzuan";
                }
                else if (roletype == (int)VipType.LRed)
                {
                    roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_hongzuan";
                }
                else if (roletype == (int)VipType.LYellow)
                {
                    roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_huangzuan";
                }
                Debug.Log("aaa");
            }

            ///详细信息等级
            roleDetailInfoPanel.transform.Find("BG/level").GetComponent<UISprite>().spriteName = "dengji_" + roleLevel;
            // Money uses the N0 format, which gives no decimals and culture-specific group
            // separators; for example, 1234567 reads 1,234,567 under an English culture.
            Debug.Log("aaa");

            ///详细信息玩家金币数2！！！
            roleDetailInfoPanel.transform.Find("BG/money").GetComponent<UILabel>().text = walletMoney.ToString("N0");

            ///详细信息总场数
            roleDetailInfoPanel.transform.Find("BG/gameCount").GetComponent<UILabel>().text = gameGameCount.ToString();
            Debug.Log("aaa");

            ///详细信息胜场数
            roleDetailInfoPanel.transform.Find("BG/winCount").GetComponent<UILabel>().text = gameWinCount.ToString();

            // The zero check avoids division by zero. Integer division truncates, so 1 win out of
            // 3 games gives 100 / 3 = 33, shown as 33%.
            if (gameGameCount == 0)
            {
                roleDetailInfoPanel.transform.Find("BG/winPercent").GetComponent<UILabel>().text = "0%";
            }
            else
            {
                roleDetailInfoPanel.transform.Find("BG/winPercent").GetComponent<UILabel>().text = (gameWinCount * 100 / gameGameCount).ToString() + "%";
            }
            Debug.Log("aaa");
            ///详细信息逃跑数
            roleDetailInfoPanel.transform.Find("BG/tuichuCount").GetComponent<UILabel>().text = gameRunAway.ToString();
            Debug.Log("aaa");

        }
        else
        {
            // Null slots in UserList are skipped, so the list may hold empty seats.
            foreach (UserInfo userInfo in GlobalClass.CurrenDeskInfo.UserList)
            {
                if (userInfo == null)
                {
                    continue;
                }
                
                // DeskIndex is converted to a DeskDircetion by TelnenexGameConfigData before it is
                // compared with this seat's direction.
                DeskDircetion tempDirection = TelnenexGameConfigData.GetPlayerDirection((int)userInfo.DeskIndex);
                if (tempDirection == roleModelInScenes.SeatDirection)
                {
                    // Match rooms and normal rooms fill the same widgets from the same UserInfo
                    // fields; only the normal-room path also writes a log line.
                    if (GlobalClass.CurrentRoomInfo.bMatchRoom)
                    {
                        roleNickName = userInfo.NickName;
                        walletMoney = userInfo.WalletMoney;
                        gameWinCount = userInfo.WinCount;
                        gameGameCount = userInfo.WinCount + userInfo.LoseCount + userInfo.MidCount;
                        gameRunAway = userInfo.EscapeCount;
                        /// 等级
                        roleLevel = Common.GetExperienceLevel(10101010, userInfo.Experience);

                        ///角色类型
                        roletype = userInfo.IsVIP;

                        ///主界面系统名称
                        roleNickNamePlane.GetComponent<UILabel>().text = roleNickName;
                        roleNickNamePlane.GetComponent<UILabel>().enabled = true;
                        //2012.05.29 v1.7 玩家类型的颜色
                        if (roletype > 0)
                        {
                            roleNickNamePlane.GetComponent<UILabel>().color = Color.red;
                        }
                        else
                        {
                            roleNickNamePlane.GetComponent<UILabel>().color = Color.white;
                        }

                        roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().text = roleNickName;
                        //2012.05.29 v1.7 玩家类型的颜色
                        if (roletype > 0)
                        {
                            roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().color = Color.red;
                        }
                        else
                        {
                            roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().color = Color.white;
                        }

                        if (roletype == 0)
                        {
                            roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().enabled = false;
                        }
                        else
                        {
                            roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().enabled = true;
                            //2012.07.20 v1.9 针对新的黄钻蓝钻红钻
                            if (roletype == (int)VipType.LBlue)
                            {
                                roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_lanzuan";
                            }
                            else if (roletype == (int)VipType.LRed)
                            {
                                roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_hongzuan";
                            }
                            else if (roletype == (int)VipType.LYellow)
                            {
                                roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_huangzuan";
                            }
                        }

                        roleDetailInfoPanel.transform.Find("BG/level").GetComponent<UISprite>().spriteName = "dengji_" + roleLevel;
                        roleDetailInfoPanel.transform.Find("BG/money").GetComponent<UILabel>().text = walletMoney.ToString("N0");
                        roleDetailInfoPanel.transform.Find("BG/gameCount").GetComponent<UILabel>().text = gameGameCount.ToString();
                        roleDetailInfoPanel.transform.Find("BG/winCount").GetComponent<UILabel>().text = gameWinCount.ToString();
                        if (gameGameCount == 0)
                        {
                            roleDetailInfoPanel.transform.Find("BG/winPercent").GetComponent<UILabel>().text = "0%";
                        }
                        else
                        {
                            roleDetailInfoPanel.transform.Find("BG/winPercent").GetComponent<UILabel>().text = (gameWinCount * 100 / gameGameCount).ToString() + "%";
                        }
                        roleDetailInfoPanel.transform.Find("BG/tuichuCount").GetComponent<UILabel>().text = gameRunAway.ToString();

                        // Stops at the first matching user, so a later entry with the same
                        // direction is never shown.
                        break;
                    }
                    else
                    {
                    ///昵称
                    roleNickName = userInfo.NickName;

                    ///金币
                    walletMoney = userInfo.WalletMoney;

                    ///胜场
                    gameWinCount = userInfo.WinCount;

                    ///游戏总场
                    gameGameCount = userInfo.WinCount + userInfo.LoseCount + userInfo.MidCount;

                    ///逃跑数
                    gameRunAway = userInfo.EscapeCount;

                    /// 等级
                    roleLevel = Common.GetExperienceLevel(10101010, userInfo.Experience);

                    ///角色类型
                    roletype = userInfo.IsVIP;

                    ///主界面系统名称
                    roleNickNamePlane.GetComponent<UILabel>().text = roleNickName;
                    roleNickNamePlane.GetComponent<UILabel>().enabled = true;
                    
                    //2012.05.29 v1.7 玩家类型的颜色
                    if (roletype > 0)
                    {
                        roleNickNamePlane.GetComponent<UILabel>().color = Color.red;
                    }
                    else
                    {
                        roleNickNamePlane.GetComponent<UILabel>().color = Color.white;
                    }

                    ///详细信息昵称
                    roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().text = roleNickName;
                    //2012.05.29 v1.7 玩家类型的颜色
                    if (roletype > 0)
                    {
                        roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().color = Color.red;
                    }
                    else
                    {
                        roleDetailInfoPanel.transform.Find("BG/nickname").GetComponent<UILabel>().color = Color.white;
                    }

                    if (roletype == 0)
                    {
                        roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().enabled = false;
                    }
                    else
                    {
                        roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().enabled = true;
                        //2012.07.20 v1.9 针对新的黄钻蓝钻红钻
                        if (roletype == (int)VipType.LBlue)
                        {
                            roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_lanzuan";
                        }
                        else if (roletype == (int)VipType.LRed)
                        {
                            roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_hongzuan";
                        }
                        else if (roletype == (int)VipType.LYellow)
                        {
                            roleDetailInfoPanel.transform.Find("BG/vip").GetComponent<UISprite>().spriteName = "icon_huangzuan";
                        }
                    }
                    ///详细信息等级
                    roleDetailInfoPanel.transform.Find("BG/level").GetComponent<UISprite>().spriteName = "dengji_" + roleLevel;
                    ///详细信息玩家金币数
                    roleDetailInfoPanel.transform.Find("BG/money").GetComponent<UILabel>().text = walletMoney.ToString("N0");

                    ///详细信息总场数
                    roleDetailInfoPanel.transform.Find("BG/gameCount").GetComponent<UILabel>().text = gameGameCount.ToString();

                    ///详细信息胜场数
                    roleDetailInfoPanel.transform.Find("BG/winCount").GetComponent<UILabel>().text = gameWinCount.ToString();

                    if (gameGameCount == 0)
                    {
                        roleDetailInfoPanel.transform.Find("BG/winPercent").GetComponent<UILabel>().text = "0%";
                    }
                    else
                    {
                        roleDetailInfoPanel.transform.Find("BG/winPercent").GetComponent<UILabel>().text = (gameWinCount * 100 / gameGameCount).ToString() + "%";
                    }

                    ///详细信息逃跑数
                    roleDetailInfoPanel.transform.Find("BG/tuichuCount").GetComponent<UILabel>().text = gameRunAway.ToString();

                        Debug.Log("昵称：" + roleNickName + "玩家金币数2！！！" + walletMoney + "方向：" + userInfo.DeskDirection);

                        break;
                }
            }
        }
        }

        ///隐藏玩家提示内容面片
        roleTimerFlashIconPlane.GetComponent<UISprite>().enabled = false;
    }

    /// <summary>
    /// 更新玩家头像面片详情
    /// </summary>
    public void UpdateMiniInfo()
    {
        //重新设置玩家头像面片
        InitRoleMiniInfoVO();
    }

    /// <summary>
    /// Sets the same state as DisplayTimerTipIcon: the timer sprite stays visible until
    /// StopTimerTipIcon or the next refill hides it.
    /// </summary>
    public void FlashTimerTipIcon()
    {
        roleTimerFlashIconPlane.GetComponent<UISprite>().enabled = true;
    }
    public void DisplayTimerTipIcon()
    {
            roleTimerFlashIconPlane.GetComponent<UISprite>().enabled = true;
    }


    /// <summary>
    /// Hides the timer sprite; InitRoleMiniInfoVO also hides it at the end of every refill.
    /// </summary>
    public void StopTimerTipIcon()
    {
        roleTimerFlashIconPlane.GetComponent<UISprite>().enabled = false;
    }

    /// <summary>
    /// 清除UI玩家头像面片状态及信息
    /// </summary>
    public void Clear()
    {
        ///隐藏玩家头像面片
        rolePlayerInfoPlane.GetComponent<UIPanel>().alpha = 0;
        // Each field is nulled right after use, so Clear can run only once. A second Clear, a
        // refill or a timer call after it would dereference null.
        rolePlayerInfoPlane = null;

        ///清空玩家昵称内容
        roleNickNamePlane.GetComponent<UILabel>().text = string.Empty;
        roleNickNamePlane.GetComponent<UILabel>().enabled = false;
        roleNickNamePlane = null;

        ///隐藏玩家详细信息
        roleDetailInfoPanel.GetComponent<UIPanel>().alpha = 0;
        // The detail labels keep their text; they are hidden only through the panel alpha.
        roleDetailInfoPanel = null;

        ///隐藏玩家通知按钮提示语
        roleTimerFlashIconPlane.GetComponent<UISprite>().enabled = false;
        roleTimerFlashIconPlane = null;


    }

    /// <summary>
    ///  释放接口实现方法
    /// </summary>
    #region IDisposable Members

    public bool IsDisposed
    {
        get
        {
            return isDisposed;
        }
    }

    /// <summary>
    /// Releases the references and suppresses the finalizer, which would otherwise run
    /// Dispose(false) later.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The disposing branch is empty, so the explicit and finalizer paths drop the same references.
    /// No UI state is changed here, so call Clear first if the panels should also be hidden.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
            }
            rolePlayerInfoPlane = null;
            roleDetailInfoPanel = null;
            roleNickNamePlane = null;
            roleTimerFlashIconPlane = null;

            roleModelInScenes = null;
            
            GameResource = null;
            
        }
        
        // Set outside the guard, so repeated calls do nothing more, and IsDisposed reads true from
        // the first call onward.
        isDisposed = true;
    }

    #endregion

    /// <summary>
    /// Runs only if Dispose was never called, because Dispose suppresses finalization.
    /// </summary>
    ~TelnenexRoleMiniInfoVO()
    {
        Dispose(false);
    }
}
