/*
 * Opens the website login page in the system browser for the current player, passing uid,
 * deathpos, a safeparam produced by Common.Encrypt and the target jumpurl as a query string, then
 * increments the player's Deathpos so the next jump carries new values.
 */
using System.Text;
using System.Collections.Generic;
using HttpWebRequesterBetter;
using System;
using UnityEngine;

class LoginSite
{
	public LoginSite()
    {
    }

    /// <summary>
    /// 大厅与网站通信的id和验证码
    /// </summary>
	public static void JumpUrl( string url ) {
		Dictionary<string, string> param = new Dictionary<string, string>();
		//参数分别是：用户uid，随机数，安全验证码。
		string uid = GlobalClass.CurrentPlayer.UserID.ToString();
		string deathpos = GlobalClass.CurrentPlayer.Deathpos.ToString();
		string userauth = GlobalClass.CurrentPlayer.Authcode;
	
		param.Add( "uid", uid );
		param.Add( "deathpos", deathpos );
		
		// This is string concatenation, not addition: with deathpos 5 the input is
		// Encrypt(authcode + "5" + "97").
		string safeparam = Common.Encrypt( userauth + deathpos +"97");
        param.Add("safeparam", safeparam);

		param.Add( "jumpurl", url );
		// The two configured parts are joined with no separator, so the configured values must
		// supply any slash between them.
		string requestUrl = UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/WebSiteLoginUrl");
        RequestUrl(requestUrl, param, url);
        // Runs after the browser call, so each jump sends a different deathpos and therefore a
        // different safeparam.
        GlobalClass.CurrentPlayer.Deathpos++;
    }

    #region 请求url
    public static void RequestUrl(string requestUrl, Dictionary<string, string> param, string url) {
        // An empty dictionary opens nothing.
        if (param.Count <= 0)
            return;
        try {
            StringBuilder reqUrl = new StringBuilder();
            // Values are URL encoded so that a jumpurl containing & or = stays a single
            // parameter.
            foreach (string key in param.Keys) {
                // Only the first pair goes without a leading &, and pairs follow the dictionary's
                // enumeration order.
                if (reqUrl.Length == 0) {
                    reqUrl.Append(key + "=" + Uri.EscapeDataString(param[key] ?? ""));
                } else {
                    reqUrl.Append("&" + key + "=" + Uri.EscapeDataString(param[key] ?? ""));
                }

            }
            Application.OpenURL(requestUrl + "?" + reqUrl);
        } catch (Exception e) {
            Common.Log(e.Message);
        }
    }
    #endregion
}
