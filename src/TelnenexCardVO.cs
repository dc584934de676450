/*
 * Wraps one card in the local player's hand. It pairs a TelnenexCardData with its UI sprite
 * object, raises or lowers the sprite to mark a pick, and turns mouse press, drag and release into
 * a selection of several cards. All cards share state through the static downObj and through
 * TelnenexCardConstant (IsMouseDown, CardListBySelected, NextBehavior, CardDirection). A press
 * sets that state, enter and exit events extend the selection while the button is held, and
 * release asks the owning TelnenexCardListVO to raise or lower the gathered cards. AddMouseEvent
 * must be called before any of this runs, and RecordGameJudgeData must be called before a press
 * can auto-raise cards against the last play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TelnenexCardVO : IComparable<TelnenexCardVO>, IDisposable, ITelnenexCard
{
    /// <summary>
    /// Card on which the current press began. It is shared by every instance, set on mouse down,
    /// cleared on mouse up, and used by the exit handler to find the dragged range.
    /// </summary>
    public static TelnenexCardVO downObj = null;

    #region 字段

    //当前对象的地址
    private TelnenexCardListVO cardListVO;
    //牌信息
    public TelnenexCardData cardData;
    public TelnenexCardData CardData { get { return cardData; } }
    //针对牌面物件做的操作
    public GameObject cardVO;
    //高光物件
    public GameObject hightLight;
    //鼠标的交互
    private MouseEvent mouseEvent;
    //是否被选择
    private bool isSelected;
    //当前古牌的默认颜色
    private Color defaultColor;
    //上移表示当前的牌表示被选中
    private bool haveMoveUp;

    private bool isBindAsJiuPaid;                //为搜九张做绑定的玩法

    //牌的高度
    private float UpPosition = -1.75f;
    private float DonwPositon = -1.85f;
    /// <summary>
    /// Local positions of the 13 hand slots UI_MyCard/Card0 to Card12. Only the y of slot 0 is read
    /// here, as the lowered baseline for every card.
    /// </summary>
    private List<Vector3> initCardPositions;
    private float interval;
    private int cardWidth;
    private int cardHeight;

    private bool isDisposed;

    private TelnenexGameJudge gameJudge; 

    #endregion 

    #region 构造和析构函数

    /// <summary>
    /// Every slot object UI_MyCard/Card0 to Card12 must exist and the card object must carry a
    /// UISprite; otherwise GameObject.Find or GetComponent yields null and a NullReferenceException
    /// is thrown. The card starts hidden, unselected and lowered.
    /// </summary>
    public TelnenexCardVO(TelnenexCardData cardData, GameObject card, TelnenexCardListVO cardListVO)
    {
        this.cardListVO = cardListVO;

        this.cardData = cardData;
        cardVO = card;
        hightLight = null;
        isSelected = false;
        haveMoveUp = false;
        isDisposed = false;
        //给当前牌加上contorller
        if (cardVO.GetComponent<MouseEvent>() == null)
        {
            // The component is added only when it is missing, so an object that already carries
            // one is reused rather than given a second.
            mouseEvent = cardVO.AddComponent<MouseEvent>();
        }
        else
        {
            mouseEvent = cardVO.GetComponent<MouseEvent>();
        }

        defaultColor = cardVO.GetComponent<UISprite>().color;
        initCardPositions = new List<Vector3>(13);
        for (int i = 0; i < 13; i++)
        {
            initCardPositions.Add(GameObject.Find("UI_MyCard/Card" + i).transform.localPosition);
        }
        interval = GameObject.Find("UI_MyCard/Card1").transform.position.x - GameObject.Find("UI_MyCard/Card0").transform.position.x;
        cardWidth = GameObject.Find("UI_MyCard/Card0").transform.GetComponent<UISprite>().width;
        cardHeight = GameObject.Find("UI_MyCard/Card0").transform.GetComponent<UISprite>().height;
        Initialization();
    }

    /// <summary>
    /// 牌的相关初始化方法
    /// </summary>
    private void Initialization()
    {
        HideCard();
    }

    /// <summary>
    /// 析构函数
    /// </summary>
    public bool IsDisposed
    {
        get { return isDisposed; }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only the first call does work. Later calls, and the finalizer path where Diposing is false,
    /// just leave isDisposed true.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
                #region 清理托管资源
                // The data is disposed before the objects are destroyed. Any exception from
                // destroying is caught and dropped, so the references below are still cleared.
                cardData.Dispose();
                try
                {
                    if (cardVO != null) UnityEngine.Object.DestroyObject(cardVO);
                    if (hightLight != null) UnityEngine.Object.DestroyObject(hightLight);
                }
                catch
                {

                }
                #endregion
                #region 清理非托管资源
                mouseEvent = null;
                cardListVO = null;
                gameJudge = null;
                #endregion
            }
        }
        isDisposed = true;
    }

    ~TelnenexCardVO()
    {
        Dispose(false);
    }
    #endregion

    #region 排序规则
    /// <summary>
    /// 比较身上俩车牌的大小规则
    /// </summary>
    /// <param name="first"></param>
    /// <param name="second"></param>
    /// <returns></returns>
    public int Compare(TelnenexCardVO first, TelnenexCardVO second)
    {
        // Orders cards by Point ascending and ignores everything else. For example, Points 3 and 7
        // give -1, and 7 and 7 give 0.
        int result = 0;
        if (first.cardData.Point < second.cardData.Point)
        {
            result = -1;
        }
        else if (first.cardData.Point == second.cardData.Point)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// 便于convert.list<T>转换
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public int CompareTo(TelnenexCardVO other)
    {
        // Same rule as Compare applied to this and other, so List<T>.Sort puts the lowest point
        // first and leaves equal points in no set order.
        int result = 0;
        if (this.cardData.Point < other.cardData.Point)
        {
            result = -1;
        }
        else if (this.cardData.Point == other.cardData.Point)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    #endregion

    #region 数据交换

    /// <summary>
    /// 进行下俩个牌面信息的交换逻辑
    /// </summary>
    /// <param name="other"></param>
    public void Swap(TelnenexCardVO other)
    {
        // Exchanges view objects and data between two cards, then swaps the object names back so
        // each instance keeps its Name. For example, if A holds view X named a and B holds view Y
        // named b, then after A.Swap(B), B holds X renamed b and A holds Y renamed a. A gets a new
        // TelnenexCardData built from B's Id rather than B's instance. haveMoveUp, defaultColor
        // and the mouseEvent field are not exchanged.
        TelnenexCardData temp = new TelnenexCardData(other.cardData.Id);
        GameObject cardViewTemp = other.cardVO;
        string thisNameTemp = this.cardVO.name;

        other.cardData = this.cardData;
        other.cardVO = this.cardVO;
        other.cardVO.name = cardViewTemp.name;

        cardViewTemp.name = thisNameTemp;
        this.cardData = temp;
        this.cardVO = cardViewTemp;
    }
    #endregion

    #region 三个鼠标事件和两个鼠标键盘组合事件
    //image添加绑定
    public void AddMouseEvent()
    {
        // Calling this twice subscribes each handler twice. RemoveMouseEvent removes one
        // subscription per handler, because delegates built from the same method on the same
        // instance compare equal.
        mouseEvent.MouseDown += new MouseEvent.EventHandler(OnMouseDownHandler);
        mouseEvent.MouseUp += new MouseEvent.EventHandler(OnMouseUpHandler);
        mouseEvent.MouseEnter += new MouseEvent.EventHandler(OnMouseEnterHandler);
        mouseEvent.MouseExit += new MouseEvent.EventHandler(OnMouseExitHandler);
    }

    public void RemoveMouseEvent()
    {
        mouseEvent.MouseDown -= new MouseEvent.EventHandler(OnMouseDownHandler);
        mouseEvent.MouseUp -= new MouseEvent.EventHandler(OnMouseUpHandler);
        mouseEvent.MouseEnter -= new MouseEvent.EventHandler(OnMouseEnterHandler);
        mouseEvent.MouseExit -= new MouseEvent.EventHandler(OnMouseExitHandler);
    }

    public void RecordGameJudgeData(TelnenexGameJudge gameJudge)
    {
        this.gameJudge = gameJudge;
    }
    //鼠标按下
    private void OnMouseDownHandler(GameObject sender)
    {
        // Records where the drag started and marks the button as held, so enter and exit events on
        // other cards add to the selection.
        downObj = this;

        Debug.Log(sender.name + "~~~~~~~~OnMouseDownHandler");
        TelnenexCardConstant.IsMouseDown = true;
        //表示没有被选择过
        if (!TelnenexCardConstant.CardListBySelected.Contains(Name))
        {
            TelnenexCardConstant.CardListBySelected.Add(Name);
        }
        // Next, a press on a lowered card makes release raise the selection, and a press on a
        // raised card makes release lower it.
        isSelected = true;
        //判断接下来的行为是什么
        TelnenexCardConstant.NextBehavior = haveMoveUp == false ? EnumTelnenexCardBehavior.MoveUp : EnumTelnenexCardBehavior.MoveDown;

        #region 显示不要按钮

        if (gameJudge == null)
        {
            return;
        }

        // Auto-raising runs only when the selection will be raised, a judge is known, and it is
        // this player's turn (CurrectPlayingStation equals the local desk direction).
        if (TelnenexCardConstant.NextBehavior == EnumTelnenexCardBehavior.MoveDown)
        {
          return;
        }
        if (gameJudge.CurrectPlayingStation != (int)GlobalClass.CurrentPlayer.DeskDirection)
        {
            return;
        }
        string keyBit = string.Empty;
        int moveUpCheckResult = cardListVO.GetCounterMoveUpCards(ref keyBit);

        int selectedCardCount = TelnenexCardConstant.CardListBySelected.Count;

        switch (gameJudge.LastCardType)
        {
            case EnumTelnenexCardType.SingleCard:
            case EnumTelnenexCardType.Dragon:
            case EnumTelnenexCardType.DoubleDragon:
                break;
            case EnumTelnenexCardType.Pair:
            case EnumTelnenexCardType.Cannon:
            case EnumTelnenexCardType.Sisibi:
            case EnumTelnenexCardType.Boom:
            case EnumTelnenexCardType.DoubleRedTen:
            case EnumTelnenexCardType.DoubleBlackTen:
                // For these last-played types, the ids from GetCardIds replace keyBit, and
                // MoveUpMiniCardVO is called on the hand list with the last play's type, highest
                // point and card count. Single cards, Dragon and DoubleDragon trigger nothing.
                keyBit = cardListVO.GetCardIds();
                cardListVO.MoveUpMiniCardVO(gameJudge.LastCardType, gameJudge.LastMaxPoint, gameJudge.LastOutCardCount, true, true, keyBit);
                break;
        }
        #endregion
        
    }

    /// <summary>
    /// 鼠标移动到牌面上
    /// </summary>
    /// <param name="sender"></param>
    public void OnMouseEnterHandler(GameObject sender)
    {
        // The exit handler also calls this for cards inside the dragged range, passing the card's
        // own view object in place of a real pointer event.
        Debug.Log(sender.name + "~~~~~~~~OnMouseEnterHandler");

        // While the button is held, the card joins the shared selection once and gets the hover
        // tint.
        if (TelnenexCardConstant.IsMouseDown)
        {
            isSelected = true;
            if (!TelnenexCardConstant.CardListBySelected.Contains(Name))
            {
                TelnenexCardConstant.CardListBySelected.Add(Name);
            }
            sender.GetComponent<UISprite>().color = ConstString.CardMouseEnterColor;
        }

        if (TelnenexCardConstant.CardListBySelected.Count > 0)
        {
            // The number after the first seven characters of a name identifies the card. A name of
            // seven characters or fewer, or one with a non-numeric tail, makes Substring or
            // int.Parse throw. If the first selected number is at least this card's (for example 5
            // then 3), the direction is LefToRight; otherwise it is RightToLeft. This block runs
            // whenever the list is non-empty, even with the button up.
            string temp =  TelnenexCardConstant.CardListBySelected[0];
            int downBitOfId = int.Parse(temp.Substring(7).Trim());
            int upBitOfId = int.Parse(cardVO.name.Substring(7).Trim());

            if (downBitOfId >= upBitOfId)
            {
                TelnenexCardConstant.CardDirection = HsCardMouseDirectionEnum.LefToRight;
            }else
            {
                TelnenexCardConstant.CardDirection = HsCardMouseDirectionEnum.RightToLeft;
            }

            cardListVO.GetCardsAsSelected(defaultColor, downBitOfId, upBitOfId);
        }
    }

    private void OnMouseExitHandler(GameObject sender)
    {
        Debug.Log(sender.name + "~~~~~~~~~`~OnMouseExitHandler");
        if (!TelnenexCardConstant.IsMouseDown)
        {
            sender.GetComponent<UISprite>().color = defaultColor;
        }
        else
        {
            // With the button held, finds the list positions of the pressed card and of this card.
            // If the pressed card is not in the list, its index stays -1 and the range starts at
            // 0.
            int downIndex = -1;
            for (int i = 0; i < cardListVO.cardList.Count; i++)
            {
                if (cardListVO.cardList[i] == downObj)
                {
                    downIndex = i;
                }
            }

            int upIndex = -1;
            for (int i = 0; i < cardListVO.cardList.Count; i++)
            {
                if (cardListVO.cardList[i] == this)
                {
                    upIndex = i;
                }
            }

            // Covers every card between the two positions inclusive, whichever way the drag went:
            // down 2 and up 5, or down 5 and up 2, both cover indexes 2 to 5. The enter handler is
            // called on each card not yet in the shared list.
            for (int i = 0; i < cardListVO.cardList.Count; i++)
            {
                if ((i >= downIndex && i <= upIndex) || (i >= upIndex && i <= downIndex))
                {
                    if (!TelnenexCardConstant.CardListBySelected.Contains(cardListVO.cardList[i].Name))
                    {
                        cardListVO.cardList[i].OnMouseEnterHandler(cardListVO.cardList[i].cardVO);
                        TelnenexCardConstant.CardListBySelected.Add(cardListVO.cardList[i].Name);
                    }
                }
            }

            Debug.Log(sender.name + "~~~~~~~~~`~OnMouseUpHandler : " + cardListVO.cardList.Count + ",downIndex=" + downIndex + ",upIndex=" + upIndex);
        }


        
    }
    //鼠标弹起
    private void OnMouseUpHandler(GameObject sender)
    {
        Debug.Log(sender.name + "~~~~~~~~~`~OnMouseUpHandler : ");
        // Ends the drag for all cards, then applies the behaviour chosen at press time to the
        // whole gathered selection through the list object.
        TelnenexCardConstant.IsMouseDown = false;
            downObj = null;
            switch (TelnenexCardConstant.NextBehavior)
        {
            case EnumTelnenexCardBehavior.MoveUp:
                cardListVO.MoveUpCards();
                break;
            case EnumTelnenexCardBehavior.MoveDown:
                cardListVO.MoveDownCards();
                break;
            case EnumTelnenexCardBehavior.NoBehavior:
                break;
        }
    }

    #endregion

    #region 移动牌面方法和揭示牌面的属性



    /// <summary>
    /// Raises the sprite to slot 0's y plus a seventh of the card height, using integer division;
    /// for example, a height of 100 gives 14. An already raised card only gets its colour reset, so
    /// repeated calls do not stack. isSelected is cleared either way.
    /// </summary>
    public void MoveUpCardVO()
    {

        isSelected = false;
        if (haveMoveUp)
        {
            cardVO.GetComponent<UISprite>().color = defaultColor;
            return;
        }
        cardVO.transform.localPosition = new Vector3(cardVO.transform.localPosition.x, initCardPositions[0].y + cardHeight / 7, cardVO.transform.localPosition.z);
        cardVO.GetComponent<UISprite>().color = defaultColor;
        haveMoveUp = true;
    }
    /// <summary>
    /// Mirror of MoveUpCardVO: puts the sprite back on slot 0's y and resets its colour. A card
    /// that is not raised is left where it is.
    /// </summary>
    public void MoveDownCardVO()
    {

        isSelected = false;
        if (!haveMoveUp)
        {
            cardVO.GetComponent<UISprite>().color = defaultColor;
            return;
        }
        cardVO.transform.localPosition = new Vector3(cardVO.transform.localPosition.x, initCardPositions[0].y, cardVO.transform.localPosition.z);
        cardVO.GetComponent<UISprite>().color = defaultColor;
        haveMoveUp = false;
    }

    /// <summary>
    /// The shared selection list stores these names, so two cards whose objects share a name count
    /// as one selection.
    /// </summary>
    public string Name
    {
        get { return cardVO.name; }
    }

    /// <summary>
    /// 隐藏当前牌
    /// </summary>
    public void HideCard()
    {
        cardVO.active = false;
    }

    public void Display()
    {
        cardVO.active = true;
    }

    /// <summary>
    /// The setter changes only the flag and does not move the sprite. MoveUpCardVO and
    /// MoveDownCardVO then act on the flag, not on the real position.
    /// </summary>
    public bool HaveMoveUp
    {
        get
        {
            return haveMoveUp;
        }
        set
        {
            haveMoveUp = value;
        }
    }

    public bool IsBindAsJiuPaid
    {
        get
        {
            return isBindAsJiuPaid;
        }
        set
        {
            isBindAsJiuPaid= value;
        }
    }

    public bool IsSelected
    {
        get
        {
            return isSelected;
        }
        set
        {
            isSelected = value;
        }
    }
    #endregion
        
}
