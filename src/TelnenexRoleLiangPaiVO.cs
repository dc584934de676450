/*
 * Shows a player's LiangPai reveal for one seat, for single or double red-ten bids, working like
 * the JiuPai view. InitLiangPaiVO picks the container, card slots and effects from resLiangCard
 * and paints the cards. Play shows them with a shrink-in tween and dust animation, and Hide or
 * Clear takes them down. InitLiangPaiVO also reports through its ref argument how many cards were
 * revealed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TelnenexRoleLiangPaiVO : IDisposable
{
    //全局资源
    private TelnenexResource GameResource;

    //本VO容器
    private GameObject roleLiangPaiMainVO;

    //亮牌卡
    private List<GameObject> roleLiangPaiCardVO;

    //亮牌效果
    private List<GameObject> roleLiangPaiEffectsVO;

    private bool isDisposed;

    public TelnenexRoleLiangPaiVO(TelnenexResource GameResource)
    {
        this.GameResource = GameResource;
        isDisposed = false;
        roleLiangPaiCardVO = new List<GameObject>();
        roleLiangPaiEffectsVO = new List<GameObject>();
    }

    /// <summary>
    /// SingleRedTen sets countLiangPai to 1 with one card slot and one dust effect; DoubleRedTen
    /// sets it to 2 with two slots and three effects. Other bid types leave countLiangPai, the
    /// container and the lists unchanged. Key formats differ between the two sets: the single set
    /// puts the seat first, the double set puts it last.
    /// </summary>
    public void InitLiangPaiVO(EnumTelnenexBidCardType bidCardType, string cardIds,int SeatDirection, ref int countLiangPai)
    {
        if (bidCardType == EnumTelnenexBidCardType.SingleRedTen)
        {
            roleLiangPaiMainVO = GameResource.ResourceInScenes.resLiangCard[string.Format("UI_SingleRedTen_{0}",SeatDirection)];

            roleLiangPaiCardVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("{0}_Danhong10Card1", SeatDirection)]);

            roleLiangPaiEffectsVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("{0}_Danhong10_Dust", SeatDirection)]);
            countLiangPai = 1;
        }
        else if(bidCardType == EnumTelnenexBidCardType.DoubleRedTen)
        {
            roleLiangPaiMainVO = GameResource.ResourceInScenes.resLiangCard[string.Format("UI_DoubleRedTen_{0}", SeatDirection)];

            roleLiangPaiCardVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("Hong10Card1_{0}", SeatDirection)]);
            roleLiangPaiCardVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("Hong10Card2_{0}", SeatDirection)]);

            // Only this first effect matches the dust filter in Play; the fangkuai and hongtao
            // objects are just activated with the rest.
            roleLiangPaiEffectsVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("hong10_dust_{0}", SeatDirection)]);
            roleLiangPaiEffectsVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("fangkuai_{0}", SeatDirection)]);
            roleLiangPaiEffectsVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("hongtao_{0}", SeatDirection)]);
            countLiangPai = 2;
        }

        DrawCard(cardIds);
    }

    /// <summary>
    /// Requires an init first, because Displasy activates the container without a null check. Cards
    /// start at twice their size and tween back to normal over 0.6 seconds.
    /// </summary>
    public void Play()
    {
        Displasy();
        UnityEngine.Debug.Log("애니메이션 플레이");
        foreach (GameObject gameObject in roleLiangPaiCardVO)
        {
            gameObject.transform.localScale = UnityEngine.Vector3.one * 2.0f;
            TweenScale.Begin(gameObject, 0.6f, UnityEngine.Vector3.one);
        }

        foreach (GameObject gameObject in roleLiangPaiEffectsVO)
        {
            UnityEngine.Debug.Log(gameObject.name);
            if (gameObject.name.Contains("dust")||gameObject.name.Contains("Dust"))
            {
                gameObject.GetComponent<ShowHideSprite>().ShowAnimation();
            }
        }
    }
    /// <summary>
    /// 隐藏亮牌
    /// </summary>
    public void Hide()
    {
        // With no init, or after Clear, there is nothing to hide.
        if (roleLiangPaiMainVO == null)
        {
            return;
        }

        roleLiangPaiMainVO.SetActive(false);

        foreach(GameObject gameObject in roleLiangPaiCardVO)
        {
            gameObject.SetActive(false);
        }

        foreach(GameObject gameObject in roleLiangPaiEffectsVO)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Lists are appended to on each init, so this must run between rounds. Otherwise painting
    /// starts at slot 0 of a list that still holds the old slots.
    /// </summary>
    public void Clear()
    {
        Hide();
        roleLiangPaiMainVO = null;
        roleLiangPaiCardVO.Clear();
        roleLiangPaiEffectsVO.Clear();
    }

    /// <summary>
    /// 显示亮牌
    /// </summary>
    private void Displasy()
    {
        roleLiangPaiMainVO.SetActive(true);
        foreach (GameObject gameObject in roleLiangPaiCardVO)
        {
            gameObject.SetActive(true);
        }

        foreach (GameObject gameObject in roleLiangPaiEffectsVO)
        {
            gameObject.SetActive(true);
        }
    }

    private void DrawCard(string cardIds)
    {
        UnityEngine.Debug.Log("카드그리기");
        // Each comma-separated id is parsed with int.Parse and paints the slot at the same
        // position, so the id count must not exceed the slots added by init.
        string[] cardIdArr = cardIds.Split(new char[] { ',' });
        int yy = 0;
        string colvar = string.Empty;
        string kind = string.Empty;
        TelnenexCardData carddata = null;
        //显示牌面
        foreach(string cardId in cardIdArr)
        {
            carddata = new TelnenexCardData(int.Parse(cardId));
            // Uses the same naming as the JiuPai view: "b_" or "r_" by suit, then the point, with
            // K kept and other points taken modulo 13. For BIGKING and SMALLKING the previous
            // card's names carry over.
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
            roleLiangPaiCardVO[yy].transform.Find("num").GetComponent<UISprite>().spriteName = colvar;
            roleLiangPaiCardVO[yy].transform.Find("kind").GetComponent<UISprite>().spriteName = kind;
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

            // Drops references without hiding the objects; after this, Play and Clear would
            // dereference null.
            roleLiangPaiMainVO = null;
            roleLiangPaiCardVO.Clear();
            roleLiangPaiCardVO = null;
            roleLiangPaiEffectsVO.Clear();
            roleLiangPaiEffectsVO = null;
            GameResource = null;
        }
        isDisposed = true;
    }


    ~TelnenexRoleLiangPaiVO()
    {
        Dispose(false);
    }
}
