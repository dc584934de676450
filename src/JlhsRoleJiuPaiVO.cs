/*
 * Drives the jiu card animation for one seat. InitJiuPaiVO picks from resJiuCard a main animated
 * object, the card face objects and a dust effect, with keys combining the seat direction and the
 * bid type: three cards for a cannon, four for a boom. DrawCard then paints each face from the
 * comma-separated card ids. Play shows every object and starts the main object's Animation, Hide
 * deactivates them, and Clear hides and forgets them so the instance can be initialized again.
 * Calls must go constructor, InitJiuPaiVO, then Play, because Play before initialization has no
 * main object to use.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class JlhsRoleJiuPaiVO : IDisposable
{
    //资源
    private JlhsResource GameResource;
    /// <summary>
    /// 主显示对象
    /// </summary>
    private GameObject roleJiuPaiMainVO;
    /// <summary>
    /// 亮牌的牌面对象
    /// </summary>
    private List<GameObject> roleJiuPaiCardVO;
    /// <summary>
    /// 亮牌的特效对象
    /// </summary>
    private List<GameObject> roleJiuPaiEffectsVO;

    private bool isDisposed;

    #region 初始化
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="GameResource"></param>
    public JlhsRoleJiuPaiVO(JlhsResource GameResource)
    {
        this.GameResource = GameResource;

        // The lists are filled by InitJiuPaiVO and emptied only by Clear or Dispose. A second
        // InitJiuPaiVO without a Clear appends after the earlier entries, while DrawCard keeps
        // painting from the front of the list.
        this.roleJiuPaiCardVO = new List<GameObject>();
        this.roleJiuPaiEffectsVO = new List<GameObject>();
    }
    /// <summary>
    /// 初始化就牌视图
    /// </summary>
    public void InitJiuPaiVO(EnumJlhsBidCardType bidCardType, string cardIds, int SeatDirection)
    {
        #region 创建资源
        //获取初始化的对象
        if (bidCardType == EnumJlhsBidCardType.JiuCardCannon)
        {
            // Keys embed the seat direction, so seat 2 gives "JiuPaiCannon_2" and "2_CannonCard_1"
            // to "2_CannonCard_3".
            this.roleJiuPaiMainVO = GameResource.ResourceInScenes.resJiuCard[string.Format("JiuPaiCannon_{0}", SeatDirection)];

            this.roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_CannonCard_1", SeatDirection)]);
            this.roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_CannonCard_2", SeatDirection)]);
            this.roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_CannonCard_3", SeatDirection)]);

            this.roleJiuPaiEffectsVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_CannonDust", SeatDirection)]);
        }
        else if (bidCardType == EnumJlhsBidCardType.JiuCardBoom)
        {
            this.roleJiuPaiMainVO = GameResource.ResourceInScenes.resJiuCard[string.Format("JiuPaiBoom_{0}", SeatDirection)];

            this.roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Card_1", SeatDirection)]);
            this.roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Card_2", SeatDirection)]);
            this.roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Card_3", SeatDirection)]);
            this.roleJiuPaiCardVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Card_4", SeatDirection)]);

            this.roleJiuPaiEffectsVO.Add(GameResource.ResourceInScenes.resJiuCard[string.Format("{0}_Dust", SeatDirection)]);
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
        this.Display();
        this.roleJiuPaiMainVO.GetComponent<Animation>().Play();
    }
    /// <summary>
    /// 隐藏动画
    /// </summary>
    public void Hide()
    {
        // Returns without effect before InitJiuPaiVO or after Clear, when no main object is set.
        if (this.roleJiuPaiMainVO == null) { return; }
        this.roleJiuPaiMainVO.active = false;
        foreach (GameObject item in this.roleJiuPaiCardVO)
        {
            item.active = false;
        }
        foreach (GameObject item in this.roleJiuPaiEffectsVO)
        {
            item.active = false;
        }
    }
    /// <summary>
    /// 清除动画
    /// </summary>
    public void Clear()
    {
        // Hide must run before the references are dropped; otherwise the objects would stay active
        // with nothing left to turn them off.
        this.Hide();
        this.roleJiuPaiMainVO = null;
        this.roleJiuPaiCardVO.Clear();
        this.roleJiuPaiEffectsVO.Clear();
    }
    /// <summary>
    /// 显示
    /// </summary>
    private void Display()
    {
        //显示动画
        this.roleJiuPaiMainVO.active = true;
        foreach (GameObject item in this.roleJiuPaiCardVO)
        {
            item.active = true;
        }
        foreach (GameObject item in this.roleJiuPaiEffectsVO)
        {
            item.active = true;
        }
    }
    /// <summary>
    /// Paints the i-th card object with the texture of the i-th id. The ids must be numeric, since
    /// Int32.Parse throws otherwise, and there must be no more ids than the three or four card
    /// objects InitJiuPaiVO picked. With any other bid type the list is empty and the first id is
    /// out of range.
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
            meshRenderer = this.roleJiuPaiCardVO[index].GetComponent<MeshRenderer>();
            switch (jlhsCardData.Variety)
            {
                case EnumCardVariety.HEITAO:
                    // Suited cards use a suit prefix plus the point value taken modulo 13, except
                    // K, which keeps its own value. A point value of 14 becomes 1, so a HONGTAO
                    // card gives "Mini_32_1".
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
                    // Jokers use the point value minus 2 with no suit prefix. A variety not listed
                    // keeps cardValue from the previous card.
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

            // Unlike Clear, this does not deactivate the objects, and it sets the lists to null,
            // so Clear and Play must not be called afterwards.
            this.roleJiuPaiMainVO = null;
            this.roleJiuPaiCardVO.Clear();
            this.roleJiuPaiCardVO = null;
            this.roleJiuPaiEffectsVO.Clear();
            this.roleJiuPaiEffectsVO = null;
            this.GameResource = null;
        }
        isDisposed = true;
    }
    ~JlhsRoleJiuPaiVO()
    {
        Dispose(false);
    }
    #endregion
}
