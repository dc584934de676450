/*
 * Gathers the in-game UI of the loaded scene into lookups keyed by object name, and tears that UI
 * down again. The constructor only creates the empty dictionaries. Init must then run once while
 * the panels are active: it finds each panel root with GameObject.Find, hides or fades most
 * widgets, and adds each panel's direct children (for some panels also grandchildren) to a
 * dictionary. Other code reads those public dictionaries and panel fields. Dispose empties the
 * dictionaries, destroys most of the recorded objects at once and nulls the dictionaries, so
 * nothing can be read or initialised again afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Holds one dictionary per UI area, mapping a child's object name to the object, and one field per
/// panel root. Keys are plain object names. Every name added to one dictionary must be unique,
/// including names from the several panels that feed the same dictionary, or Dictionary.Add throws
/// ArgumentException.
/// </summary>
public class TelnenexResourceInScenes : IDisposable
{

    //左按钮需要用到的资源
    //Buttons
    public Dictionary<string, GameObject> resButtons;
    //字体动画需要用到的资源
    public Dictionary<string, GameObject> resFontAnimations;
    //剩余牌提示需要的资源
    public Dictionary<string, GameObject> resLastCardCounts;
    //角色动画需要用到的资源
    public Dictionary<string, GameObject> resPlayerRoles;
    //对局界面可能改变的信息需要的资源
    public Dictionary<string, GameObject> resPlayerUIs;
    //气泡,标志下的资源
    public Dictionary<string, GameObject> resQipaoGroups;
    //头像框需要用到的资源
    public Dictionary<string, GameObject> resRanks;
    //选择界面需要用到的资源
    public Dictionary<string, GameObject> resRoleSelects;
    //倒计时框需要用到的资源
    public Dictionary<string, GameObject> resTimeCountGroup;
    //我的界面需要用到的资源
    public Dictionary<string, GameObject> resSelfInformations;
    //上上家下家标签需要用到的资源
    public Dictionary<string, GameObject> resTopTegs;
    //发牌需要用到的资源
    public Dictionary<string, GameObject> resDealCard;
    //亮牌需要用到的资源
    public Dictionary<string, GameObject> resLiangCard;
    //玖牌需要用到的资源
    public Dictionary<string, GameObject> resJiuCard;
    //结算界面需要用到的资源
    public Dictionary<string, GameObject> resCheckOutFrame;
    //准备界面需要用到的资源
    public Dictionary<string, GameObject> resReady;
    //声音界面需要用到的资源
    public Dictionary<string, GameObject> resSounds;
    //服务器控制界面需要用到的几个角色资源
    public Dictionary<string, GameObject> resController;

    //我的牌
    public Dictionary<string, GameObject> resMyCard;
    //桌面上的牌
    public Dictionary<string, GameObject> resTableCard;

    //聊天界面
    public Dictionary<string, GameObject> resChatting;
    //邀请界面
    public Dictionary<string, GameObject> resYaoqing;
    //展示表情
    public Dictionary<string, GameObject> resShowEmoticon;
    //聊天记录
    public Dictionary<string, GameObject> resShowChatHistory;
    //抢退界面
    public Dictionary<string, GameObject> resQiangTui;


    //控制面板
    public GameObject uiControllerPanel;
    //气泡和标志
    public GameObject uiBubbleTopsPanel;
    //发牌阶段界面
    public GameObject uiDealCardPanel;
    //定牌气泡界面
    public GameObject uiDingCardPanel;
    //字体动画界面
    public GameObject uiFontAnimationPanel;
    //结算界面
    public GameObject uiGameResultPanel;
    //左侧面板
    public GameObject uiUserInformationPanel;
    //准备界面
    public GameObject uiGameReadyPanel;
    //亮牌面板
    public GameObject uiLiangCardPanel;
    //玖牌面板
    public GameObject uiJiuCardPanel;
    //剩余牌数
    public GameObject uiRemainCardPanel;
    //用户头像以及昵称
    public GameObject uiPlayerInfoPanel;
    //玩家Rank框
    public GameObject uiRankPanel;
    //上上家、下家标志
    public GameObject uiTopPanel;
    //定时器
    public GameObject uiTimeCounterPanel;
    //下方的不出等按钮面板
    public GameObject uiButtonsPanel;
    //我的牌面板
    public GameObject uiMyCardPanel;
    //桌面上展示的牌面板
    public GameObject uiTableCardPanel;
    //角色选择面板
    public GameObject uiRoleSelectPanel;
    //声音
    public GameObject uiSoundPanel;
    public GameObject uiTiePanel;
    public GameObject uiSurrenderPanel;
    //设置面板
    public GameObject uiSettingPanel;
    public GameObject uiShibujianruPanel;
    /// <summary>
    /// Filled in Init from every AudioClip under the Resources path Sounds/HumanSound and keyed by
    /// clip name. Two clips with the same name make Init throw on the second Add.
    /// </summary>
    public Dictionary<string, AudioClip> allHumanSounds;
    //聊天界面
    public GameObject uiChattingPanel;
    //邀请界面
    public GameObject uiYaoqingPanel;
    //展示表情界面
    public GameObject uiShowEmoticonPanel;
    //展示聊天记录界面
    public GameObject uiShowChatHistoryPanel;
    //抢退界面
    public GameObject uiQiangTuiPanel;

    /// <summary>
    /// Set by Dispose(bool) on every call, including the one from the finalizer, and read through
    /// IsDisposed.
    /// </summary>
    private bool isDisposed;
    /// <summary>
    /// Creates the empty lookups only; every ui* panel field stays null until Init runs.
    /// resPlayerRoles is created here but Init adds nothing to it.
    /// </summary>
    public TelnenexResourceInScenes()
    {
        resButtons = new Dictionary<string, GameObject>();
        resFontAnimations = new Dictionary<string, GameObject>();
        resLastCardCounts = new Dictionary<string, GameObject>();
        resPlayerRoles = new Dictionary<string, GameObject>();
        resPlayerUIs = new Dictionary<string, GameObject>();
        resQipaoGroups = new Dictionary<string, GameObject>();
        resRanks = new Dictionary<string, GameObject>();
        resRoleSelects = new Dictionary<string, GameObject>();
        resSelfInformations = new Dictionary<string, GameObject>();
        resTopTegs = new Dictionary<string, GameObject>();
        resTimeCountGroup = new Dictionary<string, GameObject>();
        resDealCard = new Dictionary<string, GameObject>();
        resLiangCard = new Dictionary<string, GameObject>();
        resJiuCard = new Dictionary<string, GameObject>();
        resCheckOutFrame = new Dictionary<string, GameObject>();
        resReady = new Dictionary<string, GameObject>();
        resSounds = new Dictionary<string, GameObject>();
        resMyCard = new Dictionary<string, GameObject>();
        resTableCard = new Dictionary<string, GameObject>();
        resChatting = new Dictionary<string, GameObject>();
        resYaoqing = new Dictionary<string, GameObject>();
        resShowEmoticon = new Dictionary<string, GameObject>();
        resShowChatHistory = new Dictionary<string, GameObject>();
        allHumanSounds = new Dictionary<string, AudioClip>();
        resQiangTui = new Dictionary<string, GameObject>();
        resController = new Dictionary<string, GameObject>();


    }
    /// <summary>
    /// Call this once after construction. A second call adds the same names again and throws on the
    /// first duplicate key. GameObject.Find only returns active objects, so each panel root must
    /// exist and be active. A miss returns null, the .gameObject access throws
    /// NullReferenceException, and the rest of Init is skipped, leaving the object half filled.
    /// </summary>
    public void Init()
    {
        // All panel roots are found first because every recording loop below reads these fields.
        uiControllerPanel = GameObject.Find("UI_ControllerPanel").gameObject;
        uiBubbleTopsPanel = GameObject.Find("UI_Bubble_Tops").gameObject;
        uiDealCardPanel = GameObject.Find("UI_DealCard").gameObject;
        uiDingCardPanel = GameObject.Find("UI_DingCard").gameObject;
        uiFontAnimationPanel = GameObject.Find("UI_Font_Animation").gameObject;
        uiGameResultPanel = GameObject.Find("UI_Gameclearingbox").gameObject;
        uiUserInformationPanel = GameObject.Find("UI_MyInformation").gameObject;
        uiGameReadyPanel = GameObject.Find("UI_Gameready").gameObject;
        uiLiangCardPanel = GameObject.Find("UI_LiangCard").gameObject;
        uiJiuCardPanel = GameObject.Find("UI_JiuCard").gameObject;
        uiRemainCardPanel = GameObject.Find("UI_LastCard_Count").gameObject;
        uiPlayerInfoPanel = GameObject.Find("UI_PlayerInfo").gameObject;
        uiRankPanel = GameObject.Find("UI_Rank").gameObject;
        uiTopPanel = GameObject.Find("UI_Top_Teg").gameObject;
        uiTimeCounterPanel = GameObject.Find("UI_TimerCounter").gameObject;
        uiButtonsPanel = GameObject.Find("UI_Buttons").gameObject;
        uiMyCardPanel = GameObject.Find("UI_MyCard").gameObject;
        uiTableCardPanel = GameObject.Find("UI_TableCard").gameObject;
        uiRoleSelectPanel = GameObject.Find("UI_Role_Select_Frame").gameObject;
        uiSoundPanel = GameObject.Find("UI_Sounds").gameObject;
        uiTiePanel = GameObject.Find("UI_TiePanel").gameObject;
        uiSurrenderPanel = GameObject.Find("UI_SurrenderPanel").gameObject;
        uiSettingPanel = GameObject.Find("UI_SettingPanel").gameObject;
        uiShibujianruPanel = GameObject.Find("UI_ShibujiaruPanel").gameObject;
        uiChattingPanel = GameObject.Find("UI_ChattingPanel").gameObject;
        uiYaoqingPanel = GameObject.Find("UI_YaoqingPanel").gameObject;
        uiShowEmoticonPanel = GameObject.Find("UI_ShowEmoticonPanel").gameObject;
        uiShowChatHistoryPanel = GameObject.Find("UI_ShowChatHistoryPanel").gameObject;
        uiQiangTuiPanel = GameObject.Find("UI_QiangTuiPanel").gameObject;

        //Sound

        AudioClip[] soundClips = Resources.LoadAll<AudioClip>("Sounds/HumanSound");
        // An empty folder simply leaves allHumanSounds empty; LoadAll returns an empty array in
        // that case.
        foreach (AudioClip sound in soundClips)
        {
            allHumanSounds.Add(sound.name, sound);
        }

        //服务器控制界面的UI
        Transform controllerTransforms = this.uiControllerPanel.transform;
        // Iterating a Transform yields only its direct children, so each loop records one level
        // unless it nests a second loop.
        foreach (Transform controllerTransform in controllerTransforms)
        {
            this.resController.Add(controllerTransform.name, controllerTransform.gameObject);

            // Among the controller children, only TuoGuanButton starts with its sprite hidden; the
            // others keep their scene state.
            if (controllerTransform.name == "TuoGuanButton")
            {
                controllerTransform.GetComponent<UISprite>().enabled = false;
            }
        }

        //发牌阶段需要的资源
        Transform DealCardTransforms = this.uiDealCardPanel.transform;
        foreach (Transform DealCardTransform in DealCardTransforms)
        {
            // Loops like this one assume every child has the component they hide. A child without
            // it makes GetComponent return null, and the line throws.
            DealCardTransform.GetComponent<UISprite>().enabled = false;
            this.resDealCard.Add(DealCardTransform.name, DealCardTransform.gameObject);
        }
        //定牌气泡界面需要的资源
        Transform QipaoGroupsTransforms = this.uiDingCardPanel.transform;
        foreach (Transform QipaoGroupsTransform in QipaoGroupsTransforms)
        {
            QipaoGroupsTransform.GetComponent<UISprite>().enabled = false;
            // The ding-card panel and the bubble panel below both feed resQipaoGroups, so a child
            // name used in both panels throws on the second Add.
            this.resQipaoGroups.Add(QipaoGroupsTransform.name, QipaoGroupsTransform.gameObject);
        }

        //上上家下家气泡
        Transform BubbleTopsTransforms = this.uiBubbleTopsPanel.transform;
        foreach (Transform BubbleTopsTransform in BubbleTopsTransforms)
        {
            BubbleTopsTransform.GetComponent<UISprite>().enabled = false;
            // The name is matched as a substring, so every child whose name contains
            // Bubble_Tips_ChaCard also hides the sprite of its first child. Such a bubble
            // therefore needs at least one child.
            if (BubbleTopsTransform.name.Contains("Bubble_Tips_ChaCard"))
            {
                BubbleTopsTransform.GetChild(0).GetComponent<UISprite>().enabled = false;
            }
            this.resQipaoGroups.Add(BubbleTopsTransform.name, BubbleTopsTransform.gameObject);
        }

        //字体动画界面需要的资源
        Transform FontAnimationTransforms = this.uiFontAnimationPanel.transform;
        foreach (Transform FontAnimationTransform in FontAnimationTransforms)
        {
            // Children whose name contains Tips_Pass_ are faded through a sprite and all others
            // through a texture. Both are made invisible with alpha 0 rather than disabled, so
            // they keep running.
            if (FontAnimationTransform.name.Contains("Tips_Pass_"))
            {
                FontAnimationTransform.GetComponent<UISprite>().alpha = 0.0f;
            }
            else
            {
                FontAnimationTransform.GetComponent<UITexture>().alpha = 0.0f;
            }
            this.resFontAnimations.Add(FontAnimationTransform.name, FontAnimationTransform.gameObject);
        }

        //结束界面的界面组
        Transform CheckOutFrameTransforms = this.uiGameResultPanel.transform;
        // The result panel is faded as a whole. It is also stored in resCheckOutFrame under its
        // own name next to its children, so disposing that lookup destroys the panel root too.
        CheckOutFrameTransforms.GetComponent<UIPanel>().alpha = 0.0f;


        this.resCheckOutFrame.Add(CheckOutFrameTransforms.name, CheckOutFrameTransforms.gameObject);
        foreach (Transform CheckOutFrameTransform in CheckOutFrameTransforms)
        {
            this.resCheckOutFrame.Add(CheckOutFrameTransform.name, CheckOutFrameTransform.gameObject);
        }

        // 自己拥有的头像框
        Transform resSelfInformationTransforms = this.uiUserInformationPanel.transform;
        foreach (Transform resSelfInformationTransform in resSelfInformationTransforms)
        {
            this.resSelfInformations.Add(resSelfInformationTransform.name, resSelfInformationTransform.gameObject);
        }

        //准备的图片
        Transform resReadyTransforms = this.uiGameReadyPanel.transform;
        foreach (Transform resReadyTransform in resReadyTransforms)
        {
            // Ready images are faded to alpha 0 and not disabled.
            resReadyTransform.GetComponent<UISprite>().alpha = 0.0f;
            this.resReady.Add(resReadyTransform.name, resReadyTransform.gameObject);

        }

        //预亮牌部分
        Transform LiangCardTransforms = this.uiLiangCardPanel.transform;
        // Two levels are recorded into one lookup: each grandchild is deactivated and added first,
        // then its parent. Names on both levels must all differ.
        foreach (Transform LiangCardTransform in LiangCardTransforms)
        {
            foreach (Transform transform1 in LiangCardTransform)
            {
                transform1.gameObject.SetActive(false);
                this.resLiangCard.Add(transform1.name, transform1.gameObject);
            }
            LiangCardTransform.gameObject.SetActive(false);
            this.resLiangCard.Add(LiangCardTransform.name, LiangCardTransform.gameObject);
        }

        //剩余牌标签
        Transform RemainCardTransforms = this.uiRemainCardPanel.transform;
        foreach (Transform RemainCardTransform in RemainCardTransforms)
        {
            RemainCardTransform.GetComponent<UIWidget>().alpha = 0.0f;
            this.resLastCardCounts.Add(RemainCardTransform.name, RemainCardTransform.gameObject);
        }

        //头像昵称面板
        Transform resPlayerInfoTransforms = this.uiPlayerInfoPanel.transform;
        // Each player-info child is a sub-panel, faded to alpha 0 and recorded. Its own children
        // go into the same resPlayerUIs lookup after a reset chosen by name: name labels are
        // disabled, avatar sprites are enabled and set to the sprite avatar_0, detail sub-panels
        // are faded out, and any other child is only recorded.
        foreach (Transform resPlayerInfoTransform in resPlayerInfoTransforms)
        {
            resPlayerInfoTransform.GetComponent<UIPanel>().alpha = 0.0f;

            this.resPlayerUIs.Add(resPlayerInfoTransform.name, resPlayerInfoTransform.gameObject);

            foreach (Transform transform2 in resPlayerInfoTransform)
            {
                if (transform2.name.Contains("UI_Name"))
                {
                    transform2.GetComponent<UILabel>().enabled = false;
                }
                else if (transform2.name.Contains("Avatar_"))
                {
                    transform2.GetComponent<UISprite>().enabled = true;
                    transform2.GetComponent<UISprite>().spriteName = "avatar_0";

                }
                else if (transform2.name.Contains("Detail"))
                {
                    transform2.GetComponent<UIPanel>().alpha = 0.0f;
                }

                this.resPlayerUIs.Add(transform2.name, transform2.gameObject);
            }
        }

        //头像框的reference
        Transform RankTransforms = this.uiRankPanel.transform;
        foreach (Transform RankTransform in RankTransforms)
        {
            RankTransform.GetComponent<UISprite>().enabled = false;
            this.resRanks.Add(RankTransform.name, RankTransform.gameObject);
        }

        //头像旁边的标志
        Transform TopTransforms = this.uiTopPanel.transform;
        foreach (Transform TopTransform in TopTransforms)
        {
            // A tag child may carry either a sprite or a label, and whichever it has is disabled.
            // A child with neither reaches the label branch and throws.
            if (TopTransform.GetComponent<UISprite>() != null)
            {
                TopTransform.GetComponent<UISprite>().enabled = false;
            }
            else
            {
                TopTransform.GetComponent<UILabel>().enabled = false;
            }
            this.resTopTegs.Add(TopTransform.name, TopTransform.gameObject);
        }

        //定时器面板
        Transform TimerCountTransforms = this.uiTimeCounterPanel.transform;
        foreach (Transform TimerCountTransform in TimerCountTransforms)
        {
            TimerCountTransform.GetComponent<UISprite>().enabled = false;
            this.resTimeCountGroup.Add(TimerCountTransform.name, TimerCountTransform.gameObject);
        }
        // A slash in the name makes GameObject.Find match an active Timer_Count whose parent is
        // named Timer_Background. That object is looked up twice, hidden, and stored under the
        // fixed key Timer_Count, so no timer child may already use that name.
        GameObject.Find("Timer_Background/Timer_Count").GetComponent<UISprite>().enabled = false;
        this.resTimeCountGroup.Add("Timer_Count", GameObject.Find("Timer_Background/Timer_Count").gameObject);

        // The tie and surrender panels are folded into resTimeCountGroup. Each panel root is
        // stored under its own name, and its children are then faded and stored beside it. All of
        // these names must differ from each other and from the timer children.
        this.resTimeCountGroup.Add(uiTiePanel.name, uiTiePanel.gameObject);
        Transform uiTiePanelTransform = uiTiePanel.transform;
        foreach (Transform transform2 in uiTiePanelTransform)
        {
            transform2.GetComponent<UISprite>().alpha = 0.0f;
            this.resTimeCountGroup.Add(transform2.name, transform2.gameObject);
        }

        this.resTimeCountGroup.Add(uiSurrenderPanel.name, uiSurrenderPanel.gameObject);
        Transform uiSurrenderPanelTransform = uiSurrenderPanel.transform;
        foreach (Transform transform3 in uiSurrenderPanelTransform)
        {
            transform3.GetComponent<UISprite>().alpha = 0.0f;
            this.resTimeCountGroup.Add(transform3.name, transform3.gameObject);
        }

        //左按钮面板
        Transform resButtonsTransforms = this.uiButtonsPanel.transform;
        foreach (Transform resButtonsTransform in resButtonsTransforms)
        {
            // Buttons start with their sprites disabled and are recorded by name.
            resButtonsTransform.GetComponent<UISprite>().enabled = false;
            this.resButtons.Add(resButtonsTransform.name, resButtonsTransform.gameObject);

        }

        //自己的手牌面板
        Transform resMyCardTransforms = this.uiMyCardPanel.transform;
        // Children of the my-card and table-card panels are recorded without any change to their
        // visibility.
        foreach (Transform resMyCardTransform in resMyCardTransforms)
        {
            this.resMyCard.Add(resMyCardTransform.name, resMyCardTransform.gameObject);
        }

        //桌面牌面板
        Transform resTableCardTransforms = this.uiTableCardPanel.transform;
        foreach (Transform resTableCardTransform in resTableCardTransforms)
        {
            this.resTableCard.Add(resTableCardTransform.name, resTableCardTransform.gameObject);
        }

        // Role selection records two named children of the panel, then the children of
        // Role_Select_Out_Frame. Transform.Find returns null for a missing name, which makes these
        // lines throw.
        this.resRoleSelects.Add("Role_Select_Out_Frame", this.uiRoleSelectPanel.transform.Find("Role_Select_Out_Frame").gameObject);
        this.resRoleSelects.Add("Role_Select_BG", this.uiRoleSelectPanel.transform.Find("Role_Select_BG").gameObject);
        //角色选择面板
        Transform resRoleSelectTransforms = this.uiRoleSelectPanel.transform.Find("Role_Select_Out_Frame").transform;
        foreach (Transform resRoleSelectTransform in resRoleSelectTransforms)
        {
            this.resRoleSelects.Add(resRoleSelectTransform.name, resRoleSelectTransform.gameObject);
        }

        //声音界面
        Transform resSoundsTransforms = this.uiSoundPanel.transform;
        foreach (Transform resSoundsTransform in resSoundsTransforms)
        {
            this.resSounds.Add(resSoundsTransform.name, resSoundsTransform.gameObject);
        }

        //玖牌动画
        Transform resJiuCardTransforms = this.uiJiuCardPanel.transform;
        // Each jiu-card child is recorded and left active. Every grandchild goes into the same
        // lookup and is deactivated, whatever its name.
        foreach (Transform resJiuCardTransform in resJiuCardTransforms)
        {
            this.resJiuCard.Add(resJiuCardTransform.name, resJiuCardTransform.gameObject);

            foreach (Transform transform3 in resJiuCardTransform)
            {
                if (transform3.name.Contains("Dust"))
                {
                    this.resJiuCard.Add(transform3.name, transform3.gameObject);
                    transform3.gameObject.SetActive(false);
                }
                else
                {
                    this.resJiuCard.Add(transform3.name, transform3.gameObject);
                    transform3.gameObject.SetActive(false);
                }

            }
        }

        //聊天面板
        Transform resChattingTransforms = this.uiChattingPanel.transform;
        // The chat panel is faded as a whole; its children are only recorded.
        this.uiChattingPanel.GetComponent<UIPanel>().alpha = 0.0f;
        foreach (Transform resChattingTransform in resChattingTransforms)
        {
            this.resChatting.Add(resChattingTransform.name, resChattingTransform.gameObject);
        }

        //邀请界面
        Transform resYaoqingTransforms = this.uiYaoqingPanel.transform.Find("YaoqingBG/Scroll View");
        this.uiYaoqingPanel.GetComponent<UIPanel>().alpha = 0.0f;
        foreach (Transform resYaoqingTransform in resYaoqingTransforms)
        {
            this.resYaoqing.Add(resYaoqingTransform.name, resYaoqingTransform.gameObject);
        }

        //展示表情界面
        Transform resShowEmoticonTransforms = this.uiShowEmoticonPanel.transform;
        foreach (Transform resShowEmoticonTransform in resShowEmoticonTransforms)
        {
            this.resShowEmoticon.Add(resShowEmoticonTransform.name, resShowEmoticonTransform.gameObject);
            // Each emoticon is faded to alpha 0 right after it is recorded.
            resShowEmoticonTransform.GetComponent<UISprite>().alpha = 0.0f;
        }

        //展示聊天记录面板
        Transform resShowChatHistoryTransforms = this.uiShowChatHistoryPanel.transform;
        this.uiShowChatHistoryPanel.GetComponent<UIPanel>().alpha = 0.0f;
        foreach (Transform resShowChatHistoryTransform in resShowChatHistoryTransforms)
        {
            this.resShowChatHistory.Add(resShowChatHistoryTransform.name, resShowChatHistoryTransform.gameObject);
        }

        //抢退面板
        Transform resQiangTuiTransforms = this.uiQiangTuiPanel.transform;
        this.uiQiangTuiPanel.GetComponent<UIPanel>().alpha = 0.0f;
        foreach (Transform resQiangTuiTransform in resQiangTuiTransforms)
        {
            this.resQiangTui.Add(resQiangTuiTransform.name, resQiangTuiTransform.gameObject);
        }
        // Runs last. It anchors the chat-history label, found through the Chat Area/Label path
        // below the history panel, at its top-left corner.
        this.uiShowChatHistoryPanel.transform.Find("Chat Area/Label").GetComponent<UILabel>().pivot = UIWidget.Pivot.TopLeft;
    }


    /// <summary>
    /// True after Dispose has run, when the lookups are already null.
    /// </summary>
    public bool IsDisposed
    {
        get
        {
            return this.isDisposed;
        }
    }

    /// <summary>
    /// 释放对象的方法。释放场景中记录的所有界面资源。
    /// </summary>
    public void Dispose()
    {
        // Runs the cleanup, then tells the garbage collector to skip the finalizer, which would
        // otherwise call Dispose(false) later.
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only an explicit Dispose runs the cleanup; the finalizer path skips it, because engine
    /// calls must stay on the main thread. The flag is set after the first pass, so a repeat call
    /// skips it instead of hitting null lookups.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        // Both conditions must hold, so the cleanup runs at most once and never from the
        // finalizer. The ui* panel fields are left as they are. A panel root is destroyed only
        // when it was also added to a lookup, as the result, tie and surrender panels were.
        if (!this.isDisposed && Diposing)
        {
            //没有释放就释放
            if (Diposing)
            {
                //just keep ,use when you need to 
            }
            // DisposeResButtons only empties its lookup and leaves the button objects in the
            // scene. DisposeAllHumanSound likewise drops only the clip references.
            DisposeResButtons();
            DisposeResCheckOutFrame();
            DisposeResDealCard();
            DisposeResFontAnimations();
            DisposeResJiuCard();
            DisposeResLastCardCounts();
            DisposeResLiangCard();
            DisposeResPlayerRoles();
            DisposeResPlayerUIs();
            DisposeResQipaoGroups();
            DisposeResRanks();
            DisposeResRoleSelects();
            DisposeResSelfInformations();
            DisposeResTimeCountGroup();
            DisposeResTopTegs();
            DisposeAllHumanSound();
            DisposeResReady();
            DisposeResSounds();
            DisposeResChatting();
            DisposeResYaoqing();
            DisposeResShowEmoticon();
            DisposeResShowChatHistory();
            DisposeResQiangTui();
            DisposeResController();
            // release other 's resourse if you are inherit from this class 


        }
        //设定本次的Dispose方法已经释放过了，
        //如果调用了Dispose()，
        //但是下次又调用了Dispose方法，那么
        //下次调用的Dispose方法就不会再释放对象了，
        //不起任何作用，也不会引发异常。
        this.isDisposed = true;

    }

    /// <summary>
    /// Runs on the garbage collector's finalizer thread. Passing false skips every engine call and
    /// only marks the instance disposed.
    /// </summary>
    ~TelnenexResourceInScenes()
    {
        Dispose(false);
    }
    /*
	释放掉所有按钮锁控件
	teamID is a key
	*/
    private void DisposeResButtons()
    {
        GameObject tempBtn = null;
        // The keys are copied into a new list first, because removing from a Dictionary while
        // enumerating its own Keys throws InvalidOperationException.
        foreach (string teamID in new List<string>(this.resButtons.Keys))
        {
            tempBtn = this.resButtons[teamID];
            // Only the dictionary entry is removed; this helper calls no DestroyImmediate, unlike
            // the helpers below.
            this.resButtons.Remove(teamID);
        }
        // Once this field is null, any later read of resButtons throws, which is also why Init
        // cannot run again after Dispose.
        resButtons = null;
        tempBtn = null;
    }

    /*
	释放掉所有动画资源控件
	teamID is a key
	*/
    private void DisposeResFontAnimations()
    {
        GameObject tempBtn = null;
        foreach (string teamID in new List<string>(this.resFontAnimations.Keys))
        {
            tempBtn = this.resFontAnimations[teamID];
            this.resFontAnimations.Remove(teamID);
            // DestroyImmediate removes the object and its whole child hierarchy at once, instead
            // of at the end of the frame.
            GameObject.DestroyImmediate(tempBtn);
        }
        resFontAnimations = null;
        tempBtn = null;
    }

    /*
	释放掉剩余牌界面
	teamID is a key
	*/
    private void DisposeResLastCardCounts()
    {
        GameObject tempBtn = null;
        foreach (string teamID in new List<string>(this.resLastCardCounts.Keys))
        {
            tempBtn = this.resLastCardCounts[teamID];
            this.resLastCardCounts.Remove(teamID);
            // Destroys the remaining-card labels recorded by Init; the panel root itself is not in
            // this lookup and stays.
            GameObject.DestroyImmediate(tempBtn);
        }
        resLastCardCounts = null;
        tempBtn = null;
    }

    /*
	释放掉所有角色
	teamID is a key
	*/
    private void DisposeResPlayerRoles()
    {
        GameObject tempBtn = null;
        // Init never fills resPlayerRoles, so this loop only has work if entries were added after
        // Init.
        foreach (string teamID in new List<string>(this.resPlayerRoles.Keys))
        {
            tempBtn = this.resPlayerRoles[teamID];
            this.resPlayerRoles.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resPlayerRoles = null;
        tempBtn = null;
    }

    private void DisposeResPlayerUIs()
    {
        GameObject tempBtn = null;
        // resPlayerUIs holds both each player sub-panel and its children. When a sub-panel is
        // destroyed, its recorded children go with it.
        foreach (string teamID in new List<string>(this.resPlayerUIs.Keys))
        {
            tempBtn = this.resPlayerUIs[teamID];
            this.resPlayerUIs.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resPlayerUIs = null;
        tempBtn = null;
    }
    /*
	释放掉气泡和标志
	teamID is a key
	*/
    private void DisposeResQipaoGroups()
    {
        GameObject tempBtn = null;
        // Empties the lookup shared by the ding-card and bubble panels, which covers the children
        // of both.
        foreach (string teamID in new List<string>(this.resQipaoGroups.Keys))
        {
            tempBtn = this.resQipaoGroups[teamID];
            this.resQipaoGroups.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resQipaoGroups = null;
        tempBtn = null;
    }

    /*
	释放掉所有的头像框
	teamID is a key
	*/
    private void DisposeResRanks()
    {
        GameObject tempBtn = null;
        // Destroys the recorded rank frames; the rank panel root is not in this lookup.
        foreach (string teamID in new List<string>(this.resRanks.Keys))
        {
            tempBtn = this.resRanks[teamID];
            this.resRanks.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resRanks = null;
        tempBtn = null;
    }


    /*
	释放掉所有选择界面
	teamID is a key
	*/
    private void DisposeResRoleSelects()
    {
        GameObject tempBtn = null;
        // Contains Role_Select_Out_Frame as well as its children, so destroying that frame also
        // removes the children recorded beside it.
        foreach (string teamID in new List<string>(this.resRoleSelects.Keys))
        {
            tempBtn = this.resRoleSelects[teamID];
            this.resRoleSelects.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resRoleSelects = null;
        tempBtn = null;
    }
    /*
	释放掉自己信息控件
	teamID is a key
	*/
    private void DisposeResSelfInformations()
    {
        GameObject tempBtn = null;
        // Destroys the direct children of the user-information panel that Init recorded.
        foreach (string teamID in new List<string>(this.resSelfInformations.Keys))
        {
            tempBtn = this.resSelfInformations[teamID];
            this.resSelfInformations.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resSelfInformations = null;
        tempBtn = null;
    }
    /*
	释放掉所有倒计时界面
	teamID is a key
	*/
    private void DisposeResTimeCountGroup()
    {
        GameObject tempBtn = null;
        // Covers the timer children, Timer_Count, and the tie and surrender panel roots with their
        // children.
        foreach (string teamID in new List<string>(this.resTimeCountGroup.Keys))
        {
            tempBtn = this.resTimeCountGroup[teamID];
            this.resTimeCountGroup.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resTimeCountGroup = null;
        tempBtn = null;
    }

    /*
	释放掉所有标签控件
	teamID is a key
	*/
    private void DisposeResTopTegs()
    {
        GameObject tempBtn = null;
        // Destroys each tag, whether it carried a sprite or a label.
        foreach (string teamID in new List<string>(this.resTopTegs.Keys))
        {
            tempBtn = this.resTopTegs[teamID];
            this.resTopTegs.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resTopTegs = null;
        tempBtn = null;
    }

    /*
	释放掉发牌界面
	teamID is a key
	*/
    private void DisposeResDealCard()
    {
        GameObject tempBtn = null;
        // Destroys the deal-card children; the deal-card panel root is not recorded and stays.
        foreach (string teamID in new List<string>(this.resDealCard.Keys))
        {
            tempBtn = this.resDealCard[teamID];
            this.resDealCard.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resDealCard = null;
        tempBtn = null;
    }
    /*
	释放掉亮牌界面
	teamID is a key
	*/
    private void DisposeResLiangCard()
    {
        GameObject tempBtn = null;
        // Holds two levels of the liang-card panel, parents and their children, in one lookup.
        foreach (string teamID in new List<string>(this.resLiangCard.Keys))
        {
            tempBtn = this.resLiangCard[teamID];
            this.resLiangCard.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resLiangCard = null;
        tempBtn = null;
    }
    /*
	释放掉玖牌界面
	teamID is a key
	*/
    private void DisposeResJiuCard()
    {
        GameObject tempBtn = null;
        // Holds the jiu-card children and all of their children together.
        foreach (string teamID in new List<string>(this.resJiuCard.Keys))
        {
            tempBtn = this.resJiuCard[teamID];
            this.resJiuCard.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resJiuCard = null;
        tempBtn = null;
    }
    /*
	释放掉结算界面
	teamID is a key
	*/
    private void DisposeResCheckOutFrame()
    {
        GameObject tempBtn = null;
        // The result panel root is in this lookup, so the whole result panel is gone after this
        // loop.
        foreach (string teamID in new List<string>(this.resCheckOutFrame.Keys))
        {
            tempBtn = this.resCheckOutFrame[teamID];
            this.resCheckOutFrame.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resCheckOutFrame = null;
        tempBtn = null;
    }

    private void DisposeResReady()
    {
        GameObject tempBtn = null;
        // Destroys the ready images recorded by Init.
        foreach (string teamID in new List<string>(this.resReady.Keys))
        {
            tempBtn = this.resReady[teamID];
            this.resReady.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resReady = null;
        tempBtn = null;
    }

    private void DisposeResSounds()
    {
        GameObject tempBtn = null;
        // Destroys the children of the sound panel; the clips in allHumanSounds are handled
        // separately.
        foreach (string teamID in new List<string>(this.resSounds.Keys))
        {
            tempBtn = this.resSounds[teamID];
            this.resSounds.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resSounds = null;
        tempBtn = null;
    }

    /*
	释放掉自己的牌
	teamID is a key
	*/
    private void DisposeResMyCard()
    {
        GameObject tempBtn = null;
        // Destroys every recorded child of the my-card panel and nulls the lookup.
        foreach (string teamID in new List<string>(this.resMyCard.Keys))
        {
            tempBtn = this.resMyCard[teamID];
            this.resMyCard.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resMyCard = null;
        tempBtn = null;
    }


    /*
  释放掉桌面上的牌
  teamID is a key
  */
    private void DisposeResTableCard()
    {
        GameObject tempBtn = null;
        // Destroys every recorded child of the table-card panel and nulls the lookup.
        foreach (string teamID in new List<string>(this.resTableCard.Keys))
        {
            tempBtn = this.resTableCard[teamID];
            this.resTableCard.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resTableCard = null;
        tempBtn = null;
    }

    private void DisposeAllHumanSound()
    {
        // Removes the clip references by key and nulls the lookup; the AudioClip assets themselves
        // are not destroyed here.
        foreach (string teamID in new List<string>(this.allHumanSounds.Keys))
        {
            allHumanSounds.Remove(teamID);
        }
        allHumanSounds = null;
    }

    /*
    朋友聊天界面
    teamID is a key
    */
    private void DisposeResChatting()
    {
        GameObject tempBtn = null;
        // Destroys the chat panel's children; the chat panel root stays, because Init only faded
        // it.
        foreach (string teamID in new List<string>(this.resChatting.Keys))
        {
            tempBtn = this.resChatting[teamID];
            this.resChatting.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resChatting = null;
        tempBtn = null;
    }

    /*
    朋友邀请界面
    teamID is a key
    */
    private void DisposeResYaoqing()
    {
        GameObject tempBtn = null;
        // Destroys the scroll-view entries recorded by Init, not the invitation panel or its
        // background.
        foreach (string teamID in new List<string>(this.resYaoqing.Keys))
        {
            tempBtn = this.resYaoqing[teamID];
            this.resYaoqing.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resYaoqing = null;
        tempBtn = null;
    }
    /*
    表情界面
    teamID is a key
    */
    private void DisposeResShowEmoticon()
    {
        GameObject tempBtn = null;
        // Destroys each emoticon child recorded by Init.
        foreach (string teamID in new List<string>(this.resShowEmoticon.Keys))
        {
            tempBtn = this.resShowEmoticon[teamID];
            this.resShowEmoticon.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resShowEmoticon = null;
        tempBtn = null;
    }
    /*
    聊天记录界面
    teamID is a key
    */
    private void DisposeResShowChatHistory()
    {
        GameObject tempBtn = null;
        // Destroys the chat-history children, including the Chat Area that holds the label
        // re-anchored at the end of Init.
        foreach (string teamID in new List<string>(this.resShowChatHistory.Keys))
        {
            tempBtn = this.resShowChatHistory[teamID];
            this.resShowChatHistory.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resShowChatHistory = null;
        tempBtn = null;
    }
    /*
    抢退界面
    teamID is a key
    */
    private void DisposeResQiangTui()
    {
        GameObject tempBtn = null;
        // Destroys the children of the panel; the panel root itself was never added to this
        // lookup.
        foreach (string teamID in new List<string>(this.resQiangTui.Keys))
        {
            tempBtn = this.resQiangTui[teamID];
            this.resQiangTui.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resQiangTui = null;
        tempBtn = null;
    }

    /*
    服务器控制界面
    teamID is a key
    */
    private void DisposeResController()
    {
        GameObject tempBtn = null;
        // Also destroys TuoGuanButton, which Init recorded together with the other controller
        // children.
        foreach (string teamID in new List<string>(this.resController.Keys))
        {
            tempBtn = this.resController[teamID];
            this.resController.Remove(teamID);
            GameObject.DestroyImmediate(tempBtn);
        }
        resController = null;
        tempBtn = null;
    }







}
