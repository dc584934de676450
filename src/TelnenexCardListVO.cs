/*
 * Keeps the local player's hand as a list of TelnenexCardVO and drives its on-screen behaviour:
 * layout tweens based on the scene slots UI_MyCard/Card0 to Card12, sorting, selection, raising
 * and lowering, removal after play, and a hint search for the smallest play that beats the
 * previous one. Card GameObjects are renamed "MyCard_" plus their list index, and the selection
 * code, GetCardIds, MoveUpCards and RemoveCard parse that index back with Substring(7), so list
 * order and names must be kept in step by SortWithPoint, SortWithSpecialCardType or MoveToSide.
 * The hint path runs TiShiMiniCardVO, then MoveUpMiniCardVO, then one per-type finder; finders
 * store their pick in OutCardsTishi and, when isMoveUp is set, raise those cards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements IDisposable with a finalizer as a fallback. Once Dispose has run, cardList is null,
/// so any member that reads cardList must not be called again on the same instance; IsDisposed lets
/// callers check this first.
/// </summary>
public class TelnenexCardListVO : IDisposable
{
    /// <summary>
    /// The hand in display order. After a sort the card at index i carries the GameObject name
    /// "MyCard_i"; AddCard and RemoveCard change the list without renaming, so names and indices
    /// can disagree until the next sort.
    /// </summary>
    public List<TelnenexCardVO> cardList;                           //牌

    /// <summary>
    /// World positions of the 13 slot objects, read once in the constructor. MoveTo and MoveToSide
    /// take slot 6 as the centre of the hand and slot 0 minus slot 1 as the step between
    /// neighbouring cards.
    /// </summary>
    private List<Vector3> initCardPositions;                    //初始化的时候牌局里最牌的坐标
    /// <summary>
    /// Horizontal gap between the first two slots, measured in local space; the layout methods
    /// declare a local Vector3 of the same name measured in world space instead.
    /// </summary>
    private float interval;                                     //牌之间的间隔
    /// <summary>
    /// Width of the UISprite on slot Card0, in NGUI's integer units, read once when the hand is
    /// built.
    /// </summary>
    private int cardWidth;                                      //牌的宽度
    /// <summary>
    /// Height of the same Card0 sprite, read at the same time as cardWidth.
    /// </summary>
    private int cardHeight;                                     //牌的高度

    /// <summary>
    /// Set by Dispose(bool) and exposed through IsDisposed; it makes a second Dispose call skip the
    /// card cleanup.
    /// </summary>
    private bool isDisposed = false;

    /// <summary>
    /// Cards chosen by the most recent hint. Each finder clears it before adding its pick, so it
    /// holds one hint at a time; TiShiMiniCardVO reads its count to choose where a DoubleRedTen
    /// search starts, MoveUpMiniCardVO reads it to decide when to store lastSinglePoint, and
    /// GetMaxPointAtOutCardsTishi sorts it.
    /// </summary>
    public List<TelnenexCardVO> OutCardsTishi;                      //提示功能中用到

    #region 构造方法
    /// <summary>
    /// Requires the scene to contain objects at the paths UI_MyCard/Card0 through UI_MyCard/Card12
    /// and a UISprite on Card0; GameObject.Find returns null for a missing path and the following
    /// .transform access then throws NullReferenceException. The initial capacity of 13 matches
    /// those 13 slots.
    /// </summary>
    public TelnenexCardListVO()
    {
        isDisposed = false;
        cardList = new List<TelnenexCardVO>(13);
        isDisposed = false;
        OutCardsTishi = new List<TelnenexCardVO>();

        initCardPositions = new List<Vector3>(13);
        // Positions are captured once, in world space, so later movement of the slot objects is
        // not reflected in the layout targets.
        for (int i = 0; i < 13; i++)
        {
            initCardPositions.Add(GameObject.Find("UI_MyCard/Card" + i).transform.position);
        }
        // Local x of Card1 minus local x of Card0; for example slots at local x 0 and 46 give an
        // interval of 46.
        interval = GameObject.Find("UI_MyCard/Card1").transform.localPosition.x - GameObject.Find("UI_MyCard/Card0").transform.localPosition.x;
        cardWidth = GameObject.Find("UI_MyCard/Card0").transform.GetComponent<UISprite>().width;
        cardHeight = GameObject.Find("UI_MyCard/Card0").transform.GetComponent<UISprite>().height;
    }
    #endregion

    #region 释放资源方法
    /// <summary>
    /// Becomes true after the first Dispose call or finalization and stays true for the life of the
    /// object.
    /// </summary>
    public bool IsDisposed
    {
        get
        {
            return isDisposed;
        }
    }

    /// <summary>
    /// Public entry of the dispose pattern: releases the cards, then GC.SuppressFinalize removes
    /// this object from the finalization queue so the finalizer does not repeat the cleanup.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Shared cleanup for Dispose and the finalizer. Both paths dispose every card in cardList and
    /// then set cardList to null; the isDisposed check makes any later call skip that work.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
            }
            // 无论Disposing是否为true，被管理的（Managed）资源都会在这里被清理(cardData)

            if (cardList.Count > 0)
            {
                TelnenexCardVO tempCard = null;
                // Always removes index 0 before disposing that card, so the list shrinks by one
                // per pass and the loop ends when it is empty; three cards take three passes.
                while (cardList.Count > 0)
                {
                    tempCard = (TelnenexCardVO)cardList[0];
                    cardList.Remove(tempCard);
                    tempCard.Dispose();
                }
            }
            cardList.Clear();
            // After this line cardList is null; ShowCards, Count and the other members that read
            // it would throw NullReferenceException if called.
            cardList = null;
        }

        // Set outside the check, so the flag is true after any call, including one that skipped
        // the cleanup.
        isDisposed = true;
    }

    /// <summary>
    /// Runs only when Dispose was not called, since Dispose suppresses finalization; it goes
    /// through the same card cleanup with the flag false.
    /// </summary>
    ~TelnenexCardListVO()
    {
        Dispose(false);
    }
    #endregion

    /// <summary>
    ///  显示所有牌
    /// </summary>
    public void ShowCards()
    {
        // Calls Display on each card in list order; an empty hand does nothing.
        foreach (TelnenexCardVO item in cardList)
        {
            item.Display();
        }
    }

    /// <summary>
    /// 显示指定的一张牌
    /// </summary>
    /// <param name="index"></param>
    public void ShowOneCard(int index)
    {
        // Out-of-range indices, negatives included, return without effect instead of throwing.
        if (index < 0 || index >= cardList.Count)
        {
            return;
        }
        cardList[index].Display();
    }

    /// <summary>
    /// 把牌移动到中心位置
    /// </summary>
    /// <param name="keyIndex"></param>
    public void MoveTo(int keyIndex, float time)
    {
        //计算出第一张牌飞行结束之后的位置
        Vector3 firstEndPos = initCardPositions[6];
        //计算出来每张牌之间的间隔
        Vector3 interval = initCardPositions[0] - initCardPositions[1];
        //计算出来重叠之后的长度
        Vector3 moveLength = (cardList.Count - 1) * interval;
        // Depth is Count*2 - i*2, so with 5 cards the depths are 10, 8, 6, 4 and 2; in NGUI a
        // higher depth draws on top, so card 0 covers the cards after it while they fly.
        for (int i = 0; i < cardList.Count; i++)
        {
            //自动生成每张牌的飞行的结束位置
            Vector3 endPos = firstEndPos - moveLength * 0.5f + interval * i;
            //设置牌飞行过程中的层级
            cardList[i].cardVO.transform.GetComponent<UISprite>().depth = cardList.Count * 2 - i * 2;
            // Each card is tweened by iTween to the same point, slot 6's world position, over time
            // seconds, so the hand gathers in one stack at the centre.
            iTween.MoveTo(cardList[i].cardVO, firstEndPos, time);
        }
    }

    /// <summary>
    /// 把牌移动到中心位置
    /// </summary>
    /// <param name="keyIndex"></param>
    public void MoveToSide(int keyIndex, float time)
    {
        //计算出第一张牌飞行结束之后的位置
        Vector3 firstEndPos = initCardPositions[6];
        //计算出来每张牌之间的间隔  
        Vector3 interval = initCardPositions[0] - initCardPositions[1];
        //计算出来重叠之后的长度
        Vector3 moveLength = (cardList.Count - 1) * interval;
        // Layout trace for 3 cards with step d = slot0 - slot1: moveLength is 2d, so card i ends
        // at centre - d + i·d, giving centre - d, centre and centre + d. If slot 1 lies to the
        // right of slot 0, d points left, so card 0 lands right of centre and later cards step
        // leftward. Depths are set as in MoveTo.
        for (int i = 0; i < cardList.Count; i++)
        {
            //自动生成每张牌的飞行的结束位置
            Vector3 endPos = firstEndPos - moveLength * 0.5f + interval * i;
            //设置牌飞行过程中的层级
            cardList[i].cardVO.transform.GetComponent<UISprite>().depth = cardList.Count * 2 - i * 2;
            // Renaming here puts each GameObject name back in step with its list index, which the
            // selection and removal code parses.
            cardList[i].cardVO.name = "MyCard_" + i;
            // Tweens the card to its own spread position endPos over time seconds.
            iTween.MoveTo(cardList[i].cardVO, endPos, time);
        }
    }

    /// <summary>
    /// 添加牌
    /// </summary>
    /// <param name="item"></param>
    public void AddCard(TelnenexCardVO cardVO)
    {
        // Appends without renaming or repositioning; the card keeps its current name until a sort
        // or MoveToSide renames it.
        cardList.Add(cardVO);
    }

    /// <summary>
    /// 出牌之后，移除手里的牌对应的name
    /// </summary>
    /// <param name="item"></param>
    public void RemoveCard(string name)
    {
        // The index comes from the name: "MyCard_3".Substring(7) is "3", so index 3. A name
        // shorter than seven characters, or a non-numeric rest, throws, and an index at or past
        // Count throws ArgumentOutOfRangeException on the next line.
        int index = int.Parse(name.Substring(7).Trim());
        // The card is only taken out of the list: it is not hidden or disposed here, and the
        // remaining cards keep their old names, so names after the removed index are one higher
        // than their new indices until the next sort.
        cardList.Remove(cardList[index]);
        // Shrinks the backing array to the new count.
        cardList.TrimExcess();
    }

    /// <summary>
    /// 出牌之后，移除手里的牌对应的name
    /// </summary>
    /// <param name="item"></param>
    public void RemoveOutCardVO(TelnenexChuPaiData outCardData)
    {
        // Iterates over a copy because the loop removes items from cardList; removing from the
        // list being enumerated would make the List enumerator throw InvalidOperationException.
        List<TelnenexCardVO> newcardList = new List<TelnenexCardVO>(this.cardList);
        foreach (TelnenexCardVO item in newcardList)
        {
            for (int i = 0; i < outCardData.OutCardDataList.Count; i++)
            {
                // Cards are matched by cardData.Id against each played card; a match is hidden,
                // taken out of cardList and disposed here, so the caller does not dispose it
                // again.
                if (item.cardData.Id == outCardData.OutCardDataList[i].Id)
                {
                    item.HideCard();
                    cardList.Remove(item);
                    cardList.TrimExcess();
                    item.Dispose();
                }
            }
        }
        //重排手牌，让手牌中没有卡牌的空隙
        SortWithPoint();
        // SortWithSpecialCardType calls SortWithPoint again after pulling its special groups out,
        // so after these two calls every remaining card is renamed to its final index and the hand
        // has no gaps.
        SortWithSpecialCardType();
    }

    /// <summary>
    /// 按照选中的牌的方向重新排序已经选中的牌
    ///  218,215,214,204
    /// </summary>
    public void GetCardsAsSelected(Color defaultColor, int maxCardIndex, int miniCardIndex)
    {
        // Selection is stored as card names in TelnenexCardConstant.CardListBySelected. For
        // RightToLeft, the bounds passed in are replaced by the indices of the first and last
        // selected names. The cards at both bounds and between them are highlighted and selected.
        // Cards strictly between the bounds are moved to the end of the selection list, once each.
        // Cards outside the bounds are removed from the list and reset to defaultColor. An empty
        // selection list changes nothing.
        int tempCardIndex = -1;
        // The selection list holds names such as "MyCard_4"; the bounds below are parsed from
        // those names and compared with indices parsed from each card's own name, so every card
        // must still carry its "MyCard_" name.
        if (TelnenexCardConstant.CardListBySelected.Count > 0)
        {
            //正常的牌的组合，不处理
            if (TelnenexCardConstant.CardDirection == HsCardMouseDirectionEnum.RightToLeft)
            {
                // Worked case for RightToLeft: selection ["MyCard_2", "MyCard_5"] gives
                // maxCardIndex 5 from the last name and miniCardIndex 2 from the first, whatever
                // values were passed in. For any other direction the passed bounds are used as
                // given.
                string tempMaxCardName = TelnenexCardConstant.CardListBySelected[TelnenexCardConstant.CardListBySelected.Count - 1];
                maxCardIndex = int.Parse(tempMaxCardName.Substring(7).Trim());
                string tempMiniCardName = TelnenexCardConstant.CardListBySelected[0];
                miniCardIndex = int.Parse(tempMiniCardName.Substring(7).Trim());
            }

            foreach (TelnenexCardVO item in cardList)
            {
                // Each card's own index; with bounds 2 and 5, cards 2 and 5 take the first branch,
                // cards 3 and 4 the second, and cards 0, 1 and 6 upward the third.
                tempCardIndex = int.Parse(item.cardVO.name.Substring(7).Trim());
                // When both bounds are equal, only that one card is highlighted and the middle
                // branch matches nothing.
                if (miniCardIndex == tempCardIndex || tempCardIndex == maxCardIndex)
                {
                    item.cardVO.GetComponent<UISprite>().color = ConstString.CardMouseEnterColor;
                    item.IsSelected = true;
                }
                else if (miniCardIndex < tempCardIndex && tempCardIndex < maxCardIndex)
                {
                    // Removing every copy before the single Add keeps each middle card's name in
                    // the list exactly once, however many times earlier calls added it.
                    while (TelnenexCardConstant.CardListBySelected.Contains(item.cardVO.name))
                    {
                        TelnenexCardConstant.CardListBySelected.Remove(item.cardVO.name);
                    }
                    TelnenexCardConstant.CardListBySelected.Add(item.cardVO.name);

                    item.cardVO.GetComponent<UISprite>().color = ConstString.CardMouseEnterColor;
                    item.IsSelected = true;
                }
                else if (miniCardIndex > tempCardIndex || tempCardIndex > maxCardIndex)
                {
                    // When miniCardIndex is not above maxCardIndex this test covers every card the
                    // two tests above did not. With reversed bounds, e.g. mini 5 and max 2, every
                    // card other than 2 and 5 lands here and is deselected.
                    while (TelnenexCardConstant.CardListBySelected.Contains(item.cardVO.name))
                    {
                        TelnenexCardConstant.CardListBySelected.Remove(item.cardVO.name);
                    }
                    // Deselected cards get the caller's defaultColor rather than a fixed colour.
                    item.cardVO.GetComponent<UISprite>().color = defaultColor;
                    item.IsSelected = false;
                }
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 返回选中的牌的ids格式：200,201,202,
    /// </summary>
    /// <returns></returns>
    public string GetCardIds()
    {
        // Returns an empty string for an empty selection; otherwise each selected card's
        // cardData.Id followed by a comma, in selection-list order, e.g. names MyCard_0 and
        // MyCard_2 over cards with ids 200 and 202 give "200,202,". The trailing comma is kept.
        string cardIds = string.Empty;
        if (TelnenexCardConstant.CardListBySelected.Count < 1)
        {
            return cardIds;
        }

        int tempCardIndex = -1;

        foreach (string item in TelnenexCardConstant.CardListBySelected)
        {
            tempCardIndex = int.Parse(item.Substring(7).Trim());
            // Names whose index is at or past the hand size are skipped rather than throwing,
            // which covers names left over after cards were removed without a re-sort.
            if (tempCardIndex >= cardList.Count)
            {
                continue;
            }
            cardIds += cardList[tempCardIndex].cardData.Id + ",";
        }
        return cardIds;
    }

    /// <summary>
    /// 向上移动选中的牌
    /// </summary>
    public void MoveUpCards()
    {
        // Raises each selected card through MoveUpCardVO and then empties the selection, so a
        // second call in a row raises nothing.
        if (TelnenexCardConstant.CardListBySelected.Count < 1)
        {
            return;
        }
        int tempCardIndex = -1;
        foreach (string item in TelnenexCardConstant.CardListBySelected)
        {
            tempCardIndex = int.Parse(item.Substring(7).Trim());
            if (tempCardIndex >= cardList.Count)
            {
                continue;
            }
            cardList[tempCardIndex].MoveUpCardVO();
            // Raising a card that is bound as IsBindAsJiuPaid also raises every bound card in the
            // hand; this happens once for each bound card in the selection.
            if (cardList[tempCardIndex].IsBindAsJiuPaid)
            {
                MoveUpTheJiuCards();
            }
        }

        //清空选中的牌对应的name
        TelnenexCardConstant.CardListBySelected.Clear();
    }

    /// <summary>
    /// 向上移动旧牌，否则旧牌和选中的牌在一起
    /// </summary>
    public void MoveUpTheJiuCards()
    {
        //旧牌一直往上走，
        foreach (TelnenexCardVO cardVO in cardList)
        {
            // Every card whose IsBindAsJiuPaid is set gets MoveUpCardVO, including the one that
            // triggered the call.
            if (cardVO.IsBindAsJiuPaid)
            {
                cardVO.MoveUpCardVO();
            }
        }
    }

    /// <summary>
    /// Mirror of MoveUpCards: lowers each selected card by parsed index, lowers every bound card
    /// when a selected card is bound, then empties the selection. An empty selection returns before
    /// anything is lowered.
    /// </summary>
    public void MoveDownCards()
    {
        if (TelnenexCardConstant.CardListBySelected.Count < 1)
        {
            return;
        }
        int tempCardIndex = -1;
        foreach (string item in TelnenexCardConstant.CardListBySelected)
        {
            tempCardIndex = int.Parse(item.Substring(7).Trim());
            if (tempCardIndex >= cardList.Count)
            {
                continue;
            }
            cardList[tempCardIndex].MoveDownCardVO();
            if (cardList[tempCardIndex].IsBindAsJiuPaid)
            {
                MoveDownTheJiuCards();
            }
        }

        //清空选中的牌对应的name
        TelnenexCardConstant.CardListBySelected.Clear();
    }

    /// <summary>
    /// Lowers every card whose HaveMoveUp is set, not only selected ones, and empties the selection
    /// list; cards that are not raised are left alone.
    /// </summary>
    public void MoveDownAllCards()
    {
        for (int i = cardList.Count - 1; i > -1; i--)
        {
            if (cardList[i].HaveMoveUp)
            {
                cardList[i].MoveDownCardVO();
            }
        }
        //清空选中的牌对应的name
        TelnenexCardConstant.CardListBySelected.Clear();
    }

    /// <summary>
    /// 向下移动旧牌
    /// </summary>
    public void MoveDownTheJiuCards()
    {
        //旧牌一直往下走，
        foreach (TelnenexCardVO cardVO in cardList)
        {
            // Counterpart of MoveUpTheJiuCards: every bound card gets MoveDownCardVO.
            if (cardVO.IsBindAsJiuPaid)
            {
                cardVO.MoveDownCardVO();
            }
        }
    }

    /// <summary>
    /// 重新排序,按照牌型从小到达
    /// </summary>
    public void SortWithPoint()
    {
        //按点数重新排序
        cardList.Sort();

        //取消所有的牌的name以及movedown
        int count = 0;
        // The Sort above uses TelnenexCardVO's own comparison, so the order is whatever that
        // comparison defines. This loop then names card i "MyCard_i" from the last index down and
        // sets inactive card objects active, so a sort also brings hidden card objects back.
        for (int i = cardList.Count - 1; i > -1; i--)
        {
            //重新设置 牌的name属性和depth属性和辈管属性
            if (cardList[i].cardVO.active)
            {
                cardList[i].cardVO.name = "MyCard_" + i;
                count++;
            }
            else
            {
                // Inactive objects are reactivated before renaming; both branches end with the
                // same name.
                cardList[i].cardVO.active = true;
                cardList[i].cardVO.name = "MyCard_" + i;
                count++;
            }
        }
    }

    /// <summary>
    /// 带霸
    /// </summary>
    public void SortWithSpecialCardType()
    {
        // Pulls special groups out of the hand, sorts the rest with SortWithPoint, and appends the
        // groups at the end: unbound Four-Four-A groups, then one bound Four-Four-A group, then
        // the two cards with Id 310 or 110. Each appended card is named with the Count before its
        // Add, which equals the index it lands at.
        List<TelnenexCardVO> cardTen = new List<TelnenexCardVO>();
        List<TelnenexCardVO> cardA = new List<TelnenexCardVO>();
        List<TelnenexCardVO> cardFour = new List<TelnenexCardVO>();
        List<TelnenexCardVO> jiucardList_A = new List<TelnenexCardVO>();
        List<TelnenexCardVO> jiucardList_4 = new List<TelnenexCardVO>();

        bool bHasTenCards = false;
        int bHas44AQuard = 0;
        int bHas44A = 0;

        for (int i = 0; i < cardList.Count; i++)
        {
            // The Id test comes first, so a card with Id 310 or 110 is never placed in the A or
            // Four lists even if its point matches; cards of other points fall through every
            // branch and stay in place.
            if (cardList[i].cardData.Id == 310 || cardList[i].cardData.Id == 110)
            {
                cardTen.Add(cardList[i]);
            }
            else if (cardList[i].cardData.Point == EnumTelnenexCardPoint.A && !cardList[i].IsBindAsJiuPaid)
            {
                cardA.Add(cardList[i]);
            }
            else if (cardList[i].cardData.Point == EnumTelnenexCardPoint.Four && !cardList[i].IsBindAsJiuPaid)
            {
                cardFour.Add(cardList[i]);
            }
            //旧牌
            else if (cardList[i].cardData.Point == EnumTelnenexCardPoint.A && cardList[i].IsBindAsJiuPaid)
            {
                jiucardList_A.Add(cardList[i]);
            }
            else if (cardList[i].cardData.Point == EnumTelnenexCardPoint.Four && cardList[i].IsBindAsJiuPaid)
            {
                jiucardList_4.Add(cardList[i]);
            }
        }

        // The two cards are moved only when exactly two such Ids are present; a single one stays
        // in the sorted part.
        if (cardTen.Count == 2)
        {
            bHasTenCards = true;
            cardList.Remove(cardTen[0]);
            cardList.Remove(cardTen[1]);
        }

        //44A
        if ((cardA.Count > 0 && cardFour.Count > 1 && cardFour.Count < 4) || (cardA.Count == 1 && cardFour.Count > 1))
        {
            // One unbound group is taken when there is at least one A and two or three Fours, or
            // exactly one A and at least two Fours. E.g. A=1 with Fours=4 matches the second
            // clause, A=2 with Fours=2 the first, and A=2 with Fours=4 neither, going to the next
            // check.
            bHas44AQuard = 1;
            cardList.Remove(cardA[0]);
            cardList.Remove(cardFour[0]);
            cardList.Remove(cardFour[1]);
        }
        // Two groups need at least two A and exactly four Fours. Those hands fail both clauses
        // above, so bHas44AQuard ends as 0, 1 or 2 and at most one of the two removal blocks runs.
        if (cardA.Count > 1 && cardFour.Count == 4)
        {
            bHas44AQuard = 2;
            cardList.Remove(cardA[0]);
            cardList.Remove(cardFour[0]);
            cardList.Remove(cardFour[1]);
            cardList.Remove(cardA[1]);
            cardList.Remove(cardFour[2]);
            cardList.Remove(cardFour[3]);
        }
        //旧牌的44A
        if (jiucardList_A.Count == 1 && jiucardList_4.Count == 2)
        {
            // A bound group needs exactly one bound A and exactly two bound Fours; any other bound
            // counts leave those cards in the sorted part.
            bHas44A = 1;
            cardList.Remove(jiucardList_A[0]);
            cardList.Remove(jiucardList_4[0]);
            cardList.Remove(jiucardList_4[1]);
        }
        //按点数重新排序
        SortWithPoint();

        // Worked case: a 10-card hand with one A, two Fours and no Id 310 or 110 keeps 7 cards,
        // sorted and named MyCard_0 to MyCard_6; then the Fours become MyCard_7 and MyCard_8 and
        // the A becomes MyCard_9.
        if (bHas44AQuard == 1)
        {
            cardFour[0].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardFour[0]);
            cardFour[1].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardFour[1]);
            cardA[0].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardA[0]);
        }

        // With two groups the order is Four, Four, A, Four, Four, A, taking the A and Four lists
        // in the order they were collected.
        if (bHas44AQuard == 2)
        {
            cardFour[0].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardFour[0]);
            cardFour[1].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardFour[1]);
            cardA[0].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardA[0]);

            cardFour[2].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardFour[2]);
            cardFour[3].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardFour[3]);
            cardA[1].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardA[1]);
        }

        //旧牌
        if (bHas44A == 1)
        {
            // The bound group follows any unbound groups, in the same Four, Four, A order.
            jiucardList_4[0].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(jiucardList_4[0]);
            jiucardList_4[1].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(jiucardList_4[1]);
            jiucardList_A[0].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(jiucardList_A[0]);
        }

        if (bHasTenCards)
        {
            // The two cards with Id 310 or 110 go last, the one found second in the hand placed
            // first.
            cardTen[1].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardTen[1]);
            cardTen[0].cardVO.name = "MyCard_" + cardList.Count;
            cardList.Add(cardTen[0]);
        }
        cardTen.Clear();
        cardTen = null;

        cardFour.Clear();
        cardA.Clear();
    }

    /// <summary>
    /// 添加牌的点击事件
    /// </summary>
    /// <param name="cardList"></param>
    public void AddCardEvent()
    {
        Debug.Log("___AddMouseEvent to card");
        // Hooks mouse input on each card currently in the hand; cards added later need another
        // call.
        for (int i = 0; i < cardList.Count; i++)
        {
            cardList[i].AddMouseEvent();
        }
    }

    /// <summary>
    /// 是否有201、101
    /// </summary>
    public bool HasRenTenCard()
    {
        // True as soon as one card has Id 310 or 110; one such card is enough here, whereas
        // SortWithSpecialCardType needs both.
        bool hasRenTenCard = false;
        for (int i = 0; i < cardList.Count; i++)
        {
            if (cardList[i].cardData.Id == 310 || cardList[i].cardData.Id == 110)
            {
                hasRenTenCard = true;
                break;
            }
        }
        return hasRenTenCard;
    }

    /// <summary>
    /// 是否有炮(默认全局排序好的)
    /// </summary>
    /// <returns></returns>
    public bool HasCannon()
    {
        // For each start i the inner loop counts later cards with the same point, and reaching
        // three sets the result. Example points [3, 5, 3, 3]: i = 0 matches at 2 and 3, so
        // pairCount reaches 3. The scan does not depend on the list being sorted, and bound cards
        // count too.
        bool hasCannon = false;
        int pairCount = 1;
        // The loop stops two short of the end; with fewer than three cards it does not run and the
        // result is false. pairCount is reset to 1 for each new start.
        for (int i = 0; i < cardList.Count - 2; i++)
        {
            for (int j = i + 1; j < cardList.Count; j++)
            {
                if (cardList[j].cardData.Point == cardList[i].cardData.Point)
                {
                    pairCount++;
                    if (pairCount == 3)
                    {
                        hasCannon = true;
                        break;
                    }
                }
            }
            pairCount = 1;
        }
        return hasCannon;
    }

    /// <summary>
    /// 是否有炸弹(默认全局排序好的)
    /// </summary>
    /// <returns></returns>
    public bool HasBoom()
    {
        // Same scan as HasCannon but needs four equal points, e.g. [7, 7, 2, 7, 7] sets the result
        // at i = 0. Hands of three or fewer cards give false.
        bool hasBoom = false;
        int pairCount = 1;
        for (int i = 0; i < cardList.Count - 2; i++)
        {
            for (int j = i + 1; j < cardList.Count; j++)
            {
                if (cardList[j].cardData.Point == cardList[i].cardData.Point)
                {
                    pairCount++;
                    if (pairCount == 4)
                    {
                        hasBoom = true;
                        break;
                    }
                }
            }
            pairCount = 1;
        }
        return hasBoom;
    }

    /// <summary>
    /// 是否有44A
    /// </summary>
    /// <returns></returns>
    public bool HasA44()
    {
        // Counts every A and Four, bound or not, so it reports true for any hand with at least one
        // A and two Fours, e.g. one A with four Fours.
        bool hasA44 = false;
        int aCardCount = 0;
        int fourCardCount = 0;
        for (int i = 0; i < cardList.Count; i++)
        {
            if (cardList[i].cardData.Point == EnumTelnenexCardPoint.A)
            {
                aCardCount++;
            }
            else if (cardList[i].cardData.Point == EnumTelnenexCardPoint.Four)
            {
                fourCardCount++;
            }
        }
        if (aCardCount > 0 && fourCardCount > 1)
        {
            hasA44 = true;
        }
        return hasA44;
    }

    /// <summary>
    /// 设置绑定
    /// </summary>
    /// <param name="bindCards"></param>
    public void BindCards(string bindCards)
    {
        // Splits on commas and marks the first card whose Id matches each entry as
        // IsBindAsJiuPaid; ids with no card are ignored. int.Parse runs inside the card loop, so
        // an empty or non-numeric entry, such as the empty piece after a trailing comma, throws
        // FormatException when the hand is not empty. Flags are only set here, not cleared.
        string[] bindArr = bindCards.Split(',');
        for (int i = 0; i < bindArr.Length; i++)
        {
            foreach (TelnenexCardVO cardVO in cardList)
            {
                if (cardVO.cardData.Id == int.Parse(bindArr[i].Trim()))
                {
                    cardVO.IsBindAsJiuPaid = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 获取将要出的牌
    /// </summary>
    /// <returns></returns>
    public List<TelnenexCardVO> GetOutCardWill()
    {
        // Returns a new list of the raised cards (HaveMoveUp) in hand order; the card objects
        // themselves are shared with cardList.
        List<TelnenexCardVO> outWillCardsList = new List<TelnenexCardVO>();

        for (int i = 0; i < cardList.Count; i++)
        {
            if (cardList[i].HaveMoveUp)
            {
                outWillCardsList.Add(cardList[i]);
            }
        }

        return outWillCardsList;
    }

    /// <summary>
    /// 清除所有牌
    /// </summary>
    public void ClearAllCards()
    {
        TelnenexCardVO item = null;
        // Walks from the end, removing and disposing each card; going backwards keeps index i
        // valid as the list shrinks.
        for (int i = cardList.Count - 1; i > -1; i--)
        {
            item = cardList[i];
            cardList.Remove(item);
            cardList.TrimExcess();
            item.Dispose();
        }

        // If the list still holds cards after the pass, the whole pass runs again.
        if (cardList.Count > 0)
        {
            ClearAllCards();
        }

        // Unlike Dispose, cardList stays a usable empty list, so the same object can receive new
        // cards.
        cardList.Clear();
    }

    /// <summary>
    /// 隐藏所有牌
    /// </summary>
    public void HideAllCards()
    {
        // Hides each card without removing it from cardList.
        for (int i = 0; i < cardList.Count; i++)
        {
            cardList[i].HideCard();
        }
    }

    /// <summary>
    /// 获取插牌
    /// </summary>
    /// <param name="ChaCardPoint"></param>
    /// <returns></returns>
    public List<TelnenexCardVO> GetChaCardVO(EnumTelnenexCardPoint ChaCardPoint)
    {
        // Collects unbound cards of the given point from the start of the hand. Trace with point 5
        // over points [5, 7, 5, 9]: at i = 0 the next card is 7, so card 0 is added; at i = 2 the
        // next is 9, card 2 is added and the count of two returns both. A match at the last index
        // returns what has been collected, possibly one card, and no match gives an empty list.
        List<TelnenexCardVO> ChaCardList = new List<TelnenexCardVO>();
        for (int i = 0; i < cardList.Count; i++)
        {
            if (cardList[i].cardData.Point == ChaCardPoint)
            {
                if (!cardList[i].IsBindAsJiuPaid)
                {
                    if (i < cardList.Count - 1)
                    {
                        if (cardList[i + 1].cardData.Point == ChaCardPoint)
                        {
                            ChaCardList.Add(cardList[i]);
                            ChaCardList.Add(cardList[i + 1]);
                            return ChaCardList;
                        }
                        else
                        {
                            ChaCardList.Add(cardList[i]);
                            if (ChaCardList.Count >= 2)
                            {
                                return ChaCardList;
                            }
                        }
                    }
                    else
                    {
                        ChaCardList.Add(cardList[i]);
                        return ChaCardList;
                    }
                }
            }
        }
        return ChaCardList;
    }

    /// <summary>
    /// 获取16张牌的够牌
    ///  杠ABCD200/300/400   跑  提ABCD200/300/400   好
    /// </summary>
    /// <param name="ChaCardPoint"></param>
    /// <returns></returns>
    public List<TelnenexCardVO> GetGouCardVO(EnumTelnenexCardPoint GouCardPoint)
    {
        // Returns every unbound card of the given point in hand order; there is no count limit,
        // and an empty list means none.
        List<TelnenexCardVO> GouCardList = new List<TelnenexCardVO>();
        for (int i = 0; i < cardList.Count; i++)
        {
            if (cardList[i].cardData.Point == GouCardPoint && !cardList[i].IsBindAsJiuPaid)
            {
                GouCardList.Add(cardList[i]);
            }
        }
        return GouCardList;
    }

    /// <summary>
    /// 清空提示列表
    /// </summary>
    /// <returns></returns>
    public int GetCountOfOutCardsTishi()
    {
        // Recreates the hint list when it is null, so the count read afterwards is 0 rather than
        // an exception.
        if (OutCardsTishi == null)
        {
            OutCardsTishi = new List<TelnenexCardVO>();
        }
        return OutCardsTishi.Count;
    }

    /// <summary>
    /// 清空提示列表
    /// </summary>
    public void ClearOutCardsTishi()
    {
        // Null and empty lists both return early; otherwise the hint list is emptied, but nothing
        // here lowers the hinted cards.
        if (OutCardsTishi == null)
        {
            return;
        }
        if (OutCardsTishi.Count == 0)
        {
            return;
        }
        OutCardsTishi.Clear();
    }

    /// <summary>
    /// 获取提示出的牌的最大的点
    /// </summary>
    /// <returns></returns>
    public int GetMaxPointAtOutCardsTishi()
    {
        // Sorts OutCardsTishi in place, so its order changes, and returns the point of its last
        // card after sorting, cast to int; an empty list gives 0.
        int nMaxPoint = 0;
        if (OutCardsTishi.Count > 0)
        {
            //给提示的列表排序
            OutCardsTishi.Sort();
            //获取最大点的牌
            nMaxPoint = (int)OutCardsTishi[OutCardsTishi.Count - 1].cardData.Point;
        }

        return nMaxPoint;
    }

    /// <summary>
    /// Appends "Id," for each raised card to the string the caller passes and returns how many were
    /// added; e.g. an empty string and raised cards 201 and 305 become "201,305," with a return of
    /// 2. The string is not reset first, so existing text stays in front.
    /// </summary>
    public int GetCounterMoveUpCards(ref string cardIds)
    {
        int nCounter = 0;
        foreach (TelnenexCardVO cardVo in cardList)
        {
            if (cardVo.HaveMoveUp)
            {
                cardIds += cardVo.cardData.Id + ",";
                nCounter++;
            }
        }

        return nCounter;
    }

    /// <summary>
    /// 记录游戏数据
    /// </summary>
    public void RecordGameJudgeData(TelnenexGameJudge gameJudge)
    {
        // Passes the same gameJudge to each card in hand order; what gets recorded is up to each
        // card.
        foreach (TelnenexCardVO cardVO in cardList)
        {
            cardVO.RecordGameJudgeData(gameJudge);
        }
    }

    /// <summary>
    /// 选中最小能够管住上家牌的牌
    /// </summary>
    /// <returns></returns>
    public bool TiShiMiniCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        //默认不存在
        bool isTiShiMiniCardVO = false;

        // currectCardType is set before the search because MoveUpMiniCardVO uses it, not its own
        // argument, to choose the fallback type after a failure; it stays fixed through the
        // recursive calls and is reset to NoCardType once the search returns.
        currectCardType = lastCardType;
        //上家是商对牌，这种情况下是商对牌
        if (lastCardType == EnumTelnenexCardType.DoubleBlackTen)
        {
            // A previous DoubleBlackTen starts the search at Pair, with the caller's point and
            // count unchanged.
            isTiShiMiniCardVO = MoveUpMiniCardVO(EnumTelnenexCardType.Pair, lastMaxPoint, lastOutCardCount, isMoveUp, isContain, cardIdContain);
        }
        else if (lastCardType == EnumTelnenexCardType.DoubleRedTen && OutCardsTishi.Count > 0)
        {
            // For a previous DoubleRedTen the start depends on OutCardsTishi: with a hint already
            // recorded the search starts at DoubleBlackTen, otherwise the else branch below starts
            // at DoubleRedTen.
            isTiShiMiniCardVO = MoveUpMiniCardVO(EnumTelnenexCardType.DoubleBlackTen, lastMaxPoint, lastOutCardCount, isMoveUp, isContain, cardIdContain);
        }
        else
        {
            // Every other previous type is searched as itself first.
            isTiShiMiniCardVO = MoveUpMiniCardVO(currectCardType, lastMaxPoint, lastOutCardCount, isMoveUp, isContain, cardIdContain);
        }

        currectCardType = EnumTelnenexCardType.NoCardType;

        return isTiShiMiniCardVO;
    }

    /// <summary>
    /// The type being answered during the current TiShiMiniCardVO call; it picks which
    /// GetNextHostileCardType chain MoveUpMiniCardVO follows, and holds NoCardType between calls.
    /// </summary>
    private EnumTelnenexCardType currectCardType;
    /// <summary>
    /// Point remembered from a SingleCard search that left OutCardsTishi empty; the ChaCard case
    /// searches with this value instead of the lastMaxPoint it receives.
    /// </summary>
    private int lastSinglePoint;
    /// <summary>
    /// Looks for the first play of lastCardType that beats lastMaxPoint with lastOutCardCount
    /// cards. On failure the next type comes from the class matching currectCardType, point and
    /// count reset to 0 so any play of that type qualifies, and the method calls itself while the
    /// type stays within 0 to 11. Example: answering a Pair with no higher pair moves to
    /// TelnenexPair.GetNextHostileCardType((int)Pair) at point 0. With isMoveUp false finders leave
    /// the cards down; isContain requires the play to include the ids in cardIdContain.
    /// </summary>
    public bool MoveUpMiniCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        bool isTishiSucessful = false;  //默认提示是未成功
        int tempCardType = (int)lastCardType;
        int tempLastMaxPoint = lastMaxPoint;
        int tempLastCardCount = lastOutCardCount;

        //正常判断
        switch (lastCardType)
        {
            // With no previous play the point and count become 0, and the single-card finder takes
            // the first unbound card with a point above 0.
            case EnumTelnenexCardType.NoCardType:
                tempLastMaxPoint = 0;
                tempLastCardCount = 0;
                isTishiSucessful = MoveUpMiniSingleCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.SingleCard:
                isTishiSucessful = MoveUpMiniSingleCardVO(lastCardType, tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                // lastSinglePoint is stored only when OutCardsTishi is empty after the single
                // search; it feeds the ChaCard case below.
                if (OutCardsTishi.Count <= 0)
                {
                    lastSinglePoint = lastMaxPoint;
                }
                break;
            case EnumTelnenexCardType.Pair:
                isTishiSucessful = MoveUpMiniPairCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.Cannon:
                isTishiSucessful = MoveUpMiniCannonCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.Boom:
                isTishiSucessful = MoveUpMiniBoomCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.Sisibi:
                isTishiSucessful = MoveUpMiniSisibiCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.Dragon:
                isTishiSucessful = MoveUpMiniDragonCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.DoubleDragon:
                isTishiSucessful = MoveUpMiniDoubleDragonCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.DoubleRedTen:
                isTishiSucessful = MoveUpMiniDoubleRedTenCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.DoubleBlackTen:
                isTishiSucessful = MoveUpMiniDoubleBlackTenCardVO(((EnumTelnenexCardType)tempCardType), tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            case EnumTelnenexCardType.ChaCard:
                // The ChaCard finder gets lastSinglePoint as its point, so it looks for two cards
                // matching the single remembered earlier.
                isTishiSucessful = MoveUpChaCardVO(((EnumTelnenexCardType)tempCardType), lastSinglePoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
                break;
            default:
                break;
        }

        // The fallback table is keyed on currectCardType, so within one hint call every step
        // follows the same class's chain while tempCardType moves on.
        if (!isTishiSucessful)
        {
            switch (currectCardType)
            {
                case EnumTelnenexCardType.NoCardType:
                    // NoCardType steps to the next enum value, so that search walks the types in
                    // declaration order.
                    tempCardType++;
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.SingleCard:
                    tempCardType = TelnenexSingleCard.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.Pair:
                    tempCardType = TelnenexPair.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.Cannon:
                    tempCardType = TelnenexCannon.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.Boom:
                    tempCardType = TelnenexBoom.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.Sisibi:
                    tempCardType = TelnenexSisibi.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.Dragon:
                    tempCardType = TelnenexDragon.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.DoubleDragon:
                    tempCardType = TelnenexDoubleDragon.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.DoubleRedTen:
                    tempCardType = TelnenexDoubleRedTen.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.DoubleBlackTen:
                    tempCardType = TelnenexDoubleBlackTen.GetNextHostileCardType(tempCardType);
                    tempLastMaxPoint = 0;
                    tempLastCardCount = 0;
                    break;
                case EnumTelnenexCardType.ChaCard:
                case EnumTelnenexCardType.GouCard:
                    // ChaCard and GouCard have no fallback: -1 ends the search and, below, clears
                    // OutCardsTishi.
                    tempCardType = -1;
                    break;

                default:
                    break;
            }
        }

        // A type outside 0 to 11 ends the recursion; the recursive call gets the new type as
        // lastCardType but keeps currectCardType unchanged.
        if (tempCardType > -1 && tempCardType <= 11 && !isTishiSucessful)
        {
            isTishiSucessful = MoveUpMiniCardVO((EnumTelnenexCardType)tempCardType, tempLastMaxPoint, tempLastCardCount, isMoveUp, isContain, cardIdContain);
        }

        // Only the -1 stop clears the hint list; a failure ending with a type above 11 leaves any
        // earlier hint in place.
        if (tempCardType == -1)
        {
            ClearOutCardsTishi();
        }
        return isTishiSucessful;
    }

    /// <summary>
    /// 提示插牌
    /// </summary>
    /// <param name="ChaCardPoint"></param>
    /// <returns></returns>
    private bool MoveUpChaCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        // Takes the first two unbound cards whose point equals lastMaxPoint, in hand order. When
        // isMoveUp is set both are raised but the hint list is replaced by the first of the two
        // only; with fewer than two matches nothing is raised and false is returned.
        bool isMoveUpSuccessful = false;

        List<TelnenexCardVO> ChaCardList = new List<TelnenexCardVO>();
        for (int i = 0; i < cardList.Count; i++)
        {
            if ((int)cardList[i].cardData.Point == lastMaxPoint && !cardList[i].IsBindAsJiuPaid)
            {
                ChaCardList.Add(cardList[i]);
                if (ChaCardList.Count >= 2)
                {
                    if (isMoveUp)
                    {
                        ChaCardList[0].MoveUpCardVO();
                        ChaCardList[1].MoveUpCardVO();
                        if (OutCardsTishi.Count > 0)
                        {
                            OutCardsTishi.Clear();
                        }
                        OutCardsTishi.Add(ChaCardList[0]);
                    }
                    isMoveUpSuccessful = true;
                    break;
                }
            }
        }
        return isMoveUpSuccessful;
    }


    #region 私有方法


    #region 单牌最小提示
    /// <summary>
    ///  选中最小手里最小的单牌
    /// </summary>
    /// <param name="lastMaxPoint"></param>
    /// <param name="isMoveUp"></param>
    /// <returns></returns>
    private bool MoveUpMiniSingleCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        // A lastMaxPoint of 15 returns false at once. Otherwise the first unbound card in hand
        // order whose point exceeds lastMaxPoint is chosen, e.g. lastMaxPoint 7 over points [3, 8,
        // 9] picks the 8. With isMoveUp false the result is reported without raising or recording
        // anything.
        bool isMoveUpSusessful = false;
        if (lastMaxPoint == 15)
        {
            return isMoveUpSusessful;
        }
        for (int i = 0; i < cardList.Count; i++)
        {
            if ((int)cardList[i].cardData.Point > lastMaxPoint && !cardList[i].IsBindAsJiuPaid)
            {
                if (isMoveUp)
                {
                    cardList[i].MoveUpCardVO();

                    if (OutCardsTishi.Count > 0)
                    {
                        OutCardsTishi.Clear();
                    }
                    OutCardsTishi.Add(cardList[i]);
                }
                isMoveUpSusessful = true;
                break;
            }
        }

        return isMoveUpSusessful;
    }
    #endregion

    #region 对牌最小提示

    /// <summary>
    /// 选中最小手里最小的对牌
    /// </summary>
    /// <param name="lastMaxPoint"></param>
    /// <param name="isMoveUp"></param>
    /// <returns></returns>
    private bool MoveUpMiniPairCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        int index = 0;
        bool isMoveUpSusessful = false;
        string cs = string.Empty;
        bool hasPairCard = false;
        bool isIdContain = false;
        // A lastMaxPoint of 15 returns false at once, and isContain with an empty cardIdContain
        // also returns false before any card is examined.
        if (lastMaxPoint == 15)
        {
            return isMoveUpSusessful;
        }

        if (isContain && cardIdContain == string.Empty)
        {
            return isMoveUpSusessful;
        }

        for (int i = 0; i < cardList.Count; i++)
        {
            // Only unbound cards with a point above lastMaxPoint can start a pair; their ids are
            // appended to cs, separated by ";", for the log at the end.
            if ((int)cardList[i].cardData.Point > lastMaxPoint && !cardList[i].IsBindAsJiuPaid)
            {
                cs += cardList[i].cardData.Id;
                cs += ";";
                // 提示包含测试   判断是否必须包含
                if (isContain)
                {
                    // The trailing comma is removed and the rest split, e.g. "203,405," gives
                    // ["203", "405"]; cardIdContain must contain a comma, since LastIndexOf
                    // returning -1 makes Remove throw ArgumentOutOfRangeException.
                    string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');
                    if (hasPairCard)
                    {
                        Debug.Log("000@@@ cardId:" + arrId[0]
                            + " // " + Time.time + " // " + index++);
                        Debug.Log("111@@@ item:" + cardList[i].cardData.Id
                            + " // " + Time.time + "  // " + index++);
                    }
                    // In contain mode a card matches when its point equals the first id modulo 100
                    // and its Id differs from that id: a first id of 203 matches a card of point 3
                    // with another Id. Only that one card is raised and recorded, and the search
                    // stops there.
                    if ((int)cardList[i].cardData.Point == int.Parse(arrId[0]) % 100
                        && cardList[i].cardData.Id != int.Parse(arrId[0]))
                    {
                        isIdContain = true;

                        if (isMoveUp)
                        {
                            cardList[i].MoveUpCardVO();

                            if (OutCardsTishi.Count > 0)
                            {
                                OutCardsTishi.Clear();
                            }
                            OutCardsTishi.Add(cardList[i]);
                            if (hasPairCard)
                            {
                                Debug.Log("333@@@ pair cardID" + cardList[i].cardData.Id);
                            }
                        }
                    }
                }
                else
                {   // 判断对牌
                    // Normal mode needs a right neighbour; reaching the last card ends the search
                    // without a pair.
                    if (i + 1 >= cardList.Count)
                    {
                        break;
                    }
                    List<TelnenexCardVO> pairCardList = new List<TelnenexCardVO>();
                    pairCardList.Add(cardList[i]);
                    pairCardList.Add(cardList[i + 1]);
                    if (hasPairCard)
                        Debug.Log("A44 cardList[i]: " + cardList[i].cardData.Id + " // " + Time.time);

                    // A pair is two adjacent cards that TelnenexPair accepts; the hint list is
                    // replaced here even when isMoveUp is false.
                    if (TelnenexPair.IsEffectiveCardType(pairCardList))
                    {
                        if (isMoveUp)
                        {
                            pairCardList[0].MoveUpCardVO();
                            pairCardList[1].MoveUpCardVO();
                        }
                        if (OutCardsTishi.Count > 0)
                        {
                            OutCardsTishi.Clear();
                        }
                        foreach (TelnenexCardVO cardVO in pairCardList)
                        {
                            OutCardsTishi.Add(cardVO);
                        }
                        isIdContain = true;
                    }
                    else if (cardList[i].cardData.Point == EnumTelnenexCardPoint.Four)
                    {
                        for (int j = i + 1; j < cardList.Count; j++)
                        {
                            if (cardList[j].cardData.Point == EnumTelnenexCardPoint.Four)
                            {
                                if (isMoveUp)
                                {
                                    cardList[i].MoveUpCardVO();
                                    cardList[j].MoveUpCardVO();
                                }
                                if (OutCardsTishi.Count > 0)
                                {
                                    OutCardsTishi.Clear();
                                }
                                OutCardsTishi.Add(cardList[i]);
                                OutCardsTishi.Add(cardList[j]);
                                isIdContain = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Any other rejected start moves on to the next card.
                        continue;
                    }
                }
            }
            // The loop stops at the first match in either mode.
            if (isIdContain)
            {
                break;
            }
        }

        if (hasPairCard)
        {
            Debug.Log(cs + " // " + Time.time);
        }
        // The result is isIdContain, which is set only when a match was found.
        Debug.Log("提示：手里是否有打过上家打的对子" + isIdContain);
        return isIdContain;
    }
    #endregion

    #region 炮最小提示
    /// <summary>
    /// 选中最小手里最小的炮
    /// </summary>
    /// <param name="lastMaxPoint"></param>
    /// <param name="isMoveUp"></param>
    /// <returns></returns>
    private bool MoveUpMiniCannonCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        bool isMoveUpSusessful = false;
        // A lastMaxPoint of 15 returns false at once.
        if (lastMaxPoint == 15)
        {
            return isMoveUpSusessful;
        }
        List<TelnenexCardVO> cannonCardList = new List<TelnenexCardVO>();

        // 旧牌个数。通过个数记录大于等于4个不出牌，避免死牌
        int oldCardNum = 0;
        // Bound cards are counted first; with four or more of them a bound card cannot start a
        // cannon, with fewer it can.
        for (int j = 0; j < cardList.Count; j++)
        {
            if (cardList[j].IsBindAsJiuPaid)
            {
                oldCardNum++;
            }
        }

        for (int i = 0; i < cardList.Count; i++)
        {
            if ((int)cardList[i].cardData.Point > lastMaxPoint)
            {
                // A start needs two more cards after it; once fewer remain the loop ends.
                if (i + 1 >= cardList.Count
                    || i + 2 >= cardList.Count)
                {
                    break;
                }
                if (oldCardNum < 4
                    || oldCardNum >= 4 && !cardList[i].IsBindAsJiuPaid)
                {
                    // For an unbound A or Four, or any Ten, the first three unbound cards of that
                    // point anywhere in the hand are gathered; other points take the start card
                    // and the two after it, so those must already be adjacent.
                    if ((cardList[i].cardData.Point == EnumTelnenexCardPoint.A && !cardList[i].IsBindAsJiuPaid)
                        || (cardList[i].cardData.Point == EnumTelnenexCardPoint.Four && !cardList[i].IsBindAsJiuPaid)
                        || (cardList[i].cardData.Point == EnumTelnenexCardPoint.Ten))
                    {
                        cannonCardList.Clear();
                        for (int k = 0; k < cardList.Count; k++)
                        {
                            if (cardList[k].cardData.Point == cardList[i].cardData.Point && !cardList[k].IsBindAsJiuPaid)
                            {
                                cannonCardList.Add(cardList[k]);
                            }
                            if (cannonCardList.Count >= 3)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        cannonCardList.Clear();
                        cannonCardList.Add(cardList[i]);
                        cannonCardList.Add(cardList[i + 1]);
                        cannonCardList.Add(cardList[i + 2]);
                    }

                    // TelnenexCannon decides whether the three form a cannon; a rejected candidate
                    // moves on to the next start.
                    if (TelnenexCannon.IsEffectiveCardType(cannonCardList))
                    {
                        if (isContain)
                        {
                            // Same comma rule as in the pair finder.
                            string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                            int cs = 0;
                            // cs counts how many ids of arrId appear in the candidate, and the
                            // cannon is accepted only when every id is found, e.g. arrId ["203"]
                            // against a candidate holding Id 203 gives cs 1, equal to the length
                            // 1.
                            foreach (string s in arrId)
                            {
                                foreach (TelnenexCardVO cardVO in cannonCardList)
                                {
                                    if (cardVO.cardData.Id.ToString() == s)
                                    {
                                        cs++;
                                    }

                                    if (cs == arrId.Length)
                                    {
                                        isMoveUpSusessful = true;
                                        if (isMoveUp)
                                        {
                                            cannonCardList[0].MoveUpCardVO();
                                            cannonCardList[1].MoveUpCardVO();
                                            cannonCardList[2].MoveUpCardVO();

                                            if (OutCardsTishi.Count > 0)
                                            {
                                                OutCardsTishi.Clear();
                                            }
                                            foreach (TelnenexCardVO tishiCard in cannonCardList)
                                            {
                                                OutCardsTishi.Add(tishiCard);
                                            }
                                        }
                                        break;
                                    }
                                }
                                if (isMoveUpSusessful)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Without isContain the first accepted candidate is the answer; its
                            // three cards are raised and recorded when isMoveUp is set.
                            isMoveUpSusessful = true;
                            if (isMoveUp)
                            {
                                cannonCardList[0].MoveUpCardVO();
                                cannonCardList[1].MoveUpCardVO();
                                cannonCardList[2].MoveUpCardVO();

                                if (OutCardsTishi.Count > 0)
                                {
                                    OutCardsTishi.Clear();
                                }
                                foreach (TelnenexCardVO cardVO in cannonCardList)
                                {
                                    OutCardsTishi.Add(cardVO);
                                }
                            }
                            break;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            if (isMoveUpSusessful)
            {
                break;
            }
        }

        cannonCardList.Clear();
        cannonCardList = null;

        return isMoveUpSusessful;
    }
    #endregion

    #region 炸弹最小提示
    /// <summary>
    /// 选中最小手里最小的炸弹
    /// </summary>
    /// <param name="lastMaxPoint"></param>
    /// <param name="isMoveUp"></param>
    /// <returns></returns>
    private bool MoveUpMiniBoomCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        bool isMoveUpSusessful = false;
        // Works like the cannon finder with four cards: 15 returns false at once, and a start
        // needs three cards after it.
        if (lastMaxPoint == 15)
        {
            return isMoveUpSusessful;
        }
        List<TelnenexCardVO> boomCardList = new List<TelnenexCardVO>();
        for (int i = 0; i < cardList.Count; i++)
        {
            if ((int)cardList[i].cardData.Point > lastMaxPoint)
            {
                if (i + 1 >= cardList.Count
                    || i + 2 >= cardList.Count
                    || i + 3 >= cardList.Count)
                {
                    break;
                }

                // An unbound A or Four, or a Ten, gathers the first four unbound cards of its
                // point from anywhere in the hand; any other start takes four adjacent cards.
                // There is no check on the number of bound cards here.
                if ((cardList[i].cardData.Point == EnumTelnenexCardPoint.A && !cardList[i].IsBindAsJiuPaid)
                        || (cardList[i].cardData.Point == EnumTelnenexCardPoint.Four && !cardList[i].IsBindAsJiuPaid)
                        || (cardList[i].cardData.Point == EnumTelnenexCardPoint.Ten))
                {
                    boomCardList.Clear();
                    for (int k = 0; k < cardList.Count; k++)
                    {
                        if (cardList[k].cardData.Point == cardList[i].cardData.Point && !cardList[k].IsBindAsJiuPaid)
                        {
                            boomCardList.Add(cardList[k]);
                        }
                        if (boomCardList.Count >= 4)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    boomCardList.Clear();
                    boomCardList.Add(cardList[i]);
                    boomCardList.Add(cardList[i + 1]);
                    boomCardList.Add(cardList[i + 2]);
                    boomCardList.Add(cardList[i + 3]);
                }

                // TelnenexBoom checks the four; with isContain the ids are counted as in the
                // cannon finder, and on success all four cards are raised and recorded when
                // isMoveUp is set.
                if (TelnenexBoom.IsEffectiveCardType(boomCardList))
                {
                    if (isContain)
                    {
                        string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                        int cs = 0;
                        foreach (string s in arrId)
                        {
                            foreach (TelnenexCardVO cardVO in boomCardList)
                            {
                                if (cardVO.cardData.Id.ToString() == s)
                                {
                                    cs++;
                                }

                                if (cs == arrId.Length)
                                {
                                    isMoveUpSusessful = true;
                                    if (isMoveUp)
                                    {
                                        boomCardList[0].MoveUpCardVO();
                                        boomCardList[1].MoveUpCardVO();
                                        boomCardList[2].MoveUpCardVO();
                                        boomCardList[3].MoveUpCardVO();

                                        if (OutCardsTishi.Count > 0)
                                        {
                                            OutCardsTishi.Clear();
                                        }

                                        foreach (TelnenexCardVO tishiCard in boomCardList)
                                        {
                                            OutCardsTishi.Add(tishiCard);
                                        }
                                    }
                                    break;
                                }
                            }

                            if (isMoveUpSusessful)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        isMoveUpSusessful = true;
                        if (isMoveUp)
                        {
                            boomCardList[0].MoveUpCardVO();
                            boomCardList[1].MoveUpCardVO();
                            boomCardList[2].MoveUpCardVO();
                            boomCardList[3].MoveUpCardVO();

                            if (OutCardsTishi.Count > 0)
                            {
                                OutCardsTishi.Clear();
                            }

                            foreach (TelnenexCardVO cardVO in boomCardList)
                            {
                                OutCardsTishi.Add(cardVO);
                            }
                        }
                        break;
                    }
                }
                else
                {
                    continue;
                }
            }
            if (isMoveUpSusessful)
            {
                break;
            }
        }

        boomCardList.Clear();
        boomCardList = null;

        return isMoveUpSusessful;
    }
    #endregion

    #region 四活一最小提示
    /// <summary>
    /// 选中最小手里最小的四活一牌
    /// </summary>
    /// <param name="lastMaxPoint"></param>
    /// <param name="isMoveUp"></param>
    /// <returns></returns>
    private bool MoveUpMiniSisibiCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        bool isMoveUpSusessful = false;
        // A lastMaxPoint of 14 returns false; no other point comparison follows, so any accepted
        // group answers.
        if (lastMaxPoint == 14)
        {
            return isMoveUpSusessful;
        }

        List<TelnenexCardVO> SisibiCardList = new List<TelnenexCardVO>();
        int cardFourPointTimes = 0;
        int cardAPointTimes = 0;

        //判断牌是否含有200、300、400各一张，则直接选择开始的牌
        for (int i = cardList.Count - 1; i >= 0; i--)
        {
            // Scans from the end of the hand for two unbound Fours and one unbound A, stopping as
            // soon as both counts are met, so the Fours and A nearest the end are picked.
            if (cardList[i].cardData.Point == EnumTelnenexCardPoint.Four && !cardList[i].IsBindAsJiuPaid && cardFourPointTimes < 2)
            {
                SisibiCardList.Add(cardList[i]);
                cardFourPointTimes++;
            }

            if (cardList[i].cardData.Point == EnumTelnenexCardPoint.A && !cardList[i].IsBindAsJiuPaid && cardAPointTimes < 1)
            {
                SisibiCardList.Add(cardList[i]);
                cardAPointTimes++;
            }

            if (cardAPointTimes == 1 && cardFourPointTimes == 2)
            {
                break;
            }
        }

        //选择104
        if (cardAPointTimes < 1 || cardFourPointTimes < 2)
        {
            // If the unbound cards fall short, the candidate is rebuilt from bound cards only;
            // unbound and bound cards are not mixed in one group.
            cardAPointTimes = 0;
            cardFourPointTimes = 0;

            SisibiCardList.Clear();

            for (int i = cardList.Count - 1; i >= 0; i--)
            {
                if (cardList[i].cardData.Point == EnumTelnenexCardPoint.Four && cardList[i].IsBindAsJiuPaid && cardFourPointTimes < 2)
                {
                    SisibiCardList.Add(cardList[i]);
                    cardFourPointTimes++;
                }

                if (cardList[i].cardData.Point == EnumTelnenexCardPoint.A && cardList[i].IsBindAsJiuPaid && cardAPointTimes < 1)
                {
                    SisibiCardList.Add(cardList[i]);
                    cardAPointTimes++;
                }

                if (cardAPointTimes == 1 && cardFourPointTimes == 2)
                {
                    break;
                }
            }
        }

        // Sorted before TelnenexSisibi checks it; an incomplete candidate is passed as well and
        // the check decides.
        SisibiCardList.Sort();

        if (TelnenexSisibi.IsEffectiveCardType(SisibiCardList))
        {
            if (isContain)
            {
                // Same id test as the other finders; on success the three cards are raised and
                // recorded when isMoveUp is set.
                string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                int cs = 0;
                foreach (string s in arrId)
                {
                    foreach (TelnenexCardVO cardVO in SisibiCardList)
                    {
                        if (cardVO.cardData.Id.ToString() == s)
                        {
                            cs++;
                        }

                        if (cs == arrId.Length)
                        {
                            isMoveUpSusessful = true;
                            if (isMoveUp)
                            {
                                SisibiCardList[0].MoveUpCardVO();
                                SisibiCardList[1].MoveUpCardVO();
                                SisibiCardList[2].MoveUpCardVO();

                                if (OutCardsTishi.Count > 0)
                                {
                                    OutCardsTishi.Clear();
                                }
                                foreach (TelnenexCardVO tishiCard in SisibiCardList)
                                {
                                    OutCardsTishi.Add(tishiCard);
                                }
                            }
                            break;
                        }
                    }

                    if (isMoveUpSusessful)
                    {
                        break;
                    }
                }
            }
            else
            {
                isMoveUpSusessful = true;
                if (isMoveUp)
                {
                    SisibiCardList[0].MoveUpCardVO();
                    SisibiCardList[1].MoveUpCardVO();
                    SisibiCardList[2].MoveUpCardVO();

                    if (OutCardsTishi.Count > 0)
                    {
                        OutCardsTishi.Clear();
                    }
                    foreach (TelnenexCardVO cardVO in SisibiCardList)
                    {
                        OutCardsTishi.Add(cardVO);
                    }
                }
            }
        }

        SisibiCardList.Clear();
        SisibiCardList = null;

        return isMoveUpSusessful;
    }
    #endregion

    #region 顺子最小提示
    /// <summary>
    /// 选中最小手里最小的顺子牌
    /// </summary>
    /// <param name="lastMaxPoint"></param>
    /// <param name="isMoveUp"></param>
    /// <returns></returns>
    private bool MoveUpMiniDragonCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        bool isMoveUpSusessful = false;
        // A lastMaxPoint of 14 returns false at once.
        if (lastMaxPoint == 14)
        {
            return isMoveUpSusessful;
        }

        bool isFoundIt = false;

        List<TelnenexCardVO> DragonCards = new List<TelnenexCardVO>();

        for (int i = 0; i < cardList.Count; i++)
        {
            // A chain's first card must be above lastMaxPoint and unbound; lower cards are skipped
            // while the chain is empty, and bound cards are not added by either pass.
            if (DragonCards.Count == 0 && (int)cardList[i].cardData.Point <= lastMaxPoint)
            {
                continue;
            }
            if (cardList[i].IsBindAsJiuPaid == false)
            {
                DragonCards.Add(cardList[i]);
            }
            else
            {
                continue;
            }

            //往下查牌
            int cardPoit = i;
            // Downward pass: walks left from the start, appending a card whose point is one below
            // the last appended, until the chain reaches lastOutCardCount cards.
            for (int j = i - 1; j >= 0; j--)
            {
                if ((int)cardList[j].cardData.Point == (int)cardList[cardPoit].cardData.Point - 1 && cardList[j].IsBindAsJiuPaid == false)
                {
                    DragonCards.Add(cardList[j]);
                    cardPoit = j;
                }
                if (DragonCards.Count == lastOutCardCount)
                {
                    break;
                }
            }
            // A full chain is accepted outright, or in contain mode only when every id in
            // cardIdContain is in it.
            if (DragonCards.Count == lastOutCardCount)
            {
                if (isContain)
                {
                    string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                    int cs = 0;
                    foreach (string s in arrId)
                    {
                        foreach (TelnenexCardVO cardVO in DragonCards)
                        {
                            if (cardVO.cardData.Id.ToString() == s)
                            {
                                cs++;
                            }

                            if (cs == arrId.Length)
                            {
                                isFoundIt = true;
                            }
                        }
                    }
                }
                else
                {
                    isFoundIt = true;
                }
            }

            if (isFoundIt)
            {
                break;
            }
            //清理数据，往上查牌
            cardPoit = i;
            // Upward pass from the same start appends cards one point above the last appended;
            // cards from the downward pass stay, so the chain can grow on both sides. Example:
            // lastMaxPoint 5, lastOutCardCount 3, unbound points [6, 7, 8]: i = 0 adds 6, the
            // downward pass finds nothing, the upward pass adds 7 then 8, and the chain of three
            // is accepted.
            for (int j = i + 1; j < cardList.Count; j++)
            {
                if (j >= cardList.Count)
                {
                    break;
                }

                if ((int)cardList[j].cardData.Point == (int)cardList[cardPoit].cardData.Point + 1 && cardList[j].IsBindAsJiuPaid == false)
                {
                    DragonCards.Add(cardList[j]);
                    cardPoit = j;
                }
                if (DragonCards.Count == lastOutCardCount)
                {
                    break;
                }
            }

            if (DragonCards.Count == lastOutCardCount)
            {
                if (isContain)
                {
                    string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                    int cs = 0;
                    foreach (string s in arrId)
                    {
                        foreach (TelnenexCardVO cardVO in DragonCards)
                        {
                            if (cardVO.cardData.Id.ToString() == s)
                            {
                                cs++;
                            }

                            if (cs == arrId.Length)
                            {
                                isFoundIt = true;
                            }
                        }
                    }
                }
                else
                {
                    isFoundIt = true;
                }
            }

            if (isFoundIt)
            {
                break;
            }

            // A start that does not yield a chain is discarded before the next start.
            DragonCards.Clear();
        }

        // After the loop the list holds the found chain or nothing; it is sorted, TelnenexDragon
        // makes the final decision, and in contain mode the id test is applied once more.
        DragonCards.Sort();

        if (TelnenexDragon.IsEffectiveCardType(DragonCards))
        {
            if (isContain)
            {
                string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                int cs = 0;
                foreach (string s in arrId)
                {
                    foreach (TelnenexCardVO cardVO in DragonCards)
                    {
                        if (cardVO.cardData.Id.ToString() == s)
                        {
                            cs++;
                        }

                        if (cs == arrId.Length)
                        {
                            isMoveUpSusessful = true;
                            if (isMoveUp)
                            {
                                // Every card of the chain is raised, however long it is.
                                for (int j = 0; j < DragonCards.Count; j++)
                                {
                                    DragonCards[j].MoveUpCardVO();
                                }
                                if (OutCardsTishi.Count > 0)
                                {
                                    OutCardsTishi.Clear();
                                }
                                foreach (TelnenexCardVO tishiCard in DragonCards)
                                {
                                    OutCardsTishi.Add(tishiCard);
                                }
                            }
                            break;
                        }
                    }

                    if (isMoveUpSusessful)
                    {
                        break;
                    }
                }
            }
            else
            {
                isMoveUpSusessful = true;
                if (isMoveUp)
                {
                    for (int j = 0; j < DragonCards.Count; j++)
                    {
                        DragonCards[j].MoveUpCardVO();
                    }
                    if (OutCardsTishi.Count > 0)
                    {
                        OutCardsTishi.Clear();
                    }
                    foreach (TelnenexCardVO cardVO in DragonCards)
                    {
                        OutCardsTishi.Add(cardVO);
                    }
                }
            }
        }

        DragonCards.Clear();
        DragonCards = null;

        return isMoveUpSusessful;
    }
    #endregion

    #region 连对最小提示
    /// <summary>
    /// 选中最小手里最小的连对牌
    /// </summary>
    /// <param name="lastMaxPoint"></param>
    /// <param name="isMoveUp"></param>
    /// <returns></returns>
    private bool MoveUpMiniDoubleDragonCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        bool isMoveUpSusessful = false;
        // A lastMaxPoint of 14 returns false at once.
        if (lastMaxPoint == 14)
        {
            return false;
        }

        List<TelnenexCardVO> DoubleDragonCardList = new List<TelnenexCardVO>();
        int cardStart = -1;
        bool isFoundIt = false;

        for (int i = 0; i < cardList.Count; i++)
        {
            if (i + 1 >= cardList.Count)
            {
                break;
            }
            // A start is two adjacent unbound cards of the same point above lastMaxPoint;
            // lastOutCardCount is the total card count, so three pairs mean 6.
            if ((int)cardList[i].cardData.Point > lastMaxPoint
                && !cardList[i].IsBindAsJiuPaid
                && cardList[i + 1].cardData.Point == cardList[i].cardData.Point
                && !cardList[i + 1].IsBindAsJiuPaid)
            {
                cardStart = i;
                DoubleDragonCardList.Add(cardList[i]);
                DoubleDragonCardList.Add(cardList[i + 1]);

                //向下查找
                for (int j = i - 1; j > -1; j--)
                {
                    if (j - 1 < 0)
                    {
                        break;
                    }
                    // Downward pass: the pair at j-1 and j joins when its point is one below the
                    // last joined pair; the extra j-- skips the second card of that pair.
                    if ((int)cardList[j].cardData.Point + 1 == (int)cardList[cardStart].cardData.Point && !cardList[j].IsBindAsJiuPaid && cardList[j - 1].cardData.Point == cardList[j].cardData.Point && !cardList[j - 1].IsBindAsJiuPaid)
                    {
                        DoubleDragonCardList.Add(cardList[j]);
                        DoubleDragonCardList.Add(cardList[j - 1]);
                        cardStart = j;
                        j--;
                    }
                    if (DoubleDragonCardList.Count == lastOutCardCount)
                    {
                        break;
                    }
                }

                if (DoubleDragonCardList.Count == lastOutCardCount)
                {
                    if (isContain)
                    {
                        string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                        int cs = 0;
                        foreach (string s in arrId)
                        {
                            foreach (TelnenexCardVO cardVO in DoubleDragonCardList)
                            {
                                if (cardVO.cardData.Id.ToString() == s)
                                {
                                    cs++;
                                }

                                if (cs == arrId.Length)
                                {
                                    isFoundIt = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        isFoundIt = true;
                    }
                }
                if (isFoundIt)
                {
                    break;
                }


                /// 向上查找
                for (int j = i + 2; j < cardList.Count; j++)
                {
                    if (j + 1 >= cardList.Count)
                    {
                        break;
                    }
                    // Upward pass from i+2: the pair at j and j+1 joins when its point is one
                    // above the pair at cardStart, and j++ skips its second card. Example:
                    // lastMaxPoint 4, lastOutCardCount 4, unbound points [5, 5, 6, 6]: the start
                    // pair is 5-5, the downward pass finds nothing, the upward pass adds 6-6, and
                    // the four cards are accepted.
                    if ((int)cardList[j].cardData.Point - 1 == (int)cardList[cardStart].cardData.Point && !cardList[j].IsBindAsJiuPaid && cardList[j + 1].cardData.Point == cardList[j].cardData.Point && !cardList[j + 1].IsBindAsJiuPaid)
                    {
                        DoubleDragonCardList.Add(cardList[j]);
                        DoubleDragonCardList.Add(cardList[j + 1]);
                        cardStart = j;
                        j++;
                    }
                    if (DoubleDragonCardList.Count == lastOutCardCount)
                    {
                        break;
                    }
                }

                if (DoubleDragonCardList.Count == lastOutCardCount)
                {
                    if (isContain)
                    {
                        string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                        int cs = 0;
                        foreach (string s in arrId)
                        {
                            foreach (TelnenexCardVO cardVO in DoubleDragonCardList)
                            {
                                if (cardVO.cardData.Id.ToString() == s)
                                {
                                    cs++;
                                }

                                if (cs == arrId.Length)
                                {
                                    isFoundIt = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        isFoundIt = true;
                    }
                }
                if (isFoundIt)
                {
                    break;
                }

                // A start that does not reach the length is discarded before the next start.
                DoubleDragonCardList.Clear();
            }
        }

        // The chosen pairs are sorted and checked by TelnenexDoubleDragon, with the id test
        // repeated in contain mode.
        DoubleDragonCardList.Sort();

        if (TelnenexDoubleDragon.IsEffectiveCardType(DoubleDragonCardList))
        {
            if (isContain)
            {
                string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                int cs = 0;
                foreach (string s in arrId)
                {
                    foreach (TelnenexCardVO cardVO in DoubleDragonCardList)
                    {
                        if (cardVO.cardData.Id.ToString() == s)
                        {
                            cs++;
                        }
                        if (cs == arrId.Length)
                        {
                            isMoveUpSusessful = true;
                            if (isMoveUp)
                            {
                                for (int j = 0; j < DoubleDragonCardList.Count; j++)
                                {
                                    DoubleDragonCardList[j].MoveUpCardVO();
                                }
                                if (OutCardsTishi.Count > 0)
                                {
                                    OutCardsTishi.Clear();
                                }
                                foreach (TelnenexCardVO tishiCard in DoubleDragonCardList)
                                {
                                    OutCardsTishi.Add(tishiCard);
                                }
                            }
                            break;
                        }
                    }

                    if (isMoveUpSusessful)
                    {
                        break;
                    }
                }
            }
            else
            {
                isMoveUpSusessful = true;
                if (isMoveUp)
                {
                    for (int j = 0; j < DoubleDragonCardList.Count; j++)
                    {
                        DoubleDragonCardList[j].MoveUpCardVO();
                    }

                    if (OutCardsTishi.Count > 0)
                    {
                        OutCardsTishi.Clear();
                    }
                    foreach (TelnenexCardVO cardVO in DoubleDragonCardList)
                    {
                        OutCardsTishi.Add(cardVO);
                    }
                }
            }
        }

        DoubleDragonCardList.Clear();
        DoubleDragonCardList = null;

        return isMoveUpSusessful;
    }
    #endregion

    #region 双红10最小提示
    /// <summary>
    /// Ignores lastMaxPoint and lastOutCardCount: collects up to two cards with Id 310 or 110,
    /// sorts them and lets TelnenexDoubleRedTen decide; on success both are raised and recorded
    /// when isMoveUp is set.
    /// </summary>
    private bool MoveUpMiniDoubleRedTenCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        bool isMoveUpSusessful = false;

        //选中手里存在的501 502

        List<TelnenexCardVO> tempDoubleRedTenCardList = new List<TelnenexCardVO>();

        for (int i = 0; i < cardList.Count; i++)
        {
            if (cardList[i].cardData.Id == 310 || cardList[i].cardData.Id == 110)
            {
                tempDoubleRedTenCardList.Add(cardList[i]);
                if (tempDoubleRedTenCardList.Count == 2)
                {
                    break;
                }
            }
        }

        tempDoubleRedTenCardList.Sort();

        if (TelnenexDoubleRedTen.IsEffectiveCardType(tempDoubleRedTenCardList))
        {
            if (isContain)
            {
                string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                int cs = 0;
                foreach (string s in arrId)
                {
                    foreach (TelnenexCardVO cardVO in tempDoubleRedTenCardList)
                    {
                        if (cardVO.cardData.Id.ToString() == s)
                        {
                            cs++;
                        }
                        if (cs == arrId.Length)
                        {
                            isMoveUpSusessful = true;
                            if (isMoveUp)
                            {
                                tempDoubleRedTenCardList[0].MoveUpCardVO();
                                tempDoubleRedTenCardList[1].MoveUpCardVO();

                                if (OutCardsTishi.Count > 0)
                                {
                                    OutCardsTishi.Clear();
                                }
                                foreach (TelnenexCardVO tishiCard in tempDoubleRedTenCardList)
                                {
                                    OutCardsTishi.Add(tishiCard);
                                }
                            }
                            break;
                        }
                    }

                    if (isMoveUpSusessful)
                    {
                        break;
                    }
                }
            }
            else
            {
                isMoveUpSusessful = true;
                if (isMoveUp)
                {
                    tempDoubleRedTenCardList[0].MoveUpCardVO();
                    tempDoubleRedTenCardList[1].MoveUpCardVO();

                    if (OutCardsTishi.Count > 0)
                    {
                        OutCardsTishi.Clear();
                    }
                    foreach (TelnenexCardVO cardVO in tempDoubleRedTenCardList)
                    {
                        OutCardsTishi.Add(cardVO);
                    }
                }
            }
        }
        tempDoubleRedTenCardList.Clear();
        tempDoubleRedTenCardList = null;
        return isMoveUpSusessful;
    }
    #endregion

    #region 商对最小提示
    /// <summary>
    /// Returns false when lastMaxPoint is above 10; otherwise works like the DoubleRedTen finder,
    /// using the cards whose Id is 410 or 210 and TelnenexDoubleBlackTen for the check.
    /// </summary>
    private bool MoveUpMiniDoubleBlackTenCardVO(EnumTelnenexCardType lastCardType, int lastMaxPoint, int lastOutCardCount, bool isMoveUp, bool isContain, string cardIdContain)
    {
        bool isMoveUpSusessful = false;
        if (lastMaxPoint > 10)
        {
            return isMoveUpSusessful;
        }

        //选中手里存在的510 500
        List<TelnenexCardVO> tempDoubleBlackTenCardList = new List<TelnenexCardVO>();
        for (int i = 0; i < cardList.Count; i++)
        {
            if (cardList[i].cardData.Id == 410 || cardList[i].cardData.Id == 210)
            {
                tempDoubleBlackTenCardList.Add(cardList[i]);
                if (tempDoubleBlackTenCardList.Count == 2)
                {
                    break;
                }
            }
        }

        tempDoubleBlackTenCardList.Sort();

        if (TelnenexDoubleBlackTen.IsEffectiveCardType(tempDoubleBlackTenCardList))
        {
            if (isContain)
            {
                string[] arrId = cardIdContain.Remove(cardIdContain.LastIndexOf(','), 1).Split(',');

                int cs = 0;
                foreach (string s in arrId)
                {
                    foreach (TelnenexCardVO cardVO in tempDoubleBlackTenCardList)
                    {
                        if (cardVO.cardData.Id.ToString() == s)
                        {
                            cs++;
                        }
                        if (cs == arrId.Length)
                        {
                            isMoveUpSusessful = true;
                            if (isMoveUp)
                            {
                                tempDoubleBlackTenCardList[0].MoveUpCardVO();
                                tempDoubleBlackTenCardList[1].MoveUpCardVO();

                                if (OutCardsTishi.Count > 0)
                                {
                                    OutCardsTishi.Clear();
                                }
                                foreach (TelnenexCardVO tishiCard in tempDoubleBlackTenCardList)
                                {
                                    OutCardsTishi.Add(tishiCard);
                                }
                            }
                            break;
                        }
                    }

                    if (isMoveUpSusessful)
                    {
                        break;
                    }
                }
            }
            else
            {
                isMoveUpSusessful = true;
                if (isMoveUp)
                {
                    tempDoubleBlackTenCardList[0].MoveUpCardVO();
                    tempDoubleBlackTenCardList[1].MoveUpCardVO();

                    if (OutCardsTishi.Count > 0)
                    {
                        OutCardsTishi.Clear();
                    }
                    foreach (TelnenexCardVO cardVO in tempDoubleBlackTenCardList)
                    {
                        OutCardsTishi.Add(cardVO);
                    }
                }
            }
        }
        tempDoubleBlackTenCardList.Clear();
        tempDoubleBlackTenCardList = null;

        return isMoveUpSusessful;
    }
    #endregion

    #endregion


    /// <summary>
    /// 取得卡片列表中的卡片数量
    /// </summary>
    public int Count
    {
        // Reads cardList directly, so it is only valid before Dispose sets cardList to null.
        get
        {
            return cardList.Count;
        }
    }
}
