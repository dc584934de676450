// Stand-in for cn.sharesdk.unity3d.ShareContent, the ShareSDK plug-in's share parameters.
using System.Collections;

namespace cn.sharesdk.unity3d
{
    /// <summary>
    /// Each setter only stores its value under a fixed key in a private Hashtable.
    /// </summary>
    public class ShareContent
    {
        private readonly Hashtable content = new Hashtable();

        public void SetText(string value) { content["text"] = value; }
        public void SetImageUrl(string value) { content["imageUrl"] = value; }
        public void SetTitle(string value) { content["title"] = value; }
        public void SetTitleUrl(string value) { content["titleUrl"] = value; }
        public void SetSite(string value) { content["site"] = value; }
        public void SetSiteUrl(string value) { content["siteUrl"] = value; }
        public void SetUrl(string value) { content["url"] = value; }
        public void SetComment(string value) { content["comment"] = value; }
        public void SetShareType(int value) { content["type"] = value; }
    }
}
