/*
 * Shows a player's JiuPai bid, cannon or boom, for one seat. InitJiuPaiVO picks the container,
 * card slots and dust effect for that seat from resJiuCard and paints the given cards. Play shows
 * them with a shrink-in tween and starts the dust animation, and Hide or Clear takes them down.
 * The slot lists are appended to on each init, so Clear must run between rounds for card positions
 * to line up with slots again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TelnenexRoleJiuPaiVO : IDisposable
{
    //全局资源
    private TelnenexResource GameResource;

    //本VO容器
    private GameObject roleJiuPaiMainVO;

    //韭牌卡
    private List<GameObject> roleJiuPaiCardVO;

    //韭牌效果
    private List<GameObject> roleJiuPaiEffectsVO;

    private bool isDisposed;

    public TelnenexRoleJiuPaiVO(TelnenexResource GameResource)
    {
        this.GameResource = GameResource;
        roleJiuPaiCardVO = new List<GameObject>();
        roleJiuPaiEffectsVO = new List<GameObject>();
    }

    /// <summary>
    /// Cannon uses three card slots and boom uses four, each with one dust effect. Any other bid
    /// type leaves the container and lists as they were but still paints cards. cardIds must hold
    /// no more ids than there are slots, because DrawCard indexes the slot list by position.
    /// </summary>
    public void InitJiuPaiVO(EnumTelnenexBidCardType bidCardType, string cardIds, int SeatDirection)
    {
        if (bidCardType == EnumTelnenexBidCardType.JiuCardCannon)
        {
            roleJiuPaiMainVO = GameResource.ResourceInScenes.resJiuCard[string.Format("JiuPaiCannon_{0}",SeatDirection)];

            roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_CannonCard_1", SeatDirection)]);
            roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_CannonCard_2", SeatDirection)]);
            roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_CannonCard_3", SeatDirection)]);

            roleJiuPaiEffectsVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_CannonDust", SeatDirection)]);
        }
        else if(bidCardType == EnumTelnenexBidCardType.JiuCardBoom)
        {
            roleJiuPaiMainVO = GameResource.ResourceInScenes.resJiuCard[string.Format("JiuPaiBoom_{0}", SeatDirection)];

            roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Card_1", SeatDirection)]);
            roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Card_2", SeatDirection)]);
            roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Card_3", SeatDirection)]);
            roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Card_4", SeatDirection)]);

            roleJiuPaiEffectsVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Dust", SeatDirection)]);
        }

        DrawCard(cardIds);
    }

    /// <summary>
    /// Requires InitJiuPaiVO first, because Display activates the container without a null check.
    /// Each card starts at twice its size and tweens back to normal scale over 0.6 seconds.
    /// </summary>
    public void Play()
    {
        Display();
        UnityEngine.Debug.Log("AnimationPlay");
        foreach (GameObject gameObject in roleJiuPaiCardVO)
        {
            gameObject.transform.localScale = UnityEngine.Vector3.one * 2.0f;
            TweenScale.Begin(gameObject, 0.6f, UnityEngine.Vector3.one);
        }

        foreach (GameObject gameObject in roleJiuPaiEffectsVO)
        {
            UnityEngine.Debug.Log(gameObject.name);
            // Only effects whose names contain dust or Dust run the ShowHideSprite animation; the
            // others are just activated.
            if (gameObject.name.Contains("dust") || gameObject.name.Contains("Dust"))
            {
                gameObject.GetComponent<ShowHideSprite>().ShowAnimation();
            }
        }
    }
    /// <summary>
    /// 隐藏韭牌
    /// </summary>
    public void Hide()
    {
        // Before any init or after Clear the container is null, so this does nothing.
        if (roleJiuPaiMainVO == null)
        {
            return;
        }

        roleJiuPaiMainVO.SetActive(false);

        foreach (GameObject gameObject in roleJiuPaiCardVO)
        {
            gameObject.SetActive(false);
        }

        foreach (GameObject gameObject in roleJiuPaiEffectsVO)
        {
            gameObject.SetActive(false);
        }
    }

    public void Clear()
    {
        // Hides first so the scene objects do not stay visible, then empties the lists so the next
        // init starts at slot 0.
        Hide();
        roleJiuPaiMainVO = null;
        roleJiuPaiCardVO.Clear();
        roleJiuPaiEffectsVO.Clear();
    }

    /// <summary>
    /// 显示韭牌
    /// </summary>
    private void Display()
    {
        roleJiuPaiMainVO.SetActive(true);
        foreach (GameObject gameObject in roleJiuPaiCardVO)
        {
            gameObject.SetActive(true);
        }

        foreach (GameObject gameObject in roleJiuPaiEffectsVO)
        {
            gameObject.SetActive(true);
        }
    }

    private void DrawCard(string cardIds)
    {
        UnityEngine.Debug.Log("카드그리기 : "+cardIds);
        // Ids are comma-separated integers; int.Parse throws on any other text.
        string[] cardIdArr = cardIds.Split(new char[] { ',' });
        int yy = 0;
        string colvar = string.Empty;
        string kind = string.Empty;
        TelnenexCardData carddata = null;
        //显示牌面
        foreach (string cardId in cardIdArr)
        {
            carddata = new TelnenexCardData(int.Parse(cardId));
            // Builds the sprite names: prefix "b_" for HEITAO and MEIHUA or "r_" for HONGTAO and
            // FANGKUAI, followed by the point number. K keeps its own value and any other point is
            // taken modulo 13, so a point of value 14 becomes 1. BIGKING and SMALLKING set
            // nothing, so colvar and kind carry over from the previous card, or stay empty on the
            // first.
            switch (carddata.Variety)
            {
                case EnumCardVariety.HEITAO:
                    colvar = "b_" + (int)(carddata.Point == EnumTelnenexCardPoint.K ? carddata.Point : (EnumTelnenexCardPoint)((int)carddata.Point % 13));
                    kind = "heitao";
                    break;
                case EnumCardVariety.HONGTAO:
                    colvar = "r_" + (int)(carddata.Point == EnumTelnenexCardPoint.K ? carddata.Point : (EnumTelnenexCardPoint)((int)carddata.Point % 13));
                    kind = "hongtao";
                    break;
                case EnumCardVariety.MEIHUA:
                    colvar = "b_" + (int)(carddata.Point == EnumTelnenexCardPoint.K ? carddata.Point : (EnumTelnenexCardPoint)((int)carddata.Point % 13));
                    kind = "meihua";
                    break;
                case EnumCardVariety.FANGKUAI:
                    colvar = "r_" + (int)(carddata.Point == EnumTelnenexCardPoint.K ? carddata.Point : (EnumTelnenexCardPoint)((int)carddata.Point % 13));
                    kind = "fangkuai";
                    break;
                case EnumCardVariety.BIGKING:
                    break;
                case EnumCardVariety.SMALLKING:
                    break;
                default:
                    break;
            }
            // The n-th id paints the n-th slot through its num and kind child sprites, and both
            // children must exist under each card object.
            roleJiuPaiCardVO[yy].transform.Find("num").GetComponent<UISprite>().spriteName = colvar;
            roleJiuPaiCardVO[yy].transform.Find("kind").GetComponent<UISprite>().spriteName = kind;
            UnityEngine.Debug.Log(">>>> : " + colvar + "   " + kind);
            yy++;
        }
    }

    public bool IsDisposed
    {
        get { return isDisposed; }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {

            }

            // Unlike Clear, this does not hide the objects first. It empties and drops the lists,
            // so Play and Clear would dereference null afterwards.
            roleJiuPaiMainVO = null;
            roleJiuPaiCardVO.Clear();
            roleJiuPaiCardVO = null;
            roleJiuPaiEffectsVO.Clear();
            roleJiuPaiEffectsVO = null;
            GameResource = null;
        }
        isDisposed = true;
    }


    ~TelnenexRoleJiuPaiVO()
    {
        Dispose(false);
    }
}
