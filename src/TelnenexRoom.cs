using UnityEngine;
using System.Collections;
using GameFramework;
using GameCore;
using MessageStruct;

public class TelnenexRoom : RoomParent
{
    /// <summary>
    /// Created anew on each successful join; its Load coroutine runs only when the game resources
    /// are not yet marked as loaded.
    /// </summary>
    private TelnenexResourceInAssetsBundle GameRes;

    public TelnenexRoom()
        : base()
    {
    }

    public override void Awake()
    {
        base.Awake();		
    }



    public override void OnRoomList(Hashtable roomList)
    {
        base.OnRoomList(roomList);
    }

    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }

    public override void OnGUI()
    {
    }

    /// <summary>
    /// 加入游戏桌是否成功
    /// 如果成功，加载游戏场景
    /// 如果游戏资源没加载，先加载
    /// </summary>
    /// <param name="message"></param>
    public void JoinDeskResult(object message)
    {
        // The message must be the raw byte payload, because the cast fails for anything other than
        // a byte array.
        JoinGameDeskResult JoinDeskResult = DataParse.AnalysisData<JoinGameDeskResult>((byte[])message);

        Common.Log("加入桌子结果：" + JoinDeskResult.result + "__桌子ID:" + JoinDeskResult.deskId);
        RoomDeskID.JoinDeskError JDResult = (RoomDeskID.JoinDeskError)JoinDeskResult.result;

        // The desk is looked up by ID in the client's desk list, but it is read only for result
        // code 68, where it supplies that desk's money limit.
        ClientDeskInfo DeskInfoObj = GlobalClass.RoomDeskList.Find(item => { return item.DeskID == JoinDeskResult.deskId; });

        if (JDResult == RoomDeskID.JoinDeskError.成功坐下)
        {
            GameRes = new TelnenexResourceInAssetsBundle();

            // When the resources are already loaded, the scene loads at once; otherwise this
            // method starts the coroutine and does not call LoadGameLevel itself.
            if (GlobalClass.LoadYanBianHongShiRes == false)
            {
                flag = false;
                StartCoroutine(GameRes.Load());
            }
            else
            {
                LoadGameLevel();
            }
        }
        else
        {
            // A failed join clears the joining state before the message is built.
            IsJoinDeskIng = false;

            MessageBufferStruct mbs = new MessageBufferStruct();
            mbs.MsgType = MsgDialogType.Infomation;

            if (JoinDeskResult.result == 65)
            {
                mbs.Msg = "对不起，本桌有玩家将您加入了黑名单，请选择其它桌就座。";
            }
            else if (JoinDeskResult.result == 68)
            {
                mbs.Msg = "您的金币少于" + DeskInfoObj.moneylimi + "金币,无法参与游戏！";
            }
            else if (JoinDeskResult.result == 53)
            {
                mbs.Msg = "此桌已有相同IP玩家，请选择其他游戏桌！";
            }
            else
            {
                // Any other failure code is shown as the name of its enum value.
                mbs.Msg = JDResult.ToString();
            }
            // The text is queued in the shared message buffer before the result popup is shown.
            GlobalClass.MsgBox.AddToBuffer(mbs);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    private void LoadGameLevel()
    {
        // Heartbeat sending is turned on, and the target level name is stored globally before the
        // loading scene replaces this one.
        GlobalClass.IsStartHeartSend = true;
        GlobalClass.LoadLevelName = "HSGame";
        Application.LoadLevel("MJ_Loading");
    }
}
