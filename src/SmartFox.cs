using System.Linq;
using MessageStruct;
using SmartFoxClientAPI;

/// <summary>
/// The one SmartFoxClient shared by every scene, with the same connect, login and send helpers as
/// CommonParent has over its SmartClient.
/// </summary>
public class SmartFox
{
    static SmartFoxClient connection;

    public static SmartFoxClient Connection
    {
        get { return connection ?? (connection = new SmartFoxClient()); }
    }

    public static bool IsConnected
    {
        get { return Connection.IsConnected(); }
    }

    public static void ConnectServer(string serverIP, int serverPort)
    {
        Connection.Connect(Common.GetHostByUrl(serverIP), serverPort);
    }

    public static void DisConnectServer()
    {
        Connection.Disconnect();
    }

    public static void LoginIn(string zoneName, string userName, string userPwd)
    {
        Connection.Login(zoneName, userName, DataParse.Encrypt(userPwd));
    }

    public static void Logout()
    {
        Connection.Logout();
    }

    public static void ProcessEventQueue()
    {
        Connection.ProcessEventQueue();
    }

    public static void SendData(int mainId, int assistantID)
    {
        Send(mainId, assistantID, new byte[0]);
    }

    public static void SendData<T>(T t, int mainId, int assistantID) where T : struct
    {
        Send(mainId, assistantID, DataParse.DataPackage<T>(t));
    }

    /// <summary>
    /// Private chat, 200/410: login name padded to 32 chars, text to 257.
    /// </summary>
    public static void SendChatMessage(string message, char[] account)
    {
        ChatMessage cm = new ChatMessage();
        cm.loginname = DataParse.InitCharArray(new string(account).Trim('\0').Trim().ToCharArray(), 32, ' ');
        cm.msg = DataParse.InitCharArray(message.Trim().ToCharArray(), 257, ' ');
        SendData<ChatMessage>(cm, 200, 410);
    }

    /// <summary>
    /// Room speaker, 300/42: login name padded to 32 chars, text to 256.
    /// </summary>
    public void SendRoomSpeakerMsg(string message, string account)
    {
        ChatMessage cm = new ChatMessage();
        cm.loginname = DataParse.InitCharArray(account.Trim().ToCharArray(), 32, ' ');
        cm.msg = DataParse.InitCharArray(message.Trim().ToCharArray(), 256, ' ');
        SendData<ChatMessage>(cm, 300, 42);
    }

    // Same frame as CommonParent.SendData: the 20-byte NetMessageHead, then the packed struct,
    // Base64-encoded as a string extension message.
    static void Send(int mainId, int assistantID, byte[] body)
    {
        NetMessageHead head = new NetMessageHead();
        head.uMessageSize = 20 + body.Length;
        head.bMainID = mainId;
        head.bAssistantID = assistantID;
        byte[] frame = DataParse.DataPackage<NetMessageHead>(head).Concat(body).ToArray();
        Connection.SendXtMessage(Config.GetInstance().GetNodeValue("Config/Hall/ExtentionName"), System.Convert.ToBase64String(frame), null, "str");
    }
}
