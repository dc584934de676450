/*
 * Client-side handling of a card room lobby: it picks a desk and seat, sends join requests, reacts
 * to the server's join result and keeps the room UI in step with desk and user updates. Callers
 * use 1-based desk numbers, while the shared GlobalClass.RoomDeskList and RoomUsersList hold
 * 0-based desk IDs, so desk number 3 means DeskID 2. DoJoin fills the shared joindesk request,
 * which DoJoinwithPassword later resends with a typed password. Incoming messages enter through
 * OnExtensionResponse, which lets HSMsgHandleExtension components claim them first and otherwise
 * calls a same-named public method by reflection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HSRoom : RoomParent
{
    /// <summary>
    /// Reused join request that DoJoin fills in, so DoJoinwithPassword only has to change the
    /// password.
    /// </summary>
    private MessageStruct.JoinDesk joindesk = new MessageStruct.JoinDesk();

    public override void OnGUI()
    {
        base.OnGUI();
    }

    public bool bJiabei = false;

    public override void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        SendData(300, 31);
    }

    public override void OnRoomList(Hashtable roomList)
    {
        
        base.OnRoomList(roomList);
    }

    /// <summary>
    /// Scans seats 0 to 3 in order and takes the first one that is empty or whose occupant is not
    /// listed at this desk in the room user list. If none qualifies, station stays -1 and the byte
    /// cast sends 255. Returns false only when a password prompt was shown instead of sending the
    /// request.
    /// </summary>
    public bool DoJoin(int DeskNum,string pwd="")
    {
        
        List<UserInfo> m_DeskUserInfo = GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == DeskNum - 1);
        ClientDeskInfo currentClientDesk = GlobalClass.RoomDeskList.Find(item => item.DeskID == (byte)(DeskNum - 1));
        byte deskId = (byte)(DeskNum - 1);

        int station = -1;
        if (currentClientDesk.UserList[0] == null || !m_DeskUserInfo.Contains(currentClientDesk.UserList[0]))
        {
            station = 0;
        }
        else if (currentClientDesk.UserList[1] == null || !m_DeskUserInfo.Contains(currentClientDesk.UserList[1]))
        {
            station = 1;
        }
        else if (currentClientDesk.UserList[2] == null || !m_DeskUserInfo.Contains(currentClientDesk.UserList[2]))
        {
            station = 2;
        }
        else if (currentClientDesk.UserList[3] == null || !m_DeskUserInfo.Contains(currentClientDesk.UserList[3]))
        {
            station = 3;
        }
        
        joindesk.deskId = deskId;
        joindesk.lookMode = 0;
        joindesk.station = (byte)station;
        joindesk.quickJoin = 0;
        // An empty or null pwd falls back to the fixed default string.
        joindesk.password = string.IsNullOrEmpty(pwd) ? "sqgam" : pwd;
        joindesk.moenylimi = 1;

        //房间有密码
        if (currentClientDesk.guiBin && currentClientDesk.deskPwd == 1)
        {
            GetComponent<HSRoomUIController>().ShowPasswordPanel();
            return false;
        }
        else
        {
            Joindesk(joindesk);
            return true;
        }
    }

    /// <summary>
    /// Must follow a DoJoin call on the same desk, because desk, seat and other fields come from
    /// that call.
    /// </summary>
    public void DoJoinwithPassword(int pwd)
    {
        joindesk.password = pwd.ToString();
        Joindesk(joindesk);
    }


    /// <summary>
    /// Returns true as soon as any seated user's ID appears in MyBlackList; the nickname serves
    /// only as the found marker.
    /// </summary>
    public bool CheckBlackList(int DeskNum)
    {
        ClientDeskInfo currentClientDesk = GlobalClass.RoomDeskList.Find(item => item.DeskID == (byte)(DeskNum - 1));
        string nickname = string.Empty; ;
       
        for (int k = 0; k < 4; k++)
        {
            if (currentClientDesk.UserList[k] != null)
                if (GlobalClass.MyBlackList.Exists(item => item.userId == currentClientDesk.UserList[k].UserID))
                {
                    nickname = currentClientDesk.UserList[k].NickName;
                    break;
                }
        }

        return !nickname.Equals(string.Empty);
    }

    
    /// <summary>
    /// Checks desk IDs 0 through Count-1 against the user list and counts those that have at least
    /// one user.
    /// </summary>
    public int DeskCountNoEmpty
    {
        get
        {
            int temp = 0;
            int AllDeskCount = GlobalClass.RoomDeskList.Count;
            for (int DeskNum = 1; DeskNum < AllDeskCount + 1; DeskNum++)
            {
                int count = GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == DeskNum - 1).Count;
                if (count > 0)
                {
                    temp++;
                }
            }
            return temp;
        }
    }

    
    public ClientDeskInfo GetDesk(int DeskNum)
    {
        return GlobalClass.RoomDeskList.Find(item => item.DeskID == (byte)(DeskNum - 1));
    }

   
    public List<UserInfo> GetDeskUsers(int DeskNum)
    {
        return GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == DeskNum - 1);
    }

    /// <summary>
    /// Prefers the first desk with one to three users, then falls back to the first desk with no
    /// users; it does nothing if every desk has four.
    /// </summary>
    public void QuickJoinDesk()
    {
        int AllDeskCount = GlobalClass.RoomDeskList.Count;
        for (int DeskNum = 1; DeskNum < AllDeskCount + 1; DeskNum++)
        {
            int count = GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == DeskNum - 1).Count;
            if (count > 0 && count < 4)
            {
                Debug.Log(DeskNum);
                DoJoin(DeskNum);
                return;
            }
        }

        foreach (ClientDeskInfo desk in GlobalClass.RoomDeskList)
        {
            int count = GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == desk.DeskID).Count;
            if (count == 0)
            {
                Debug.Log(this.DeskNum);
                // DeskID is 0-based, so one is added to form the desk number that DoJoin expects.
                DoJoin(desk.DeskID + 1);
                return;
            }
        }
    }

    /// <summary>
    /// Sends the given request to the first desk with no users, overwriting only its deskId; it
    /// sends nothing if no desk is empty.
    /// </summary>
    public void CreateDesk(MessageStruct.JoinDesk joindesk)
    {
        foreach (ClientDeskInfo desk in GlobalClass.RoomDeskList)
        {
            int count = GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == desk.DeskID).Count;
            if (count == 0)
            {
                Debug.Log(this.DeskNum);
                joindesk.deskId = (byte)desk.DeskID;
                Joindesk(joindesk);
                return;
            }
        }
    }

    /// <summary>
    /// For each occupied desk it yields two items in turn, the ClientDeskInfo and then its user
    /// list, so a consumer must read them as pairs.
    /// </summary>
    public IEnumerator GetNextDesk()
    {
        int desktopCount = GlobalClass.RoomDeskList.Count;
        for (int DeskNum = 1; DeskNum < desktopCount + 1; DeskNum++)
        {
            int count = GlobalClass.RoomUsersList.FindAll(item => item.DeskNumber == DeskNum - 1).Count;
            if (count > 0)
            {
                yield return GetDesk(DeskNum);
                yield return GetDeskUsers(DeskNum);
            }
        }
    }

    public override void ShowLoading()
    {
    }

    #region 服务器返回数据


    /// <summary>
    /// Reached through the reflection dispatch in OnExtensionResponse; the message is the raw body
    /// bytes.
    /// </summary>
    public void JoinDeskResult(object message)
    {
        MessageStruct.JoinGameDeskResult joindeskResult = DataParse.AnalysisData<MessageStruct.JoinGameDeskResult>((byte[])message);
        Common.Log("加入桌子结果：" + joindeskResult.result + "__桌子ID:" + joindeskResult.deskId);
        RoomDeskID.JoinDeskError r = (RoomDeskID.JoinDeskError)joindeskResult.result;
        ClientDeskInfo currentClientDesk = GlobalClass.RoomDeskList.Find(item => item.DeskID == joindeskResult.deskId);
        // On success the game scene loads; on any other result the joining flag is cleared so
        // another join can start.
        if (r == RoomDeskID.JoinDeskError.成功坐下)
        {
            LoadGameLevel();
        }
        else
        {
            IsJoinDeskIng = false;
            MessageBufferStruct mm = new MessageBufferStruct();
            mm.MsgType = MsgDialogType.Infomation;
            // Known result codes get specific text for blacklist, coin shortfall, wrong password
            // and same-IP cases, and any other code shows its enum name.
            if (joindeskResult.result == 0x41)
            {
                mm.Msg = "对不起，本桌有玩家将您加入了黑名单，请选择其它桌就座。";
            }
            else if (joindeskResult.result == 0x44)
            {
                mm.Msg = "您的金币少于" + currentClientDesk.moneylimi + "金币,无法参与游戏！";
            }
            else if (joindeskResult.result == 0x36)
            {
                mm.Msg = "您输入的密码不正确，请重新输入。";
            }
            else if (joindeskResult.result == 0x35)
            {
                mm.Msg = "此桌已有相同IP玩家，请选择其他游戏桌！";
            }
            else
            {
                mm.Msg = r.ToString();
            }
            GlobalClass.MsgBox.AddToBuffer(mm);
            GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
        }
    }

    /// <summary>
    /// Records the target level and turns on heartbeat sending before switching to the intermediate
    /// loading scene.
    /// </summary>
    private void LoadGameLevel()
    {
        GlobalClass.IsStartHeartSend = true;
        GlobalClass.LoadLevelName = "HSGame";

        Application.LoadLevel("MJ_Loading");
    }

    #endregion

    #region 网络消息处理

    /// <summary>
    /// Each room update below runs the base handling first and then refreshes the room UI from the
    /// updated lists.
    /// </summary>
    public override void UserEnterRoom(object message)
    {
        Debug.LogError("~~~~~~~~~~~~UserEnterRoom");
        base.UserEnterRoom(message);
        GetComponent<HSRoomUIController>().DoUpdateRoomInfo();
    }
    public override void UserLeaveRoom(object message)
    {
        Debug.LogError("~~~~~~~~~~~~UserLeaveRoom");
        base.UserLeaveRoom(message);
        GetComponent<HSRoomUIController>().DoUpdateRoomInfo();
    }
    public override void RoomUserList(object message)
    {
        Debug.LogError("~~~~~~~~~~~~RoomUserList");
        base.RoomUserList(message);
        GetComponent<HSRoomUIController>().DoUpdateRoomInfo();
        // Set only after the full user list arrives, marking the room data as loaded.
        GlobalClass.isGHSLoaddone = true;
    }
    public override void RoomDeskInfo(object message)
    {
        Debug.LogError("~~~~~~~~~~~~RoomDeskInfo");
        base.RoomDeskInfo(message);
        GetComponent<HSRoomUIController>().DoUpdateRoomInfo();
    }
    public override void UpdateSigleDesk(object message)
    {
        Debug.LogError("~~~~~~~~~~~~UpdateSigleDesk");
        base.UpdateSigleDesk(message);
        GetComponent<HSRoomUIController>().DoUpdateRoomInfo();
    }

    /// <summary>
    /// The header main ID chooses which enum turns the assistant ID into a method name: 200 or 100
    /// use AssistantID, 300 uses RoomID and anything else uses DeskID. A public method on this
    /// class with that exact name receives the body bytes; if there is no such method, the message
    /// is dropped.
    /// </summary>
    public override void OnExtensionResponse(object data, string type)
    {
        byte[] danbody;
        byte[] b = DataParse.ReceiveData(data, out danbody);
        MessageStruct.NetMessageHead obj = DataParse.AnalysisData<MessageStruct.NetMessageHead>(b);
        HSMsgHandleExtension[] extens = FindObjectsOfType<HSMsgHandleExtension>();
        Common.Log("MianID:" + obj.bMainID + "____bAssistantID:" + obj.bAssistantID + "  ______" + ((MessageID.AssistantID)obj.bAssistantID).ToString());

        // The first extension that returns true consumes the message and skips the reflection
        // dispatch.
        for (int i = 0; i < extens.Length; i++)
        {
            if (extens[i].Check_MsgHandle(obj, danbody))
            {
                return;
            }
        }

        string MessageFuncName = string.Empty;
        //获取消息名称  
        if (obj.bMainID == 200 || obj.bMainID == 100)
        {
            MessageFuncName = ((MessageID.AssistantID)obj.bAssistantID).ToString();
        }
        else if (obj.bMainID == 300)
        {
            MessageFuncName = ((RoomDeskID.RoomID)obj.bAssistantID).ToString();
        }
        else
        {
            MessageFuncName = ((RoomDeskID.DeskID)obj.bAssistantID).ToString();
        }
        //获取反射类型  
        System.Type thisType = this.GetType();
        //获取消息处理方法  
        System.Reflection.MethodInfo theMethod = thisType.GetMethod(MessageFuncName);
        if (theMethod != null)
        {
            theMethod.Invoke(this, new object[] { danbody });
        }
    }
    #endregion
}
