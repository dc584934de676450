/*
 * Room screen for this game, built on RoomParent. It draws the desk list once the common pack is
 * loaded. When the server accepts a seat, it loads the game's asset pack unless it is already
 * loaded and then switches to the loading scene. A refused seat shows a message and clears the
 * joining flag.
 */
using UnityEngine;
using System.Collections;

public class JlhsRoom : RoomParent
{
    TelnenexResourceInAssetsBundle GameRes;//静态资源管理

    public override void Awake()
    {
        base.Awake();
        // The loading screen draws from the login pack, which the HS screens do not load (HSHall
        // loads the common pack the desk list draws from).
        if (!GlobalClass.LoadLoginRes)
        {
            StartCoroutine(new AssetsLoader.LoadingRes().Load());
        }
    }

    /// <summary>
    /// 加载房间列表
    /// </summary>
    /// <param name="roomList"></param>
    public override void OnRoomList(Hashtable roomList)
    {
        base.OnRoomList(roomList);
    }

    /// <summary>
    /// 绘制桌子列表和加载进度
    /// </summary>
    public override void OnGUI()
    {
        base.OnGUI();
        // The desks' styles are the current skin's, as the named styles are.
        GameSkin = GUI.skin;
        // The desk list and navigation are drawn only after the common resources have loaded; the
        // loading screen is drawn on every pass.
        if (GlobalClass.LoadCommonRes)
        {
            ShowDesktopsList();
            hrnav.Show();
        }
        ShowLoading();
    }

    protected override void ShowDesktopsList()
    {
        base.ShowDesktopsList();
    }

    /// <summary>
    /// Does nothing until a successful join has created GameRes. While the game pack is still
    /// loading, a full 1024×768 loading image chosen by index is drawn; once the pack is loaded,
    /// the game level starts.
    /// </summary>
    public override void ShowLoading()
    {
        if (GameRes != null)
        {
            if (!GlobalClass.LoadYanBianHongShiRes)
            {
                int jindu = (int)(GameRes.LoadingProgress * 1.0f);
                GUI.contentColor = Color.white;

                GUI.DrawTexture(new Rect(0, 0, 1024, 768), AssetsLoader.LoadingRes.images["loading_0" + index] as Texture);
            }
            else
            {
                LoadGameLevel();
            }
        }
    }
    #region 响应服务端消息
    /// <summary>
    /// 加入游戏桌结果通知
    /// </summary>
    /// <param name="message"></param>
    public void JoinDeskResult(object message)
    {
        // Decodes the raw server bytes into the join result and maps its code to the JoinDeskError
        // enum.
        MessageStruct.JoinGameDeskResult res = DataParse.AnalysisData<MessageStruct.JoinGameDeskResult>((byte[])message);
        Common.Log("加入桌子结果：" + res.result + "__桌子ID:" + res.deskId);
        RoomDeskID.JoinDeskError err = (RoomDeskID.JoinDeskError)res.result;
        if (err == RoomDeskID.JoinDeskError.成功坐下)
        {
            // A resource loader is created on each successful join. It only starts loading if the
            // pack has not been loaded already; otherwise the level loads at once.
            GameRes = new TelnenexResourceInAssetsBundle();
            if (!GlobalClass.LoadYanBianHongShiRes)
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
            IsJoinDeskIng = false;
            MessageBufferStruct mbs = new MessageBufferStruct()
            {
                MsgType = MsgDialogType.Infomation,
                
            };
            // Codes 65 and 53 get their own text; any other code shows the enum name. After
            // queuing the message, the result panel found by name is shown.
            if (res.result == 65)
                mbs.Msg = "对不起，本桌有玩家将您加入了黑名单，请选择其它桌就座。";
            else if(res.result==53)
                mbs.Msg = "此桌已有相同IP玩家，请选择其他游戏桌！";
            else
                mbs.Msg = err.ToString();
            GlobalClass.MsgBox.AddToBuffer(mbs);
            UnityEngine.GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }
    #endregion

    private void LoadGameLevel()
    {
        // Sets the heartbeat flag and the target level name before the "MJ_Loading" scene loads.
        GlobalClass.IsStartHeartSend = true;
        GlobalClass.LoadLevelName = "JiLinHongShiMain";
        Application.LoadLevel("MJ_Loading");
    }
}
