/*
 * Holds the fixed phase timers of a red-ten table, the level-experience table read from
 * GlobalClass.GameLevelConfig, and the mapping from a seat index to its place around the local
 * player. The constructor loads the table through Init. GetLevelAndExp and GetNextExpNeed both
 * index that same list, so they assume it rises by Experience and is long enough for the indexes
 * they use. GetPlayerDirection is static and reads only GlobalClass.CurrentPlayer.
 */
using System.Collections.Generic;

public class TelnenexGameConfigData
{
    /// <summary>
    /// The timer values are constants exposed through read-only properties, so they cannot be
    /// changed at run time.
    /// </summary>
    private const int selectedRoleTime = 20;                  //选择英雄的时间
    private const int readyTime = 20;                           //准备时间
    private const int firstBidCardTime = 10;                  //第一次叫牌的时间总长度
    private const int secondBidCardTime = 5;                    //第二次叫牌的总时间（定或返的总时间）
    private const int dingCardOrSurrenderTime = 5;     //定牌和投降的总时间   
    private const int outCardsTime = 10;                      //出牌的时间
    private const int chaCardTime = 3;                              //插牌的总时间
    private const int gouCardTime = 3;                              //勾牌的总时间

    /// <summary>
    /// 升级后需扣除的经验
    /// </summary>
    private List<ExperienceLevel> updateLevelExpNeed;

    public TelnenexGameConfigData()
    {
        Init();
    }
    
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Each call replaces the list with whatever GlobalClass.GameLevelConfig holds under this
        // key at that moment.
        updateLevelExpNeed = GlobalClass.GameLevelConfig["10101010"];
    }

    /// <summary>
    /// 读取等级经验配置文件
    /// </summary>
    /// <param name="exp"></param>
    /// <param name="level"></param>
    /// <param name="currectExp"></param>
    public void GetLevelAndExp(int exp, ref int level,ref int currectExp)
    {
        // Finds the first entry whose Experience exceeds exp and uses the entry before it; e.g.
        // thresholds 0,100,300 and exp 150 stop at index 2, giving level from index 1 and
        // currectExp 150 - 100 = 50.
        int temp = 0;
        for(int i = 0; i < updateLevelExpNeed.Count; i++)
        {
            // exp must be at least the first entry's Experience, or temp becomes -1; if exp
            // reaches every threshold, no entry matches and level and currectExp keep the caller's
            // values.
            if(exp < updateLevelExpNeed[i].Experience)
            {
                temp = i - 1;
                // From index 9 on, the level is taken one entry further back, while currectExp
                // still subtracts the threshold at temp.
                level = updateLevelExpNeed[temp >= 9 ? temp - 1 : temp].Level;                
                currectExp = exp - updateLevelExpNeed[temp].Experience;
                break;
            }
        }
    }



    /// <summary>
    /// 得到升级后需要的经验，只用于显示，与服务器无关
    /// </summary>
    /// <param name="currectLevel">当前等级</param>
    /// <returns></returns>
    public int GetNextExpNeed(int currectLevel)
    {
        // Accepts levels 1 to 9 and returns the Experience at index currectLevel, so the table
        // needs at least ten entries; e.g. level 3 returns updateLevelExpNeed[3].Experience and
        // level 10 returns -1.
        if (currectLevel > 9 || currectLevel < 1)
        {
            return -1;
        }
        return updateLevelExpNeed[currectLevel].Experience;
    }


    /// <summary>
    /// 根据其他玩家的桌位算出该玩家相对于本家的位置
    /// </summary>
    /// <param name="seatIndex">其他玩家的桌位号</param>
    /// <returns></returns>
    public static DeskDircetion GetPlayerDirection(int seatIndex)
    {
        //返回本家方位
        if ((int)GlobalClass.CurrentPlayer.DeskIndex == seatIndex)
        {
            // The local player's own seat maps to 当前.
            return DeskDircetion.当前;
        }
        //返回其他方位
        switch((int)GlobalClass.CurrentPlayer.DeskIndex)
        {
            //本家桌位为0时
            case 0:
                // Seats run 0 to 3: the seat one above the local seat, modulo 4, is 右边, two above
                // is 对面 and three above is 左边; e.g. local seat 2 sees seat 3 on the right and seat
                // 0 opposite.
                if (seatIndex == 1)
                {
                    return DeskDircetion.右边;
                }
                if (seatIndex == 2)
                {
                    return DeskDircetion.对面;
                }
                if (seatIndex == 3)
                {
                    return DeskDircetion.左边;
                }
                break;
            case 1:
                if (seatIndex == 2)
                {
                    return DeskDircetion.右边;
                }
                if (seatIndex == 3)
                {
                    return DeskDircetion.对面;
                }
                if (seatIndex == 0)
                {
                    return DeskDircetion.左边;
                }
                break;
            case 2:
                if (seatIndex == 3)
                {
                    return DeskDircetion.右边;
                }
                if (seatIndex == 0)
                {
                    return DeskDircetion.对面;
                }
                if (seatIndex == 1)
                {
                    return DeskDircetion.左边;
                }
                break;
            case 3:
                if (seatIndex == 0)
                {
                    return DeskDircetion.右边;
                }
                if (seatIndex == 1)
                {
                    return DeskDircetion.对面;
                }
                if (seatIndex == 2)
                {
                    return DeskDircetion.左边;
                }
                break;
        }
        // Any seatIndex or local DeskIndex outside 0 to 3 also falls through to 当前, so that value
        // does not by itself mean the local seat.
        return DeskDircetion.当前;
    }


    /// <summary>
    /// 升级扣除经验数值配置
    /// </summary>
    public List<ExperienceLevel> UpdateLevelExpNeed
    {
        // Returns the live list, so changes made through it affect later GetLevelAndExp and
        // GetNextExpNeed calls.
        get { return updateLevelExpNeed; }
    }
    /// <summary>
    /// 选择英雄时间
    /// </summary>
    public int SelectedRoleTime
    {
        get { return selectedRoleTime; }
    }
    /// <summary>
    /// 准备时间
    /// </summary>
    public int ReadyTime
    {
        get { return readyTime; }
    }


    /// <summary>
    /// 叫牌的第一个阶段时间(开始叫牌---一路叫牌完毕)
    /// </summary>
    public int FirstBidCardTime
    {
        get {  return firstBidCardTime; }
    }
    /// <summary>
    /// 叫牌的第二个阶段时间
    /// </summary>
    public int SecondBidCardTime
    {
        get {  return secondBidCardTime; }
    }
    /// <summary>
    /// 出牌时间
    /// </summary>
    public int OutCardsTime
    {
        get {  return outCardsTime; }
    }
    /// <summary>
    /// 插牌时间
    /// </summary>
    public int ChaCardTime
    {
        get {  return chaCardTime; }
    }
    /// <summary>
    /// 勾牌时间
    /// </summary>
    public int GouCardTime
    {
        get {  return gouCardTime; }
    }
    /// <summary>
    /// 定牌或投降时间
    /// </summary>
    public int DingCardOrSurrenderTime
    {
        get {  return dingCardOrSurrenderTime; }
    }

}
