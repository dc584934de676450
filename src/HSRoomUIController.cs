/*
 * Drives the room lobby screen: on Start it finds the scene's panels, fills the top bar with the
 * current player's profile, and prepares a fixed set of desk slot objects under the scroll view.
 * Button handlers show and hide panels by setting UIPanel alpha, and pass joining, quick joining,
 * desk creation and leaving on to the HSRoom found in the scene. DoUpdateRoomInfo rebuilds every
 * desk slot from HSRoom's desk enumerator, and it is the only place that hides the loading panel.
 * The open and confirm handlers of the desk-info and creation panels share state through
 * tmpDeskNum and hsRoom.bJiabei.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HSRoomUIController : HSCommonUIParent
{
    /// <summary>
    /// Found with FindObjectOfType in Start, after ShowUserInfoinRoom has run; every handler that
    /// joins, creates or leaves a desk goes through it.
    /// </summary>
    private HSRoom hsRoom;

    /// <summary>
    /// Slot objects taken from the children of "DeskBG/Scroll View" in Start; slot i shows the i-th
    /// desk returned by HSRoom.GetNextDesk.
    /// </summary>
    public GameObject[] deskObjs;
    /// <summary>
    /// Number of desk slots, so at most this many desks can be shown at once.
    /// </summary>
    private int deskObjCount;
    /// <summary>
    /// Index 0 is the background for a desk with free seats and index 1 for a full desk, as chosen
    /// in DoUpdateRoomInfo.
    /// </summary>
    public Texture[] deskBG;




    /// <summary>
    /// Popup panels are shown by setting their UIPanel alpha to 1 and hidden by setting it to 0, so
    /// their objects stay active in the scene.
    /// </summary>
    public GameObject deskInfoPanel;
    public GameObject chuangjianzhuoziPanel;
    public GameObject passwordPanel;
    public GameObject labaPanel;





    void Start()
    {
        // Every panel lookup happens here, before any handler uses the panels, because
        // GameObject.Find only returns objects that are active in the scene.
        loadingPanel = GameObject.Find("LoadingPanel");

        hallPanel = GameObject.Find("HallPanel");
        topPanel = GameObject.Find("TopPanel");
        middlePanel = GameObject.Find("MiddlePanel");
        bottomPanel = GameObject.Find("BottomPanel");


        shangchengPanel = GameObject.Find("ShangChengPanel");
        jinbipaimingPanel = GameObject.Find("JinBiPaiMingPanel");



        popupshangchengPanel = GameObject.Find("PopupShangChengPanel");
        popupresultPanel = GameObject.Find("PopupResultPanel");



        itemScrollView = GameObject.Find("ItemScrollView").gameObject;
        paimingScrollView = GameObject.Find("paimingScrollView").gameObject;


        deskInfoPanel = GameObject.Find("DeskInfoPanel").gameObject;
        labaPanel = GameObject.Find("LaBaPanel").gameObject;
        chuangjianzhuoziPanel = GameObject.Find("ChuangJianZhuoZiPanel").gameObject;
        passwordPanel = GameObject.Find("PopupPasswordPanel").gameObject;

        // Writes only to top-bar labels found by path, so it can run before hsRoom has been
        // assigned.
        ShowUserInfoinRoom();

        hsRoom = FindObjectOfType<HSRoom>();

        // Slots are collected while they are still active, since GameObject.Find cannot find
        // inactive objects, and are hidden only after the list is complete.
        deskObjCount = GameObject.Find("DeskBG/Scroll View").transform.childCount;
        deskObjs = new GameObject[deskObjCount];
        for (int i = 0; i < deskObjCount; i++)
        {
            deskObjs[i] = GameObject.Find("DeskBG/Scroll View").transform.GetChild(i).gameObject;
        }

        ResetJinBiPaiMingList();

        // Starts with every slot hidden; DoUpdateRoomInfo turns on as many slots as there are
        // non-empty desks.
        for (int i = 0; i < deskObjCount; i++)
			deskObjs[i].SetActive(false);

        if (PlayerPrefs.HasKey("RecievedLiwu"))
        {
            ShowLiWuAnimation();
        }

        // Needs hsRoom, so it has to stay after the FindObjectOfType call above.
        middlePanel.transform.Find("hongshiTitle/Label").GetComponent<UILabel>().text = hsRoom.RoomName;


        // The loading cover stays visible until DoUpdateRoomInfo runs while
        // GlobalClass.isGHSLoaddone is true, and clearing that flag here means an earlier load
        // does not hide it at once.
        loadingPanel.GetComponent<UIPanel>().alpha = 1.0f;
        GlobalClass.isGHSLoaddone = false;
    }
    void Update()
    {

        // Passes the per-frame work on to HSCommonUIParent.
        base.Update();


    }






    /// <summary>
    /// Initialize Room.
    /// </summary>
    void InitRoomUI()
    {

    }

    public void ShowUserInfoinRoom()
    {
        Debug.Log("~~~~~~SetUserInfo");

        int level = 0;  //經驗等級
        int SessionTopLevel = 0;
        

        // Sex true selects the "boy" avatar sprite and false selects "girl".
        if (GlobalClass.CurrentPlayer.Sex)
            GameObject.Find("useravatar").GetComponent<UISprite>().spriteName = "boy";

        else
            GameObject.Find("useravatar").GetComponent<UISprite>().spriteName = "girl";

        GameObject.Find("HallPanel/TopPanel/userInfoBG/userNameLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.NickName;
        GameObject.Find("HallPanel/TopPanel/userInfoBG/levelNoLabel").GetComponent<UILabel>().text = "Lv." + Common.GetExperienceLevel(10101010, GlobalClass.CurrentPlayer.Experience);
        string Sbi = GlobalClass.CurrentPlayer.ShenqiBi.ToString();
        // Adds ".0" when the text has no decimal point, so 12 is shown as "12.0" while "12.5"
        // stays as it is.
        Sbi = (Sbi.IndexOf('.') == -1) ? Sbi.Insert(Sbi.Length,".0") : Sbi;
        GameObject.Find("HallPanel/TopPanel/shenqibiBG/shenqibiLabel").GetComponent<UILabel>().text = Sbi;
        // N0 groups thousands and drops decimals, so 1234567 is shown as "1,234,567" under a
        // culture that uses commas.
        GameObject.Find("HallPanel/TopPanel/jinbiBG/jinbiLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString("N0");
        GameObject.Find("HallPanel/TopPanel/jianquanBG/jianquanLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.JiangJuan.ToString("N0");



        // IsVIP 1, 2 and 3 each pick a diamond icon; any positive value turns the name red, and a
        // value above 3 keeps whatever icon sprite is already set.
        if (GlobalClass.CurrentPlayer.IsVIP > 0)
        {
            GameObject.Find("HallPanel/TopPanel/userInfoBG/userNameLabel").GetComponent<UILabel>().color = Color.red;
            if (GlobalClass.CurrentPlayer.IsVIP == 1)
            {
                GameObject.Find("HallPanel/TopPanel/userInfoBG/VIPIcon").GetComponent<UISprite>().spriteName = "icon_lanzuan";
            }
            if (GlobalClass.CurrentPlayer.IsVIP == 2)
            {
                GameObject.Find("HallPanel/TopPanel/userInfoBG/VIPIcon").GetComponent<UISprite>().spriteName = "icon_hongzuan";
            }
            if (GlobalClass.CurrentPlayer.IsVIP == 3)
            {
                GameObject.Find("HallPanel/TopPanel/userInfoBG/VIPIcon").GetComponent<UISprite>().spriteName = "icon_huangzuan";
            }

        }
        else
        {
            GameObject.Find("HallPanel/TopPanel/userInfoBG/VIPIcon").GetComponent<UISprite>().enabled = false;
        }
        // Fills SessionTopLevel through the ref argument; the slider shows Experience as a
        // fraction of it, so 300 out of 1000 gives 0.3.
        Common.GetExperienceLevelHelp(10101010, GlobalClass.CurrentPlayer.Experience, ref level, ref SessionTopLevel);
        GameObject.Find("HallPanel/TopPanel/userInfoBG/jingyan").GetComponent<UISlider>().value = (float)GlobalClass.CurrentPlayer.Experience / (float)SessionTopLevel;

    }

    public void PressedLaBaButtoninTopPanel()
    {
        Debug.Log(GlobalClass.LabaCount);
        labaPanel.GetComponent<UIPanel>().alpha = 1.0f;
        // Shows the local speaker count and clears the message label each time the panel opens;
        // the UIInput value itself is not cleared here.
        labaPanel.transform.Find("labalBG/Labas/labacountLabel").GetComponent<UILabel>().text = GlobalClass.LabaCount.ToString();
        labaPanel.transform.Find("labalBG/MessageInput/Label").GetComponent<UILabel>().text = string.Empty;

    }

    //  快速進入
    public void PressedkuaisujinruButtoninMiddlePanel()
    {
        hsRoom.QuickJoinDesk();
    }

    //  創建桌子
    public void PressedchuangjianzhuoziButtoninMiddlePanel()
    {
        // Resets the creation form to "no doubling" with an empty password each time it opens;
        // check_01 marks the chosen option and check_02 the other one.
        hsRoom.bJiabei = false;
        chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/bujiabeiToogle").GetComponent<UISprite>().spriteName = "check_01"; 
        chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/bujiabeiToogle").GetComponent<UIButton>().normalSprite = "check_01";
        chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/jiabeiToogle").GetComponent<UISprite>().spriteName = "check_02";
        chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/jiabeiToogle").GetComponent<UIButton>().normalSprite = "check_02";
        chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/mimaInputLabel").GetComponent<UIInput>().value = string.Empty;
        chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/mimaInputLabel/Label").GetComponent<UILabel>().text = string.Empty;
        chuangjianzhuoziPanel.GetComponent<UIPanel>().alpha = 1.0f;
    }

  


    //  進入桌子
    public void PressedDeskJinruButtoninScrollinMiddlePanel(GameObject obj)
    {
        Debug.Log(obj.GetComponent<HSUserInfoinDesk>().deskinfo.DeskID + "    " + obj.GetComponent<HSUserInfoinDesk>().deskNum  + "  " + obj.GetComponent<HSUserInfoinDesk>().deskinfo.deskPwd);
        // DeskID is passed plus one, the same number the slot shows in its DeskIndex label; no
        // password is sent from this button.
        hsRoom.DoJoin(obj.GetComponent<HSUserInfoinDesk>().deskinfo.DeskID + 1, string.Empty);
 
    }

    //  查看桌子信息
    private int tmpDeskNum;
    public void PressedShowDeskInfoinScrollinMiddlePanel(GameObject obj)
    {
        // Clears all four rows first so that no names from a previously viewed desk are left
        // behind.
        InitDetailDeskInfo(obj);
        // Saved so that PressedjinruButtoninDeskInfoPanel can join this desk later.
        tmpDeskNum = obj.GetComponent<HSUserInfoinDesk>().deskinfo.DeskID;
        int sequece = 0;
        // Occupied seats are packed into rows from row 0 in seat order, so if only seats 1 and 3
        // are taken they fill rows 0 and 1.
        for (int i = 0; i < 4; i++)
        {
            if (obj.GetComponent<HSUserInfoinDesk>().userInfo[i] != null)
            {
                Debug.Log(obj.GetComponent<HSUserInfoinDesk>().userInfo[i].NickName);
                deskInfoPanel.transform.Find("zhuozixinxiBG/userName" + (sequece)).GetComponent<UILabel>().text = obj.GetComponent<HSUserInfoinDesk>().userInfo[i].NickName;
                // IsVIP 3 shows the name in red; every other value uses the same blue that
                // InitDetailDeskInfo sets as the default.
                if (obj.GetComponent<HSUserInfoinDesk>().userInfo[i].IsVIP == 3)
                {
                    deskInfoPanel.transform.Find("zhuozixinxiBG/userName" + (sequece)).GetComponent<UILabel>().color = new Color(1f, 0, 0);
                }
                else
                {
                    deskInfoPanel.transform.Find("zhuozixinxiBG/userName" + (sequece)).GetComponent<UILabel>().color = new Color(17.0f/255, 89.0f/255, 142.0f/255);
                }

                if (obj.GetComponent<HSUserInfoinDesk>().userInfo[i].Sex)
                {
                    deskInfoPanel.transform.Find("zhuozixinxiBG/userAvatar" + (sequece)).GetComponent<UISprite>().spriteName = "boy";
                }
                else
                { 
                        deskInfoPanel.transform.Find("zhuozixinxiBG/userAvatar" + (sequece)).GetComponent<UISprite>().spriteName = "girl";
                }
                deskInfoPanel.transform.Find("zhuozixinxiBG/userAvatar" + (sequece)).GetComponent<UISprite>().enabled = true;
                deskInfoPanel.transform.Find("zhuozixinxiBG/userCoinBG" + (sequece) + "/Label").GetComponent<UILabel>().text = obj.GetComponent<HSUserInfoinDesk>().userInfo[i].WalletMoney.ToString("N0");

                sequece++;
            }
        }
        deskInfoPanel.GetComponent<UIPanel>().alpha = 1.0f;
    }
    private void InitDetailDeskInfo(GameObject obj)
    {
        for (int i = 0; i < 4; i++)
        {
            deskInfoPanel.transform.Find("zhuozixinxiBG/userName" + (i)).GetComponent<UILabel>().text = string.Empty;
            deskInfoPanel.transform.Find("zhuozixinxiBG/userName" + (i)).GetComponent<UILabel>().color = new Color(17.0f / 255, 89.0f / 255, 142.0f / 255);
            deskInfoPanel.transform.Find("zhuozixinxiBG/userAvatar" + (i)).GetComponent<UISprite>().enabled = false;
            deskInfoPanel.transform.Find("zhuozixinxiBG/userCoinBG" + (i) + "/Label").GetComponent<UILabel>().text = string.Empty;
        }

    }
    


    public void PressedtuichuButton1inBottomPanel()
    {
		// Leaving is ignored while HSRoom is switching servers or joining a desk; LostConnectType
		// is set before BackToHall runs.
		if((!hsRoom.IsConnectIngAnotherServer &&!hsRoom.IsJoinDeskIng))
		{
        hsRoom.LostConnectType = 2;
        hsRoom.BackToHall();
		}
    
    }



    //  進入桌子
    public void PressedjinruButtoninDeskInfoPanel()
    {
        // Uses the desk ID saved by the most recent PressedShowDeskInfoinScrollinMiddlePanel call,
        // plus one as in the scroll-list join.
        hsRoom.DoJoin(tmpDeskNum + 1, string.Empty);
    }

    //  拒絕
    public void PressedjujueButtoninDeskInfoPanel()
    {
        deskInfoPanel.GetComponent<UIPanel>().alpha = 0f;
    }


    //  是否加倍

    public void PressedjiabeiCheckButtoninChuangJianZhuoZiPanel(GameObject obj)
    {
        // Tells the two toggles apart by object name; the chosen one gets check_01 and the other
        // gets check_02, matching hsRoom.bJiabei.
        if (obj.name == "bujiabeiToogle")
        {
            hsRoom.bJiabei = false;
            chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/bujiabeiToogle").GetComponent<UISprite>().spriteName = "check_01";
            chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/bujiabeiToogle").GetComponent<UIButton>().normalSprite = "check_01";
            chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/jiabeiToogle").GetComponent<UISprite>().spriteName = "check_02";
            chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/jiabeiToogle").GetComponent<UIButton>().normalSprite = "check_02";

        }
        else if (obj.name == "jiabeiToogle")
        {
            hsRoom.bJiabei = true;
            chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/bujiabeiToogle").GetComponent<UISprite>().spriteName = "check_02";
            chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/bujiabeiToogle").GetComponent<UIButton>().normalSprite = "check_02";
            chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/jiabeiToogle").GetComponent<UISprite>().spriteName = "check_01";
            chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/jiabeiToogle").GetComponent<UIButton>().normalSprite = "check_01";

        }
    }

    //  創建桌子的按鈕
    public void PressedjinruButtoninChuangJianZhuoZiPanel()
    {
        MessageStruct.JoinDesk d;
        d = new MessageStruct.JoinDesk();
        int tmpLimi = 1;
        string str = chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/mimaInputLabel").GetComponent<UIInput>().value;


        // Works out the money limit from the popup label: a match with item 0 gives 1, a match
        // with items 1 to 3 parses the label as an int, and no match leaves 1. The popup needs at
        // least four items, and int.Parse throws if a matched label is not numeric.
        for (int i = 0; i < 4; i++)
        {
            if (chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/xianzhiInputLabel/Label").GetComponent<UILabel>().text == chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/xianzhiInputLabel").GetComponent<UIPopupList>().items[i])
            {
                if (i == 0)
                    tmpLimi = 1;
                else
                    tmpLimi = int.Parse(chuangjianzhuoziPanel.transform.Find("chuangjianzhuoziBG/xianzhiInputLabel/Label").GetComponent<UILabel>().text);
                break;
            }

        }



        d.lookMode = 0;
        // DiZhuChenger is 1 only when doubling was chosen.
        if (!hsRoom.bJiabei)
            d.DiZhuChenger = 0;
        else
            d.DiZhuChenger = 1;


        d.moenylimi = tmpLimi;
        // Branches are checked in order. Any user whose limit is 1, with no doubling and no
        // password, gets GuiBin 0 and the default password, even VIP 2 or 3. Otherwise VIP 3 may
        // create any desk, and VIP 2 only with limit 1. For example, IsVIP 0 with limit 1 and
        // doubling on fails the first three tests and the fourth, so it ends in the last branch.
        if (GlobalClass.CurrentPlayer.IsVIP < 4 && tmpLimi == 1 && hsRoom.bJiabei == false && string.IsNullOrEmpty(str))
        {
            d.GuiBin = 0;
            d.password = "sqgam";



            hsRoom.CreateDesk(d);
        }

        else if (GlobalClass.CurrentPlayer.IsVIP == 3)
        {
            d.GuiBin = 1;

            if (!string.IsNullOrEmpty(str) && str != string.Empty)
            {
                d.password = str;
            }
            else
            {
                d.password = "sqgam";
            }
            hsRoom.CreateDesk(d);
        }
        else if (GlobalClass.CurrentPlayer.IsVIP == 2 && tmpLimi == 1)
        {
            d.GuiBin = 1;
            if (!string.IsNullOrEmpty(str))
            {
                d.password = str;
            }
            else
            {
                d.password = "sqgam";
            }
            hsRoom.CreateDesk(d);
        }


        else if (GlobalClass.CurrentPlayer.IsVIP < 3 && tmpLimi != 1)
        {
            chuangjianzhuoziPanel.GetComponent<UIPanel>().alpha = 0f;
            MessageBufferStruct msgBuff = new MessageBufferStruct();

            msgBuff.Msg = "您无法使用此功能，请开通皇冠会员！";
            msgBuff.MsgType = MsgDialogType.Infomation;
            GlobalClass.MsgBox.AddToBuffer(msgBuff);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
        else
        {
            chuangjianzhuoziPanel.GetComponent<UIPanel>().alpha = 0f;
            MessageBufferStruct msgBuff = new MessageBufferStruct();

            msgBuff.Msg = "您无法使用此功能，请开通红钻或皇冠会员！";
            msgBuff.MsgType = MsgDialogType.Infomation;
            GlobalClass.MsgBox.AddToBuffer(msgBuff);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    //  放棄創建
    public void PressedjujueButtoninChuangJianZhuoZiPanel()
    {
        chuangjianzhuoziPanel.GetComponent<UIPanel>().alpha = 0f;
    }

    public void PressedquedingButtonJinBiBuZuPanel()
    {
    }

    public void PressedjujueButtonJinBiBuZuPanel()
    {
    }

    public void PressedgoumaiButtoninLaBaPanel()
    {
        // Switches to the shop: fills its list, hides the speaker panel and the bottom and middle
        // panels, and resets the scroll position so the list starts at the top.
        ShowShangChengList();
        labaPanel.GetComponent<UIPanel>().alpha = 0f;
        bottomPanel.GetComponent<UIPanel>().alpha = 0f;
        middlePanel.GetComponent<UIPanel>().alpha = 0f;
        shangchengPanel.GetComponent<UIPanel>().alpha = 1f;

        shangchengPanel.transform.Find("BG/ItemScrollView").GetComponent<UIScrollView>().ResetPosition();

    }

    public void PressedfasongButtoninLaBaPanel()
    {
        // Reads the visible label text rather than the UIInput value.
        string str = labaPanel.transform.Find("labalBG/MessageInput/Label").GetComponent<UILabel>().text;




        // With no speakers left, the input is cleared and the panel closed before the shop message
        // is queued and PopupResultPanel is shown.
        if (GlobalClass.LabaCount <= 0)
        {
            labaPanel.transform.Find("labalBG/MessageInput/Label").GetComponent<UILabel>().text = string.Empty;
            labaPanel.transform.Find("labalBG/MessageInput").GetComponent<UIInput>().value = string.Empty;

            labaPanel.GetComponent<UIPanel>().alpha = 0f;
            MessageBufferStruct msgBuff = new MessageBufferStruct();

            msgBuff.Msg = "您的喇叭数量不足，请到游戏商城购买。";
            msgBuff.MsgType = MsgDialogType.Infomation;
            GlobalClass.MsgBox.AddToBuffer(msgBuff);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
        else
        {
            // A message of only whitespace just closes the panel and keeps the typed text.
            if (string.IsNullOrEmpty(str.Trim()))
            { 
                labaPanel.GetComponent<UIPanel>().alpha = 0f;
                return;
            }
            else
            {
                SmartFox sf = new SmartFox();
                sf.SendRoomSpeakerMsg(str, GlobalClass.CurrentPlayer.Account);
                // The local count drops as soon as the message is sent, with no reply awaited.
                GlobalClass.LabaCount--;
                str = string.Empty;
                labaPanel.GetComponent<UIPanel>().alpha = 0f;
            }
        }




    }

    public void PressedQuxiaoLabagButtoninLaBaPanel()
    {
        labaPanel.transform.Find("labalBG/MessageInput/Label").GetComponent<UILabel>().text = string.Empty;
        labaPanel.transform.Find("labalBG/MessageInput").GetComponent<UIInput>().value = string.Empty;
        labaPanel.GetComponent<UIPanel>().alpha = 0f;
    }

    public void AddChatMessage(string firstLine, string secondLine)
    {
        // The two lines are added in order, so firstLine appears above secondLine.
        middlePanel.transform.Find("ChatBG").GetComponent<UITextList>().Add(firstLine);
        middlePanel.transform.Find("ChatBG").GetComponent<UITextList>().Add(secondLine);
    }

    public void PressedQuedingInPasswordPanel()
    {
        // The panel closes before parsing, so input that is not numeric, for example "12a", closes
        // it without joining; "1234" joins with 1234.
        passwordPanel.GetComponent<UIPanel>().alpha = 0f;

        int passwd = 0;
        string str = passwordPanel.transform.Find("PasswordBG/mimaInputLabel").GetComponent<UIInput>().value;

        if (!int.TryParse(str, out passwd))
        {
            return;
        }
        else
        {
            hsRoom.DoJoinwithPassword(passwd);
        }

    }


    public void PressedQuxiaoInPasswordPanel()
    {
        passwordPanel.GetComponent<UIPanel>().alpha = 0f;
    }

    public void ShowPasswordPanel()
    {
        passwordPanel.GetComponent<UIPanel>().alpha = 1f;
    }


 


    //  創建桌子更新
    public void DoUpdateRoomInfo()
    {
        if (GlobalClass.CurrentRoomInfo == null)
            return;
        // Match rooms and a missing room info leave the desk slots unchanged.
        if (GlobalClass.CurrentRoomInfo.bMatchRoom)
            return;



        // The enumerator yields two items per desk, a ClientDeskInfo and then its List<UserInfo>,
        // so each filled slot calls MoveNext twice.
        IEnumerator e = hsRoom.GetNextDesk();
        int deskCount = hsRoom.DeskCountNoEmpty;
        Debug.Log("~~~~~~~~~~~DeskCount : " + deskCount);
        // The loading cover is hidden only once GlobalClass.isGHSLoaddone is true.
        if(GlobalClass.isGHSLoaddone == true)
        	loadingPanel.GetComponent<UIPanel>().alpha = 0f;
        for (int i = 0; i < deskObjCount; i++)
        {

            // Only the first DeskCountNoEmpty slots are filled; slots past that count are hidden,
            // and desks past deskObjCount are not shown.
            if (i < deskCount)
            {
                deskObjs[i].SetActive(true);

                e.MoveNext();
                ClientDeskInfo deskInfo = (ClientDeskInfo)e.Current;
                e.MoveNext();
                List<UserInfo> badges = (List<UserInfo>)e.Current;
                int index = 0;
                // Each refresh gives the slot a new four-entry array filled in list order, and the
                // desk-info popup reads it when the slot is pressed.
                deskObjs[i].GetComponent<HSUserInfoinDesk>().userInfo = new UserInfo[4];
                deskObjs[i].GetComponent<HSUserInfoinDesk>().deskNum = i + 1;
                foreach (UserInfo userInfo in badges)
                {
                    deskObjs[i].GetComponent<HSUserInfoinDesk>().userInfo[index] = userInfo;
                    index++;

                }

                deskObjs[i].GetComponent<HSUserInfoinDesk>().deskinfo = deskInfo;


                // Fewer than four users counts as a desk with free seats; with zero users the slot
                // keeps the labels, icons and collider it had before.
                if (badges.Count < 4)
                {
                    if (badges.Count == 0)
                    {
                        //  空位
                    }
                    else
                    {
                        //  判斷有加鉑
                        if (deskInfo.bJiabei)
                        {
                            deskObjs[i].transform.Find("zhizhu_fanbei_icon").GetComponent<UISprite>().enabled = true;
                        }
                        else
                        {
                            deskObjs[i].transform.Find("zhizhu_fanbei_icon").GetComponent<UISprite>().enabled = false;
                        }


                        deskObjs[i].transform.GetComponent<UITexture>().mainTexture = deskBG[0];

                        // The number shown is DeskID plus one, which can differ from the slot's
                        // deskNum (i + 1).
                        deskObjs[i].transform.Find("DeskIndex").GetComponent<UILabel>().text = (deskInfo.DeskID + 1).ToString();

                        for (int j = 0; j < 4; j++)
                        {
                            // DeskName takes the first non-null seat in UserList, which is checked
                            // up to index 3.
                            if (deskInfo.UserList[j] != null)
                            {
                                deskObjs[i].transform.Find("DeskName").GetComponent<UILabel>().text = deskInfo.UserList[j].NickName;
                                break;
                            }

                        }

                        // deskPwd 1 shows key01, and any other value shows key02.
                        if (deskInfo.deskPwd == 1)
                        {
							deskObjs[i].transform.Find("DeskLockState").GetComponent<UISprite>().spriteName = "key01";
                        }
                        else
                        {
							deskObjs[i].transform.Find("DeskLockState").GetComponent<UISprite>().spriteName = "key02";
                        }
					
                        // Shows the occupancy, for example "3/4" for three users.
                        deskObjs[i].transform.Find("DeskUserCount").GetComponent<UILabel>().text = badges.Count + "/4";
                        deskObjs[i].transform.Find("DeskJinruButton").GetComponent<UISprite>().spriteName = "butt_jinru";
                        deskObjs[i].transform.Find("DeskJinruButton").GetComponent<UIButton>().normalSprite = "butt_jinru";
                        deskObjs[i].transform.Find("DeskJinruButton").GetComponent<BoxCollider>().enabled = true;
                    }
                }
                else
                {
                    // Four or more users counts as a full desk, which gets deskBG[1] and the
                    // butt_jinru1 sprite.
                    if (deskInfo.bJiabei)
                    {
                        deskObjs[i].transform.Find("zhizhu_fanbei_icon").GetComponent<UISprite>().enabled = true;
                    }
                    else
                    {
                        deskObjs[i].transform.Find("zhizhu_fanbei_icon").GetComponent<UISprite>().enabled = false;
                    }

                    deskObjs[i].transform.GetComponent<UITexture>().mainTexture = deskBG[1];

                    deskObjs[i].transform.Find("DeskIndex").GetComponent<UILabel>().text = (deskInfo.DeskID + 1).ToString();

                    for (int j = 0; j < 4; j++)
                    {
                        if (deskInfo.UserList[j] != null)
                        {
                            deskObjs[i].transform.Find("DeskName").GetComponent<UILabel>().text = deskInfo.UserList[j].NickName;
                            break;
                        }
                    }
                    
                    if (deskInfo.deskPwd == 1)
                    {
						deskObjs[i].transform.Find("DeskLockState").GetComponent<UISprite>().spriteName = "key01";
                    }
                    else
                    {
						deskObjs[i].transform.Find("DeskLockState").GetComponent<UISprite>().spriteName = "key02";
                    }
                    deskObjs[i].transform.Find("DeskUserCount").GetComponent<UILabel>().text = badges.Count + "/4";
                    deskObjs[i].transform.Find("DeskJinruButton").GetComponent<UISprite>().spriteName = "butt_jinru1";
                    deskObjs[i].transform.Find("DeskJinruButton").GetComponent<UIButton>().normalSprite = "butt_jinru1";
                    // This collider is turned back on in the open-table branch above when the
                    // slot is later reused for a table with free seats.
                    deskObjs[i].transform.Find("DeskJinruButton").GetComponent<BoxCollider>().enabled = false;
                }
            }
            else
            {
                deskObjs[i].SetActive(false);
            }
        }

    }


}
