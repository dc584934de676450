// Stand-in for SmartFoxClientAPI.SmartFoxClient, the SmartFox client library, with no server reached.
using System;
using System.Collections;
using System.Collections.Generic;
using SmartFoxClientAPI.Data;

namespace SmartFoxClientAPI
{
    public class SmartFoxClient
    {
        private readonly Queue<Action> eventQueue = new Queue<Action>();
        private bool connected;
        private Room activeRoom;

        public bool Debug;

        public SmartFoxClient() : this(false)
        {
        }

        public SmartFoxClient(bool debug)
        {
            Debug = debug;
            Last = this;
        }

        public bool IsConnected()
        {
            return connected;
        }

        public void Connect(string ip, int port)
        {
            LastIp = ip;
            LastPort = port;
            connected = true;
            Enqueue(() => SFSEvent.onConnection?.Invoke(true, ""));
        }

        public void Login(string zone, string name, string pass)
        {
            LastZone = zone;
            LastUserName = name;
            LastPassword = pass;
            if (connected)
            {
                Enqueue(() => SFSEvent.onLogin?.Invoke(true, name, ""));
            }
            else
            {
                Enqueue(() => SFSEvent.onLogin?.Invoke(false, name, "Not connected"));
            }
        }

        public void Logout()
        {
            if (!connected)
            {
                return;
            }
            activeRoom = null;
            Enqueue(() => SFSEvent.onLogout?.Invoke());
        }

        public void Disconnect()
        {
            if (!connected)
            {
                return;
            }
            connected = false;
            activeRoom = null;
            Enqueue(() => SFSEvent.onConnectionLost?.Invoke());
        }

        public void SendXtMessage(string xtName, string cmd, ICollection paramObj, string type)
        {
            if (!connected)
            {
                return;
            }
            lock (Sent)
            {
                Sent.Add(new KeyValuePair<string, string>(xtName, cmd));
            }
        }

        public Room GetActiveRoom()
        {
            return activeRoom;
        }

        public void AutoJoin()
        {
            if (!connected)
            {
                return;
            }
            if (activeRoom == null)
            {
                activeRoom = new Room();
            }
            Room room = activeRoom;
            Enqueue(() => SFSEvent.onJoinRoom?.Invoke(room));
        }

        public void ProcessEventQueue()
        {
            // Only the events queued before this call are run; events queued by the handlers wait for the next call.
            int count;
            lock (eventQueue)
            {
                count = eventQueue.Count;
            }
            for (int i = 0; i < count; i++)
            {
                Action next;
                lock (eventQueue)
                {
                    next = eventQueue.Dequeue();
                }
                next();
            }
        }

        private void Enqueue(Action callback)
        {
            lock (eventQueue)
            {
                eventQueue.Enqueue(callback);
            }
        }

        #region Host-side API (not part of the SmartFox library)

        // The client created last; the game keeps a single shared one.
        public static SmartFoxClient Last;

        // Every extension message sent while connected: Key = extension name, Value = the Base64 frame (the cmd argument).
        public readonly List<KeyValuePair<string, string>> Sent = new List<KeyValuePair<string, string>>();

        public string LastIp;
        public int LastPort;
        public string LastZone;
        public string LastUserName;
        public string LastPassword;

        // Queues a server message; the next ProcessEventQueue calls onExtensionResponse(base64Frame, "str"),
        // so the data object handed to DataParse.ReceiveData is the Base64 frame string itself.
        public void ReceiveFromServer(string base64Frame)
        {
            if (!connected)
            {
                throw new InvalidOperationException("ReceiveFromServer: the client is not connected.");
            }
            Convert.FromBase64String(base64Frame);
            Enqueue(() => SFSEvent.onExtensionResponse?.Invoke(base64Frame, "str"));
        }

        // The server closes the connection: IsConnected() turns false and the next ProcessEventQueue calls onConnectionLost.
        public void DropConnection()
        {
            Disconnect();
        }

        #endregion
    }
}
