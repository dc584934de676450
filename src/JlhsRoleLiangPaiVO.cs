/*
 * Drives the liang card animation for one seat. InitLiangPaiVO picks from resLiangCard a main
 * animated object, the card face objects and the effect objects. A single red ten gets one card
 * and one dust effect; a double red ten gets two cards and three effects. It reports how many
 * cards it shows through countLiangPai, then DrawCard paints the faces from comma-separated card
 * ids. Play shows everything and starts the main Animation, Hide deactivates it, and Clear hides
 * and forgets the objects so the instance can be initialized again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class JlhsRoleLiangPaiVO : IDisposable
{
    //资源
    private JlhsResource GameResource;
    /// <summary>
    /// 主显示对象
    /// </summary>
    private GameObject roleLiangPaiMainVO;
    /// <summary>
    /// 亮牌的牌面对象
    /// </summary>
    private List<GameObject> roleLiangPaiCardVO;
    /// <summary>
    /// 亮牌的特效对象
    /// </summary>
    private List<GameObject> roleLiangPaiEffectsVO;

    private bool isDisposed;

    #region 初始化
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="GameResource"></param>
    public JlhsRoleLiangPaiVO(JlhsResource GameResource)
    {
        this.GameResource = GameResource;
        this.isDisposed = false;

        // These lists are appended to by InitLiangPaiVO and emptied only by Clear or Dispose, so
        // Clear must run between two initializations or DrawCard paints stale entries at the
        // front.
        this.roleLiangPaiCardVO = new List<GameObject>();
        this.roleLiangPaiEffectsVO = new List<GameObject>();
    }
    /// <summary>
    /// 初始化亮牌视图
    /// </summary>
    public void InitLiangPaiVO(EnumJlhsBidCardType bidCardType, string cardIds, int SeatDirection, ref int countLiangPai)
    {
        #region 创建资源
        //获取初始化的对象
        if (bidCardType == EnumJlhsBidCardType.SingleRedTen)
        {
            // Key formats differ between the two types. The single red ten puts the seat first
            // ("2_Danhong10Card1" for seat 2), while the double red ten puts it last
            // ("Hong10Card1_2").
            this.roleLiangPaiMainVO = GameResource.ResourceInScenes.resLiangCard[string.Format("UI_SingleRedTen_{0}", SeatDirection)];

            this.roleLiangPaiCardVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("{0}_Danhong10Card1", SeatDirection)]);

            this.roleLiangPaiEffectsVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("{0}_Danhong10_Dust", SeatDirection)]);

            // countLiangPai matches the number of card objects added: 1 here and 2 below. For any
            // other bid type it keeps the caller's value, and the lists stay empty.
            countLiangPai = 1;
        }
        else if (bidCardType == EnumJlhsBidCardType.DoubleRedTen)
        {
            this.roleLiangPaiMainVO = GameResource.ResourceInScenes.resLiangCard[string.Format("UI_DoubleRedTen_{0}", SeatDirection)];

            this.roleLiangPaiCardVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("Hong10Card1_{0}", SeatDirection)]);
            this.roleLiangPaiCardVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("Hong10Card2_{0}", SeatDirection)]);

            this.roleLiangPaiEffectsVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("hong10_dust_{0}", SeatDirection)]);
            this.roleLiangPaiEffectsVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("fangkuai_{0}", SeatDirection)]);
            this.roleLiangPaiEffectsVO.Add(GameResource.ResourceInScenes.resLiangCard[string.Format("hongtao_{0}", SeatDirection)]);

            countLiangPai = 2;           
        }
        //牌面渲染
        this.DrawCard(cardIds);
        #endregion
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    public void Play()
    {
        //显示动画
        this.Displasy();
        this.roleLiangPaiMainVO.GetComponent<Animation>().Play();
    }
    /// <summary>
    /// 隐藏动画
    /// </summary>
    public void Hide()
    {
        // Returns without effect before InitLiangPaiVO or after Clear, when no main object is set.
        if (this.roleLiangPaiMainVO == null) { return; }
        this.roleLiangPaiMainVO.active = false;
        foreach (GameObject item in this.roleLiangPaiCardVO)
        {
            item.active = false;
        }
        foreach (GameObject item in this.roleLiangPaiEffectsVO)
        {
            item.active = false;
        }
    }
    /// <summary>
    /// 清除动画
    /// </summary>
    public void Clear()
    {
        // Hiding first matters because once the references are dropped nothing can deactivate the
        // objects any more.
        this.Hide();
        this.roleLiangPaiMainVO = null;
        this.roleLiangPaiCardVO.Clear();
        this.roleLiangPaiEffectsVO.Clear();
    }
    /// <summary>
    /// 显示
    /// </summary>
    private void Displasy()
    {
        //显示动画
        this.roleLiangPaiMainVO.active = true;
        foreach (GameObject item in this.roleLiangPaiCardVO)
        {
            item.active = true;
        }
        foreach (GameObject item in this.roleLiangPaiEffectsVO)
        {
            item.active = true;
        }
    }
    /// <summary>
    /// Maps the i-th card id onto the i-th card object, so there may be at most one id for a single
    /// red ten and two for a double. Each id must parse as an Int32, or Int32.Parse throws.
    /// </summary>
    private void DrawCard(string cardIds)
    {
        string[] cardArray = cardIds.Split(',');
        int index = 0;
        MeshRenderer meshRenderer = null;
        string cardValue = string.Empty;
        JlhsCardData jlhsCardData = null;
        foreach (string cardStr in cardArray)
        {
            jlhsCardData = new JlhsCardData(Int32.Parse(cardStr));
            meshRenderer = this.roleLiangPaiCardVO[index].GetComponent<MeshRenderer>();
            switch (jlhsCardData.Variety)
            {
                case EnumCardVariety.HEITAO:
                    // The point value is reduced modulo 13 except for K, which keeps its own
                    // value. A point value of 15 becomes 2, so a FANGKUAI card gives "Mini_64_2".
                    cardValue = "Mini_16_" + (int)(jlhsCardData.Point == EnumJlhsCardPoint.K ? jlhsCardData.Point : (EnumJlhsCardPoint)((int)jlhsCardData.Point % 13));
                    break;
                case EnumCardVariety.HONGTAO:
                    cardValue = "Mini_32_" + (int)(jlhsCardData.Point == EnumJlhsCardPoint.K ? jlhsCardData.Point : (EnumJlhsCardPoint)((int)jlhsCardData.Point % 13));
                    break;
                case EnumCardVariety.MEIHUA:
                    cardValue = "Mini_48_" + (int)(jlhsCardData.Point == EnumJlhsCardPoint.K ? jlhsCardData.Point : (EnumJlhsCardPoint)((int)jlhsCardData.Point % 13));
                    break;
                case EnumCardVariety.FANGKUAI:
                    cardValue = "Mini_64_" + (int)(jlhsCardData.Point == EnumJlhsCardPoint.K ? jlhsCardData.Point : (EnumJlhsCardPoint)((int)jlhsCardData.Point % 13));
                    break;
                case EnumCardVariety.BIGKING:
                    // Jokers take the point value minus 2 as the whole key, with no suit prefix.
                    cardValue = ((int)jlhsCardData.Point - 2).ToString();
                    break;
                case EnumCardVariety.SMALLKING:
                    cardValue = ((int)jlhsCardData.Point - 2).ToString();
                    break;
            }
            meshRenderer.material.mainTexture = AssetsLoader.CoomonRes.images[cardValue] as Texture;
            index++;
        }
    }
    #endregion
    #region 资源释放
    public bool IsDisposed
    {
        get { return isDisposed; }
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
            }

            // The lists become null here and the objects are not deactivated, so Clear and Play
            // must not follow Dispose.
            this.roleLiangPaiMainVO = null;
            this.roleLiangPaiCardVO.Clear();
            this.roleLiangPaiCardVO = null;
            this.roleLiangPaiEffectsVO.Clear();
            this.roleLiangPaiEffectsVO = null;
            this.GameResource = null;
        }
        isDisposed = true;
    }
    ~JlhsRoleLiangPaiVO()
    {
        Dispose(false);
    }
    #endregion
}
