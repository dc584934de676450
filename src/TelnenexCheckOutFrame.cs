/*
 * Drives the end-of-round results panel for four seats, plus the tie and surrender overlays.
 * InitCheckOutFrameVO must run first: it looks up the panel and each seat's exp, level, money,
 * name and VIP widgets by key in the scene resource collections, and hides the panels by setting
 * their alpha to zero. InitCheckOutFrameValue then writes one row per seat from the result data,
 * records the local player's money in MyGameResult and counts winners. Display and Hide only
 * toggle the panel's alpha. The overlays are the same UI_TiePanel and UI_SurrenderPanel objects
 * that TelnenexScenesTipVO looks up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TelnenexCheckOutFrame : IDisposable
{
    private TelnenexResource GameResource;

    private GameObject checkOutFrameVO;
    private GameObject backGrandVO;
    private List<GameObject> expVOList;                //记录的经验值
    private List<GameObject> levelVOList;                              //记录的等级图片
    private List<GameObject> moneyVOList;
    private List<GameObject> playerNameVOList;                       //记录玩家的名
    private List<GameObject> vipVOList;

    private GameObject tiePrefabs;
    private GameObject surrenderPrefabs;

    /// <summary>
    /// Number of rows whose GameResult is "W". It accumulates across InitCheckOutFrameValue calls
    /// until InitGameData resets it.
    /// </summary>
    private int winnerCount;
    /// <summary>
    /// Money of the row whose PlayerName equals the local nickname. It is left unchanged if no row
    /// matches.
    /// </summary>
    private int myGameResult;

    private bool isDisposed;
  

    #region  构造函数
    public TelnenexCheckOutFrame(TelnenexResource GameResource)
    {
        winnerCount = 0;
        this.GameResource = GameResource;
        isDisposed = false;
        checkOutFrameVO = null;
        backGrandVO = null;
        expVOList = new List<GameObject>();
        levelVOList = new List<GameObject>();
        moneyVOList = new List<GameObject>();
        playerNameVOList = new List<GameObject>();
        vipVOList = new List<GameObject>();
        tiePrefabs = null;
        surrenderPrefabs = null;
    }

    public int MyGameResult
    {
        get { return myGameResult; }
        set { myGameResult = value; }
    }

    /// <summary>
    /// 结算面板的默认加载
    /// </summary>
    public void InitCheckOutFrameVO()
    {
        Debug.Log("++++EndRound : InitCheckOutFrameVO");
        // The results panel starts hidden through zero alpha rather than by deactivating the
        // object, so its widgets can still be written before it is shown.
        checkOutFrameVO = GameResource.ResourceInScenes.resCheckOutFrame["UI_Gameclearingbox"];
        checkOutFrameVO.GetComponent<UIPanel>().alpha = 0.0F;
        backGrandVO = GameResource.ResourceInScenes.resCheckOutFrame["Gameclearingbox_bg"];

        tiePrefabs = GameResource.ResourceInScenes.resTimeCountGroup["UI_TiePanel"];
        tiePrefabs.GetComponent<UIPanel>().alpha = 0.0F;
        surrenderPrefabs = GameResource.ResourceInScenes.resTimeCountGroup["UI_SurrenderPanel"];
        surrenderPrefabs.GetComponent<UIPanel>().alpha = 0.0F;

        GameObject obj = null;

        // Appends four widgets per list, for keys suffixed 0 to 3 such as exp_0 to exp_3. The
        // lists are not cleared first, so after a second call the first set still sits at indexes
        // 0 to 3.
        for(int i = 0; i < 4; i++)
        {
            obj = GameResource.ResourceInScenes.resCheckOutFrame["exp_" + i];
            expVOList.Add(obj);
            obj = GameResource.ResourceInScenes.resCheckOutFrame["level_" + i];
            levelVOList.Add(obj);
            obj = GameResource.ResourceInScenes.resCheckOutFrame["money_" + i];
            moneyVOList.Add(obj);
            obj = GameResource.ResourceInScenes.resCheckOutFrame["playername_" + i];
            playerNameVOList.Add(obj);
            obj = GameResource.ResourceInScenes.resCheckOutFrame["vip_" + i];
            vipVOList.Add(obj);
        }

        obj = null;

        Debug.Log("----EndRound : InitCheckOutFrameVO");
    }

    public void InitCheckOutFrameValue(List<TelnenexCheckOutData> checkOutDataList)
    {
        Debug.Log("+++InitCheckOutFrameValue");
        // checkOutDataList needs at least four entries, in the same seat order as the widget
        // lists. In a match room every level sprite is fixed to dengji_1, and names show the seat
        // label except on the local player's row, which shows the real name.
        if(GlobalClass.CurrentRoomInfo.bMatchRoom)
        {
            for (int index = 0; index < 4; index++)
            {
                expVOList[index].GetComponent<UILabel>().text = checkOutDataList[index].Exp.ToString();
                levelVOList[index].GetComponent<UISprite>().spriteName = string.Format("dengji_{0}", 1);
                // A result of zero or more is shown in cyan; a loss is shown in dark red (175, 9,
                // 9 out of 255).
                if (checkOutDataList[index].Money >= 0)
                {
                    //结果为正数
                    moneyVOList[index].GetComponent<UILabel>().color = new Color(0, 1, 1);
                }
                else
                {
                    //结果为负数
                    moneyVOList[index].GetComponent<UILabel>().color = new Color(175.0f / 255.0f, 9 / 255.0f, 9 / 255.0f);
                }
                moneyVOList[index].GetComponent<UILabel>().text = checkOutDataList[index].Money.ToString();

                playerNameVOList[index].GetComponent<UILabel>().text = "比赛玩家" + checkOutDataList[index].SeatDirection;
                // Rows are matched to the local player by nickname, so if two rows share it, the
                // later row's money is what MyGameResult keeps.
                if(checkOutDataList[index].PlayerName == GlobalClass.CurrentPlayer.NickName)
                {
                   myGameResult = checkOutDataList[index].Money;
                    playerNameVOList[index].GetComponent<UILabel>().text = checkOutDataList[index].PlayerName;//比赛场修改姓名
                }
                // Any VIP level above zero turns the name red; otherwise it is white.
                if (checkOutDataList[index].Vip > 0)
                {
                    playerNameVOList[index].GetComponent<UILabel>().color = Color.red;
                }
                else
                {
                    playerNameVOList[index].GetComponent<UILabel>().color = Color.white;
                }
                //VIP图片
                if (checkOutDataList[index].Vip < 1)
                {
                    // VIP icon: below 1 it is hidden, levels 1 and 2 each get their own sprite,
                    // and 3 and above share a third.
                    vipVOList[index].GetComponent<UISprite>().enabled = false;
                }
                else if (checkOutDataList[index].Vip == 1)
                {
                    vipVOList[index].GetComponent<UISprite>().enabled = true;
                    vipVOList[index].GetComponent<UISprite>().spriteName = "icon_lanzuan";
                }
                else if (checkOutDataList[index].Vip == 2)
                {
                    vipVOList[index].GetComponent<UISprite>().enabled = true;
                    vipVOList[index].GetComponent<UISprite>().spriteName = "icon_hongzuan";
                }
                else
                {
                    vipVOList[index].GetComponent<UISprite>().enabled = true;
                    vipVOList[index].GetComponent<UISprite>().spriteName = "icon_huangzuan";
                }

                

                // Only the exact string "W" counts as a win.
                if (checkOutDataList[index].GameResult == "W")
                {
                    winnerCount++;
                }
            }
        }
        else
        {
            // Normal rooms show each player's real name and a level sprite built from Level; for
            // example, Level 3 gives dengji_3.
            for (int index = 0; index < 4; index++)
            {
                expVOList[index].GetComponent<UILabel>().text = checkOutDataList[index].Exp.ToString();
                levelVOList[index].GetComponent<UISprite>().spriteName = string.Format("dengji_{0}", checkOutDataList[index].Level);
                if (checkOutDataList[index].Money >= 0)
                {
                    //结果为正数
                    moneyVOList[index].GetComponent<UILabel>().color = new Color(0, 1, 1);
                }
                else
                {
                    //结果为负数
                    moneyVOList[index].GetComponent<UILabel>().color = new Color(175.0f / 255.0f, 9 / 255.0f, 9 / 255.0f);
                }
                moneyVOList[index].GetComponent<UILabel>().text = checkOutDataList[index].Money.ToString();
                playerNameVOList[index].GetComponent<UILabel>().text = checkOutDataList[index].PlayerName;
                //VIP文字颜色设置
                if (checkOutDataList[index].Vip > 0)
                {
                    playerNameVOList[index].GetComponent<UILabel>().color = Color.red;
                }
                else
                {
                    playerNameVOList[index].GetComponent<UILabel>().color = Color.white;
                }
                if (checkOutDataList[index].PlayerName == GlobalClass.CurrentPlayer.NickName)
                {
                    myGameResult = checkOutDataList[index].Money;
                }
                //VIP图片
                if (checkOutDataList[index].Vip < 1)
                {
                    vipVOList[index].GetComponent<UISprite>().enabled = false;
                }
                else if (checkOutDataList[index].Vip == 1)
                {
                    vipVOList[index].GetComponent<UISprite>().enabled = true;
                    vipVOList[index].GetComponent<UISprite>().spriteName = "icon_lanzuan";
                }
                else if (checkOutDataList[index].Vip == 2)
                {
                    vipVOList[index].GetComponent<UISprite>().enabled = true;
                    vipVOList[index].GetComponent<UISprite>().spriteName = "icon_hongzuan";
                }
                else
                {
                    vipVOList[index].GetComponent<UISprite>().enabled = true;
                    vipVOList[index].GetComponent<UISprite>().spriteName = "icon_huangzuan";
                }

                

                if (checkOutDataList[index].GameResult == "W")
                {
                    winnerCount++;
                }
            }
        }
        Debug.Log("----InitCheckOutFrameValue");
    }

    /// <summary>
    /// 初始化游戏数据
    /// </summary>
    public void InitGameData()
    {
        Debug.Log("+++InitGameData");
        // Must be called between rounds; otherwise winnerCount keeps adding to the previous total.
        winnerCount = 0;
    }

    /// <summary>
    /// 播放和平结束动画
    /// </summary>
    public void PlayTiePrefabs()
    {
        Debug.Log("++PlayTiePrefabs");

        // Re-fetches the overlay each time, so this works even before InitCheckOutFrameVO. The
        // hide methods use the cached field, so Init or Play must have run first.
        tiePrefabs = GameResource.ResourceInScenes.resTimeCountGroup["UI_TiePanel"];
        tiePrefabs.GetComponent<UIPanel>().alpha = 1.0F;
        tiePrefabs.GetComponent<Animator>().SetTrigger("Show");
    }

    /// <summary>
    /// 隐藏和平结束动画
    /// </summary>
    public void HideTiePrefabs()
    {
        Debug.Log("++HideTiePrefabs");
        tiePrefabs.GetComponent<UIPanel>().alpha = 0.0F;
    }

    public void PlaySurrenderPrefabs()
    {
        Debug.Log("++PlaySurrenderPrefabs");
        surrenderPrefabs = GameResource.ResourceInScenes.resTimeCountGroup["UI_SurrenderPanel"];
        surrenderPrefabs.GetComponent<UIPanel>().alpha = 1.0F;
        surrenderPrefabs.GetComponent<Animator>().SetTrigger("Show");
    }

    public void HideSurrenderPrefabs()
    {
        Debug.Log("++HideSurrenderPrefabs");
        surrenderPrefabs.GetComponent<UIPanel>().alpha = 0.0F;
    }
    #endregion


    /// <summary>
    /// 显示当前的结算面板
    /// </summary>
    public void Display(List<TelnenexCheckOutData> checkOutDataList)
    {
        Debug.Log("+++Result : Display");
        // The list argument is not read; row values must already have been set by
        // InitCheckOutFrameValue.
        checkOutFrameVO.GetComponent<UIPanel>().alpha = 1.0F;
    }

    /// <summary>
    /// 对结算面板信息进行隐藏
    /// </summary>
    public void Hide()
    {
        Debug.Log("+++Result : Hide");
        checkOutFrameVO.GetComponent<UIPanel>().alpha = 0.0F;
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

    /// <summary>
    /// Only the first call does work. It runs on both the dispose and finalizer paths and only
    /// drops references, leaving the scene objects themselves in place.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
                #region 清理托管资源
                #endregion
            }
            #region 清理非托管资源
            checkOutFrameVO = null;
            backGrandVO = null;
            expVOList.Clear();
            expVOList = null;
            levelVOList.Clear();
            levelVOList = null;
            moneyVOList.Clear();
            moneyVOList = null;
            playerNameVOList.Clear();
            playerNameVOList = null;
            vipVOList.Clear();
            vipVOList = null;
            GameResource = null;
            #endregion
        }
        isDisposed = true;
    }

    ~TelnenexCheckOutFrame()
    {
        Dispose(false);
    }
}
