/*
 * Draws and drives a prop shop with Unity's immediate-mode GUI. ShowShop lays out one GUI pass and
 * branches on the shared GlobalClass.ShopSelect tab to draw header tabs, sub-tab filters, and
 * either the catalogue grid (ShowScrollEprops over tempEspList) or the owned-items grid
 * (ShowMyPropsList). Tab, filter and sex clicks rebuild tempEspList through GetMatchPropsAndHand,
 * which reads the catalogue lists kept in GlobalClass and filters them by category, prop type and
 * the active hand's sex. Buy and gift buttons set PropId and open PayWindow, which sends buy, gift
 * and exit messages through Form when it is set, or through the static SmartFox sender otherwise.
 * Try-on and equip paths attach prefabs or textures to the boy or girl hand models held in
 * GlobalClass, and BuySuccessUpdateUserinfo turns a result code into a message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HallShop
{
    /// <summary>
    /// Optional sender. Every network send checks it first and falls back to the static
    /// SmartFox.SendData when it is null.
    /// </summary>
    private CommonParent Form;
    #region
    /// <summary>
    /// True while the payment window is open. ShowShop draws the mask and the window only while
    /// this is set. The close button, cancel, the back button and the success-OK callback clear it.
    /// </summary>
    private bool ShowPaywindow;
    /// <summary>
    /// Prop the payment window shows and pays for. DeleteMyItemProps and BuySuccessUpdateUserinfo
    /// also read it. The cancel paths overwrite it, so after an unequip it names the prop that was
    /// cancelled.
    /// </summary>
    public int PropId;
    private Texture PropPayTexture;
    /// <summary>
    /// Together with Buy and MSR, this picks one of three PayWindow modes: buy for self, gift to a
    /// friend chosen from the list, or gift to a typed account. The PayWindow toggles keep the
    /// three flags acting as a radio group.
    /// </summary>
    private bool Send;
    private bool MSR;
    /// <summary>
    /// Which hand the sex toggle shows as selected. The toggle, GetMatchPropsAndHand and GoToShop
    /// keep it in step with GlobalClass.Boyhand and Girlhand.
    /// </summary>
    private SexSelect Sex;
    /// <summary>
    /// Flipped by the drop-down arrow in gift mode. The friend picker window is drawn only while
    /// this and Send are both true, and picking a friend clears it.
    /// </summary>
    private bool ShowSelectFriends;
    private SmartFox SmartForm;
    /// <summary>
    /// Set after a buy or gift message is sent, so later confirm clicks send nothing. It is public
    /// and nothing in this class sets it back to false.
    /// </summary>
    public bool IsShopClick;
    #endregion
    #region 道具商店界面的默认值
    /// <summary>
    /// Sub-tab of the owned-items view. Every header tab click resets it to majiangzhuangyong, so
    /// that view opens on category 7.
    /// </summary>
    private ShopMythings Shopmythings = ShopMythings.majiangzhuangyong;
    /// <summary>
    /// Sub-tab of the majiangzhuanyong view that decides which propType values GetMatchPropsAndHand
    /// keeps. Every header tab click resets it to all.
    /// </summary>
    private ShopMJZY Shopmjzy = ShopMJZY.all;
    /// <summary>
    /// Index of the clicked grid cell, or -1 for none. In the catalogue tabs it indexes
    /// tempEspList, and the left panel reads the description at that index. Every tab and filter
    /// click sets it back to -1 before the list is rebuilt.
    /// </summary>
    int SelectGridNum = -1;
    #endregion
    /// <summary>
    /// Header tab, stored in GlobalClass.ShopSelect. Elsewhere the test (int)ShopSelect == 0 stands
    /// for xingxiang.
    /// </summary>
    public enum Shop
    {
        xingxiang = 0,
        xiaohaoping = 1,
        majiangzhuanyong = 2,
        wodewuping = 3,
    }

    enum ShopMythings
    {
        xingxiang = 0,
        xiaohaoping = 1,
        majiangzhuangyong = 2,
    }

    /// <summary>
    /// Values 0 to 3 each select a fixed group of propType codes in GetMatchPropsAndHand. The value
    /// all keeps every MjzyList row.
    /// </summary>
    enum ShopMJZY
    {
        wensheng = 0,
        jiezhi = 1,
        shouzhijia = 2,
        wan = 3,
        all = 4,
    }

    enum SexSelect
    {
        boy = 0,
        girl = 1,
    }

    /// <summary>
    /// Payment window rectangle, fed back from GUI.Window each pass. The friend picker is
    /// positioned from its x and y.
    /// </summary>
    Rect PayWindowRect = new Rect(300, 180, 421, 397);
    private bool Buy = true;

    /// <summary>
    /// Filtered catalogue rows drawn by the catalogue grid. Only GetMatchPropsAndHand fills it, and
    /// it clears the list first.
    /// </summary>
    public List<MessageStruct.EShopPropList> tempEspList = new List<MessageStruct.EShopPropList>();

    #region
    /// <summary>
    /// Scroll offset shared by both grids, so the position carries over when switching between the
    /// catalogue and owned-items views.
    /// </summary>
    public Vector2 EShopScrolPosition = Vector2.zero;
    private Vector2 SelectFriendScrollPostion = new Vector2(0, 0);
    #endregion

    #region 变量声明
    string SelectFriendName = string.Empty;
    string MSRName = string.Empty;
    #endregion
    #region
    /// <summary>
    /// Quantity typed in the payment window, at most three characters. It goes back to "1" when the
    /// window is closed or cancelled, and after a buy is confirmed.
    /// </summary>
    string BuyNum = "1";
    /// <summary>
    /// Only the width is used. The picker's position comes from PayWindowRect each pass, and its
    /// height is fixed at 100.
    /// </summary>
    Rect SelectFriendsRect = new Rect(100, 100, 126, 50);
    #endregion
    #region 构造函数
    /// <summary>
    /// Sets the selected sex from the player. When the remembered tab is one that shows hands
    /// (majiangzhuanyong or wodewuping), it also points the hand flags at the player's own sex and
    /// creates or shows the hand models, so the first pass has a model to dress.
    /// </summary>
    public HallShop(CommonParent form, SmartFox smartClient)
    {
        Form = form;
        SmartForm = smartClient;
        // CurrentPlayer.Sex true maps to boy and false to girl. GoToShop and GetMatchPropsAndHand
        // use the same mapping.
        Sex = GlobalClass.CurrentPlayer.Sex ? SexSelect.boy : SexSelect.girl;
        if (GlobalClass.ShopSelect == Shop.majiangzhuanyong || GlobalClass.ShopSelect == Shop.wodewuping)
        {
            GlobalClass.Boyhand = GlobalClass.CurrentPlayer.Sex;
            GlobalClass.Girlhand = !GlobalClass.CurrentPlayer.Sex;
            LoadHand();
        }
    }
    #endregion
    #region 显示商店
    /// <summary>
    /// Lays out the whole shop for one GUI pass: player card, tab-dependent header and filters, the
    /// grid, the recharge and back buttons, then the payment window. A button handler changes state
    /// during the pass, and later draws see the new state from then on.
    /// </summary>
    public void ShowShop()
    {
        GUI.Label(new Rect(0, 0, 1024, 768), string.Empty, "store_bg");
        GUI.contentColor = Color.white;
        GUI.Label(new Rect(23, 575, 90f, 112.5f), GlobalClass.CurrentPlayer.Head);
        GUI.contentColor = Color.black;
        GUI.Label(new Rect(190, 585, 120, 25), GlobalClass.CurrentPlayer.NickName);
        GUI.contentColor = new Color(281f / 255f, 99f / 255f, 0f/ 255f);
        string SQB = GlobalClass.CurrentPlayer.ShenqiBi.ToString();
        // Appends ".0" when the balance text has no decimal point, so 12 shows as "12.0" while 3.5
        // is left as it is.
        SQB = SQB.IndexOf('.') == -1 ? SQB.Insert(SQB.Length, ".0") : SQB;
        GUI.Label(new Rect(190, 620, 100, 25), SQB);
        GUI.contentColor = Color.black;
        // "N0" uses group separators and no decimals, so 1234567 shows as 1,234,567 in a culture
        // that groups with commas.
        GUI.Label(new Rect(190, 650f, 100, 25), GlobalClass.CurrentPlayer.WalletMoney.ToString("N0"));

        // Each of the four tab branches draws all four header buttons, using the style ending in
        // 02 for the current tab and 01 for the others. Every header click clears SelectGridNum
        // and both sub-tab filters, then rebuilds the list.
        if (GlobalClass.ShopSelect == Shop.xingxiang)
        {
            #region 左侧商店显示区域
            GUI.Label(new Rect(19, 123, 295, 455), string.Empty, "bailan");
            GUI.Label(new Rect(30, 161, 279, 409), string.Empty, "xiangxishuom_tex");
            // The description box shows the Intro of the tempEspList row picked in the grid, with
            // trailing NUL padding trimmed.
            if (SelectGridNum != -1)
            GUI.TextField(new Rect(44, 200, 270, 50), new string(tempEspList[SelectGridNum].Intro).Trim('\0'), "TextField");
            #endregion
            //商店上面按钮切换
            #region 商店头部按钮
            if (GUI.Button(new Rect(19, 84, 172, 43), string.Empty, "store_xx02"))
            {
                // Reselecting the current tab still resets the selection and filters and rebuilds
                // the list.
                GlobalClass.ShopSelect = Shop.xingxiang;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(200, 84, 172, 43), string.Empty, "store_xhp01"))
            {
                GlobalClass.ShopSelect = Shop.xiaohaoping;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            // LoadHand runs first because the shop may have been opened on a tab without hands, so
            // the models might not exist yet. Uninstalling afterwards leaves only try-on items on
            // the hand in this tab.
            if (GUI.Button(new Rect(380, 84, 172, 43), string.Empty, "store_mjzy01"))
            {
                LoadHand();
                GlobalClass.ShopSelect = Shop.majiangzhuanyong;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
                //打牌界面返回商城的话需要卸载掉ShowMyProps里面添加的道具
                UninstallAllMaJiangProps();
            }
            // ShopSelect must be set before AddMyItemProps, which does nothing unless the tab is
            // wodewuping or majiangzhuanyong. GetMatchPropsAndHand here also switches the shown
            // hand back to the player's own sex.
            if (GUI.Button(new Rect(560, 84, 172, 43), string.Empty, "store_wdwp01"))
            {
                LoadHand();
                GlobalClass.ShopSelect = Shop.wodewuping;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
                //需要添加装备道具
                AddMyItemProps();
            }
            #endregion
        }
        else if (GlobalClass.ShopSelect == Shop.xiaohaoping)
        {
            #region 左侧商店显示区域
            GUI.Label(new Rect(19, 123, 295, 455), string.Empty, "bailan");
            GUI.Label(new Rect(30, 161, 279, 409), string.Empty, "xiangxishuom_tex");
            // Reads XiaohaoList directly rather than tempEspList. The indexes match because, for
            // this tab, GetMatchPropsAndHand copies XiaohaoList into tempEspList unfiltered and in
            // order.
            if (SelectGridNum != -1)
            GUI.TextField(new Rect(44, 200, 270, 50), new string(GlobalClass.XiaohaoList[SelectGridNum].Intro).Trim('\0'), "TextField");
            #endregion
            #region 商店头部按钮
            if (GUI.Button(new Rect(19, 84, 172, 43), string.Empty, "store_xx01"))
            {
                GlobalClass.ShopSelect = Shop.xingxiang;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(200, 84, 172, 43), string.Empty, "store_xhp02"))
            {
                GlobalClass.ShopSelect = Shop.xiaohaoping;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(380, 84, 172, 43), string.Empty, "store_mjzy01"))
            {
                LoadHand();
                GlobalClass.ShopSelect = Shop.majiangzhuanyong;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
                //打牌界面返回商城的话需要卸载掉ShowMyProps里面添加的道具
                UninstallAllMaJiangProps();
            }
            if (GUI.Button(new Rect(560, 84, 172, 43), string.Empty, "store_wdwp01"))
            {
                LoadHand();
                GlobalClass.ShopSelect = Shop.wodewuping;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
                //需要添加装备道具
                AddMyItemProps();
            }
            #endregion
        }
        else if (GlobalClass.ShopSelect == Shop.majiangzhuanyong)
        {
            #region 商店头部按钮
            if (GUI.Button(new Rect(19, 84, 172, 43), string.Empty, "store_xx01"))
            {
                GlobalClass.ShopSelect = Shop.xingxiang;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(200, 84, 172, 43), string.Empty, "store_xhp01"))
            {
                GlobalClass.ShopSelect = Shop.xiaohaoping;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(380, 84, 172, 43), string.Empty, "store_mjzy02"))
            {
                GlobalClass.ShopSelect = Shop.majiangzhuanyong;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(560, 84, 172, 43), string.Empty, "store_wdwp01"))
            {
                GlobalClass.ShopSelect = Shop.wodewuping;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
                //需要添加装备道具
                AddMyItemProps();
            }
            #endregion
            #region 左侧部分区域
            // The sex toggle decides both which hand model is visible and which sex-specific rows
            // the catalogue holds.
            ShowHandsToggle();
            #endregion
            #region 中间部分区域
            // Filter row for the majiangzhuanyong tab: five buttons at fixed x positions, with the
            // one matching Shopmjzy drawn in its 2 style. Each click sets the filter, clears the
            // selection and rebuilds the list.
            if (Shopmjzy == ShopMJZY.wensheng)
            {
                if (GUI.Button(new Rect(320, 131, 105, 32), string.Empty, "teg_wenshen2"))
                {
                    SelectGridNum = -1;
                    Shopmjzy = ShopMJZY.wensheng;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(433, 131, 105, 32), string.Empty, "teg_jiezhi1"))
                {
                    SelectGridNum = -1;
                    Shopmjzy = ShopMJZY.jiezhi;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(547, 131, 105, 32), string.Empty, "teg_szj1"))
                {
                    SelectGridNum = -1;
                    Shopmjzy = ShopMJZY.shouzhijia;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(661, 131, 105, 32), string.Empty, "teg_wan1"))
                {
                    SelectGridNum = -1;
                    Shopmjzy = ShopMJZY.wan;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(776, 131, 105, 32), string.Empty, "teg_quanbu1"))
                {
                    SelectGridNum = -1;
                    Shopmjzy = ShopMJZY.all;
                    GetMatchPropsAndHand();
                }
            }
            else if (Shopmjzy == ShopMJZY.jiezhi)
            {
                if (GUI.Button(new Rect(320, 131, 105, 32), string.Empty, "teg_wenshen1"))
                {
                    Shopmjzy = ShopMJZY.wensheng;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(433, 131, 105, 32), string.Empty, "teg_jiezhi2"))
                {
                    Shopmjzy = ShopMJZY.jiezhi;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(547, 131, 105, 32), string.Empty, "teg_szj1"))
                {
                    Shopmjzy = ShopMJZY.shouzhijia;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(661, 131, 105, 32), string.Empty, "teg_wan1"))
                {
                    Shopmjzy = ShopMJZY.wan;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(776, 131, 105, 32), string.Empty, "teg_quanbu1"))
                {
                    Shopmjzy = ShopMJZY.all;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
            }
            else if (Shopmjzy == ShopMJZY.shouzhijia)
            {
                if (GUI.Button(new Rect(320, 131, 105, 32), string.Empty, "teg_wenshen1"))
                {
                    Shopmjzy = ShopMJZY.wensheng;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(433, 131, 105, 32), string.Empty, "teg_jiezhi1"))
                {
                    Shopmjzy = ShopMJZY.jiezhi;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(547, 131, 105, 32), string.Empty, "teg_szj2"))
                {
                    Shopmjzy = ShopMJZY.shouzhijia;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(661, 131, 105, 32), string.Empty, "teg_wan1"))
                {
                    Shopmjzy = ShopMJZY.wan;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(776, 131, 105, 32), string.Empty, "teg_quanbu1"))
                {
                    Shopmjzy = ShopMJZY.all;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
            }
            else if (Shopmjzy == ShopMJZY.wan)
            {
                if (GUI.Button(new Rect(320, 131, 105, 32), string.Empty, "teg_wenshen1"))
                {
                    Shopmjzy = ShopMJZY.wensheng;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(433, 131, 105, 32), string.Empty, "teg_jiezhi1"))
                {
                    Shopmjzy = ShopMJZY.jiezhi;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(547, 131, 105, 32), string.Empty, "teg_szj1"))
                {
                    Shopmjzy = ShopMJZY.shouzhijia;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(661, 131, 105, 32), string.Empty, "teg_wan2"))
                {
                    Shopmjzy = ShopMJZY.wan;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(776, 131, 105, 32), string.Empty, "teg_quanbu1"))
                {
                    Shopmjzy = ShopMJZY.all;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
            }
            else if (Shopmjzy == ShopMJZY.all)
            {
                if (GUI.Button(new Rect(320, 131, 105, 32), string.Empty, "teg_wenshen1"))
                {
                    Shopmjzy = ShopMJZY.wensheng;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(433, 131, 105, 32), string.Empty, "teg_jiezhi1"))
                {
                    Shopmjzy = ShopMJZY.jiezhi;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(547, 131, 105, 32), string.Empty, "teg_szj1"))
                {
                    Shopmjzy = ShopMJZY.shouzhijia;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(661, 131, 105, 32), string.Empty, "teg_wan1"))
                {
                    Shopmjzy = ShopMJZY.wan;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(776, 131, 105, 32), string.Empty, "teg_quanbu2"))
                {
                    Shopmjzy = ShopMJZY.all;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
            }
            #endregion
        }
        else if (GlobalClass.ShopSelect == Shop.wodewuping)
        {
            #region 商店头部按钮
            if (GUI.Button(new Rect(19, 84, 172, 43), string.Empty, "store_xx01"))
            {
                GlobalClass.ShopSelect = Shop.xingxiang;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(200, 84, 172, 43), string.Empty, "store_xhp01"))
            {
                GlobalClass.ShopSelect = Shop.xiaohaoping;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(380, 84, 172, 43), string.Empty, "store_mjzy01"))
            {
                GlobalClass.ShopSelect = Shop.majiangzhuanyong;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
                //打牌界面返回商城的话需要卸载掉ShowMyProps里面添加的道具
                UninstallAllMaJiangProps();
            }
            if (GUI.Button(new Rect(560, 84, 172, 43), string.Empty, "store_wdwp02"))
            {
                GlobalClass.ShopSelect = Shop.wodewuping;
                SelectGridNum = -1;
                Shopmythings = ShopMythings.majiangzhuangyong;
                Shopmjzy = ShopMJZY.all;
                GetMatchPropsAndHand();
                //需要添加装备道具
                AddMyItemProps();
            }
            #endregion

            #region 左侧部分区域
            GUI.Label(new Rect(30, 132, 279, 37f), string.Empty, "xiaoguoyulan_tex");
            #endregion

            #region
            // Three sub-tabs for owned items. GetMatchPropsAndHand and ShowMyPropsList map them to
            // categoryID 1, 8 and 7.
            if (Shopmythings == ShopMythings.xingxiang)
            {
                if (GUI.Button(new Rect(320, 131, 105, 32), string.Empty, "teg_xingxiang2"))
                {
                    Shopmythings = ShopMythings.xingxiang;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(434, 131, 105, 32), string.Empty, "teg_xiaohaopin1"))
                {
                    Shopmythings = ShopMythings.xiaohaoping;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(548, 131, 105, 32), string.Empty, "teg_mjzy1"))
                {
                    Shopmythings = ShopMythings.majiangzhuangyong;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
            }
            else if (Shopmythings == ShopMythings.xiaohaoping)
            {
                if (GUI.Button(new Rect(320, 131, 105, 32), string.Empty, "teg_xingxiang1"))
                {
                    Shopmythings = ShopMythings.xingxiang;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(434, 131, 105, 32), string.Empty, "teg_xiaohaopin2"))
                {
                    Shopmythings = ShopMythings.xiaohaoping;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(548, 131, 105, 32), string.Empty, "teg_mjzy1"))
                {
                    Shopmythings = ShopMythings.majiangzhuangyong;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
            }
            else if (Shopmythings == ShopMythings.majiangzhuangyong)
            {
                if (GUI.Button(new Rect(320, 131, 105, 32), string.Empty, "teg_xingxiang1"))
                {
                    Shopmythings = ShopMythings.xingxiang;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(434, 131, 105, 32), string.Empty, "teg_xiaohaopin1"))
                {
                    Shopmythings = ShopMythings.xiaohaoping;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
                if (GUI.Button(new Rect(548, 131, 105, 32), string.Empty, "teg_mjzy2"))
                {
                    Shopmythings = ShopMythings.majiangzhuangyong;
                    SelectGridNum = -1;
                    GetMatchPropsAndHand();
                }
            }
            #endregion
        }
        #region
        // The owned-items tab builds its own merged list each pass. tempEspList is therefore drawn
        // only for the three catalogue tabs.
        if (GlobalClass.ShopSelect == Shop.wodewuping)
            ShowMyPropsList();
        else
            ShowScrollEprops(tempEspList);
        #endregion
        #region 右侧购物区域
        // Opens the recharge page. Its address is the index URL node joined with the pay-centre
        // path node read from the two config readers.
        if (GUI.Button(new Rect(720f, 695, 143f, 43), string.Empty, "bt_chongzhi"))
        {
            //充值
            LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
        }
        // Leaving the shop sets antialiasing back to 0 (GoToShop raises it to 2). It reloads
        // ShopBackSence only when the hall is in the desk-select state, then clears IsShop, the
        // flag GoToShop sets on entry.
        if (GUI.Button(new Rect(868f, 695, 143f, 43), string.Empty, "bt_fanhui0"))
        {
            QualitySettings.antiAliasing = 0;
            if (GlobalClass.CurrentHallState == CurrentState.DeskSelect)
            {
                Application.LoadLevel(GlobalClass.ShopBackSence);
            }

            GlobalClass.IsShop = false;
            ShowPaywindow = false;

        }
        // The mask is drawn before the window so it lies beneath it. Window id 0 is the payment
        // window and id 3 is the friend picker.
        if (ShowPaywindow)
        {
            Common.ScrrenMask();  //改变背景灰度图片
            // The frame style depends on whether the prop is priced in money (isMoneyProp 1) or in
            // the other currency.
            if (GlobalClass.EShopPropList.Find(item => item.propID == PropId).isMoneyProp == 1)
            {
                PayWindowRect = GUI.Window(0, PayWindowRect, PayWindow, string.Empty, "store_pay_jinbi");
            }
            else
            {
                PayWindowRect = GUI.Window(0, PayWindowRect, PayWindow, string.Empty, "store_pay");
            }
            // The friend list is a separate window placed 50 pixels right and 217 down from the
            // payment window's corner. It is sent to the front so it covers the payment window.
            if (ShowSelectFriends && Send)
            {
                GUI.BringWindowToBack(0);
                SelectFriendsRect = GUI.Window(3, new Rect(PayWindowRect.x + 50, PayWindowRect.y + 217, SelectFriendsRect.width, 100), ShowFriends, string.Empty, "PayFriends");
                GUI.BringWindowToFront(3);
            }
        }
        #endregion
    }
    #endregion

    #region 数据处理类
    /// <summary>
    /// 返回与玩家性别匹配的道具
    /// </summary>
    /// <param name="EspList"></param>
    /// <returns></returns>
    private List<MessageStruct.EShopPropList> GetMatchSexEsp(List<MessageStruct.EShopPropList> EspList)
    {
        // Rows for the active hand come first, then unisex rows with sex 3. Example: with Boyhand
        // set and rows of sex 1, 3 and 0, the result is the sex-1 row then the sex-3 row. With
        // neither flag set, only sex-3 rows remain.
        List<MessageStruct.EShopPropList> temp = new List<MessageStruct.EShopPropList>();
        if (GlobalClass.Boyhand)
        {
            temp.AddRange(EspList.FindAll(item => item.sex == 1));
        }
        else if (GlobalClass.Girlhand)
        {
            temp.AddRange(EspList.FindAll(item => item.sex == 0));
        }
        temp.AddRange(EspList.FindAll(item => item.sex == 3));
        return temp;
    }

    /// <summary>
    /// 戴道具
    /// </summary>
    /// <param name="prop"></param>
    private void LoadHandPropsTry(MessageStruct.EShopPropList prop)
    {
        // Try-on dispatch by propType. Tattoos and fingernails go to their own loaders. Every
        // other type first clears props of the same type from the hand, then toggles the chosen
        // prop on its anchor, so at most one prop of a type is shown.
        switch ((ShopDefine.MaJiangZhuanYongType)prop.propType)
        {
            case ShopDefine.MaJiangZhuanYongType.纹身:
                LoadWenSheng(((ShopDefine.PropID)prop.propID).ToString());
                break;
            case ShopDefine.MaJiangZhuanYongType.手指甲:
                LoadFigernail(((ShopDefine.PropID)prop.propID).ToString());
                break;
            default:
                UninstallTheSameProp(prop);
                LoadGeneralProp(prop.propID);
                break;
        }
    }

    /// <summary>
    /// 卸载于要加载的道具同类型的道具
    /// </summary>
    /// <param name="prop"></param>
    private void UninstallTheSameProp(MessageStruct.EShopPropList prop)
    {
        // Collects every catalogue entry with the same propType, then empties the anchor of each
        // one that suits the current hand: any sex except 0 for the boy hand, any except 1 for the
        // girl hand. Anchors not found in the scene come back null, and UninstallProps ignores
        // them.
        List<MessageStruct.EShopPropList> TheSamePro = new List<MessageStruct.EShopPropList>();
        TheSamePro.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == prop.propType));  //查找存储的所有与要加载的物品同类型的道具
        foreach (MessageStruct.EShopPropList item in TheSamePro)
        {
            if (GlobalClass.Boyhand && item.sex != 0)
            {
                // The anchor object is found by the ShopDefine.PropID member name, so those names
                // must match object names in the scene.
                string PropName = ((ShopDefine.PropID)item.propID).ToString().Trim();
                GameObject PropObject = GameObject.Find(PropName);
                UninstallProps(PropObject);
            }
            else if (GlobalClass.Girlhand && item.sex != 1)
            {
                string PropName = ((ShopDefine.PropID)item.propID).ToString().Trim();
                GameObject PropObject = GameObject.Find(PropName);
                UninstallProps(PropObject);
            }
        }
    }

    /// <summary>
    /// 加载道具,戴背包里面的东西
    /// </summary>
    /// <param name="PropID"></param>
    private void LoadGeneralProp(int PropID)
    {
        // Toggles a prop on its anchor, which is found by the PropID enum name. If the anchor
        // already holds children, they are destroyed and nothing is loaded, so a second try-on
        // click removes the item.
        string PropName = string.Empty;
        PropName = ((ShopDefine.PropID)PropID).ToString().Trim();
        GameObject Object = GameObject.Find(PropName);
        if (Object != null && HasLoadProps(Object))
        {
            UninstallProps(Object);
            return;
        }
        // The prefab is looked up by the same name in CoomonRes.prefab and parented under the
        // anchor. It gets zero local position and rotation and unit scale, so it sits exactly on
        // the anchor. This path reads the anchor's transform, so the anchor must exist.
        GameObject temp = (GameObject)GameObject.Instantiate(AssetsLoader.CoomonRes.prefab[PropName]);
        temp.transform.parent = Object.transform;
        temp.transform.localPosition = Vector3.zero;
        Quaternion quat = new Quaternion();
        quat.eulerAngles = Vector3.zero;
        temp.transform.localRotation = quat;
        temp.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// 加载道具table里面的东西。
    /// </summary>
    /// <param name="PropID"></param>
    private void LoadGeneralProps(int PropID)
    {
        // Unlike LoadGeneralProp, this does not check for existing children and always adds a
        // copy. AddMyItemProps calls it only after UninstallAllMaJiangProps has run.
        string PropName = string.Empty;
        PropName = ((ShopDefine.PropID)PropID).ToString().Trim();
        GameObject Object = GameObject.Find(PropName);
        GameObject temp = (GameObject)GameObject.Instantiate(AssetsLoader.CoomonRes.prefab[PropName]);
        temp.transform.parent = Object.transform;
        temp.transform.localPosition = Vector3.zero;
        Quaternion quat = new Quaternion();
        quat.eulerAngles = Vector3.zero;
        temp.transform.localRotation = quat;
        temp.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// 加载纹身
    /// </summary>
    /// <param name="propname"></param>
    private void LoadWenSheng(string propname)
    {
        // Both branches pass the "mid" object. Only the boy/girl flag, taken from Boyhand,
        // differs.
        if (GlobalClass.Boyhand)
        {
            Common.LoadWenSheng(propname, GameObject.Find("mid"), true);
        }
        else
        {
            Common.LoadWenSheng(propname, GameObject.Find("mid"), false);
        }
    }

    /// <summary>
    /// 加载指甲花
    /// </summary>
    /// <param name="propname"></param>
    private void LoadFigernail(string propname)
    {
        // Fingernail props apply only to the girl hand. With the boy hand active, the call returns
        // without loading anything.
        if (GlobalClass.Boyhand)
        {
            return;
        }
        Common.LoadFigernail(propname);
    }

    /// <summary>
    /// 购买或者赠送成功后装备道具
    /// </summary>
    private void AddMyItemProps()
    {
        // Rebuilds the worn set from scratch. Hand-prop objects, the decal and the fingernail
        // textures are cleared first. Then each MyUsingItemList entry whose isEquip is non-zero is
        // looked up in MjzyList for its propType and loaded.
        if (GlobalClass.ShopSelect == Shop.wodewuping || GlobalClass.ShopSelect == Shop.majiangzhuanyong)
        {
            UninstallAllMaJiangProps();
            foreach (MessageStruct.MyUsingItemList item in GlobalClass.MyUsingItemList)
            {
                if (item.isEquip == 0)
                    continue;
                // Each equipped item must have an MjzyList entry, because its propType picks the
                // loader.
                int type = GlobalClass.MjzyList.Find(prop => prop.propID == item.propID).propType;
                switch ((ShopDefine.MaJiangZhuanYongType)type)
                {
                    case ShopDefine.MaJiangZhuanYongType.纹身:
                        LoadWenSheng(((ShopDefine.PropID)item.propID).ToString());
                        break;
                    case ShopDefine.MaJiangZhuanYongType.手指甲:
                        LoadFigernail(((ShopDefine.PropID)item.propID).ToString());
                        break;
                    default:
                        // The anchors were just emptied, so the non-toggling loader is enough
                        // here.
                        LoadGeneralProps(item.propID);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 为角色加载道具
    /// </summary>
    /// <param name="propId"></param>
    public void LoadMyProps(int propId)
    {
        // Loads a prop by ID using its MjzyList type. General props go through the toggling
        // loader, so calling this for a prop already on the hand removes it instead.
        MessageStruct.EShopPropList prop = GlobalClass.MjzyList.Find(item => item.propID == propId);
        switch ((ShopDefine.MaJiangZhuanYongType)prop.propType)
        {
            case ShopDefine.MaJiangZhuanYongType.纹身:
                LoadWenSheng(((ShopDefine.PropID)prop.propID).ToString());
                break;
            case ShopDefine.MaJiangZhuanYongType.手指甲:
                LoadFigernail(((ShopDefine.PropID)prop.propID).ToString());
                break;
            default:
                LoadGeneralProp(prop.propID);
                break;
        }
    }

    /// <summary>
    /// 为角色卸载道具
    /// </summary>
    public void DeleteMyItemProps()
    {
        // Reads the PropId field, which the cancel paths set before sending, and runs the same
        // dispatch as LoadMyProps. For general props, the toggling loader finds the anchor already
        // filled and destroys its children.
        MessageStruct.EShopPropList prop = GlobalClass.MjzyList.Find(item => item.propID == PropId);
        switch ((ShopDefine.MaJiangZhuanYongType)prop.propType)
        {
            case ShopDefine.MaJiangZhuanYongType.纹身:
                LoadWenSheng(((ShopDefine.PropID)prop.propID).ToString());
                break;
            case ShopDefine.MaJiangZhuanYongType.手指甲:
                LoadFigernail(((ShopDefine.PropID)prop.propID).ToString());
                break;
            default:
                LoadGeneralProp(prop.propID);
                break;
        }
    }

    /// <summary>
    /// 卸载角色身上所有的麻将专用道具
    /// </summary>
    public void UninstallAllMaJiangProps()
    {
        //查找带有handprops标签的物体
        GameObject[] MjzyObj = GameObject.FindGameObjectsWithTag("handprops");  //只有麻将专用道具才有添加handprops，所以可以多次卸载而不担心出问题
        // Object.Destroy takes effect at the end of the frame, so the objects still exist for the
        // rest of this call.
        foreach (GameObject item in MjzyObj)
        {
            if (item != null)
            {
                Common.Log("watcheName111：" + item.name);
                GameObject.Destroy(item);
            }
        }
        // Boy hand: only the _DecalTex slot on the "mid" skinned mesh is cleared. Reading
        // .material gives that renderer its own material instance.
        if (GlobalClass.Boyhand)
        {
            GameObject PlayerObj = GameObject.Find("mid");
            Texture Wenshen = PlayerObj.GetComponent<SkinnedMeshRenderer>().material.GetTexture("_DecalTex");
            if (Wenshen != null)
            {
                PlayerObj.GetComponent<SkinnedMeshRenderer>().material.SetTexture("_DecalTex", null);
            }
        }
        else
        {
            // Girl hand: every fingernail-tagged object gets the fingernail image back unless the
            // first one's main texture is already named fingernail. Then the decal on "mid" is
            // cleared. At least one fingernail-tagged object must exist, because index 0 is read
            // directly.
            GameObject[] PlayerObj = GameObject.FindGameObjectsWithTag("fingernail");
            Texture temp1 = PlayerObj[0].GetComponent<MeshRenderer>().materials[0].GetTexture("_MainTex");  //默认贴图
            foreach (GameObject item in PlayerObj)
            {
                if (!temp1.name.Equals("fingernail"))
                {
                    item.GetComponent<MeshRenderer>().materials[0].SetTexture("_MainTex", AssetsLoader.CoomonRes.images["fingernail"] as Texture);
                }
            }
            GameObject PlayerObj1 = GameObject.Find("mid");
            Texture Wenshen = PlayerObj1.GetComponent<SkinnedMeshRenderer>().materials[0].GetTexture("_DecalTex");
            if (Wenshen != null)
            {
                PlayerObj1.GetComponent<SkinnedMeshRenderer>().materials[0].SetTexture("_DecalTex", null);
            }
        }
    }

    /// <summary>
    /// 卸载道具
    /// </summary>
    /// <param name="tempObject"></param>
    private void UninstallProps(GameObject tempObject)
    {
        // Null anchors are ignored, so callers can pass the result of GameObject.Find without
        // checking it.
        if (tempObject == null)
        {
            return;
        }
        try
        {
            // GetComponentsInChildren returns the root itself, which the name test skips. Any
            // descendant sharing the root's name is also kept. By default, only active descendants
            // are returned.
            Transform[] transforms = tempObject.GetComponentsInChildren<Transform>();
            foreach (Transform item in transforms)
            {
                if (item.gameObject.name != tempObject.name)
                {
                    GameObject.Destroy(item.gameObject);
                }
            }
        }
        catch (Exception ex)
        {
            Common.Log("卸载道具Error" + ex.Message);
        }
    }

    /// <summary>
    /// 判断是否装备了道具
    /// </summary>
    /// <param name="Object"></param>
    /// <returns></returns>
    private bool HasLoadProps(GameObject Object)
    {

        // A missing anchor counts as having nothing loaded.
        if (Object == null)
        {
            return false;
        }
        //预制体下面的所有的子物体包括自身在内。
        Transform[] transform = Object.GetComponentsInChildren<Transform>();
        int count = transform.Length;
        // The array always includes the root, so a length of 1 means nothing is attached. Example:
        // an anchor holding one prefab that has two active children gives a length of 4 and counts
        // as loaded.
        if (count == 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 获取服装列表
    /// </summary>
    public void GetMatchPropsAndHand()
    {
        #region 最上面的道具类别栏
        // Rebuilds tempEspList in two steps. First it gathers the rows for the current tab into
        // temp, then it copies them across with or without a sex filter.
        tempEspList.Clear();
        List<MessageStruct.EShopPropList> temp = new List<MessageStruct.EShopPropList>();
        // Cast value 0 is Shop.xingxiang.
        if (((int)GlobalClass.ShopSelect) == 0)
        {
            temp.AddRange(GlobalClass.XingxiangList);
        }
        else if (GlobalClass.ShopSelect == Shop.xiaohaoping)
        {
            temp.AddRange(GlobalClass.XiaohaoList);
        }
        else if (GlobalClass.ShopSelect == Shop.majiangzhuanyong)
        {
            // Filters map to fixed propType values: wensheng keeps 71; jiezhi keeps 72 and 75 to
            // 78, in that order; shouzhijia keeps 73; wan keeps 74; all keeps MjzyList whole.
            if (Shopmjzy == ShopMJZY.wensheng)
            {
                temp.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == 71));
            }
            else if (Shopmjzy == ShopMJZY.jiezhi)
            {
                temp.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == 72));
                temp.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == 75));
                temp.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == 76));
                temp.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == 77));
                temp.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == 78));
            }
            else if (Shopmjzy == ShopMJZY.shouzhijia)
            {
                temp.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == 73));
            }
            else if (Shopmjzy == ShopMJZY.wan)
            {
                temp.AddRange(GlobalClass.MjzyList.FindAll(item => item.propType == 74));
            }
            else if (Shopmjzy == ShopMJZY.all)
            {
                temp.AddRange(GlobalClass.MjzyList);
            }
        }
        else if (GlobalClass.ShopSelect == Shop.wodewuping)
        {
            // Owned items: each used entry adds every EShopPropList row with its propID, then all
            // MyItemList rows follow. The sub-tab then keeps categoryID 1, 8 or 7.
            List<MessageStruct.EShopPropList> TempALL = new List<MessageStruct.EShopPropList>();
            foreach (MessageStruct.MyUsingItemList item in GlobalClass.MyUsingItemList)
            {
                TempALL.AddRange(GlobalClass.EShopPropList.FindAll(esp => esp.propID == item.propID));
            }
            TempALL.AddRange(GlobalClass.MyItemList);
            if (Shopmythings == ShopMythings.xingxiang)
            {
                temp.AddRange(TempALL.FindAll(mp => mp.categoryID == 1));
            }
            else if (Shopmythings == ShopMythings.xiaohaoping)
            {
                temp.AddRange(TempALL.FindAll(mp => mp.categoryID == 8));
            }
            else if (Shopmythings == ShopMythings.majiangzhuangyong)
            {
                temp.AddRange(TempALL.FindAll(mp => mp.categoryID == 7));
            }
        }
        #endregion
        // In the owned-items tab, each rebuild forces the visible hand to the player's own sex and
        // updates the hand flags and the Sex field the toggle draws from.
        if (GlobalClass.ShopSelect == Shop.wodewuping)  //我的物品按钮下面应该只有有这些道具选择的时候才有效
        {
            if (GlobalClass.CurrentPlayer.Sex)
            {
                GlobalClass.HandObject_boy.SetActiveRecursively(true);
                GlobalClass.HandObject_girl.SetActiveRecursively(false);
                GlobalClass.HandObject_boy.GetComponent<Animation>().Play("choose_man");
                GlobalClass.Boyhand = true;
                GlobalClass.Girlhand = false;
                Sex = SexSelect.boy;
            }
            else
            {
                GlobalClass.HandObject_boy.SetActiveRecursively(false);
                GlobalClass.HandObject_girl.SetActiveRecursively(true);
                GlobalClass.HandObject_girl.GetComponent<Animation>().Play("choose_girl");
                GlobalClass.Boyhand = false;
                GlobalClass.Girlhand = true;
                Sex = SexSelect.girl;
            }
        }

        // Owned items and xiaohaoping rows are copied unfiltered, keeping source order. The other
        // tabs keep rows for the active hand (sex 1 for the boy, 0 for the girl), then unisex rows
        // with sex 3. Example: sex 0, 3, 1 with the girl hand gives sex 0 then sex 3.
        if (GlobalClass.ShopSelect == Shop.wodewuping || GlobalClass.ShopSelect == Shop.xiaohaoping)    //默认在我的物品下面
        {
            tempEspList.AddRange(temp);
        }
        else
        {
            if (GlobalClass.Boyhand)
            {
                tempEspList.AddRange(temp.FindAll(item => item.sex == 1));
            }
            else if (GlobalClass.Girlhand)
            {
                tempEspList.AddRange(temp.FindAll(item => item.sex == 0));
            }
            tempEspList.AddRange(temp.FindAll(item => item.sex == 3));
        }
    }
    #endregion

    /// <summary>
    /// 显示性别切换按钮
    /// </summary>
    private void ShowHandsToggle()
    {
        // Each choice is a small styled button plus a wider unstyled button over its caption. A
        // click on either one fires the same switch.
        GUI.Label(new Rect(30, 132, 279, 37f), string.Empty, "sex_tex");
        if (((int)Sex) == 0)
        {
            if (GUI.Button(new Rect(70, 144, 13f, 13f), string.Empty, "Selected") || GUI.Button(new Rect(83, 144, 51f, 13f), string.Empty))
            {
                GlobalClass.HandObject_boy.SetActiveRecursively(true);
                GlobalClass.HandObject_girl.SetActiveRecursively(false);
                // The selection animation is started only when idle, so repeated clicks do not
                // restart it mid-play.
                if (!GlobalClass.HandObject_boy.GetComponent<Animation>().isPlaying)
                {
                    GlobalClass.HandObject_boy.GetComponent<Animation>().Play("choose_man");
                }
                GlobalClass.Boyhand = true;
                GlobalClass.Girlhand = false;
                Sex = SexSelect.boy;
                // Rebuilding after the flags change makes the catalogue show the rows for the
                // newly chosen hand.
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(210, 144, 13f, 13f), string.Empty, "NotSelect") || GUI.Button(new Rect(223, 144, 51f, 13f), string.Empty))
            {
                GlobalClass.HandObject_boy.SetActiveRecursively(false);
                GlobalClass.HandObject_girl.SetActiveRecursively(true);
                if (!GlobalClass.HandObject_girl.GetComponent<Animation>().isPlaying)
                {
                    GlobalClass.HandObject_girl.GetComponent<Animation>().Play("choose_girl");
                }
                GlobalClass.Girlhand = true;
                GlobalClass.Boyhand = false;
                Sex = SexSelect.girl;
                GetMatchPropsAndHand();
            }
        }
        if (Sex == SexSelect.girl)
        {
            if (GUI.Button(new Rect(70, 144, 13f, 13f), string.Empty, "NotSelect") || GUI.Button(new Rect(83, 144, 51f, 13f), string.Empty))
            {
                GlobalClass.HandObject_boy.SetActiveRecursively(true);
                GlobalClass.HandObject_girl.SetActiveRecursively(false);
                if (!GlobalClass.HandObject_boy.GetComponent<Animation>().isPlaying)
                {
                    GlobalClass.HandObject_boy.GetComponent<Animation>().Play("choose_man");
                }
                GlobalClass.Boyhand = true;
                GlobalClass.Girlhand = false;
                Sex = SexSelect.boy;
                GetMatchPropsAndHand();
            }
            if (GUI.Button(new Rect(210, 144, 13f, 13f), string.Empty, "Selected") || GUI.Button(new Rect(223, 144, 51f, 13f), string.Empty))
            {
                GlobalClass.HandObject_boy.SetActiveRecursively(false);
                GlobalClass.HandObject_girl.SetActiveRecursively(true);
                if (!GlobalClass.HandObject_girl.GetComponent<Animation>().isPlaying)
                {
                    GlobalClass.HandObject_girl.GetComponent<Animation>().Play("choose_girl");
                }
                GlobalClass.Girlhand = true;
                GlobalClass.Boyhand = false;
                Sex = SexSelect.girl;
                GetMatchPropsAndHand();
            }
        }
    }

    /// <summary>
    /// 支付窗口
    /// </summary>
    /// <param name="windowID"></param>
    private void PayWindow(int windowID)
    {
        // The corner close button hides the window and resets the quantity. Unlike the cancel
        // button, it sends nothing.
        if (GUI.Button(new Rect(390, 10, 16, 16f), string.Empty, "bt_close"))
        {
            ShowPaywindow = false;
            BuyNum = "1";
        }

        List<MessageStruct.EShopPropList> temp = new List<MessageStruct.EShopPropList>();
        // Everything shown comes from the first EShopPropList row with PropId. At least one such
        // row must exist, because temp[0] is read without a check.
        temp.AddRange(GlobalClass.EShopPropList.FindAll(item => item.propID == PropId));

        GUI.contentColor = Color.white;   //标签的颜色
        bool IsmoneyProp = temp[0].isMoneyProp == 1 ? true : false;
        //商品大图片
        if (IsmoneyProp)
        {
            GUI.Label(new Rect(53, 76, 100, 100), string.Empty, "kuang_yin");
        }
        else
        {
            GUI.Label(new Rect(53, 76, 100, 100), string.Empty, "kuang_jin");
        }
        // Icons are looked up in CoomonRes.images as "Prop_" followed by the prop ID.
        GUI.Label(new Rect(60, 80, 92, 92f), AssetsLoader.CoomonRes.images["Prop_" + PropId] as Texture);
        //商品属性
        if (temp[0].isHot == 1)
        {
            GUI.Label(new Rect(54, 76, 42, 42), string.Empty, "hot");
        }

        string temprop = new string(temp[0].propName).Trim('\0');
        GUI.Label(new Rect(157, 73, 150, 30), temprop, SetGUIStyle.SetFontStyle(13, new Color(120f / 255f, 120f / 255f, 120f / 255f), FontStyle.Bold));
        // The period text follows the name, shifted 9 pixels per character. A four-character name
        // places it at x 213.
        GUI.Label(new Rect(177 + temprop.Length * 9, 73, 100, 30), AnalysisTime(temp[0].period), "None");

        GUI.contentColor = new Color(281f / 255f, 99f / 255f, 0f / 255f);   //橙色
        int num = 1;
        // Non-money props show both prices converted by Common.SQChu10 with one decimal. Money
        // props show price and vipPrice; when price is 10000 or more, both are divided by 10000
        // and drawn over the zengsongwan_tex label.
        if (!IsmoneyProp)
        {
            GUI.Label(new Rect(205, 93, 40, 25), Common.SQChu10(temp[0].sqPrice).ToString("N1"));
            GUI.Label(new Rect(205, 114, 40, 25), Common.SQChu10(temp[0].vipSqPrice).ToString("N1"));
        }
        else //价格人民币价格
        {
            //默认非会员
            if (temp[0].price >= 10000)
            {
                GUI.Label(new Rect(148, 98, 119, 14), string.Empty, "zengsongwan_tex");
                GUI.Label(new Rect(205, 93, 40, 25), (temp[0].price / 10000).ToString());
                GUI.Label(new Rect(148, 120, 119, 14), string.Empty, "zengsongwan_tex");
                GUI.Label(new Rect(205, 115, 40, 25), (temp[0].vipPrice / 10000).ToString());
            }
            else
            {
                GUI.Label(new Rect(157, 155, 108f, 24), string.Empty, "labaNum");
                // The quantity field appears only for money props priced under 10000. For every
                // other prop, num stays 1.
                BuyNum = GUI.TextField(new Rect(211, 159, 40, 25), BuyNum, 3, GUIStyle.none);
                // A non-numeric entry loses its last character, so "2a" becomes "2". TryParse
                // writes 0 into num on the pass where it fails. An empty field leaves num at 1.
                if (string.IsNullOrEmpty(BuyNum))
                {
                    BuyNum = string.Empty;
                }
                else if (!int.TryParse(BuyNum, out num) && BuyNum.Length != 0)
                {
                    BuyNum = BuyNum.Substring(0, BuyNum.Length - 1);
                }
                GUI.Label(new Rect(148, 98, 119, 14), string.Empty, "zengsong_tex");
                GUI.Label(new Rect(205, 93, 40, 25), temp[0].price.ToString());
                GUI.Label(new Rect(148, 120, 119, 14), string.Empty, "zengsong_tex");
                GUI.Label(new Rect(205, 115, 40, 25), temp[0].vipPrice.ToString());
            }
        }
        GUI.contentColor = Color.gray;   //灰色
        // Balance is what would remain after paying. For non-money props it is the shenqi balance
        // minus the converted VIP or normal price. For money props it is wallet money minus the
        // VIP or normal price times num. Example: wallet 500, price 120, num 3 gives 140; price
        // 200 gives -100 and the red recharge link.
        float Balance = 0f;
        //赠送金币的数量
        if (temp[0].giftMoney >= 10000)
        {
            // Gift money uses the same 10000 split as the price display.
            GUI.Label(new Rect(158, 138, 119, 14), string.Empty, "zengsongwan_tex");
            GUI.Label(new Rect(206, 133, 40, 25), (temp[0].giftMoney / 10000).ToString("N1"));
        }
        else
        {
            GUI.Label(new Rect(148, 138, 119, 14), string.Empty, "zengsong_tex");
            GUI.Label(new Rect(206, 133, 40, 25), temp[0].giftMoney.ToString("N1"));
        }

        if (!IsmoneyProp)   //神气币
        {
            GUI.Label(new Rect(124, 202, 100, 25), GlobalClass.CurrentPlayer.ShenqiBi.ToString("N1"));
            if (GlobalClass.CurrentPlayer.IsVIP > 0)    //是vip
            {
                GUI.Label(new Rect(124, 230, 100, 25), Common.SQChu10(temp[0].vipSqPrice).ToString("N1"));
                //计算神气币是否够，转换神气币单位
                Balance = GlobalClass.CurrentPlayer.ShenqiBi - Common.SQChu10(temp[0].vipSqPrice);
            }
            else
            {
                GUI.Label(new Rect(124, 230, 100, 25), Common.SQChu10(temp[0].sqPrice).ToString("N1"));
                //计算神气币是否够，转换神气币单位
                Balance = GlobalClass.CurrentPlayer.ShenqiBi - Common.SQChu10(temp[0].sqPrice);
            }
        }
        else
        {
            GUI.Label(new Rect(124, 207, 119, 14), string.Empty, "zengsong_tex");
            GUI.Label(new Rect(124, 202, 100, 25), GlobalClass.CurrentPlayer.WalletMoney.ToString("N1"));
            GUI.Label(new Rect(124, 235, 119, 14), string.Empty, "zengsong_tex");
            if (GlobalClass.CurrentPlayer.IsVIP > 0)//是vip
            {
                GUI.Label(new Rect(124, 230, 100, 25), (temp[0].vipPrice * num).ToString("N1"));
                //计算余额
                Balance = GlobalClass.CurrentPlayer.WalletMoney - temp[0].vipPrice * num;
            }
            else
            {
                GUI.Label(new Rect(124, 230, 100, 25), (temp[0].price * num).ToString("N1"));
                //计算余额
                Balance = GlobalClass.CurrentPlayer.WalletMoney - temp[0].price * num;
            }
        }
        if (Balance < 0)
        {
            GUI.contentColor = Color.red;
            GUI.Label(new Rect(124, 260, 100, 25), Balance.ToString("N1"));
#region 余额不足的出现一个链接
            // Clickable text opening the same recharge page as the main recharge button. The
            // button drawn right after it, with underscores, lays an underline beneath it.
            if (GUI.Button(new Rect(164, 260, 300, 25), "当前余额不足，请充值！"))
            {
                LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
            }
            GUI.Button(new Rect(163, 260, 300, 25), "_______________________");
#endregion
        }
        else
        {
            GUI.contentColor = Color.blue;
            GUI.Label(new Rect(124, 260, 100, 25), Balance.ToString("N1"));

        }
        //立即购买按钮
        if (GUI.Toggle(new Rect(50, 295, 13, 13), Buy, string.Empty, "bt_SelectionGridOption"))
        {
            // GUI.Toggle returns the current value unless clicked, so the block for the active
            // mode runs on every pass. Clicking another toggle makes that one the only set flag.
            Buy = true;
            Send = false;
            MSR = false;
        }
        //赠送
        if (GUI.Toggle(new Rect(105, 295, 13, 13), Send, string.Empty, "bt_SelectionGridOption"))
        {
            Buy = false;
            Send = true;
            MSR = false;
        }
        //陌生人
        if (GUI.Toggle(new Rect(197, 295, 13, 13), MSR, string.Empty, "bt_SelectionGridOption"))
        {
            Buy = false;
            Send = false;
            MSR = true;
        }
        if (Send)
        {
            GUI.Label(new Rect(50, 315, 126, 20), string.Empty, "sc_srk");
            GUI.Label(new Rect(185, 314, 150, 25), "请选择好友！");
            GUI.Label(new Rect(55, 315, 100, 20), SelectFriendName, GUIStyle.none);
            // The arrow opens or closes the friend picker. ShowShop draws the picker only while
            // Send is also set.
            if (GUI.Button(new Rect(152, 316, 16f, 16), string.Empty, "bt_xialatiao"))
            {
                ShowSelectFriends = !ShowSelectFriends;
            }
        }
        if (MSR)
        {
            GUI.Label(new Rect(50, 315, 126, 20), string.Empty, "sc_srk");
            // Free-typed account name, at most 12 characters.
            MSRName = GUI.TextField(new Rect(50, 315, 126, 20), MSRName, 12, GUIStyle.none);
            GUI.Label(new Rect(185, 314, 150, 25), "请输入赠送玩家登陆账号！");
        }
        //确认支付
        if (GUI.Button(new Rect(117, 353, 74, 27), string.Empty, "bt_qrzf"))
        {
            // Confirm sends one message for the current mode. Once a message is sent, IsShopClick
            // stops further sends until it is set back to false.
            if (Buy)
            {
                #region 购买道具的性别检查
                // go is true when the prop's sex does not suit the player: sex 0 items are refused
                // for a boy and sex 1 items for a girl. Any other value, including 3, passes.
                bool go = false;
                switch (temp[0].sex)
                {
                    case 0:
                        if (GlobalClass.CurrentPlayer.Sex)
                            go = true;
                        break;
                    case 1:
                        if (!GlobalClass.CurrentPlayer.Sex)
                            go = true;
                        break;
                    default:
                        go = false;
                        break;
                }
                // A mismatch queues an info message and shows the result panel, then returns
                // before anything is sent.
                if (go)
                {
                    MessageBufferStruct messageBuffer = new MessageBufferStruct();
                    messageBuffer.Msg = "你选择的道具与您的性别不符";
                    messageBuffer.MsgType = MsgDialogType.Infomation;
                    GlobalClass.MsgBox.AddToBuffer(messageBuffer);
                    GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
                    return;
                }
                #endregion
                // The buy request carries the prop ID, num from the quantity field (1 unless the
                // field was shown) and moneyType 0.
                MessageStruct.BuyItem send = new MessageStruct.BuyItem();
                send.propID = temp[0].propID;
                send.num = num;
                send.moneyType = 0;
                if (!IsShopClick)
                {
                    if (Form != null)
                    {
                        Form.SendData<MessageStruct.BuyItem>(send, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_BuyItems);
                    }
                    else
                    {
                        SmartFox.SendData<MessageStruct.BuyItem>(send, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_BuyItems);
                    }
                    IsShopClick = true;
                }
                // BuyNum resets even when IsShopClick stopped the send.
                BuyNum = "1";
            }
            else if (Send)
            {
                // With no friend picked, confirm does nothing and shows no message.
                if (SelectFriendName.Length <= 0 || string.IsNullOrEmpty(SelectFriendName))
                {
                    return;
                }
                try
                {
                    MessageStruct.FriendInfo fi = new MessageStruct.FriendInfo();
                    // The friend is matched by nickname with NUL padding trimmed on both sides.
                    // This is the same form ShowFriends writes into SelectFriendName.
                    fi = GlobalClass.MyFriendList.Find(item => new string(item.userNick).Trim('\0').Equals(SelectFriendName.Trim('\0')));
                    Common.Log("fi.sex:" + fi.bBoy + "______temp[0].sex:" + temp[0].sex);
                    // The item's sex code is compared directly with the friend's bBoy value. A
                    // mismatch is refused unless the item is unisex (3).
                    if (fi.bBoy != temp[0].sex)
                    {
                        if (temp[0].sex != 3)
                        {
                            MessageBufferStruct messageBuffer = new MessageBufferStruct();
                            messageBuffer.Msg = "您选择的道具与您好友的性别不符";
                            messageBuffer.MsgType = MsgDialogType.Infomation;
                            GlobalClass.MsgBox.AddToBuffer(messageBuffer);
                            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
                            return;
                        }

                    }
                    // An empty nickname on the matched entry also aborts without sending.
                    if (new string(fi.userNick).Trim('\0').Length <= 0)
                    {
                        return;
                    }
                    MessageStruct.PresentItem send = new MessageStruct.PresentItem();
                    send.propID = temp[0].propID;
                    send.num = num;
                    send.moneyType = 0;
                    send.friendID = fi.userId;
                    #region 免费
                    // Players flagged CanNotGive may still gift other props. Only prop IDs 8 and 9
                    // are blocked, with a message.
                    if (GlobalClass.CurrentPlayer.CanNotGive)
                    {
                        if (send.propID == 8 || send.propID == 9)
                        {
                            MessageBufferStruct messageBuffer = new MessageBufferStruct();
                            messageBuffer.Msg = "对不起您没有赠送权限";
                            messageBuffer.MsgType = MsgDialogType.Infomation;
                            GlobalClass.MsgBox.AddToBuffer(messageBuffer);
                            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
                            return;   //直接返回方法体
                        }
                    }
                    #endregion
                    if (!IsShopClick)
                    {
                        if (Form != null)
                        {
                            Form.SendData<MessageStruct.PresentItem>(send, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_PresentItems);
                        }
                        else
                        {
                            SmartFox.SendData<MessageStruct.PresentItem>(send, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_PresentItems);
                        }
                        IsShopClick = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while building or sending the gift is logged and swallowed,
                    // and the window stays open.
                    Common.Log("赠送Error:" + ex.Message);
                }
            }
            else if (MSR)
            {
                // An empty account name shows a prompt and returns without sending.
                if (MSRName.Length <= 0)
                {
                    MessageBufferStruct messageBuffer = new MessageBufferStruct();
                    messageBuffer.Msg = "请输入赠送玩家游戏账号！";
                    messageBuffer.MsgType = MsgDialogType.Infomation;
                    GlobalClass.MsgBox.AddToBuffer(messageBuffer);
                    GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
                    return;
                }
                try
                {
                    MessageStruct.PresentItem send = new MessageStruct.PresentItem();
                    send.propID = temp[0].propID;
                    send.num = num;
                    send.moneyType = 0;
                    // friendID 0 with sendAccount filled makes this a gift by account. The typed
                    // characters go through DataParse.InitCharArray with length 20 and a space
                    // fill character.
                    send.friendID = 0;
                    send.sendAccount = DataParse.InitCharArray(MSRName.ToCharArray(), 20, ' ');
                    #region 免费
                    if (GlobalClass.CurrentPlayer.CanNotGive)
                    {
                        if (send.propID == 8 || send.propID == 9)
                        {
                            MessageBufferStruct messageBuffer = new MessageBufferStruct();
                            messageBuffer.Msg = "对不起您没有赠送权限";
                            messageBuffer.MsgType = MsgDialogType.Infomation;
                            GlobalClass.MsgBox.AddToBuffer(messageBuffer);
                            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
                            return;   //直接返回方法体
                        }
                    }
                    #endregion
                    if (!IsShopClick)
                    {
                        if (Form != null)
                        {
                            Form.SendData<MessageStruct.PresentItem>(send, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_PresentItems);
                        }
                        else
                        {
                            SmartFox.SendData<MessageStruct.PresentItem>(send, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_PresentItems);
                        }
                        IsShopClick = true;
                    }
                }
                catch (Exception ex)
                {
                    Common.Log("赠送陌生人Error_:" + ex.Message);
                }
            }
        }

        // Cancel closes the window and also sends ExitEquip, which the corner close button does
        // not.
        if (GUI.Button(new Rect(220, 353, 74, 27), string.Empty, "bt_cancel"))
        {
            ShowPaywindow = false;
            if (Form != null)
            {
                Form.SendData(SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_ExitEquip);
            }
            else
            {
                SmartFox.SendData(SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_ExitEquip);
            }
            BuyNum = "1";
        }
    }

    /// <summary>
    /// 显示好友
    /// </summary>
    /// <param name="id"></param>
    private void ShowFriends(int id)
    {
        // Lists every friend as a 20-pixel row in a 122 by 100 scroll view. The content grows 20
        // pixels per friend past five, so 8 friends give a content height of 160.
        Common.ScrollBackGround(new Rect(102, 0, 23, 100), AssetsLoader.CoomonRes.images["gift_scroll"] as Texture2D);
        GUI.contentColor = Color.black;
        SelectFriendScrollPostion = GUI.BeginScrollView(new Rect(0, 0, 122, 100), SelectFriendScrollPostion, new Rect(0, 0, 103, (GlobalClass.MyFriendList.Count <= 5 ? 0 : GlobalClass.MyFriendList.Count - 5) * 20 + 100));
        for (int i = 0; i < GlobalClass.MyFriendList.Count; i++)
        {
            GUI.Box(new Rect(1, i * 20 + 2, 101, 21), string.Empty, "ShowName");
            if (GUI.Button(new Rect(6, i * 20 + 2, 90, 20), new string(GlobalClass.MyFriendList[i].userNick).Trim('\0') + string.Empty))
            {
                // Stores the nickname without NUL padding, the form the gift confirm compares
                // against, and closes the picker.
                SelectFriendName = new string(GlobalClass.MyFriendList[i].userNick).Trim('\0') + string.Empty;
                ShowSelectFriends = false;
            }
        }
        GUI.EndScrollView();
    }

    private void ShowScrollEprops(List<MessageStruct.EShopPropList> temp) // 载入显示购物区域中的滚动条
    {
        // Catalogue grid: two cells per row, spaced 321 pixels apart horizontally and 128 pixels
        // vertically.
        int row = 2;//每行显示两个

        // The row count is Count/2 rounded up: 7 items give 4 rows and 11 items give 6.
        int column = temp.Count / 2 + (temp.Count % 2 == 0 ? 0 : 1);
                                                                        // 显示背景图片
        ScrollBg();
        // The content height stays 500 up to four rows and grows 129 pixels per extra row, so 6
        // rows give 758.
        EShopScrolPosition = GUI.BeginScrollView(new Rect(321, 169, 670, 500), EShopScrolPosition, new Rect(0, 0, 610, (column <= 4 ? 0 : (column - 4) * 129) + 500));
        for (int i = 0; i < column; i++)
        {
            for (int j = 0; j < row; j++)
            {
                int index = i * 2 + j;
                // With an odd count, the right cell of the last row is skipped, so index never
                // passes Count - 1. With 7 items, the last row draws only index 6.
                if (i == column - 1 && (j == row - 1) && temp.Count % 2 != 0)   //最后一排只有一个的时候
                {
                    break;
                }

                // Props 8 and 9 are hidden when wallet money is under 1,000,000. Their cell is
                // left empty rather than closed up, so grid indexes still match tempEspList.
                if (temp[index].propID == 8 || temp[index].propID == 9)
                {
                    if (GlobalClass.CurrentPlayer.WalletMoney < 1000000)
                    {
                        continue;
                    }
                }
                int space = 8;
                GUI.Label(new Rect(j * 321 + space, i * 128, 313, 120), string.Empty, "item_tex");
                // Clicking the upper 90 pixels of a cell selects it. The lower strip holds the
                // action buttons.
                if (GUI.Button(new Rect(j * 321 + space, i * 128, 313, 90), string.Empty, "None"))
                {
                    SelectGridNum = i * 2 + j;
                }
                    
                // The highlight position is computed from SelectGridNum, not from i and j. For
                // example, index 5 gives row 2, column 1.
                if (SelectGridNum != -1)
                {
                    int cow = SelectGridNum / 2;
                    int cot = SelectGridNum % 2 == 0 ? 0 : 1;
                    GUI.Label(new Rect(cot * 321 + space, cow * 128, 313, 120), string.Empty, "clickitem_tex");
                }
                if (temp[index].isMoneyProp == 0)
                {
                    GUI.Label(new Rect(8 + j * 321 + space, 10 + i * 128, 100, 100), string.Empty, "kuang_jin");
                }
                else
                {
                    GUI.Label(new Rect(8 + j * 321 + space, 10 + i * 128, 100, 100), string.Empty, "kuang_yin");
                }
                GUI.contentColor = Color.white;
                GUI.Label(new Rect(15 + j * 321 + space, 14 + i * 128, 92, 92f), AssetsLoader.CoomonRes.images["Prop_" + temp[index].propID] as Texture);
                if (temp[index].isHot == 1)
                {
                    GUI.Label(new Rect(9 + j * 321 + space, 10 + i * 128, 42, 42), string.Empty, "hot");
                }
                GUI.contentColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                //商品名字
                GUI.Label(new Rect(120 + j * 321 + space, 10 + i * 128, 30, 30), new string(temp[index].propName).Trim('\0'), "Bold");

                int len = new string(temp[index].propName).Trim('\0').Length;
                // Uses the same 9-pixels-per-character offset as the payment window to place the
                // period after the name.
                GUI.Label(new Rect(140 + len * 9 + j * 321 + space, 10 + i * 128, 105, 30), AnalysisTime(temp[index].period), "None");
                //赠送金币
                if (temp[index].giftMoney >= 10000)
                {
                    GUI.Label(new Rect(120 + j * 321 + space, 75 + i * 128, 119, 14), string.Empty, "zengsongwan_tex");
                    GUI.Label(new Rect(172 + j * 321 + space, 68 + i * 128, 80, 30), (temp[index].giftMoney / 10000).ToString());
                }
                else
                {
                    GUI.Label(new Rect(120 + j * 321 + space, 75 + i * 128, 119, 14), string.Empty, "zengsong_tex");
                    GUI.Label(new Rect(172 + j * 321 + space, 68 + i * 128, 80f, 30), temp[index].giftMoney.ToString());
                }
                //价钱
                if (temp[index].isMoneyProp == 0)
                {
                    GUI.Label(new Rect(120 + j * 321 + space, 35 + i * 128, 119, 55), string.Empty, "jiage_tex");
                    GUI.contentColor = new Color(281f / 255f, 99f / 255f, 0f / 255f);   //橙色
                    // Zero prices are not drawn. Non-zero ones pass through SQChu10, and ".0" is
                    // appended when the result has no decimal point.
                    if (temp[index].sqPrice != 0)
                    {
                        string SQB = Common.SQChu10(temp[index].sqPrice).ToString();
                        SQB = SQB.IndexOf('.') == -1 ? SQB.Insert(SQB.Length, ".0") : SQB;
                        GUI.Label(new Rect(172 + j * 321 + space, 30 + i * 128, 30, 30), SQB);
                    }
                    if (temp[index].vipSqPrice != 0)
                    {
                        string SQB = Common.SQChu10(temp[index].vipSqPrice).ToString();
                        SQB = SQB.IndexOf('.') == -1 ? SQB.Insert(SQB.Length, ".0") : SQB;
                        GUI.Label(new Rect(172 + j * 321 + space, 50 + i * 128, 30, 30), SQB);
                    }
                }
                else
                {
                    GUI.Label(new Rect(120 + j * 321 + space, 35 + i * 128, 119, 55), string.Empty, "jiage_tex_jinbi");
                    GUI.contentColor = new Color(281f / 255f, 99f / 255f, 0f / 255f);   //橙色
                    if (temp[index].price >= 10000)
                    {
                        GUI.Label(new Rect(120 + j * 321 + space, 37 + i * 128, 119, 14), string.Empty, "zengsongwan_tex");
                        GUI.Label(new Rect(172 + j * 321 + space, 30 + i * 128, 30, 30), (temp[index].price / 10000).ToString());
                    }
                    else
                    {
                        GUI.Label(new Rect(120 + j * 321 + space, 37 + i * 128, 119, 14), string.Empty, "zengsong_tex");
                        GUI.Label(new Rect(172 + j * 321 + space, 30 + i * 128, 30, 30), temp[index].price.ToString());
                    }
                    if (temp[index].vipPrice >= 10000)
                    {
                        GUI.Label(new Rect(120 + j * 321 + space, 57 + i * 128, 119, 14), string.Empty, "zengsongwan_tex");
                        GUI.Label(new Rect(172 + j * 321 + space, 50 + i * 128, 30, 30), (temp[index].vipPrice / 10000).ToString());
                    }
                    else
                    {
                        GUI.Label(new Rect(120 + j * 321 + space, 57 + i * 128, 119, 14), string.Empty, "zengsong_tex");
                        GUI.Label(new Rect(172 + j * 321 + space, 50 + i * 128, 30, 30), temp[index].vipPrice.ToString());
                    }
                }

                // Action buttons differ by tab. xingxiang has buy, gift and try-on, where try-on
                // swaps the player's figure image for "xingXiang_" plus the ID from LoadingRes.
                // xiaohaoping has only buy and gift, shifted right. majiangzhuanyong has buy, gift
                // and try-on on the hand model.
                if (((int)GlobalClass.ShopSelect) == 0)
                {
                    //购买
                    if (GUI.Button(new Rect(190 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_buy"))
                    {
                        // Buy and gift only record PropId and the mode and open the window.
                        // Nothing is sent until confirm.
                        ShowPaywindow = true;
                        Buy = true;
                        Send = false;
                        PropId = temp[index].propID;
                    }
                    //赠送	
                    if (GUI.Button(new Rect(230 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_zengsong"))
                    {
                        ShowPaywindow = true;
                        Buy = false;
                        Send = true;
                        PropId = temp[index].propID;
                    }
                    //试穿
                    if (GUI.Button(new Rect(270 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_shichuan"))
                    {
                        GlobalClass.CurrentPlayer.FigureImg = AssetsLoader.LoadingRes.images["xingXiang_" + temp[index].propID] as Texture;

                    }
                }

                if (GlobalClass.ShopSelect == Shop.xiaohaoping)
                {
                    //购买
                    if (GUI.Button(new Rect(230 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_buy"))
                    {
                        ShowPaywindow = true;
                        Buy = true;
                        Send = false;
                        PropId = temp[index].propID;
                    }
                    //赠送	
                    if (GUI.Button(new Rect(270 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_zengsong"))
                    {
                        ShowPaywindow = true;
                        Buy = false;
                        Send = true;
                        PropId = temp[index].propID;
                    }
                }

                if (GlobalClass.ShopSelect == Shop.majiangzhuanyong)
                {
                    //购买
                    if (GUI.Button(new Rect(190 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_buy"))
                    {
                        ShowPaywindow = true;
                        Buy = true;
                        Send = false;
                        PropId = temp[index].propID;
                    }
                    //赠送	
                    if (GUI.Button(new Rect(230 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_zengsong"))
                    {
                        ShowPaywindow = true;
                        Buy = false;
                        Send = true;
                        PropId = temp[index].propID;
                    }
                    //试穿
                    if (GUI.Button(new Rect(270 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_shichuan"))
                    {
                        // For props other than tattoos and fingernails, try-on uses the toggling
                        // loader, so a second click on the same prop removes it.
                        LoadHandPropsTry(temp[index]);
                    }
                }
            }
        }
        GUI.EndScrollView();
    }

    /// <summary>
    /// 我的物品
    /// </summary>
    private void ShowMyPropsList()
    {
        #region  汇总集合
        //汇总
        List<MessageStruct.MyPropList> temp = new List<MessageStruct.MyPropList>();
        // Builds one MyPropList per owned entry on each pass. Used entries copy their catalogue
        // row and add IsUsing, IsWearing from isEquip, and endTime. Unused entries from MyItemList
        // have IsUsing and IsWearing false.
        foreach (MessageStruct.MyUsingItemList item in GlobalClass.MyUsingItemList)  //已经使用的道具
        {
            MessageStruct.MyPropList mp = new MessageStruct.MyPropList();
            // Each used item needs a matching EShopPropList row, because its fields are copied
            // from it.
            MessageStruct.EShopPropList prop = GlobalClass.EShopPropList.Find(eps => eps.propID == item.propID);
            mp.propID = prop.propID;
            mp.categoryID = prop.categoryID;
            mp.propType = prop.propType;
            mp.propName = prop.propName;
            mp.price = prop.price;
            mp.vipPrice = prop.vipPrice;
            mp.sqPrice = prop.sqPrice;
            mp.vipSqPrice = prop.vipSqPrice;
            mp.giftMoney = prop.giftMoney;
            mp.period = prop.period;
            mp.minPropCount = prop.minPropCount;
            mp.isShow = prop.isShow;
            mp.isMoneyProp = prop.isMoneyProp;
            mp.isHot = prop.isHot;
            mp.propName = prop.propName;
            mp.Intro = prop.Intro;
            mp.sex = prop.sex;
            mp.IsUsing = true;
            mp.IsWearing = item.isEquip == 1 ? true : false;
            mp.endTime = item.endTime;
            temp.Add(mp);
        }
        foreach (MessageStruct.EShopPropList item in GlobalClass.MyItemList)    //未使用的道具
        {
            MessageStruct.MyPropList mp = new MessageStruct.MyPropList();
            mp.propID = item.propID;
            mp.categoryID = item.categoryID;
            mp.propType = item.propType;
            mp.propName = item.propName;
            mp.price = item.price;
            mp.vipPrice = item.vipPrice;
            mp.sqPrice = item.sqPrice;
            mp.vipSqPrice = item.vipSqPrice;
            mp.giftMoney = item.giftMoney;
            mp.period = item.period;
            mp.minPropCount = item.minPropCount;
            mp.isShow = item.isShow;
            mp.isMoneyProp = item.isMoneyProp;
            mp.isHot = item.isHot;
            mp.propName = item.propName;
            mp.Intro = item.Intro;
            mp.sex = item.sex;
            mp.IsUsing = false;
            mp.IsWearing = false;
            temp.Add(mp);
        }
        #endregion
        #region 数据筛选
        // Uses the same category codes as GetMatchPropsAndHand: 1, 8 and 7.
        List<MessageStruct.MyPropList> ListPropMy = new List<MessageStruct.MyPropList>();
        if (Shopmythings == ShopMythings.xingxiang)
        {
            ListPropMy.AddRange(temp.FindAll(mp => mp.categoryID == 1));
        }
        else if (Shopmythings == ShopMythings.xiaohaoping)
        {
            ListPropMy.AddRange(temp.FindAll(mp => mp.categoryID == 8));
        }
        else if (Shopmythings == ShopMythings.majiangzhuangyong)
        {
            ListPropMy.AddRange(temp.FindAll(mp => mp.categoryID == 7));
        }
        #endregion
        int row = 2;
        List<int> SelectCounts = new List<int>();   //选中的道具数量
        // For xingxiang and xiaohaoping, repeated entries collapse into one cell with a count.
        // Each first sighting pushes the running count of the previous item, and each repeat adds
        // one. Example: A, A, B gives cells A and B with counts 2 and 1.
        if (Shopmythings == ShopMythings.xiaohaoping || (int)Shopmythings == 0) //形象和消耗品相同的道具合并显示数量
        {
            List<MessageStruct.MyPropList> SameItemDelRep = new List<MessageStruct.MyPropList>();//用于避免选中的道具都是同种类
            int p = 1;
            for (int i = 0; i < ListPropMy.Count; i++)
            {
                // Contains relies on MyPropList's Equals, so that type decides which entries count
                // as the same.
                if (!SameItemDelRep.Contains(ListPropMy[i]))
                {
                    if (i > 0)
                    {
                        SelectCounts.Add(p);
                        p = 1;
                    }
                    SameItemDelRep.Add(ListPropMy[i]);
                }
                else
                {
                    p += 1;
                }
                if (i == ListPropMy.Count - 1)
                {
                    SelectCounts.Add(p);
                }
            }
            // SelectCounts holds one count per kept item, in the same order, so
            // SelectCounts[index] pairs with ListPropMy[index].
            ListPropMy = SameItemDelRep;
        }
        int column = ListPropMy.Count / 2 + (ListPropMy.Count % 2 == 0 ? 0 : 1);

        ScrollBg();
        EShopScrolPosition = GUI.BeginScrollView(new Rect(321, 169, 670, 500), EShopScrolPosition, new Rect(0, 0, 610, (column <= 4 ? 0 : (column - 4) * 129) + 500));
        for (int i = 0; i < column; i++)
        {
            for (int j = 0; j < row; j++)
            {
                int index = i * 2 + j;
                if (i == column - 1 && (j == row - 1) && ListPropMy.Count % 2 != 0)
                {
                    break;
                }
                int space = 8;
                GUI.Label(new Rect(j * 321 + space, i * 128, 313, 120), string.Empty, "item_tex");
                if (GUI.Button(new Rect(j * 321, i * 128, 313, 90), string.Empty, "None"))
                {
                    SelectGridNum = i * 2 + j;
                }
                if (SelectGridNum != -1)
                {
                    int cow = SelectGridNum / 2;
                    int cot = SelectGridNum % 2 == 0 ? 0 : 1;
                    GUI.Label(new Rect(cot * 321 + space, cow * 128, 313, 120), string.Empty, "clickitem_tex");
                }
                //差异化
                if (ListPropMy[index].isMoneyProp == 0)
                {
                    GUI.Label(new Rect(8 + j * 321 + space, 10 + i * 128, 100, 100), string.Empty, "kuang_jin");
                }
                else
                {
                    GUI.Label(new Rect(8 + j * 321 + space, 10 + i * 128, 100, 100), string.Empty, "kuang_yin");
                }

                GUI.contentColor = Color.white;
                GUI.Label(new Rect(15 + j * 321 + space, 14 + i * 128, 92, 92f), AssetsLoader.CoomonRes.images["Prop_" + ListPropMy[index].propID] as Texture);
                // Worn items get a marker drawn in the cell corner.
                if (ListPropMy[index].IsWearing)
                {
                    GUI.Label(new Rect(9 + j * 321 + space, 10 + i * 128, 42, 42), string.Empty, "zzz");
                }
                GUI.contentColor = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                GUI.Label(new Rect(113 + j * 321 + space, 10 + i * 128, 150, 30), new string(ListPropMy[index].propName).Trim('\0'), SetGUIStyle.SetFontStyle(13, new Color(120f / 255f, 120f / 255f, 120f / 255f), FontStyle.Bold));
                //time
                string ss = ((ShopDefine.MaJiangZhuanYongType)ListPropMy[index].propType).ToString();
                // Enum.ToString gives the member name, or the number for a propType with no
                // member. The string is therefore never empty, this branch runs for every item,
                // and step becomes 26.
                int step = 0;
                if (!string.IsNullOrEmpty(ss))
                {
                    if (Shopmythings == ShopMythings.xiaohaoping || (int)Shopmythings == 0)
                    {
                        // Shows the merged count for xingxiang and xiaohaoping, and the type name
                        // for majiangzhuanyong items.
                        GUI.Label(new Rect(113 + j * 321 + space, i * 128 + 33, 300, 30), "数量：" + SelectCounts[index], SetGUIStyle.SetFontStyle(12, new Color(120f / 255f, 120f / 255f, 120f / 255f), FontStyle.Normal));
                    }
                    else
                    {
                        GUI.Label(new Rect(113 + j * 321 + space, i * 128 + 33, 300, 30), "类型：" + ss, SetGUIStyle.SetFontStyle(12, new Color(120f / 255f, 120f / 255f, 120f / 255f), FontStyle.Normal));
                    }
                    step = 26;
                }
                // The expiry line is drawn only for used items, which carry endTime. It sits 26
                // pixels below the count or type line.
                if (ListPropMy[index].IsUsing)
                {
                    GUI.Label(new Rect(113 + j * 321 + space, i * 128 + 30 + step, 300, 30), EndTimeToHour(ListPropMy[index].endTime), SetGUIStyle.SetFontStyle(12, new Color(120f / 255f, 120f / 255f, 120f / 255f), FontStyle.Normal));
                }
                #region 将道具按钮和装扮按钮区分开来
                if (GlobalClass.ShopSelect == Shop.wodewuping)
                {
                    // Only category 7 items get equip and unequip buttons.
                    if (ListPropMy[index].categoryID == 7)
                    {
                        if (!ListPropMy[index].IsWearing)
                        {
                            if (GUI.Button(new Rect(270 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_zhuangzhuo"))
                            {
                                if (ListPropMy[index].categoryID != 7)
                                {
                                    return;
                                }
                                // An unused copy cannot be equipped while the same prop ID is
                                // already in MyUsingItemList.
                                if (!ListPropMy[index].IsUsing && IsTheSamePropUsing(ListPropMy[index]))
                                {
                                    MessageBufferStruct messageBuffer = new MessageBufferStruct();
                                    messageBuffer.MsgType = MsgDialogType.Infomation;
                                    messageBuffer.Msg = "您已经有同样的道具在使用中.....";
                                    GlobalClass.MsgBox.AddToBuffer(messageBuffer);
                                    GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
                                    return;
                                }
                                //进行替换
                                SendWearMsg(ListPropMy[index]);
                            }
                        }
                        else
                        {
                            // Unequip sends a cancel for this prop and records it in PropId, which
                            // DeleteMyItemProps reads.
                            if (GUI.Button(new Rect(270 + j * 321 + space, i * 128 + 93, 35, 19), string.Empty, "bt_jiechu"))
                            {
                                MessageStruct.CancelItem cancel = new MessageStruct.CancelItem();
                                cancel.propID = ListPropMy[index].propID;
                                PropId = ListPropMy[index].propID;
                                if (Form != null)
                                {
                                    Form.SendData<MessageStruct.CancelItem>(cancel, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_Cancel);
                                }
                                else
                                {
                                    SmartFox.SendData<MessageStruct.CancelItem>(cancel, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_Cancel);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }
        GUI.EndScrollView();
    }

    /// <summary>
    /// 显示滚动条背景
    /// </summary>
    private void ScrollBg()
    {
        // Draws the scrollbar track just right of the 670-pixel-wide grid.
        Common.ScrollBackGround(new Rect(970.5f, 169f, 23, 500), AssetsLoader.CoomonRes.images["store_scroll"] as Texture2D);
    }

    /// <summary>
    /// 判断是否有相同的道具在使用中
    /// </summary>
    /// <param name="prop"></param>
    /// <returns></returns>
    private bool IsTheSamePropUsing(MessageStruct.MyPropList prop)
    {
        // True when any used item has the same prop ID.
        if (GlobalClass.MyUsingItemList.Exists(item => item.propID == prop.propID))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 解析购买时间
    /// </summary>
    /// <param name="Seconds"></param>
    /// <returns></returns>
    private string AnalysisTime(int Seconds)
    {
        string str = string.Empty;
        // Integer division by 86400 seconds gives whole days, rounding down: 259200 gives 3 and
        // 100000 gives 1. Under one day or over 30 days the text is empty, and exactly 30 days
        // reads as one month.
        switch (Seconds / (24 * 3600))  //得到天数
        {
            case 1:
                str = "（期限为一天）";
                break;
            case 2:
                str = "（期限为二天）";
                break;
            case 3:
                str = "（期限为三天）";
                break;
            case 4:
                str = "（期限为四天）";
                break;
            case 5:
                str = "（期限为五天）";
                break;
            case 6:
                str = "（期限为六天）";
                break;
            case 7:
                str = "（期限为七天）";
                break;
            case 8:
                str = "（期限为八天）";
                break;
            case 9:
                str = "（期限为九天）";
                break;
            case 10:
                str = "（期限为十天）";
                break;
            case 11:
                str = "（期限为十一天）";
                break;
            case 12:
                str = "（期限为十二天）";
                break;
            case 13:
                str = "（期限为十三天）";
                break;
            case 14:
                str = "（期限为十四天）";
                break;
            case 15:
                str = "（期限为十五天）";
                break;
            case 16:
                str = "（期限为十六天）";
                break;
            case 17:
                str = "（期限为十七天）";
                break;
            case 18:
                str = "（期限为十八天）";
                break;
            case 19:
                str = "（期限为十九天）";
                break;
            case 20:
                str = "（期限为二十天）";
                break;
            case 21:
                str = "（期限为二十一天）";
                break;
            case 22:
                str = "（期限为二十二天）";
                break;
            case 23:
                str = "（期限为二十三天）";
                break;
            case 24:
                str = "（期限为二十四天）";
                break;
            case 25:
                str = "（期限为二十五天）";
                break;
            case 26:
                str = "（期限为二十六天）";
                break;
            case 27:
                str = "（期限为二十七天）";
                break;
            case 28:
                str = "（期限为二十八天）";
                break;
            case 29:
                str = "（期限为二十九天）";
                break;
            case 30:
                str = "（期限为一个月）";
                break;
            default:
                str = string.Empty;
                break;
        }
        return str;
    }

    /// <summary>
    /// 将到期时间转化为有效期文字
    /// </summary>
    /// <param name="strDate"></param>
    /// <returns></returns>
    private string EndTimeToHour(char[] strDate)
    {
        string str = "0";
        // Trims NUL padding and parses with Convert.ToDateTime, which follows the current culture
        // and throws FormatException on unparsable text.
        DateTime d = Convert.ToDateTime(new string(strDate).Trim('\0'));
        // Formats year, month, day, hour and minute with Chinese unit characters after the
        // validity prefix.
        str = "有效期：" + d.ToString("yyyy年MM月dd日 HH时mm分") + string.Empty;
        return str;
    }

    /// <summary>
    /// 加载角色
    /// </summary>
    private void LoadHand()
    {
        Quaternion quat = new Quaternion();
        quat.eulerAngles = Vector3.zero;
        // Each hand model is created once and kept in GlobalClass. Later calls only switch which
        // model is active.
        if (GlobalClass.HandObject_boy == null)
        {
            GlobalClass.HandObject_boy = Common.CreateHand(true, Vector3.zero, quat, true);
        }
        if (GlobalClass.HandObject_girl == null)
        {
            GlobalClass.HandObject_girl = Common.CreateHand(false, Vector3.zero, quat, true);
        }
        // Boyhand decides which model is shown and which selection animation plays.
        if (GlobalClass.Boyhand)
        {
            GlobalClass.HandObject_girl.SetActiveRecursively(false);
            GlobalClass.HandObject_boy.SetActiveRecursively(true);
            GlobalClass.HandObject_boy.GetComponent<Animation>().Play("choose_man");
        }
        else
        {
            GlobalClass.HandObject_girl.SetActiveRecursively(true);
            GlobalClass.HandObject_boy.SetActiveRecursively(false);
            GlobalClass.HandObject_girl.GetComponent<Animation>().Play("choose_girl");
        }
    }

    /// <summary>
    /// 购买或者赠送成功以后更新用数据
    /// </summary>
    public string BuySuccessUpdateUserinfo(byte result, int flag)
    {
        string msg = string.Empty;
        MessageBufferStruct messageBuffer = new MessageBufferStruct();
        messageBuffer.MsgType = MsgDialogType.Infomation;
        // Result codes: 1 success, 2 balance too low, 3 currency not supported, 4 account not
        // found, 5 sex mismatch, 6 account in a game. Any other value still queues and shows a
        // message with empty text.
        switch (result)
        {
            case 1:
                if (Form != null)
                {
                    // On success, ShopPropInfo is requested again so the lists get refreshed.
                    Form.SendData(SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_ShopPropInfo);  //用于在购物成功后更新界面数据
                }
                else
                {
                    SmartFox.SendData(SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_ShopPropInfo);
                }
                // flag 0 means a purchase and anything else a gift. Only purchases made from the
                // majiangzhuanyong tab point the player to the owned-items tab.
                if (flag == 0)
                {
                    if (GlobalClass.ShopSelect == Shop.majiangzhuanyong)
                    {
                        messageBuffer.Msg = "购买成功！请到我的物品里面去试穿！";
                    }
                    else
                    {
                        messageBuffer.Msg = "恭喜您，购买成功！";
                    }
                }
                else
                {
                    messageBuffer.Msg = "恭喜您，赠送成功！";
                }
                // The window closes and ExitEquip is sent only when the player presses OK on the
                // message, not when the message is queued.
                messageBuffer.MsgOKCallback = () =>
                {
                    ShowPaywindow = false;
                    if (Form != null)
                    {
                        Form.SendData(SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_ExitEquip);
                    }
                    else
                    {
                        SmartFox.SendData(SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_ExitEquip);
                    }
                };
                break;
            case 2:
                if (GlobalClass.EShopPropList.Find(item => item.propID == PropId).isMoneyProp == 1)
                {
                    messageBuffer.Msg = "对不起，您的账户余额不足";
                }
                else
                {
                    messageBuffer.Msg = "对不起，您的账户余额不足";
                }
                // Both branches use the same text. The message is shown as a recharge link with 28
                // underline characters.
                messageBuffer.IsUrlLink = true;
                messageBuffer.UnderLineCounts = 28;
                messageBuffer.UrlAddress = UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl");
                break;
            case 3:
                messageBuffer.Msg = "不支持该货币类型！";
                break;
            case 4:
                messageBuffer.Msg = "赠送的账号不存在！";
                break;
            case 5:
                messageBuffer.Msg = "赠送性别不符！";
                break;
            case 6:
                messageBuffer.Msg = "您的账号正在游戏中，请等待游戏结束再来购买";
                break;
        }
        GlobalClass.MsgBox.AddToBuffer(messageBuffer);
        GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        Debug.Log("~~~~~~~~~~ :" + PropId);
        msg = messageBuffer.Msg;
        // After any result where PropId is 14, that prop's count is refreshed: through
        // Form.GetPropCount when Form is set, otherwise by sending a GetPropNum request.
        if (PropId == 14)  //目前购买的只有玩家的防敲门道具
        {
            if (Form != null)
                Form.GetPropCount(PropId);  //购买防敲门道具后直接给背景赋值
            else
            {
                Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>");
                MessageStruct.GetPropNum getnum = new MessageStruct.GetPropNum();
                getnum.propID = PropId;
                SmartFox.SendData<MessageStruct.GetPropNum>(getnum, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_GetPropCount);
            }
        }
        // Returns the same text that was queued.
        return msg;
    }
    #region
    public void GoToShop()
    {
        // The parameterless entry opens the xingxiang tab.
        GoToShop(1);
    }
    #endregion
    /// <summary>
    /// 进入界面
    /// </summary>
    /// <param name="shopType">商店类型</param>
    public void GoToShop(int shopType)
    {
        // On entry, sets IsShop, aligns the hand flags with the player's sex, and raises
        // antialiasing to 2, which the back button resets to 0.
        GlobalClass.IsShop = true;
        GlobalClass.Boyhand = GlobalClass.CurrentPlayer.Sex;
        GlobalClass.Girlhand = !GlobalClass.CurrentPlayer.Sex;
        QualitySettings.antiAliasing = 2;
        // Only types 3 and 4 load the hands and rebuild tempEspList; type 4 also reattaches worn
        // items after the rebuild. Types 1 and 2 and unknown values just select a tab, so the list
        // keeps its earlier contents until a tab or filter click rebuilds it.
        switch (shopType)
        {
            case 1:
                GlobalClass.ShopSelect = Shop.xingxiang;
                break;
            case 2:
                GlobalClass.ShopSelect = Shop.xiaohaoping;
                break;
            case 3:
                GlobalClass.ShopSelect = Shop.majiangzhuanyong;
                LoadHand();
                GetMatchPropsAndHand();
                break;
            case 4:
                GlobalClass.ShopSelect = Shop.wodewuping;
         
                LoadHand();
                GetMatchPropsAndHand();
                AddMyItemProps();
                break;
            default:
                GlobalClass.ShopSelect = Shop.xingxiang;
                break;
        }
        // Sex is set last, so the toggle matches the player whichever tab was chosen.
        Sex = GlobalClass.CurrentPlayer.Sex ? SexSelect.boy : SexSelect.girl;
    }

    /// <summary>
    /// 穿戴道具
    /// </summary>
    /// <param name="prop"></param>
    private void SendWearMsg(MessageStruct.MyPropList prop)
    {
        // Before equipping, sends a cancel for the first worn item with the same propType but a
        // different ID, sets PropId to it, and stops looking. Example: with ring A worn and ring B
        // chosen, a cancel for A goes out, then a use for B.
        foreach (MessageStruct.MyUsingItemList item in GlobalClass.MyUsingItemList)
        {
            // Each used item must have an MjzyList entry, because its type is read without a
            // check.
            if (GlobalClass.MjzyList.Find(use => use.propID == item.propID).propType == prop.propType && item.isEquip == 1)
            {
                if (item.propID == prop.propID)
                {
                    continue;
                }
                MessageStruct.CancelItem cancel = new MessageStruct.CancelItem();
                cancel.propID = item.propID;
                PropId = item.propID;
                if (Form != null)
                {
                    Form.SendData<MessageStruct.CancelItem>(cancel, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_Cancel);
                }
                else
                {
                    SmartFox.SendData<MessageStruct.CancelItem>(cancel, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_Cancel);
                }
                break;
            }
        }
        // The use message is sent whether or not a cancel went out. Choosing an item that is
        // already worn sends no cancel, because of the ID check.
        MessageStruct.UseItem wear = new MessageStruct.UseItem();
        wear.propID = prop.propID;
        if (Form != null)
        {
            Form.SendData<MessageStruct.UseItem>(wear, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_Use);
        }
        else
        {
            SmartFox.SendData<MessageStruct.UseItem>(wear, SmartMessageType.sendmsgtype_game, (int)MessageType.EMsg_meqp_Use);
        }
    }
}
