/*
 * Shows the lobby's activity button and log-folder button in immediate-mode GUI, using activity
 * entries read once from an XML resource. The constructor loads those entries into a dictionary
 * keyed by id and also fills the two static ad URL fields, which are shared by every instance.
 * After that, Show is meant to run on each GUI pass, and it draws nothing while a reconnect is in
 * progress or after the shop has been opened from it.
 */
using System;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

public class Activitys
{
    private Hall Main;
    /// <summary>
    /// Starts true and is cleared only when a click opens the shop, after which Show draws nothing
    /// for the rest of this object's life.
    /// </summary>
    private bool bShow;
    private Dictionary<int, string> ActivityDic;

    /// <summary>
    /// Key looked up in ActivityDic on a click; the constructor sets it to 0, so an entry with id 0
    /// is what the button uses.
    /// </summary>
    private int ImageId;
	public static string HallAd_Url;
	public static string QuitAd_Url;
    
	/// <summary>
	/// 窗体
	/// </summary>
	Rect windowRectAD;
	
	public Activitys(Hall main)
    {
        Main = main;
        bShow = true;
		windowRectAD = new Rect(0,0,1024, 768);

        ActivityDic = LoadGameActivity();
        ImageId = 0;

    }

    /// <summary>
    /// 展示活动图标信息 并添加点击事件
    /// </summary>
    public void Show()
    {      
        if (GlobalClass.IsReconnect)
        {
            return;
        }

        if (!bShow)
        {
            return;
        }

        GUIStyle myButtonStyle = new GUIStyle();
        GUIStyle myButtonStyle2 = new GUIStyle();
        GUIStyle myBtnStyle = new GUIStyle();
        myButtonStyle.normal.background = AssetsLoader.LoadingRes.images["activity_1"] as Texture2D;
        myButtonStyle.hover.background = AssetsLoader.LoadingRes.images["activity_2"] as Texture2D;
        myButtonStyle.active.background = AssetsLoader.LoadingRes.images["activity_3"] as Texture2D;
        myButtonStyle2.normal.background = AssetsLoader.LoadingRes.images["activity_4"] as Texture2D;
        myBtnStyle.normal.background = AssetsLoader.LoadingRes.images["rizhi"] as Texture2D;

        if (ActivityDic.Count > 0)
        {
            if (GUI.Button(new Rect(816f, 10f, 97f, 22f), string.Empty, myButtonStyle))
            {
                string Url = ActivityDic[ImageId];
                // An entry with an empty url opens shop page 1 and hides the button for good; any
                // other url opens in the system browser.
                if (string.IsNullOrEmpty(Url))
                {
                    Main.ClickShop(1);
                    bShow = false;
                }
                else
                {
                    Application.OpenURL(Url);
                }
            }
        }
        else
        {
            GUI.Label(new Rect(816f, 10f, 97f, 22f), string.Empty, myButtonStyle2);
        }

        if (GUI.Button(new Rect(714f, 10f, 100f, 21f), string.Empty, myBtnStyle))
        {
            // Opens the log folder, which sits one level above the data folder.
            Application.OpenURL(Application.dataPath + "/../log/");
        }
    }

    /// <summary>
    /// 加载活动信息
    /// </summary>
    /// <returns></returns>
    private Dictionary<int, string> LoadGameActivity()
    {
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver set, the parser fetches no external DTDs or entities.
        xmlDocument.XmlResolver = null;
        Dictionary<int, string> activityDictionary = new Dictionary<int, string>();
        try
        {
            TextAsset configInfo = (TextAsset)Resources.Load(ConfigConstant.GAMEACTIVITY_PATH, typeof(TextAsset));
            xmlDocument.LoadXml(configInfo.text);
            // Each child of the root is read: HallAd and QuitAd set the static ad URLs, and every
            // other element must carry id and url attributes.
            foreach (XmlNode node in xmlDocument.DocumentElement)
            {
                if (node.Name.Equals("HallAd"))
                {
					HallAd_Url = node.InnerText;
                }
				else if(node.Name.Equals("QuitAd"))
				{
					QuitAd_Url =node.InnerText;
				}
                else
                {
                    int activityId = Convert.ToInt32(node.Attributes["id"].Value);
                    string Url = node.Attributes["url"].Value.ToString();
                    // Add throws on a repeated id, so ids in the file must be unique.
                    activityDictionary.Add(activityId, Url);
                }
            }
        }
        catch (XmlException myEx)
        {
            Debug.Log("读取GameActivity.xml 报错：" + myEx.Message);
        }
        return activityDictionary;
    }  

}
