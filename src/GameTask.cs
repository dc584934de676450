/*
 * Tracks a daily played-games task with three reward tiers for the current room and drives the UI
 * widgets under the task panel. Network handlers feed it: ResponseMissionCount stores the three
 * tier thresholds, ResponseRoomConfig stores the room's reward amounts and game count and draws
 * the panel, ResponseGameCount updates the count, and ResponsePrizeType records which tier was
 * earned and sends a text announcement. Every handler after ResponseMissionCount reads
 * MissionDoneCount, and ResponseGameCount and ResponsePrizeType also read the RoomConfig set by
 * ResponseRoomConfig, so those two messages must arrive first. TaskPrizeTip later turns the
 * recorded tier into a popup, and DestroyMissionTip removes that popup.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using static AssetsLoader;
using MessageStruct;


public class GameTask
{

    GameParent GameMain;

    /// <summary>
    /// Reward amounts per tier (the money_ and jiangquan_ fields for 20, 40 and 80), the VIP
    /// proportion and the live game count; set in ResponseRoomConfig, with gameCount later
    /// overwritten by ResponseGameCount.
    /// </summary>
    private GameCountRoomConfig RoomConfig;

    /// <summary>
    /// The three game-count thresholds; the else-if chains in UpdateTaskContent treat them as
    /// ascending, taskOneCount first.
    /// </summary>
    private TaskCount MissionDoneCount;

    public GameObject Mission_Root; //任务总

    public GameObject Mission_Button; //任务按钮

    public GameObject Mission_Content; //任务内容

    /// <summary>
    /// Tier code from the first byte of the prize message: 2, 4 and 8 select the first, second and
    /// third tier, and 0 means no popup is pending for TaskPrizeTip.
    /// </summary>
    public int Mission_Type;

    /// <summary>
    /// Popup instance created by TaskPrizeTip; stays null until a popup has been made.
    /// </summary>
    private GameObject Mission_Tip;        //任务奖励提示
  

    public GameTask(GameParent gameMain)
    {
        GameMain = gameMain;

        // GameObject.Find returns null when the path is missing, so the trailing .gameObject
        // throws during construction if the panel is absent.
        Mission_Root = GameObject.Find("UI Root/UI_ControllerPanel/meirirenwuBG").gameObject;
        
        Mission_Content = Mission_Root.transform.Find("renwu_bg").gameObject;

        // Button and root are the same object, so FindChild calls through either one search the
        // same hierarchy.
        Mission_Button = Mission_Root;

    }

    /// <summary>
    /// 接收游戏局数
    /// </summary>
    /// <param name="message"></param>
    public void ResponseMissionCount(object message)
    {

        // Must be handled before the other messages, since every later handler compares against
        // these thresholds.
        MissionDoneCount = DataParse.AnalysisData<TaskCount>((byte[])message);

        Debug.Log("===========================================MissionDoneCount:" + MissionDoneCount.taskOneCount + "=====" + MissionDoneCount.taskTwoCount + "======" + MissionDoneCount.taskThreeCount);
    }

    /// <summary>
    /// 接收房间每局的配置数据
    /// </summary>
    /// <param name="message"></param>
    public void ResponseRoomConfig(object message)
    {
        Debug.Log("===================ResponseRoomConfig============");

        RoomConfig = DataParse.AnalysisData<GameCountRoomConfig>((byte[])message);

        // The panel is shown whenever a room config arrives.
        Mission_Root.SetActive(true);

        // Draws the labels once unconditionally; the branch below may draw them a second time.
        UpdateTaskContent();

        Debug.Log("RoomConfig.gameCount:" + RoomConfig.gameCount + "_____" + MissionDoneCount.taskThreeCount);

        // Example with thresholds 5/10/20: a count of 12 keeps the label enabled and shows
        // progress, while a count of 20 or more replaces it with the completed text and disables
        // the button sprite.
        if (RoomConfig.gameCount < MissionDoneCount.taskThreeCount)
        {
            Common.FindChild(Mission_Root, "Label").GetComponent<UILabel>().enabled = true;
            UpdateTaskContent();
        }
        else
        {
            Common.FindChild(Mission_Button, "Label").GetComponent<UILabel>().text = "任务完成!";
            Common.FindChild(Mission_Button, "showrenwu_button").GetComponent<UISprite>().enabled = false;
        }

        // The content texture starts hidden, with alpha 0, each time a config arrives.
        Mission_Content.GetComponent<UITexture>().alpha = 0;
    }

    /// <summary>
    /// 接收奖励类型
    /// </summary>
    /// <param name="message"></param>
    public void ResponsePrizeType(object message)
    {
        byte[] data = (byte[])message;

        // Only the first byte of the message is read.
        Mission_Type = data[0];

        Debug.Log("==============+++++++++++++++++++++mission_type:"+Mission_Type);

        taskSystemTip TipInfo;

        TipInfo=new taskSystemTip();

        //玩家昵称

        String nickname=GlobalClass.CurrentPlayer.NickName;

        string gamename=string.Empty;

        // gamename stays empty for any other GameID, so the announcement then carries no mode
        // name.
        switch (GlobalClass.CurrentRoomInfo.GameID)

        {
            case 20038400: //延边麻将

            gamename="延边麻将";

            break;

            case 10101010://延边红十

            gamename="延边红十";

            break;

        }

        // The room's Coin value is appended right after gamename with no separator, so a mode name
        // followed by 100 reads as one word in the sentence.
        String valuse=GlobalClass.CurrentRoomInfo.Coin.ToString();

        int missioncount = 0;   //任务局数

        int coin = 0;           //奖励金币数

        int jiangquan = 0;      //奖励奖券数

        // A Mission_Type other than 2, 4 or 8 leaves coin, tickets and missioncount at 0.
        switch (Mission_Type)
        {
            case 2:

                coin = RoomConfig.money_20;
                jiangquan = RoomConfig.jiangquan_20;
                missioncount =MissionDoneCount.taskOneCount;


                break;

            case 4:


                coin = RoomConfig.money_40;
                jiangquan = RoomConfig.jiangquan_40;

                missioncount = MissionDoneCount.taskTwoCount;

                break;

            case 8:


                coin = RoomConfig.money_80;
                jiangquan = RoomConfig.jiangquan_80;
                missioncount = MissionDoneCount.taskThreeCount;

                break;
        }


        string  prizetype=string.Empty;
        // For types 2, 4 and 8 missioncount is one of the thresholds, so this returns only for
        // other types, where missioncount is 0 and no threshold is 0; nothing is sent then.
        if ((missioncount != MissionDoneCount.taskOneCount) && (missioncount != MissionDoneCount.taskTwoCount) && (missioncount != MissionDoneCount.taskThreeCount))
        {
            return;
        }
        else
        {
            // The sentence depends on which reward is zero: no tickets gives the coin-only text,
            // otherwise no coin gives the ticket-only text, else both; if both are 0 the coin text
            // is used with 0 coins.
            if (jiangquan == 0)
            {    
                //【任务】恭喜【玩家昵称】在XX[模式名字]XX金币场完成XX局,奖励XX金币.

                prizetype="【任务】恭喜【" + nickname + "】在" +gamename +@valuse+ "金币场完成" + missioncount + "局,奖励:" + coin + "金币.";
              
            }

            else if (coin == 0)
            {

                //【任务】恭喜【玩家昵称】在XX[模式名字]XX金币场完成XX局,奖励XX张奖券

                prizetype= "【任务】恭喜【" + nickname+"】在"+gamename+@valuse+ "金币场完成" + missioncount + "局,奖励:" + jiangquan + "张奖券.";

            }

            else
            {

                //【任务】恭喜【玩家昵称】在XX[模式名字]XX金币场完成XX局,奖励XX金币 + XX张奖券.

                prizetype= "【任务】恭喜【" + nickname + "】在" + gamename +@valuse+ "金币场完成" + missioncount + "局,奖励:" + coin + "金币 + " + jiangquan + "张奖券.";
            }
           
        }

        TipInfo.Content = DataParse.InitCharArray(prizetype.Trim().ToCharArray(), 512, ' ');

        SmartFox _smartFox;

        _smartFox = new SmartFox();

       SmartFox.SendData<taskSystemTip>(TipInfo, 200, 600);

    }

    /// <summary>
    /// 接收经赛局数更新
    /// </summary>
    /// <param name="message"></param>
    public void ResponseGameCount(object message)
    {
        PlayCount playcount= DataParse.AnalysisData<PlayCount>((byte[])message);

        Debug.Log("======================update game count:"+ playcount.playCount);

        // Overwrites the cached count. The task label shows completion at the last tier total and
        // otherwise is refreshed with the current progress.
        RoomConfig.gameCount = playcount.playCount;

        // A count above the last threshold matches neither branch, so the label keeps whatever it
        // showed before.
        if (RoomConfig.gameCount == MissionDoneCount.taskThreeCount)
        {
            Common.FindChild(Mission_Button, "Label").GetComponent<UILabel>().text = "任务完成!";
        }
        else
        if (RoomConfig.gameCount < MissionDoneCount.taskThreeCount)
        {

            Common.FindChild(Mission_Button, "Label").GetComponent<UILabel>().enabled = true;

            // Redraws reward labels and the progress text for the new count.
            UpdateTaskContent();

        }
        
    }


    /// <summary>
    /// 更新每日局数
    /// </summary>
    public void UpdateTaskContent()
    {
        Debug.Log("======================update Task count");

        GameObject prizent1_money = Common.FindChild(Mission_Content, "prizent_money");

        GameObject prizent1_lottery = Common.FindChild(Mission_Content, "prizent_lottery");


        GameObject prizent2_money = Common.FindChild(Mission_Content, "prizent_money");

        GameObject prizent2_lottery = Common.FindChild(Mission_Content, "prizent_lottery");


        GameObject prizent3_money = Common.FindChild(Mission_Content, "prizent_money");

        GameObject prizent3_lottery = Common.FindChild(Mission_Content, "prizent_lottery");


        // Picks the first tier whose threshold is not yet reached and writes that tier's coin and
        // ticket amounts; any count at or beyond taskTwoCount falls to the 80 amounts.
        if (RoomConfig.gameCount < MissionDoneCount.taskOneCount)
        {
            prizent1_money.GetComponent<UILabel>().text = "金币  " + RoomConfig.money_20.ToString();

            prizent1_lottery.GetComponent<UILabel>().text = "奖券  " + RoomConfig.jiangquan_20.ToString();

        }
        else if (RoomConfig.gameCount < MissionDoneCount.taskTwoCount)
        {
            prizent2_money.GetComponent<UILabel>().text = "金币  " + RoomConfig.money_40.ToString();

            prizent2_lottery.GetComponent<UILabel>().text = "奖券  " + RoomConfig.jiangquan_40.ToString();
        }
        else
        {
            prizent3_money.GetComponent<UILabel>().text = "金币  " + RoomConfig.money_80.ToString();

            prizent3_lottery.GetComponent<UILabel>().text = "奖券  " + RoomConfig.jiangquan_80.ToString();
        }


        string curGameCount;
        // The same tier rule gives the target shown to the player. Example with thresholds
        // 5/10/20: count 7 gives target 10 and the label "7 / 10"; count 20 gives target 20, so
        // the check below shows completion and sets the button sprite's alpha to 0.
        if (RoomConfig.gameCount < MissionDoneCount.taskOneCount)
        {
            curGameCount = MissionDoneCount.taskOneCount.ToString();
        }
        else if (RoomConfig.gameCount < MissionDoneCount.taskTwoCount)
        {
            curGameCount = MissionDoneCount.taskTwoCount.ToString();
        }
        else
            curGameCount = MissionDoneCount.taskThreeCount.ToString();

        if (RoomConfig.gameCount >= int.Parse(curGameCount))
        {
            Common.FindChild(Mission_Root, "Label").GetComponent<UILabel>().text = "任务完成!";

            Common.FindChild(Mission_Root, "showrenwu_button").GetComponent<UISprite>().alpha = 0;
        }

        else
        {
            Common.FindChild(Mission_Root, "Label").GetComponent<UILabel>().text=RoomConfig.gameCount +" / "+ curGameCount;
            Common.FindChild(Mission_Root, "showrenwu_button").GetComponent<UISprite>().alpha = 1;
        }
     
    }

    /// <summary>
    /// 销毁任务奖励提示
    /// </summary>
    public void DestroyMissionTip()
    {
        // Mission_Tip is null until TaskPrizeTip creates a popup, so calling this earlier does
        // nothing.
        if (Mission_Tip!=null)
        GameObject.Destroy(Mission_Tip);
    }

    /// <summary>
    /// 任务奖励提示
    /// </summary>
    public void TaskPrizeTip()
    {
        Debug.Log("奖励提示——————————————-");
        // Mission_Type doubles as a pending flag: it is reset to 0 before the GameID check, so a
        // second call without a new prize message shows nothing, and the type is consumed even in
        // rooms that get no popup.
        if (Mission_Type!=0)
        {
            Mission_Type=0;
            switch (GlobalClass.CurrentRoomInfo.GameID)
            {
                case 10101010://延边红十

                    // The popup is created only for GameID 10101010. For other rooms no popup
                    // is shown.
                    Mission_Tip = (GameObject)GameObject.Instantiate(Resources.Load("MIssionTip"));

                    break;

                default:

                    return;

            }

            GameObject mision_money = Common.FindChild(Mission_Tip, "mision_money");

            GameObject mision_prizent = Common.FindChild(Mission_Tip, "mision_prizent");

            GameObject mision_persent = Common.FindChild(Mission_Tip, "mision_persent");

            GameObject mision_persent_ = Common.FindChild(Mission_Tip, "mision_persent_");

            // VIP players see vipProPor in both percent fields; everyone else sees 0.
            if (GlobalClass.CurrentPlayer.IsVIP>0)
            {
              
                mision_persent.GetComponent<SpriteText>().Text = RoomConfig.vipProPor.ToString();

                mision_persent_.GetComponent<SpriteText>().Text = RoomConfig.vipProPor.ToString();

            }

            else
            {
               

                mision_persent.GetComponent<SpriteText>().Text = "0";

                mision_persent_.GetComponent<SpriteText>().Text = "0";

            }

            // Amounts are picked by an exact match of the current count with a threshold; with no
            // match the prefab's own text stays, and if two thresholds were equal the later check
            // wins.
            if (RoomConfig.gameCount == MissionDoneCount.taskOneCount)
            {
                mision_money.GetComponent<SpriteText>().Text = RoomConfig.money_20.ToString();
                mision_prizent.GetComponent<SpriteText>().Text = RoomConfig.jiangquan_20.ToString();
            }
            
            if (RoomConfig.gameCount == MissionDoneCount.taskTwoCount)
            {
                mision_money.GetComponent<SpriteText>().Text = RoomConfig.money_40.ToString();
                mision_prizent.GetComponent<SpriteText>().Text = RoomConfig.jiangquan_40.ToString();
            }
           
            if (RoomConfig.gameCount == MissionDoneCount.taskThreeCount)
            {
                mision_money.GetComponent<SpriteText>().Text = RoomConfig.money_80.ToString();
                mision_prizent.GetComponent<SpriteText>().Text = RoomConfig.jiangquan_80.ToString();
            }

        }
        
    }


}
