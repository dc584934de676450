// Stand-in for SmartFoxClientAPI.SFSEvent, the SmartFox client library's static callback fields.
using System.Collections;
using SmartFoxClientAPI.Data;

namespace SmartFoxClientAPI
{
    /// <summary>
    /// SmartFoxClient invokes these static fields from its queued events, skipping any left null.
    /// </summary>
    public class SFSEvent
    {
        public delegate void OnConnectionDelegate(bool success, string error);
        public delegate void OnConnectionLostDelegate();
        public delegate void OnDebugMessageDelegate(string message);
        public delegate void OnExtensionResponseDelegate(object dataObj, string type);
        public delegate void OnJoinRoomDelegate(Room room);
        public delegate void OnLoginDelegate(bool success, string name, string error);
        public delegate void OnLogoutDelegate();
        public delegate void OnRoomListUpdateDelegate(Hashtable roomList);
        public delegate void OnUserCountChangeDelegate(Room room);
        public delegate void OnUserLeaveRoomDelegate(int roomId, int userId, string userName);
        public delegate void OnPublicMessageDelegate(string message, User sender, int roomId);

        public static OnConnectionDelegate onConnection;
        public static OnConnectionLostDelegate onConnectionLost;
        public static OnDebugMessageDelegate onDebugMessage;
        public static OnExtensionResponseDelegate onExtensionResponse;
        public static OnJoinRoomDelegate onJoinRoom;
        public static OnLoginDelegate onLogin;
        public static OnLogoutDelegate onLogout;
        public static OnRoomListUpdateDelegate onRoomListUpdate;
        public static OnUserCountChangeDelegate onUserCountChange;
        public static OnUserLeaveRoomDelegate onUserLeaveRoom;
        public static OnPublicMessageDelegate onPublicMessage;
    }
}
