// Stand-in for cn.sharesdk.unity3d.ShareSDK, the ShareSDK share/sign-in plug-in component; no service is reached.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    /// <summary>
    /// Each ShareContent or GetUserInfo call only queues a reply, which Update hands to the handler
    /// on a later frame: shares always succeed with empty data, and user lookups succeed, with just
    /// an openid, only while HostOpenId is set.
    /// </summary>
    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler shareHandler;
        public EventHandler showUserHandler;

        private struct PendingReply
        {
            public int frame;
            public int reqID;
            public bool isShare;
            public PlatformType type;
        }

        private readonly List<PendingReply> pending = new List<PendingReply>();
        private int nextReqID;

        /// <summary>
        /// The content is ignored.
        /// </summary>
        public int ShareContent(PlatformType platform, ShareContent content)
        {
            return Request(platform, true);
        }

        public int GetUserInfo(PlatformType platform)
        {
            return Request(platform, false);
        }

        private int Request(PlatformType platform, bool isShare)
        {
            nextReqID++;
            pending.Add(new PendingReply { frame = Time.frameCount, reqID = nextReqID, isShare = isShare, type = platform });
            return nextReqID;
        }

        void Update()
        {
            // A reply is given on the first frame after the one the request was made in.
            List<PendingReply> due = pending.FindAll(p => p.frame < Time.frameCount);
            pending.RemoveAll(p => p.frame < Time.frameCount);
            foreach (PendingReply p in due)
            {
                if (p.isShare)
                {
                    if (shareHandler != null)
                    {
                        shareHandler(p.reqID, ResponseState.Success, p.type, new Hashtable());
                    }
                }
                else
                {
                    Hashtable data = new Hashtable();
                    ResponseState state;
                    if (string.IsNullOrEmpty(HostOpenId))
                    {
                        state = ResponseState.Fail;
                        data["error_code"] = -1;
                        data["error_msg"] = "no user signed in";
                        data["msg"] = "no user signed in";
                        data["stack"] = "";
                    }
                    else
                    {
                        state = ResponseState.Success;
                        data["openid"] = HostOpenId;
                    }
                    if (showUserHandler != null)
                    {
                        showUserHandler(p.reqID, state, p.type, data);
                    }
                }
            }
        }

        #region Host-side API (not part of the ShareSDK plug-in)

        // The openid GetUserInfo reports; null or empty makes GetUserInfo answer ResponseState.Fail.
        public static string HostOpenId;

        #endregion
    }
}
