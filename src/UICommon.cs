/*
 * Draws the player info panel and the shared hall elements with Unity's immediate-mode GUI,
 * through one shared instance. The calls must run inside an OnGUI pass, where they draw and also
 * report clicks for that frame. ShowMyInfo reads the current player from GlobalClass. Clicks on
 * the chat icon move queued chat messages into a dialog on the CommonParent passed in, and clicks
 * on the gift icon move a pending gift notice into the message box buffer. ShowPublicElement picks
 * background layers from the hall state and animates a ring with textures from
 * AssetsLoader.LoadingRes.Ring. WindowAbs nudges a rectangle back toward the screen.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;


public class UICommon
{
    /// <summary>
    /// 线程互斥锁
    /// </summary>
    static object lockob = new object();

    /// <summary>
    /// 静态实例
    /// </summary>
    private volatile static UICommon _default = null;

    /// <summary>
    /// 静态实例属性
    /// </summary>
    public static UICommon Default
    {
        // The first null test skips the lock once the instance exists. The second test, inside the
        // lock, stops two threads that both saw null from each creating one, and volatile makes
        // the stored reference visible to other threads.
        get
        {
            if (_default == null)
                lock (lockob)
                { if (_default == null) _default = new UICommon(); }
            return _default;
        }
    }


    /// <summary>
    /// 显示个人信息
    /// </summary>
    /// <param name="transform"></param>
    public void ShowMyInfo(CommonParent transform)
    {
        // All positions here are fixed pixel rectangles; they do not follow Screen.width or
        // Screen.height.
        GUI.Label(new Rect(716, 60, 300, 134), string.Empty, "PlayerInfoBG");

        GUI.contentColor = Color.white;
        // The head picture is drawn as a button, but a click on it has no effect.
        if (GUI.Button(new Rect(718, 80, 90, 112.5f), GlobalClass.CurrentPlayer.Head))
        {
        }

        //VIP 
        if (GlobalClass.CurrentPlayer.IsVIP > 0)
        {
            // Maps IsVIP 1 to lanzuan, 2 to hongzuan, and any higher value to huangguan.
            string strVipStyle = GlobalClass.CurrentPlayer.IsVIP == 1 ? "lanzuan" : GlobalClass.CurrentPlayer.IsVIP == 2 ? "hongzuan" : "huangguan";
            GUI.Label(new Rect(807, 84, 16, 16), string.Empty, strVipStyle);

            Vector2 tempPos = Event.current.mousePosition;
            // Hand-made hover test over the icon's area, x 807–822 and y 84–100. Only while the
            // mouse is there does the tooltip with the expiry date appear.
            if (tempPos.x >= 807 && tempPos.x <= 807 + 15 && tempPos.y >= 84 && tempPos.y <= 84 + 16)
            {
                GUI.Label(new Rect(802, 66, 181, 18), string.Empty, "vip_Mouse_over");
                // VipEndTime is parsed with Convert.ToDateTime and shown as year.month.day.
                GUI.Label(new Rect(802 + 91, 66, 63, 14), Convert.ToDateTime(GlobalClass.CurrentPlayer.VipEndTime).ToString("yyyy.MM.dd"), SetGUIStyle.SetFontStyle(12, Color.black, FontStyle.Normal));
            }
            // Left red so the nickname drawn next appears red for VIP players; other players keep
            // the white set earlier.
            GUI.contentColor = Color.red;
        }
        GUI.Label(new Rect(823, 83, 120, 20), GlobalClass.CurrentPlayer.NickName, "PlayerInfo");

        // When IsCircleBaoMing is true, the chat and wallet buttons are skipped, and the unread
        // count below is shown as plain text.
        if (!GlobalClass.IsCircleBaoMing)
        {
            // Uses an animated style keyed by TheTime while unread messages exist, and popo_0
            // otherwise.
            if (GUI.Button(new Rect(938, 86, 17, 16), string.Empty, ((GlobalClass.CurrentPlayer.NotReadmsgCount > 0) ? ("popo_" + transform.TheTime) : "popo_0")))
            {//聊天框提醒图标

                // Acts only if queued messages and a positive unread count both exist; otherwise
                // the return below ends this whole panel for the frame.
                if ((GlobalClass.ChatMessageResultList.Count > 0) && (GlobalClass.CurrentPlayer.NotReadmsgCount > 0))
                {
                    //获取最先发消息的好友
                    MessageStruct.FriendInfo friendinfo = new MessageStruct.FriendInfo(); ;
                    int i = 0;
                    // Takes the sender of the oldest queued message, with padding NUL characters
                    // trimmed from the char array.
                    string tempLoginName = new string(GlobalClass.ChatMessageResultList[i].loginname).Trim('\0').ToString();
                    bool bflagadmin = false;
                    if (!tempLoginName.Equals("admin"))
                    {
                        Common.Log("登陆名：" + tempLoginName);
                        // Looks the sender up in the friend list by trimmed login name, then asks
                        // the parent for that user's details.
                        friendinfo = GlobalClass.MyFriendList.Find(item => new string(item.loginName).Trim('\0').Equals(tempLoginName));

                        transform.GetUserDetailInfo(friendinfo.userId);
                    }
                    else
                    {//系统消息
                        bflagadmin = true;
                        // Messages from admin are treated as system messages: only the login name
                        // is filled, and bflagadmin tells the dialog this.
                        friendinfo.loginName = new char[] { 'a', 'd', 'm', 'i', 'n' };
                    }

                    // Messages are moved only when no private dialog is open; if one already
                    // exists, the click changes nothing.
                    if (transform.PrivateDialogBox == null)
                    {
                        string loginname = string.Empty;
                        if (friendinfo.isVip > 0)
                        {
                            // VIP friends get a callback that refuses blacklisting, others one
                            // that adds them to the blacklist.
                            transform.PrivateDialogBox = new TalkBoxToFriend(friendinfo, transform, () => { transform.VipCannotAddToBlackList(friendinfo); }, bflagadmin);
                        }
                        else
                        {
                            transform.PrivateDialogBox = new TalkBoxToFriend(friendinfo, transform, () => { transform.ActionAddToBlackList(friendinfo); }, bflagadmin);
                        }

                        int count = GlobalClass.ChatMessageResultList.Count;
                        // Lowered once per opened dialog, not once per message moved.
                        GlobalClass.CurrentPlayer.NotReadmsgCount--;
                        // Drains the leading run of messages from the first sender. For a queue A,
                        // A, B: j=0 records A and removes it, j=1 removes the second A, and j=2
                        // finds B at the front, so nothing more happens. Because each removal
                        // takes index 0, the front is never read from an empty list.
                        for (int j = 0; j < count; j++)
                        {
                            if (j == 0)
                            {
                                loginname = new string(GlobalClass.ChatMessageResultList[0].loginname).Trim('\0');
                            }

                            if (loginname.Equals(new string(GlobalClass.ChatMessageResultList[0].loginname).Trim('\0')))
                            {
                                transform.PrivateDialogBox.AddChatMessage(new string(friendinfo.userNick).Trim('\0'),
                            new string(GlobalClass.ChatMessageResultList[0].msg).Trim('\0'),
                            false);
                                GlobalClass.ChatMessageResultList.RemoveAt(0);
                            }
                        }
                    }
                }
                else
                {
                    // Returning here skips the rest of the panel, including money and coupon
                    // labels, for this frame only.
                    return;
                }
            }
        }
        GUI.contentColor = Color.white;
        GUI.Label(new Rect(956, 83, 20, 20), "(" + GlobalClass.CurrentPlayer.NotReadmsgCount.ToString() + ")");

        if (!GlobalClass.IsCircleBaoMing)
        {
            // The get, top-up and exchange buttons all open a page built from the configured index
            // URL plus a path read from Config.
            if (GUI.Button(new Rect(968, 110, 35, 18), string.Empty, "huoqubtn"))
            {
                LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
            }

            if (GUI.Button(new Rect(968, 135, 35, 18), string.Empty, "chongzhibtn"))
            {
                LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
            }

            if (GUI.Button(new Rect(968, 159, 35, 18), string.Empty, "duihuanbtn"))
            {
                LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PrizeUrl"));
            }

            // TheTime % 2 picks the animated gift style while gifts are pending; liwu_0 is used
            // when none are.
            if (GUI.Button(new Rect(988, 83, 19, 19), string.Empty, ((transform.Present.Count > 0) ? ("liwu_" + transform.TheTime % 2) : "liwu_0")))
            {
                if (transform.Present.Count > 0)
                {
                    MessageBufferStruct st = new MessageBufferStruct();
                    st.MsgType = MsgDialogType.Infomation;
                    // Turns the oldest gift into an information message, then removes it so the
                    // next click shows the next gift.
                    st.Msg = new string(transform.Present[0].nickName).Trim('\0') + "：赠送给我《" + new string(transform.Present[0].propName).Trim('\0') + "》道具,请重新登录,到我的物品查收.";
                    GlobalClass.MsgBox.AddToBuffer(st);
                    transform.Present.RemoveAt(0);
                }
                else
                {
                    // Same early exit as the chat icon: a click with no pending gift ends the
                    // panel for this frame.
                    return;
                }
            }
        }

        //男爵钱
        GUI.contentColor = Color.yellow;
        GUI.Label(new Rect(876, 110, 100, 22), GlobalClass.CurrentPlayer.WalletMoney.ToString("N0"), "PlayerInfo");

        //幸运币
        GUI.contentColor = Color.white;
        string luckValue = GlobalClass.CurrentPlayer.ShenqiBi.ToString();
        // Makes sure a decimal point shows: "12" becomes "12.0", while "12.5" is left alone. The
        // button width is then 9 pixels per character, 36 for "12.0".
        luckValue = luckValue.IndexOf('.') == -1 ? luckValue.Insert(luckValue.Length, ".0") : luckValue;
        if (GUI.Button(new Rect(876, 135, luckValue.Length * 9, 22), luckValue, "PlayerInfo"))
        {
            LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
        }

        string luckValueLine = string.Empty;
        // Builds one underscore more than the text length, five for "12.0". It is drawn as a label
        // starting 4 pixels above the button.
        for (int i = 0; i < luckValue.Length + 1; i++)
        {
            luckValueLine += "_";
        }
        GUI.Label(new Rect(876, 131, 100, 22), luckValueLine);


        //奖券
        if (GUI.Button(new Rect(876, 163, (GlobalClass.CurrentPlayer.JiangJuan.ToString("N0").Length * 10) + 2, 22), GlobalClass.CurrentPlayer.JiangJuan.ToString() + "个", "PlayerInfo"))
        {
            LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl"));
        }

        // Width and underline both come from the N0 form, so 1234 counts as "1,234" (5 characters,
        // width 52). The button text uses the plain form followed by 个.
        string JiangJuanLine = string.Empty;
        for (int i = 0; i < GlobalClass.CurrentPlayer.JiangJuan.ToString("N0").Length + 1; i++)
        {
            JiangJuanLine += "_";
        }
        GUI.Label(new Rect(876, 159, 100, 22), JiangJuanLine);
    }

    /// <summary>
    /// 显示网站特性
    /// </summary>
    public void ShowPublicElement()
    {
        // Build label drawn only in development builds.
        if (Debug.isDebugBuild)
            GUI.Label(new Rect(60, 0, 500, 30), "测试版-4.0-20120117");

        //显示网站特性
        if (!GlobalClass.IsCircleBaoMing)
        {
            // Steps to the next of 16 frames every 0.08 s, a full loop every 1.28 s. For example,
            // Time.time 1.0 gives 12.5, truncated to 12, selecting AWpic3-12.
            TimeIndex = (int)(Time.time / 0.08f) % 16;
            GUI.DrawTexture(new Rect(374, 49, 69, 64), AssetsLoader.LoadingRes.Ring["AWpic3-" + TimeIndex] as Texture);
            if (GUI.Button(new Rect(375, 50, 67, 62), string.Empty, "Website"))
            {
                LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl"));
            }
            if (GUI.Button(new Rect(445, 50, 67, 62), string.Empty, "VIP"))
            {
                LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/BlueDiamondMemberUrl"));
            }

            if (GUI.Button(new Rect(515, 50, 67, 62), string.Empty, "CZ"))
            {
                LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
            }

            //讨论区
            if (GUI.Button(new Rect(585, 50, 67, 62), string.Empty, "BBS"))
            {
                LoginSite.JumpUrl(Config.GetInstance().GetNodeValue("Config/Hall/BBSrUrl"));
            }
        }
        else
        {
            // With IsCircleBaoMing set, the same three icons are drawn as plain labels shifted
            // right, with no links and no ring.
            GUI.Label(new Rect(425, 50, 67, 62), string.Empty, "Website");
            GUI.Label(new Rect(495, 50, 67, 62), string.Empty, "VIP");
            GUI.Label(new Rect(565, 50, 67, 62), string.Empty, "CZ");
        }

        //table背景
        GUI.Label(new Rect(10, 197, 703, 550), string.Empty, "table_bk");

        // Login and RoomSelect show the online count and their own background layers; DeskSelect
        // uses one taller background, and other states draw only the table.
        if (GlobalClass.CurrentHallState == CurrentState.Login || GlobalClass.CurrentHallState == CurrentState.RoomSelect)
        {
            //在线人数
            GUI.Label(new Rect(10, 197, 181, 36), string.Empty, "zaixianrenshu");
            GUI.Label(new Rect(105, 205, 70, 25), GlobalClass.HallInfo.onlinePlayers.ToString(), SetGUIStyle.SetFontStyle(18, Color.white, FontStyle.Bold, TextAnchor.UpperRight));

            if (GlobalClass.CurrentHallState == CurrentState.Login)
            {//登录背景图
                GUI.Label(new Rect(16, 242, 688, 370), string.Empty, "bailan");
                GUI.Label(new Rect(16, 618, 688, 120), string.Empty, "bailan");
            }
            else
            {
                //房间背景图
                GUI.Label(new Rect(16, 618, 688, 120), string.Empty, "bailan");
                GUI.Label(new Rect(16, 242, 688, 370), string.Empty, "fangjian_bg");
                GUI.Label(new Rect(285, 276, 413, 332), string.Empty, "bailan");
            }
        }
        else if (GlobalClass.CurrentHallState == CurrentState.DeskSelect)
        {
            GUI.Label(new Rect(16, 242, 688, 495), string.Empty, "bailan");
        }
    }
    /// <summary>
    /// 坐標計算
    /// </summary>
    public static void WindowAbs(ref Rect rect)
    {
        // Moves the rectangle 10 pixels back toward the screen per call on each axis, so a window
        // dragged off-screen returns over several frames. For example, x = -25 becomes -15 after
        // one call.
        if (rect.x < 0) { rect.x += 10; }
        else if (rect.x > (Screen.width - rect.width)) { rect.x -= 10; }

        if (rect.y < 0) { rect.y += 10; }
        else if (rect.y > (Screen.height - rect.height)) { rect.y -= 10; }
    }

    /// <summary>
    /// Current ring frame, 0 to 15; set in ShowPublicElement only when the ring is drawn.
    /// </summary>
    private int TimeIndex;
}
