/*
 * Manages one seat's player at a card table: its body, info, bubble, text-tip, rank, button and
 * bid-effect views, the hand of cards for the local player, and the cards shown as played or left
 * over. Views are created and torn down through the SeatDirection setter, keyed on whether the
 * shared scene model has a seat, so Seat should be set before SeatDirection. The model in
 * roleDataInScenes is shared by the views and the forwarding properties. Card data arrives as
 * delimited strings of integer ids, is parsed into JlhsCardData and turned into instantiated
 * sprite objects wrapped in JlhsCardVO. Dispose releases the views and drops the model and
 * resource references.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JlhsRoleVO : IDisposable
{
    /// <summary>
    /// Resource bundle handed to every view this object creates; set to null during disposal.
    /// </summary>
    private JlhsResource GameResource;
    private JlhsGameConfigData GameConfigData;

    /// <summary>
    /// Scene-side model of this seat; most properties below read and write it directly, and the
    /// views receive the same instance.
    /// </summary>
    private JlhsRoleModelInScenes roleDataInScenes;

    /// <summary>
    /// Doubles as the marker for whether the view set exists: the SeatDirection setter creates
    /// views only while it is null and clears them only while it is not.
    /// </summary>
    private TelnenexRoleBodyVO roleBodyVO;
    private TelnenexRoleMiniInfoVO roleMiniInfoVO;
    private TelnenexRoleBubbleVO roleBubbleVO;
    private TelnenexRoleFontTipVO roleFontTipVO;
    /// <summary>
    /// Public, unlike the other views; it is created only for the local player's seat, so it stays
    /// null for other seats.
    /// </summary>
    public TelnenexRoleButtonVO RoleButtonVO;
    private JlhsRoleInfoVO roleInfoVO;
    private TelnenexRoleRankVO roleRankVO;
    /// <summary>
    /// The local player's hand. InitOtherVO creates it only for the local player's seat, so for
    /// other seats it stays null and the hand methods either return early or depend on it being
    /// set.
    /// </summary>
    private JlhsCardListVO cardListVO;
    private JlhsRoleLiangPaiVO roleLiangPaiVO;
    private JlhsRoleJiuPaiVO roleJiuPaiVO;

    /// <summary>
    /// Cards most recently played by this seat, rebuilt by each DrawOutCards; null until the first
    /// call, which OutCardListIsNull reports.
    /// </summary>
    private List<JlhsCardVO> currectOutCardList;
    /// <summary>
    /// Cards revealed from this seat's leftovers at checkout, rebuilt by DrawRemainCards and
    /// disposed by HideRemainCard.
    /// </summary>
    private List<JlhsCardVO> remainCardList;

    /// <summary>
    /// Guards PlayPrefabsReady so the ready animation plays at most once until InitNoReady clears
    /// it.
    /// </summary>
    private bool hasPlayPrefavsReady;

    private JlhsRoleHumanSound humanSound;

    //亮牌数量
    private int countLiangPai;

    /// <summary>
    /// Set by Dispose(bool) so that a second Dispose call, or the finalizer after a manual dispose,
    /// does nothing.
    /// </summary>
    private bool isDisposed;

    /// <summary>
    /// Only stores the model and resources; every view starts null and is built later by
    /// InitOtherVO when a seated SeatDirection is assigned.
    /// </summary>
    public JlhsRoleVO(JlhsRoleModelInScenes roleModelInScenes, JlhsResource GameResource, JlhsGameConfigData GameConfigData)
    {
        this.isDisposed = false;
        this.GameResource = GameResource;
        this.GameConfigData = GameConfigData;
        roleDataInScenes = roleModelInScenes;
        hasPlayPrefavsReady = false;
        this.roleMiniInfoVO = null;
        this.roleBubbleVO = null;
        this.roleFontTipVO = null;
        this.RoleButtonVO = null; ;
        this.roleInfoVO = null;
        this.roleRankVO = null;
        this.cardListVO = null;
        this.roleLiangPaiVO = null;
        this.roleJiuPaiVO = null;
        this.currectOutCardList = null;
        this.roleBodyVO = null;
        humanSound = null;
    }

    /// <summary>
    /// Builds each missing view for a seated player, keeping any that already exist, so calling it
    /// again does not duplicate them. The status is written straight to the model rather than
    /// through CurrectState; the setter would skip the texture update for SitDown anyway. Views
    /// shared by all seats come first; the info panel, hand and buttons follow only when this
    /// seat's direction matches the local player's desk direction.
    /// </summary>
    private void InitOtherVO()
    {
        roleDataInScenes.CurrectStatus = JlhsRoleStateEnum.SitDown;
        if (roleBodyVO == null)
        {
            roleBodyVO = new TelnenexRoleBodyVO(roleDataInScenes, GameResource);
        }
        if (roleMiniInfoVO == null)
        {
            roleMiniInfoVO = new TelnenexRoleMiniInfoVO(roleDataInScenes, GameResource);
        }
        if (roleBubbleVO == null)
        {
            // The seat direction is passed as an int so the bubble can place itself per seat; the
            // second argument starts the remaining-card value at 0.
            roleBubbleVO = new TelnenexRoleBubbleVO((int)roleDataInScenes.SeatDirection, 0, GameResource);
        }
        if (roleFontTipVO == null)
        {
            roleFontTipVO = new TelnenexRoleFontTipVO((int)roleDataInScenes.SeatDirection, GameResource);
        }
        if (roleRankVO == null)
        {
            roleRankVO = new TelnenexRoleRankVO((int)roleDataInScenes.SeatDirection, GameResource);
        }
        if (roleLiangPaiVO == null)
        {
            roleLiangPaiVO = new JlhsRoleLiangPaiVO(GameResource);
        }
        if (roleJiuPaiVO == null)
        {
            roleJiuPaiVO = new JlhsRoleJiuPaiVO(GameResource);
        }

        if (humanSound == null)
        {
            humanSound = new JlhsRoleHumanSound(roleDataInScenes, GameResource);
        }

        // The local player is recognised by direction alone, so this block runs for at most one
        // seat at a table.
        if (roleDataInScenes.SeatDirection == GlobalClass.CurrentPlayer.DeskDirection)
        {
            if (roleInfoVO == null)
            {
                roleInfoVO = new JlhsRoleInfoVO(roleDataInScenes, this.GameResource, this.GameConfigData);
            }
            // The info panel is shown straight after creation, and again each time this runs for
            // the local seat.
            roleInfoVO.ShowRoleInfo();
            if (cardListVO == null)
            {
                cardListVO = new JlhsCardListVO();
            }
            if (this.RoleButtonVO == null)
            {
                this.RoleButtonVO = new TelnenexRoleButtonVO(this.GameResource);
            }
        }
    }

    /// <summary>
    /// Per-round reset: the bubble's card count goes to 0 when the bubble exists, and the
    /// shown-card counter read by CountLiangPai restarts at zero.
    /// </summary>
    public void InitGameData()
    {
        if (this.roleBubbleVO != null)
        {
            this.roleBubbleVO.SetLastCardCount(0);
        }
        this.countLiangPai = 0;
    }

    /// <summary>
    /// Lets PlayPrefabsReady play the ready animation again for the next round.
    /// </summary>
    public void InitNoReady()
    {
        this.hasPlayPrefavsReady = false;
    }

    /// <summary>
    /// Tears down the views when the seat becomes empty; each is cleared before its reference is
    /// dropped so the SeatDirection setter can later rebuild it. The info panel is checked for null
    /// because only the local seat has one. The hand and buttons are left as they are.
    /// </summary>
    private void ClearVO()
    {
        Debug.Log("ClearVO: 清空人物所有形象：调用ClearVO方法");
        roleBodyVO.Clear();
        roleBodyVO = null;
        roleMiniInfoVO.Clear();
        roleMiniInfoVO = null;
        roleBubbleVO.Clear();
        roleBubbleVO = null;
        roleFontTipVO.Clear();
        roleFontTipVO = null;
        roleRankVO.Clear();
        roleRankVO = null;
        if (roleInfoVO != null)
        {
            Debug.Log("ClearVO: 顺便清空详细面板的信息");
            roleInfoVO.Clear();
            roleInfoVO = null;
        }
        roleLiangPaiVO.Clear();
        roleLiangPaiVO = null;
        roleJiuPaiVO.Clear();
        roleJiuPaiVO = null;
    }

    public JlhsRoleSeatIDEnum Seat
    {
        get { return roleDataInScenes.Seat; }
        set { roleDataInScenes.Seat = value; }
    }

    /// <summary>
    /// Setting any state other than SitDown also repaints the body texture for that state; SitDown
    /// only updates the model.
    /// </summary>
    public JlhsRoleStateEnum CurrectState
    {
        get { return roleDataInScenes.CurrectStatus; }
        set
        {
            roleDataInScenes.CurrectStatus = value;
            if (roleDataInScenes.CurrectStatus != JlhsRoleStateEnum.SitDown)
            {
                roleBodyVO.UpdateBodyPlaneTexture(roleDataInScenes.CurrectStatus);
            }
        }
    }

    /// <summary>
    /// Switching the body moves the state to SelectRole, which through the setter repaints the body
    /// texture.
    /// </summary>
    public void ChangeBody()
    {
        roleBodyVO.ChangeBody();
        this.CurrectState = JlhsRoleStateEnum.SelectRole;
    }

    public void ChangeBodyImage(int roleId)
    {
        roleBodyVO.ChangeBodyImage(roleId);
    }

    /// <summary>
    /// Refreshes the model from the desk's user list first so the mini info draws current values;
    /// with no mini info view it logs and returns.
    /// </summary>
    public void UpdateMiniInfo()
    {
        if (roleMiniInfoVO == null)
        {
            Debug.Log("roleMiniInfoVO == null");
            return;
        }
        this.UpdateRoleData();
        roleMiniInfoVO.UpdateMiniInfo();
    }

    /// <summary>
    /// The three timer-icon methods below call the mini info view without a null check, so they
    /// need a seated player whose views exist.
    /// </summary>
    public void FlushMiniInfo()
    {
        roleMiniInfoVO.FlashTimerTipIcon();
    }

    public void DisplayFlushMiniInfo()
    {
        roleMiniInfoVO.DisplayTimerTipIcon();
    }

    public void StopFlushMiniInfo()
    {
        roleMiniInfoVO.StopTimerTipIcon();
    }

    /// <summary>
    /// Shows or hides the circular bubble tip; the seat direction is passed on showing so the
    /// bubble can place itself for this seat.
    /// </summary>
    public void DisplayBubbleTipChaCard(bool isDisplay, TelnenexRoleBubbleCircleEnum bubbleType)
    {
        Debug.Log("====bubbleType==111===" + bubbleType.ToString());
        if (roleBubbleVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleBubbleVO.DisplayBubbleTipChaCard(bubbleType, (int)this.roleDataInScenes.SeatDirection);
            Debug.Log("====bubbleType==222===" + bubbleType.ToString());
        }
        else
        {
            roleBubbleVO.HideBubbleTipChaCard();
        }
    }

    public void DisplayBubbleTipLiangCard(bool isDisplay, JlhsRoleBubbleRectEnum type)
    {
        if (roleBubbleVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleBubbleVO.DisplayBubbleTipLiangCard(type);
        }
        else
        {
            roleBubbleVO.HideBubbleTipLiangCard();
        }

    }

    /// <summary>
    /// Unlike InitGameData and HideLastCardCount, this writes to the bubble without a null check,
    /// so the seat's views must exist.
    /// </summary>
    public void SetLastCardCount(int cardCount)
    {
        Debug.Log("~~~~~~SetLastCardcount :" + cardCount);
        roleBubbleVO.SetLastCardCount(cardCount);
    }

    public void HideLastCardCount()
    {
        if (roleBubbleVO == null)
        {
            return;
        }
        roleBubbleVO.HideLastCardCount();
    }

    public int GetLastCardCount()
    {
        return roleBubbleVO.GetLastCardCount();
    }

    /// <summary>
    /// For the local seat the bubble shows the true hand size. For other seats there is no hand, so
    /// the last played cards are subtracted from the shown count: a bubble at 10 with 3 cards in
    /// the out list becomes 7. Call it after DrawOutCards so the out list holds the latest play.
    /// </summary>
    public void UpdateLastCardCount()
    {
        if (cardListVO != null)
        {
            roleBubbleVO.SetLastCardCount(cardListVO.Count);
        }
        else
        {
            int count = roleBubbleVO.GetLastCardCount();
            count = count - this.currectOutCardList.Count;
            roleBubbleVO.SetLastCardCount(count);
        }
    }

    public void DisplayFontTipHosting(bool isDisplay)
    {
        if (roleFontTipVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleFontTipVO.DisplayTipsHosting();
        }
        else
        {
            this.roleFontTipVO.HideTipsHosting();
        }
    }

    public void DisplayFontTipIllegalCardRule(bool isDisplay)
    {
        if (roleFontTipVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleFontTipVO.DisplayTipsIllegalCardRule();
        }
        else
        {
            roleFontTipVO.HideTipsIllegalCardRule();
        }
    }

    public void DisplayFontTipNoCardBig(bool isDisplay)
    {
        if (roleFontTipVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleFontTipVO.DisplayTipsNoCardBig();
        }
        else
        {
            roleFontTipVO.HideTipsNoCardBig();
        }
    }

    public void DisplayFontTipPass(bool isDisplay)
    {
        if (roleFontTipVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleFontTipVO.DisplayTipsPass();
        }
        else
        {
            roleFontTipVO.HideTipsPass();
        }
    }

    public void DisplayFontTipWaitForDingCard(bool isDisplay)
    {
        if (roleFontTipVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleFontTipVO.DisplayTipsWaitForDingCard();
        }
        else
        {
            roleFontTipVO.HideTipsWaitForDingCard();
        }
    }

    public void DisplayFontTipWaitForLiangCardOrQiuCard(bool isDisplay)
    {
        if (roleFontTipVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleFontTipVO.DisplayTipsWaitForLiangCardOrQiuCard();
        }
        else
        {
            roleFontTipVO.HideTipsWaitForLiangCardOrQiuCard();
        }
    }

    /// <summary>
    /// Uses the info panel directly, so it is only valid for the local player's seat.
    /// </summary>
    public void DisplayRoleInfo(bool isDisplay)
    {
        if (isDisplay)
        {
            this.roleInfoVO.ShowRoleInfo();
        }
        else
        {
            this.roleInfoVO.HideRoleInfo();
        }
    }

    /// <summary>
    /// Picks the user record for this seat: the local player when directions match, otherwise the
    /// first non-null desk user with the same direction. If none is found the model is left
    /// untouched and level and experience are not recomputed.
    /// </summary>
    public void UpdateRoleData()
    {
        UserInfo user = null;
        if (this.roleDataInScenes.SeatDirection == GlobalClass.CurrentPlayer.DeskDirection)
        {
            user = GlobalClass.CurrentPlayer;
        }
        else
        {
            foreach (UserInfo item in GlobalClass.CurrenDeskInfo.UserList)
            {
                if (item != null && item.DeskDirection == this.roleDataInScenes.SeatDirection)
                {
                    user = item;
                    break;
                }
            }
        }
        if (user != null)
        {
            roleDataInScenes.Update(user);
        }
        else
        {
            return;
        }
        // Level and experience are derived from the model's total experience by the config data
        // through ref parameters, so these starting values of 1 are what get stored if the call
        // leaves them unchanged.
        int level = 1;
        int exp = 1;
        GameConfigData.GetLevelAndExp(roleDataInScenes.TotalExp, ref level, ref exp);
        roleDataInScenes.Level = level;
        roleDataInScenes.CurrectExp = exp;
    }

    public void UpdateRoleInfo()
    {
        if (roleInfoVO == null)
        {
            return;
        }
        this.roleInfoVO.UpdateRoleInfo();
    }

    /// <summary>
    /// Ranks outside 1 to 4 are ignored for hiding as well as showing, so hiding needs a rank in
    /// that range too.
    /// </summary>
    public void DisplayGameRank(bool isDisplay, int rank)
    {
        Debug.Log("-------DisplayGameRank : " + rank);
        if (rank < 1 || rank > 4 || roleRankVO == null)
        {
            return;
        }
        if (isDisplay)
        {
            roleRankVO.DisplayGameRank(rank);
        }
        else
        {
            roleRankVO.HideRankVO();
        }
    }

    /// <summary>
    /// Builds the local player's hand from a comma-separated list of integer card ids. Card i is
    /// placed, sized and layered from the scene template named "Card" + i, so the template
    /// dictionary needs an entry for each index used; a non-integer id makes Int32.Parse throw.
    /// Cards start inactive and are added to cardListVO, which must exist, so this is for the local
    /// seat only.
    /// </summary>
    public void ConstructCardListVO(string cardData)
    {
        Debug.Log("카드생성");
        string[] cardDatas = cardData.Split(',');
        string outCardName = string.Empty;
        JlhsCardData cardItem = null;
        GameObject orignalCard = null;
        JlhsCardVO cardVOItem = null;
        int i = 0;
        string spriteSmall = string.Empty;
        string spriteKind = string.Empty;
        foreach (string it in cardDatas)
        {
            cardItem = new JlhsCardData(Int32.Parse(it));
            Debug.Log("*******" + cardItem.Id + "   " + cardItem.Point + "     " + cardItem.Variety);
            orignalCard = UnityEngine.Object.Instantiate(TelnenexMain.hsGameResource.card) as GameObject;
            orignalCard.transform.parent = GameResource.ResourceInScenes.uiMyCardPanel.transform;
            orignalCard.name = "Card_" + i;
            orignalCard.transform.localPosition = GameResource.ResourceInScenes.resMyCard["Card" + i].transform.localPosition;
            // Depth steps by 2 per card so each card sits above the one before it, with room for a
            // layer between them.
            orignalCard.transform.GetComponent<UISprite>().depth = i * 2;
            orignalCard.transform.GetComponent<UISprite>().width = GameResource.ResourceInScenes.resMyCard["Card" + i].transform.GetComponent<UISprite>().width;
            orignalCard.transform.GetComponent<UISprite>().height = GameResource.ResourceInScenes.resMyCard["Card" + i].transform.GetComponent<UISprite>().height;
            orignalCard.transform.localScale = new Vector3(1f, 1f, 1f);
            // Created hidden; ShowCards or ShowOneCard reveals them after they are all built.
            orignalCard.active = false;
            switch (cardItem.Variety)
            {
                case EnumCardVariety.HEITAO:
                    // Every point except K is reduced modulo 13 before being cast back and written
                    // as its integer, so a point of 14 becomes 1 while K keeps its own value. The
                    // prefix and kind name depend only on the variety. The two joker varieties set
                    // neither name, so such a card reuses the names of the card before it, or
                    // empty names if it is first.
                    spriteSmall = "b_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "heitao";
                    break;
                case EnumCardVariety.HONGTAO:
                    spriteSmall = "r_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "hongtao";
                    break;
                case EnumCardVariety.MEIHUA:
                    spriteSmall = "b_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "meihua";
                    break;
                case EnumCardVariety.FANGKUAI:
                    spriteSmall = "r_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "fangkuai";
                    break;
                case EnumCardVariety.BIGKING:
                    break;
                case EnumCardVariety.SMALLKING:
                    break;
            }
            orignalCard.transform.Find("num0").GetComponent<UISprite>().spriteName = spriteSmall;
            orignalCard.transform.Find("num1").GetComponent<UISprite>().spriteName = spriteSmall;
            orignalCard.transform.Find("kind0").GetComponent<UISprite>().spriteName = spriteKind;
            orignalCard.transform.Find("kind1").GetComponent<UISprite>().spriteName = spriteKind;
            // The collider is matched to the sprite size copied from the template so clicks cover
            // the whole card.
            orignalCard.transform.GetComponent<BoxCollider>().size = new Vector3(orignalCard.transform.GetComponent<UISprite>().width, orignalCard.transform.GetComponent<UISprite>().height, 0);
            // Each card VO is given the hand it belongs to.
            cardVOItem = new JlhsCardVO(cardItem, orignalCard, this.cardListVO);
            cardListVO.AddCard(cardVOItem);
            i++;
        }
    }

    public void RemoveCardVO(string name)
    {
        cardListVO.RemoveCard(name);
    }

    public void RemoveOutCardVOFromCardList(JlhsChuPaiData outCardData)
    {
        this.cardListVO.RemoveOutCardVO(outCardData);
    }

    public void ShowCards()
    {
        Debug.Log("ShowCard");
        cardListVO.ShowCards();
    }

    public void ShowOneCard(int index)
    {
        Debug.Log("ShowOneCard");
        cardListVO.ShowOneCard(index);
    }

    public void MoveCardsToMiddle()
    {
        if (cardListVO.Count == 0)
        {
            return;
        }
        // The cards gather around the middle index: with 13 cards the pivot is 13 / 2 = 6, over
        // 0.5 seconds. The empty check avoids moving a hand with no cards.
        cardListVO.MoveTo(cardListVO.Count / 2, 0.5f);
    }

    public void SortCards()
    {
        if (cardListVO.Count == 0)
        {
            return;
        }
        // Point order is applied first and the special-type sort then runs on that point-ordered
        // list, so swapping the two calls changes the final layout.
        cardListVO.SortWithPoint();
        cardListVO.SortWithSpecialCardType();
    }

    public void MoveCardsToSide()
    {
        if (cardListVO.Count == 0)
        {
            return;
        }
        // Same pivot as MoveCardsToMiddle, e.g. index 6 of 13, used to spread the cards back out.
        cardListVO.MoveToSide(cardListVO.Count / 2, 0.5f);
    }

    /// <summary>
    /// Unlike the neighbouring hand methods, this one also tolerates a missing hand, so it can be
    /// called for any seat.
    /// </summary>
    public void MoveAllCardsDown()
    {
        if (cardListVO == null)
        {
            return;
        }
        if (cardListVO.Count == 0)
        {
            return;
        }
        cardListVO.MoveDownAllCards();
    }

    public void AddCardsEvent()
    {
        cardListVO.AddCardEvent();
    }

    /// <summary>
    /// True when the hand holds the card checked by HasRenTenCard; needs the local seat's hand.
    /// </summary>
    public bool CanLiangPai()
    {
        return cardListVO.HasRenTenCard();
    }

    public bool CanJiuPai()
    {
        // Either a boom or a cannon makes this action available.
        return cardListVO.HasBoom() || cardListVO.HasCannon();
    }

    /// <summary>
    /// Returns the hand's cards selected for playing, as reported by the card list.
    /// </summary>
    public List<JlhsCardVO> GetOutCardWill()
    {
        return this.cardListVO.GetOutCardWill();
    }



    public void ClearCurrectCardList()
    {
        if (cardListVO == null)
        {
            return;
        }
        if (cardListVO.Count == 0)
        {
            return;
        }
        // Only clears when there is a hand with at least one card; other seats pass through.
        cardListVO.ClearAllCards();
    }

    public void HideCurrectCardList()
    {
        if (cardListVO == null)
        {
            return;
        }
        if (cardListVO.Count == 0)
        {
            return;
        }
        cardListVO.HideAllCards();
    }

    /// <summary>
    /// The bind string is handed to the hand as is; seats without a hand ignore it.
    /// </summary>
    public void BindJiuCards(string bindCards)
    {
        if (cardListVO == null)
        {
            return;
        }
        cardListVO.BindCards(bindCards);
    }

    /// <summary>
    /// Seats without a hand report false; the local seat reports true only once its hand has no
    /// cards left.
    /// </summary>
    public bool IsOutAllCards()
    {
        bool ret = false;
        if (cardListVO == null)
        {
            return ret;
        }
        if (cardListVO.Count > 0)
        {
            ret = false;
        }
        else if (cardListVO.Count == 0)
        {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// 提示
    /// </summary>
    /// <param name="isMoveUp">是否先提起地上的牌</param>
    /// <param name="isContain">是否需要比较title pings</param>
    /// <returns>是否有牌提示</returns>
    public bool Tishi(EnumJlhsCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain,string cardIdContain)
    {
        // Lowers every raised card first so the hint starts from a clean hand instead of adding to
        // cards the player already lifted.
        if (isMoveUp)
        {
            cardListVO.MoveDownAllCards();
        }
        bool bln = false;
        bln = cardListVO.TiShiMiniCardVO(lastCardType, lastMaxPoint, lastOutCardCount, isMoveUp, isContain, cardIdContain);
        return bln;
    }

    /// <summary>
    /// True while the hand's hint list is empty, i.e. before any hint has been produced since the
    /// last ClearOutCardsTishi.
    /// </summary>
    public bool isTheFistClickTishiButton()
    {
        bool bln = true;
        if (cardListVO.GetCountOfOutCardsTishi() > 0)
        {
            bln = false;
        }
        return bln;
    }

    /// <summary>
    /// Passes the judge data to the hand so later hint searches can use it.
    /// </summary>
    public void RecordGameJudgeData(JlhsGameJudge gameJudge)
    {
        this.cardListVO.RecordGameJudgeData(gameJudge);
    }

    public void ClearOutCardsTishi()
    {
        this.cardListVO.ClearOutCardsTishi();
    }

    /// <summary>
    /// The hint list is read straight from the hand, so changes to it affect the hand's hint state.
    /// </summary>
    public List<JlhsCardVO> OutCardsTishi
    {
        get { return this.cardListVO.OutCardsTishi; }
    }

    public int GetMaxPointAtOutCardsTishi()
    {
        return this.cardListVO.GetMaxPointAtOutCardsTishi();
    }

    /// <summary>
    /// True before the first DrawOutCards, or after null is assigned through CurrectOutCardList.
    /// </summary>
    public bool OutCardListIsNull()
    {
        bool bln = false;
        if (currectOutCardList == null)
            bln = true;
        return bln;
    }

    /// <summary>
    /// Replaces the last play: the list is created on first use, each previous card VO is disposed,
    /// then new cards are built from the play's comma-separated ids. The cards are built but not
    /// placed; ShowOutCards does that.
    /// </summary>
    public void DrawOutCards(JlhsChuPaiData CurrectChuPaiData)
    {
        if (currectOutCardList == null)
        {
            currectOutCardList = new List<JlhsCardVO>();
        }
        if (currectOutCardList.Count > 0)
        {
            JlhsCardVO currectTobeRemoveVO = null;
            // Always takes the first element, so disposing while removing never skips an entry;
            // TrimExcess shrinks the backing array after each removal.
            while (currectOutCardList.Count > 0)
            {
                currectTobeRemoveVO = currectOutCardList[0];
                currectTobeRemoveVO.Dispose();
                currectOutCardList.Remove(currectTobeRemoveVO);
                currectOutCardList.TrimExcess();
                currectTobeRemoveVO = null;
            }
        }
        DrawOutCardVO(CurrectChuPaiData.OutCardData);
    }
    /// <summary>
    /// Builds table cards for a comma-separated id list. Only the num0 and kind0 corner is shown,
    /// and the collider is disabled so played cards cannot be clicked. The object name is the
    /// number sprite name, and the card VO is linked to the hand, which is null for other seats.
    /// </summary>
    private void DrawOutCardVO(string cardIds)
    {
        Debug.LogError(cardIds);
        string[] data = cardIds.Split(',');
        int i = 0;
        JlhsCardData cardItem = null;
        GameObject orignalCard = null;
        JlhsCardVO cardVOItem = null;
        string spriteSmall = string.Empty;
        string spriteKind = string.Empty;
        foreach (string it in data)
        {
            cardItem = new JlhsCardData(Int32.Parse(it));
            orignalCard = UnityEngine.Object.Instantiate(TelnenexMain.hsGameResource.tableCard) as GameObject;
            switch (cardItem.Variety)
            {
                case EnumCardVariety.HEITAO:
                    spriteSmall = "b_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "heitao";
                    break;
                case EnumCardVariety.HONGTAO:
                    spriteSmall = "r_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "hongtao";
                    break;
                case EnumCardVariety.MEIHUA:
                    spriteSmall = "b_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "meihua";
                    break;
                case EnumCardVariety.FANGKUAI:
                    spriteSmall = "r_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "fangkuai";
                    break;
                case EnumCardVariety.BIGKING:
                    break;
                case EnumCardVariety.SMALLKING:
                    break;
            }
            orignalCard.name = spriteSmall;
            orignalCard.transform.Find("num0").GetComponent<UISprite>().spriteName = spriteSmall;
            orignalCard.transform.Find("kind0").GetComponent<UISprite>().spriteName = spriteKind;
            orignalCard.transform.Find("num1").GetComponent<UISprite>().enabled = false;
            orignalCard.transform.Find("kind1").GetComponent<UISprite>().enabled = false;
            orignalCard.transform.GetComponent<BoxCollider>().enabled = false;
            cardVOItem = new JlhsCardVO(cardItem, orignalCard, cardListVO);
            currectOutCardList.Add(cardVOItem);
            i++;
        }
    }

    /// <summary>
    /// Lays the played cards out under rootObject, taking size from its first child. Container0 and
    /// Container2 get a row centred on child 6; Container1 and Container3 use one child per card,
    /// so those roots need at least as many children as cards. Any other root name only reparents
    /// and resizes the cards without placing or showing them.
    /// </summary>
    public void ShowOutCards(GameObject rootObject)
    {
        int width = rootObject.transform.GetChild(0).GetComponent<UISprite>().width;
        int height = rootObject.transform.GetChild(0).GetComponent<UISprite>().height;
        // The cards are ordered by JlhsCardVO's default comparison before they are laid out.
        currectOutCardList.Sort();
        for (int i = 0; i < currectOutCardList.Count; i++)
        {
            currectOutCardList[i].cardVO.transform.parent = rootObject.transform;
            currectOutCardList[i].cardVO.transform.localScale = new Vector3(1f, 1f, 1f);
            currectOutCardList[i].cardVO.transform.GetComponent<UISprite>().width = width;
            currectOutCardList[i].cardVO.transform.GetComponent<UISprite>().height = height;
        }

        Vector3 startPos;
        Vector3 step;
        Vector3 totalOffset;
        if (rootObject.name == "Container0"
            || rootObject.name == "Container2")
        {
            startPos = rootObject.transform.GetChild(6).position;
            // The step is the distance from child 1 to child 0, so the row follows the spacing
            // laid out in the scene.
            step = rootObject.transform.GetChild(0).position - rootObject.transform.GetChild(1).position;
        }
        else
        {
            startPos = rootObject.transform.GetChild(7).transform.position;
            step = rootObject.transform.GetChild(0).position - rootObject.transform.GetChild(1).position;
        }
        if (rootObject.name == "Container0"
            || rootObject.name == "Container2")
        {
            // Centring: targets run from startPos minus half the row to startPos plus half. With 3
            // cards the offsets are -1, 0 and +1 steps, and depths are 6, 4 and 2, so earlier
            // cards draw on top.
            totalOffset = (currectOutCardList.Count - 1) * step;
            for (int i = 0; i < currectOutCardList.Count; ++i)
            {
                currectOutCardList[i].cardVO.transform.GetComponent<UISprite>().depth = currectOutCardList.Count * 2 - i * 2;
                Vector3 targetPos = startPos - totalOffset * 0.5f + (step * i);
                // Cards already visible glide to their new spot over 0.25 seconds and are renamed
                // by index; hidden ones jump there and are then shown.
                if (currectOutCardList[i].cardVO.active)
                {
                    iTween.MoveTo(currectOutCardList[i].cardVO, targetPos, 0.25f);
                    currectOutCardList[i].cardVO.name = "OutCard_" + i;
                }
                else
                {
                    currectOutCardList[i].cardVO.transform.position = targetPos;
                    currectOutCardList[i].cardVO.active = true;
                }
            }
        }
        else if (rootObject.name == "Container1")
        {
            for (int i = 0; i < currectOutCardList.Count; ++i)
            {
                // Card i copies child i's position, with double the child's depth so it draws over
                // the placeholder layers.
                currectOutCardList[i].cardVO.transform.GetComponent<UISprite>().depth = rootObject.transform.GetChild(i).GetComponent<UISprite>().depth * 2;
                currectOutCardList[i].cardVO.transform.position = rootObject.transform.GetChild(i).transform.position;
                currectOutCardList[i].cardVO.active = true;
            }
        }
        else if (rootObject.name == "Container3")
        {
            for (int i = 0; i < currectOutCardList.Count; i++)
            {
                // Mirrored mapping: card i uses child Count - 1 - i, so with 3 cards the first
                // card takes child 2 and the last takes child 0.
                currectOutCardList[i].cardVO.transform.GetComponent<UISprite>().depth = rootObject.transform.GetChild(currectOutCardList.Count - 1 - i).GetComponent<UISprite>().depth * 2;
                currectOutCardList[i].cardVO.transform.position = rootObject.transform.GetChild(currectOutCardList.Count - 1 - i).transform.position;
                currectOutCardList[i].cardVO.active = true;
            }
        }
    }

    /// <summary>
    /// Only hides each played card; the VOs stay in the list so ShowOutCards can show them again or
    /// DrawOutCards can dispose them.
    /// </summary>
    public void HideOutCard()
    {
        Debug.Log("HideOutCard");
        if (currectOutCardList == null)
        {
            return;
        }
        if (currectOutCardList.Count == 0)
        {
            return;
        }
        foreach (JlhsCardVO it in currectOutCardList)
        {
            it.HideCard();
        }
    }

    /// <summary>
    /// Disposes every played card and empties the list but keeps the list object, so
    /// OutCardListIsNull stays false afterwards.
    /// </summary>
    public void ClearOutCardList()
    {
        if (currectOutCardList == null)
        {
            return;
        }
        if (currectOutCardList.Count == 0)
        {
            return;
        }
        JlhsCardVO currectTobeRemoveVO = null;
        while (currectOutCardList.Count > 0)
        {
            currectTobeRemoveVO = currectOutCardList[0];
            currectTobeRemoveVO.Dispose();
            currectOutCardList.Remove(currectTobeRemoveVO);
            currectOutCardList.TrimExcess();
            currectTobeRemoveVO = null;
        }
    }

    /// <summary>
    /// Exposes the list itself; assigning null makes OutCardListIsNull true and DrawOutCards will
    /// create a new one.
    /// </summary>
    public List<JlhsCardVO> CurrectOutCardList
    {
        get { return currectOutCardList; }
        set { currectOutCardList = value; }
    }

    /// <summary>
    /// Builds table cards for the leftovers at checkout. Unlike the played cards, the ids are
    /// separated by a backtick. An empty or whitespace-only string returns before anything is
    /// cleared, so cards from an earlier call stay in the list. Otherwise the old cards are
    /// disposed and each id becomes a non-clickable card with one visible corner.
    /// </summary>
    public void DrawRemainCards(JlhsCheckOutData CheckOutData)
    {
        Debug.Log("DrawRemainCards");
        if (string.IsNullOrEmpty(CheckOutData.RemainCardData.Trim()))
        {
            return;
        }
        string[] data = CheckOutData.RemainCardData.Split('`');
        if (remainCardList == null)
        {
            remainCardList = new List<JlhsCardVO>();
        }
        if (remainCardList.Count > 0)
        {
            JlhsCardVO currectTobeRemoveVO = null;
            while (remainCardList.Count > 0)
            {
                currectTobeRemoveVO = remainCardList[0];
                currectTobeRemoveVO.Dispose();
                remainCardList.Remove(currectTobeRemoveVO);
                remainCardList.TrimExcess();
                currectTobeRemoveVO = null;
            }
        }
        int i = 0;
        JlhsCardData cardItem = null;
        GameObject orignalCard = null;
        JlhsCardVO cardVOItem = null;
        string spriteSmall = string.Empty;
        string spriteKind = string.Empty;
        foreach (string it in data)
        {
            cardItem = new JlhsCardData(Int32.Parse(it));
            orignalCard = UnityEngine.Object.Instantiate(TelnenexMain.hsGameResource.tableCard) as GameObject;
            switch (cardItem.Variety)
            {
                case EnumCardVariety.HEITAO:
                    spriteSmall = "b_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "heitao";
                    break;
                case EnumCardVariety.HONGTAO:
                    spriteSmall = "r_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "hongtao";
                    break;
                case EnumCardVariety.MEIHUA:
                    spriteSmall = "b_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "meihua";
                    break;
                case EnumCardVariety.FANGKUAI:
                    spriteSmall = "r_" + (int)(cardItem.Point == EnumJlhsCardPoint.K ? cardItem.Point : (EnumJlhsCardPoint)((int)cardItem.Point % 13));
                    spriteKind = "fangkuai";
                    break;
                case EnumCardVariety.BIGKING:
                    break;
                case EnumCardVariety.SMALLKING:
                    break;
            }
            orignalCard.name = spriteSmall;
            orignalCard.transform.Find("num0").GetComponent<UISprite>().spriteName = spriteSmall;
            orignalCard.transform.Find("kind0").GetComponent<UISprite>().spriteName = spriteKind;
            orignalCard.transform.Find("num1").GetComponent<UISprite>().enabled = false;
            orignalCard.transform.Find("kind1").GetComponent<UISprite>().enabled = false;
            orignalCard.transform.GetComponent<BoxCollider>().enabled = false;
            cardVOItem = new JlhsCardVO(cardItem, orignalCard, cardListVO);
            remainCardList.Add(cardVOItem);
            i++;
        }
    }

    /// <summary>
    /// Places the leftover cards with the same container rules as ShowOutCards, without sorting
    /// them first. Here Container1 and Container3 also tween cards that are already visible over
    /// 0.25 seconds, as the centred row does. Does nothing when DrawRemainCards has produced no
    /// cards.
    /// </summary>
    public void ShowRemainCards(GameObject rootObject)
    {
        Debug.Log("ShowRemainCards");
        if (remainCardList == null)
        {
            return;
        }
        if (remainCardList.Count == 0)
        {
            return;
        }
        int width = rootObject.transform.GetChild(0).GetComponent<UISprite>().width;
        int height = rootObject.transform.GetChild(0).GetComponent<UISprite>().height;
        for (int i = 0; i < remainCardList.Count; i++)
        {
            remainCardList[i].cardVO.transform.parent = rootObject.transform;
            remainCardList[i].cardVO.transform.localScale = new Vector3(1f, 1f, 1f);
            remainCardList[i].cardVO.transform.GetComponent<UISprite>().width = width;
            remainCardList[i].cardVO.transform.GetComponent<UISprite>().height = height;
        }

        Vector3 startPos;
        Vector3 step;
        Vector3 totalOffset;
        if (rootObject.name == "Container0"
            || rootObject.name == "Container2")
        {
            startPos = rootObject.transform.GetChild(6).position;
            step = rootObject.transform.GetChild(0).position - rootObject.transform.GetChild(1).position;
        }
        else
        {
            startPos = rootObject.transform.GetChild(7).transform.position;
            step = rootObject.transform.GetChild(0).position - rootObject.transform.GetChild(1).position;
        }
        if (rootObject.name == "Container0"
            || rootObject.name == "Container2")
        {
            // Same centring as the played cards: with 4 cards the offsets are -1.5, -0.5, 0.5 and
            // 1.5 steps from startPos, and depths 8, 6, 4 and 2.
            totalOffset = (remainCardList.Count - 1) * step;
            for (int i = 0; i < remainCardList.Count; ++i)
            {
                remainCardList[i].cardVO.transform.GetComponent<UISprite>().depth = remainCardList.Count * 2 - i * 2;
                Vector3 targetPos = startPos - totalOffset * 0.5f + (step * i);
                if (remainCardList[i].cardVO.active)
                {
                    iTween.MoveTo(remainCardList[i].cardVO, targetPos, 0.25f);
                    remainCardList[i].cardVO.name = "RemainCard_" + i;
                }
                else
                {
                    remainCardList[i].cardVO.transform.position = targetPos;
                    remainCardList[i].cardVO.active = true;
                }
            }
        }
        else if (rootObject.name == "Container1")
        {
            for (int i = 0; i < remainCardList.Count; ++i)
            {
                remainCardList[i].cardVO.transform.GetComponent<UISprite>().depth = rootObject.transform.GetChild(i).GetComponent<UISprite>().depth * 2;
                Vector3 targetPos = rootObject.transform.GetChild(i).transform.position;

                if (remainCardList[i].cardVO.active)
                {
                    iTween.MoveTo(remainCardList[i].cardVO, targetPos, 0.25f);
                    remainCardList[i].cardVO.name = "RemainCard_" + i;
                }
                else
                {
                    remainCardList[i].cardVO.transform.position = targetPos;
                    remainCardList[i].cardVO.active = true;
                }
            }
        }
        else if (rootObject.name == "Container3")
        {
            for (int i = 0; i < remainCardList.Count; i++)
            {
                remainCardList[i].cardVO.transform.GetComponent<UISprite>().depth = rootObject.transform.GetChild(remainCardList.Count - 1 - i).GetComponent<UISprite>().depth * 2;
                Vector3 targetPos = rootObject.transform.GetChild(remainCardList.Count - 1 - i).transform.position;
                if (remainCardList[i].cardVO.active)
                {
                    iTween.MoveTo(remainCardList[i].cardVO, targetPos, 0.25f);
                    remainCardList[i].cardVO.name = "RemainCard_" + i;
                }
                else
                {
                    remainCardList[i].cardVO.transform.position = targetPos;
                    remainCardList[i].cardVO.active = true;
                }
            }
        }
    }

    /// <summary>
    /// Disposes each leftover card and empties the list, so DrawRemainCards must run again before
    /// they can be shown.
    /// </summary>
    public void HideRemainCard()
    {
        Debug.Log("HideRemainCard");
        if (remainCardList == null)
        {
            return;
        }
        if (remainCardList.Count == 0)
        {
            return;
        }
        JlhsCardVO currectTobeRemoveVO = null;
        while (remainCardList.Count > 0)
        {
            currectTobeRemoveVO = remainCardList[0];
            currectTobeRemoveVO.Dispose();
            remainCardList.Remove(currectTobeRemoveVO);
            remainCardList.TrimExcess();
            currectTobeRemoveVO = null;
        }
        remainCardList.Clear(); 
    }

    /// <summary>
    /// The counter is passed by reference, so the shown-card view updates the count that
    /// CountLiangPai reports; InitGameData sets it back to zero.
    /// </summary>
    public void InitLiangCardPrefab(EnumJlhsBidCardType bidCardType, string cards)
    {
        this.roleLiangPaiVO.InitLiangPaiVO(bidCardType, cards, (int)this.SeatDirection, ref this.countLiangPai);
    }

    public int CountLiangPai
    {
        get { return this.countLiangPai; }
        set { this.countLiangPai = value; }
    }

    /// <summary>
    /// Plays the effect set up by InitLiangCardPrefab; the view must exist, as there is no null
    /// check.
    /// </summary>
    public void PlayLiangCardPrefab()
    {
        this.roleLiangPaiVO.Play();
    }

    public void HideLiangCardPrefab()
    {
        if (roleLiangPaiVO == null)
        {
            return;
        }
        this.roleLiangPaiVO.Hide();
    }

    public void ClearLiangCardPrefab()
    {
        if (roleLiangPaiVO == null)
        {
            return;
        }
        roleLiangPaiVO.Clear();
    }

    /// <summary>
    /// Unlike the shown-card setup, no counter is passed here; the seat direction is handed over as
    /// an int for placement.
    /// </summary>
    public void InitJiuCardPrefab(EnumJlhsBidCardType bidCardType, string cards)
    {
        this.roleJiuPaiVO.InitJiuPaiVO(bidCardType, cards, (int)this.SeatDirection);
    }

    public void PlayJiuCardPrefab()
    {
        this.roleJiuPaiVO.Play();
    }

    public void HideJiuCardPrefab()
    {
        if (roleJiuPaiVO == null)
        {
            return;
        }
        this.roleJiuPaiVO.Hide();
    }

    public void ClearJiuCardPrefab()
    {
        if (roleJiuPaiVO == null)
        {
            return;
        }
        this.roleJiuPaiVO.Clear();
    }

    /// <summary>
    /// Both Ding effect methods go through the bubble view and do nothing for seats whose views are
    /// not created.
    /// </summary>
    public void PlayDingPaiPrefab()
    {
        if (roleBubbleVO != null)
        {
            roleBubbleVO.playDingCardPerfab();
        }
    }

    public void HideDingPaiPrefab()
    {
        if (roleBubbleVO != null)
        {
            roleBubbleVO.HideBubbleTipDingCard();
        }
    }

    /// <summary>
    /// Unlike DisplayGameRank, no rank range or null check is applied before the rank view is
    /// called.
    /// </summary>
    public void DisplayRank(int rank)
    {
        Debug.Log("222名次面片显示2！！！"+rank);
        this.roleRankVO.DisplayGameRank(rank);
    }

    /// <summary>
    /// Plays the ready animation once per round; later calls are ignored until InitNoReady, and
    /// nothing happens while the seat has no bubble view.
    /// </summary>
    public void PlayPrefabsReady()
    {
        if (roleBubbleVO != null && !hasPlayPrefavsReady)
        {
            Debug.Log(this.SeatDirection + "____播放准备动画");
            roleBubbleVO.PlayReadyPrefabs((int)this.SeatDirection);
            hasPlayPrefavsReady = true;
        }
    }

    public void DisPlayBubbleTipReady()
    {
        if (roleBubbleVO != null)
        {
            roleBubbleVO.DisplayBubbleTipReady();
        }
    }

    public void HideBubbleTipReady()
    {
        if (roleBubbleVO != null)
        {
            roleBubbleVO.HideBubbleTipReady();
        }
    }

    public JlhsRoleHumanSound HumanSound
    {
        get { return humanSound; }
    }

    #region ROLE DATA

    public int RoleId
    {
        get { return roleDataInScenes.RoleId; }
        set { roleDataInScenes.RoleId = value; }
    }

    public int Level
    {
        get { return roleDataInScenes.Level; }
        set { roleDataInScenes.Level = value; }
    }

    public int CurrectExp
    {
        get { return roleDataInScenes.CurrectExp; }
        set { roleDataInScenes.CurrectExp = value; }
    }

    /// <summary>
    /// Besides storing the direction, this drives the view life cycle: a seated player with no
    /// views gets them built by InitOtherVO, and an unseated player with views has them cleared by
    /// ClearVO. Because the Seat value decides the branch, assign Seat before SeatDirection. Any
    /// other case only logs when views exist.
    /// </summary>
    public DeskDircetion SeatDirection
    {
        get { return roleDataInScenes.SeatDirection; }
        set
        {
            roleDataInScenes.SeatDirection = value;
            if (roleDataInScenes.Seat != JlhsRoleSeatIDEnum.NoSeat && roleBodyVO == null)
            {
                InitOtherVO();
            }
            else if (roleDataInScenes.Seat == JlhsRoleSeatIDEnum.NoSeat && roleBodyVO != null)
            {
                ClearVO();
            }
            else if (roleBodyVO != null)
            {
                Debug.Log("roleBodyVO is not null.................");
            }
        }
    }

    /// <summary>
    /// Switches the body and repaints its texture for the current state, including SitDown, which
    /// the CurrectState setter would skip.
    /// </summary>
    public void UpdateBody()
    {
        roleBodyVO.ChangeBody();
        roleBodyVO.UpdateBodyPlaneTexture(roleDataInScenes.CurrectStatus);
    }

    public bool CanDingPai
    {
        get { return roleDataInScenes.CanDingPai; }
        set { roleDataInScenes.CanDingPai = value; }
    }

    public bool HasDingPai
    {
        get { return roleDataInScenes.HasDingPai; }
        set { roleDataInScenes.HasDingPai = value; }
    }

    public bool CanSurrender
    {
        get { return roleDataInScenes.CanSurrender; }
        set { roleDataInScenes.CanSurrender = value; }
    }

    public bool HasSurrender
    {
        get { return roleDataInScenes.HasSurrender; }
        set { roleDataInScenes.HasSurrender = value; }
    }

    public bool IsTuoGuan
    {
        get { return roleDataInScenes.IsTuoGuan; }
        set { roleDataInScenes.IsTuoGuan = value; }
    }

    public int CountOverTime
    {
        get
        {
            return roleDataInScenes.CountOverTime;
        }
        set
        {
            roleDataInScenes.CountOverTime = value;
        }
    }

    #endregion

    public bool IsDisposed
    {
        get { return isDisposed; }
    }

    /// <summary>
    /// Suppressing finalization stops the finalizer from running Dispose(false) later for an object
    /// that is already released.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// On a manual dispose every view that exists, including the hand, is disposed; the finalizer
    /// path skips that and only drops the model and resource references. isDisposed is set at the
    /// end, so later calls do nothing.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
                if (roleBodyVO != null)
                {
                    this.roleBodyVO.Dispose();
                }
                if (roleBubbleVO != null)
                {
                    this.roleBubbleVO.Dispose();
                }
                if (this.RoleButtonVO != null)
                {
                    this.RoleButtonVO.Dispose();
                }
                if (roleFontTipVO != null)
                {
                    this.roleFontTipVO.Dispose();
                }
                if (roleInfoVO != null)
                {
                    this.roleInfoVO.Dispose();
                }
                if (roleJiuPaiVO != null)
                {
                    this.roleJiuPaiVO.Dispose();
                }
                if (roleLiangPaiVO != null)
                {
                    this.roleLiangPaiVO.Dispose();
                }
                if (roleMiniInfoVO != null)
                {
                    this.roleMiniInfoVO.Dispose();
                }
                if (roleRankVO != null)
                {
                    this.roleRankVO.Dispose();
                }
                if (cardListVO != null)
                {
                    this.cardListVO.Dispose();
                }
            }
            if (roleDataInScenes != null)
            {
                roleDataInScenes = null;
            }
            if (GameResource != null)
            {
                GameResource = null;
            }
        }
        isDisposed = true;
    }

    /// <summary>
    /// Runs only when Dispose was never called, and releases references without touching the views.
    /// </summary>
    ~JlhsRoleVO()
    {
        Dispose(false);
    }
}
