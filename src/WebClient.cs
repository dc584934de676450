/*
 * Wraps one System.Net.WebClient per instance, set to the current user's default network
 * credentials, to post form data, upload image bytes or files and download files over HTTP. Every
 * post and upload method sets or adds a Content-Type header on that shared client before sending,
 * so header state carries from one call to the next. The network methods catch exceptions, log the
 * message through Common.Log and return an empty string, null or an errMsg instead of throwing.
 * Progress of the asynchronous uploads, and completion of UploadFileAsync, reach callers only
 * through handlers registered with AddEventLister.
 */
using System;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.IO;

public class WebClient
{
    public delegate void OnUploadProgressChangedHandler(object sender, UploadProgressChangedEventArgs uploadEvent);
    public delegate void OnUploadFileCompletedEventHandler(object sender, UploadFileCompletedEventArgs completedEvent);

    /// <summary>
    /// Each instance has its own System.Net.WebClient, so a request on one instance does not meet
    /// an upload still running on another.
    /// </summary>
    private System.Net.WebClient webClient;

    public WebClient()
    {
        if (webClient == null)
        {
            webClient = new System.Net.WebClient();
        }
        // Requests authenticate, when the server asks, with the credentials of the account running
        // the process.
        webClient.Credentials = CredentialCache.DefaultNetworkCredentials;
    }

    //注册上传文件监听事件
    public void AddEventLister(OnUploadProgressChangedHandler OnUploadProgressEventHandler,OnUploadFileCompletedEventHandler OnUploadFileCompletedEventHandler)
    {
        // Subscribes the caller's handlers to this instance's client; each call adds another
        // subscription, so calling twice delivers every event twice.
        webClient.UploadFileCompleted += new UploadFileCompletedEventHandler(OnUploadFileCompletedEventHandler);
        webClient.UploadProgressChanged += new UploadProgressChangedEventHandler(OnUploadProgressEventHandler);
    }

    //移除监听事件
    public void RemoveEventLister(OnUploadProgressChangedHandler OnUploadProgressEventHandler, OnUploadFileCompletedEventHandler OnUploadFileCompletedEventHandler)
    {
        // Pass the same handler instances that were given to AddEventLister.
        webClient.UploadProgressChanged -= new UploadProgressChangedEventHandler(OnUploadProgressEventHandler);
        webClient.UploadFileCompleted -= new UploadFileCompletedEventHandler(OnUploadFileCompletedEventHandler);
    }

    /// <summary>
    /// 以POST方式获取返回值  
    /// </summary>
    /// <param name="url">URL</param>
    /// <param name="param">POST的数据</param>
    /// <returns></returns>
    public string GetResponse(string url, Dictionary<string, string> param)
    {
        webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

        var response = string.Empty;
        try
        {
            // An empty dictionary returns an empty string without sending anything; a null one
            // throws inside the try, is logged and also yields an empty string.
            if (param.Count <= 0)
            {
                return response;
            }
            // Only values are URL-encoded; keys go in as given, so a key containing & or = changes
            // how the server splits the body.
            var sb = new StringBuilder();
            foreach (var key in param.Keys)
            {
                if (sb.Length == 0)
                {
                    // Values are URL-encoded and joined, e.g. {a:"1", b:"2"} gives
                    // "a=1&b=2".
                    sb.Append(key + "=" + WebUtility.UrlEncode(param[key]));
                }
                else
                {
                    sb.Append("&" + key + "=" + WebUtility.UrlEncode(param[key]));
                }
            }
            // UploadString posts the body and returns the reply text; on failure the catch leaves
            // response empty.
            response = webClient.UploadString(url, sb.ToString());
        }
        catch (Exception ex)
        {
            Common.Log(ex.Message);
        }
        return response;
    }

    //file must be less than 2g
    public void UploadImageWithByte(string url, string userId, string filePath, string paramName,ref string errMsg)
    {
        // The PNG Content-Type is added here and then set again in UploadFile, which this method
        // calls.
        webClient.Headers.Add("Content-Type", "image/png");
        try
        {
            // A missing file sets the message and then throws so the catch below logs it; errMsg
            // ends up holding the same text.
            if (!File.Exists(filePath))
            {
                errMsg = "图片不存在!";
                throw new Exception(errMsg);
            }
            byte[] imageBytes = null;
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // The whole file is read in one go; Convert.ToInt32 throws for files of 2 GB or
                // more, and that lands in the catch.
                imageBytes = new byte[fs.Length];
                fs.Read(imageBytes, 0, Convert.ToInt32(fs.Length));
                fs.Close();
            }
            // errMsg is passed on so failures inside UploadFile reach the caller too.
            UploadFile(url, userId, imageBytes, paramName, ref errMsg);
        }
        catch (Exception ex)
        {
            errMsg = ex.Message;
            Common.Log(ex.Message);
        }
    }

    //file must be less than 2g
    public void UploadFile(string url, string userId, byte[] fileBytes, string paramName, ref string errMsg)
    {
        webClient.Headers["Content-Type"] = "image/png";
        try
        {
            // Builds userId bytes, an underscore, then the file bytes: userId "ab" with 2 file
            // bytes gives a 5-byte array with 'a','b' at 0 and 1, '_' at 2 and the file bytes at 3
            // and 4.
            var signBytes = new byte[userId.Length + fileBytes.Length+1];
            var index = 0;
            foreach (var c in userId)
            {
                // Each character must fit in one byte; Convert.ToByte throws for any char above
                // 255, which the catch reports through errMsg.
                signBytes[index++] = Convert.ToByte(c);
            }
            signBytes[index] = Convert.ToByte('_');
            foreach (var b in fileBytes)
            {
                // Pre-increment steps past the underscore, because index still points at it after
                // the user loop.
                signBytes[++index] = b;
            }
            // The body is paramName=<Base64> turned into bytes char by char; Base64 text is ASCII,
            // so only characters in paramName can fail this conversion.
            var str = Convert.ToBase64String(signBytes);
            str = paramName + "=" + str;
            var b2 = new byte[str.Length];
            index = 0;
            foreach (char c in str)
            {
                b2[index++] = Convert.ToByte(c);
            }
            
            UriBuilder uri = new UriBuilder(url);
            // Returns before the upload finishes, so errMsg only reports errors raised before
            // sending starts; progress arrives through UploadProgressChanged.
            webClient.UploadDataAsync(uri.Uri, b2);                 
        }
        catch (Exception ex)
        {
            errMsg = ex.Message;
            Common.Log(ex.Message);
        }
    }

    /// <summary>
    /// 以POST方式上传文件
    /// </summary>
    /// <param name="url">URL</param>
    /// <param name="param">POST的数据</param>
    /// <returns></returns>
    public string UploadFile(string url, Dictionary<string, string> param, byte[] bytes)
    {
        webClient.Headers.Add("Content-Type", "image/png");

        var response = string.Empty;
        try
        {
            // An empty dictionary returns an empty string and uploads nothing.
            if (param.Count <= 0)
            {
                return response;
            }
            var sb = new StringBuilder();
            foreach (var key in param.Keys)
            {
                if (sb.Length == 0)
                {
                    sb.Append(key + "=" + param[key]);
                }
                else
                {
                    sb.Append("&" + key + "=" + param[key]);
                }
            }
            url = url + "?" + sb;
            Common.Log("url = " + url);
            UriBuilder uri = new UriBuilder(url);          
            // UploadData sends the bytes as the request body and blocks until the reply, which is
            // decoded as UTF-8.
            byte[] responseArray = webClient.UploadData(uri.Uri, bytes);
            response = System.Text.Encoding.UTF8.GetString(responseArray);         
        }
        catch (Exception ex)
        {
            Common.Log(ex.Message);
        }
        return response;
    }

    /// <summary>
    /// 以POST方式上传文件
    /// </summary>
    /// <param name="url">URL</param>
    /// <param name="param">POST的数据</param>
    /// <returns></returns>
    public void UploadFileAsync(string url, Dictionary<string, string> param, string filePath)
    {
        webClient.Headers.Add("Content-Type", "image/png");
     
        try
        {
            // An empty dictionary returns without starting an upload, so no completion event
            // follows.
            if (param.Count <= 0)
            {
                return;
            }
            var sb = new StringBuilder();
            foreach (var key in param.Keys)
            {
                if (sb.Length == 0)
                {
                    sb.Append(key + "=" + param[key]);
                }
                else
                {
                    sb.Append("&" + key + "=" + param[key]);
                }
            }
            // The query string is appended unencoded, the same way as in the byte-array
            // UploadFile.
            url = url + "?" + sb;
            Common.Log("url = " + url);
            UriBuilder uri = new UriBuilder(url);

            // Returns at once; progress and completion come through this instance's client's events.
            webClient.UploadFileAsync(uri.Uri,filePath);           
        }
        catch (Exception ex)
        {
            Common.Log(ex.Message);
        }       
    }


    /// <summary>
    /// 下载文件,获得下载文件的路径
    /// </summary>
    /// <param name="url">要下载的文件地址</param>
    /// <param name="dir">要保存的路径</param>
    /// <returns></returns>
    public string DownloadImage(string url, string dir)
    {
        // An empty url returns null without a request; a null url throws here, since this method
        // has no catch.
        if (url.Length > 0)
        {
            var saveFile = DownloadFile(url, dir);
            return saveFile;
        }
        return null;
    }

    /// <summary>
    /// 下载文件,获得下载文件的路径
    /// </summary>
    /// <param name="url">要下载的文件地址</param>
    /// <param name="dir">要保存的路径</param>
    /// <returns></returns>
    public string DownloadFile(string url, string dir)
    {
        var fileName = url.Substring(url.LastIndexOf("/") + 1);
        var saveFile = dir + fileName;
        try
        {
            // Blocks until the download is done; on any failure null is returned instead of the
            // path.
            webClient.DownloadFile(url, saveFile);
        }
        catch (Exception ex)
        {
            Common.Log(ex.Message);
            return null;
        }
        return saveFile;
    }

    /// <summary>
    /// 验证方式
    /// </summary>
    /// <param name="authcode"></param>
    /// <param name="deathpos"></param>
    /// <param name="ProtocolValue"></param>
    /// <returns></returns>
    public string GetSignature(string authcode, string deathpos, string ProtocolValue)
    {
        // The three strings are joined in this order with no separator before Common.Encrypt, so
        // changing the order changes the signature.
        var signature = Common.Encrypt(authcode + deathpos + ProtocolValue);
        return signature;
    }
}
