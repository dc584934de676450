/*
 * Loads hall advertisements and draws the hall and quit ad buttons. Advertisement pairs an id with
 * a texture and a trimmed link. AdvertisementList wraps a List, logging exceptions through
 * Common.Log and reporting bad indices with false or null. AdvertisementView fetches one XML item
 * per ad id from the configured AdvertisementUrl, turns its image into a Texture2D and appends it
 * to GlobalClass.AdvertisList. Its show and ShowAdFrame draw buttons from images in
 * AssetsLoader.LoadingRes and open a link from Activitys, and they must run during OnGUI because
 * they use GUI.Button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// Holds an id, a texture and a link URL; an id of -1 marks an instance built with the default
/// constructor.
/// </summary>
public class Advertisement {
	private int id;

	private Texture2D texture2D;

	private string url;

	public Advertisement ()
	{
		this.id = -1;
		this.texture2D = null;
		this.url = string.Empty;
	}

	/// <summary>
	/// url must not be null, because Trim is called on it; texture may be null, as GetIndex(int)
	/// passes.
	/// </summary>
	public Advertisement (int id, Texture2D texture, string url)
	{
		this.id = id;
		this.texture2D = texture;
		this.url = url.Trim ();
	}

	public int Id {
		get {
			return this.id;
		}
		set {
			this.id = value;
		}
	}

	public Texture2D Texture2D {
		get {
			return this.texture2D;
		}
		set {
			this.texture2D = value;
		}
	}

	public string Url {
		get {
			return url;
		}
		set {
			this.url = value.Trim ();
		}
	}
}

public class AdvertisementList
{
	private List<Advertisement> list;

	private int currentIndex;

	public AdvertisementList ()
	{
		list = new List<Advertisement>();
	}

	public void AddAtBack (Advertisement ad)
	{
		try{
			list.Add(ad);
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
	}

	/// <summary>
	/// Goes through Insert, which already catches and logs, so this outer catch only sees failures
	/// outside that call.
	/// </summary>
	public void AddAtFront (Advertisement ad)
	{
		try{
			Insert(0, ad);
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
	}

	/// <summary>
	/// Replaces the entry at index and returns false without changes when index is outside
	/// 0..Count-1, for example index 2 on a two-item list.
	/// </summary>
	public bool Alert (int index, Advertisement ad)
	{
		bool b = false;
		try{
			int count = list.Count;
			if (index < 0 || index >= count)
				return b;
			else {
				list[index] = ad;
				b = true;
			}
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
		return b;
	}

	public void Insert (int index, Advertisement ad)
	{
		try{
			list.Insert(index, ad);
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
	}

	public bool Delete (int index)
	{
		bool b = false;
		try{
			int count = list.Count;
			if (index < 0 || index >= count)
				return b;
			else {
				list.RemoveAt(index);
				b = true;
			}
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
		return b;
	}

	public bool Delete (Advertisement ad)
	{
		bool b =	false;
		try{
		 	if(list.Remove(ad))
				b = true;
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
		return b;
	}

	public bool Clear ()
	{
		bool b = false;
		try{
			list.Clear();
			b = true;
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
		return b;
	}

	/// <summary>
	/// Returns null rather than throwing for any index outside 0..Count-1.
	/// </summary>
	public Advertisement GetAD (int index)
	{
		Advertisement ad = null;
		try{
			int maxIndex = list.Count;
			if (index < 0 || index >= maxIndex)
				return ad;
			else
				ad = list[index];
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
		return ad;
	}

	/// <summary>
	/// Builds a throwaway Advertisement only to carry the id; the empty url keeps the constructor's
	/// Trim from failing.
	/// </summary>
	public int GetIndex (int advertisementId)
	{
		Advertisement ad = new Advertisement(advertisementId,null,string.Empty);
		return GetIndex(ad);
	}

	/// <summary>
	/// Compares ids only and keeps scanning after a hit, so with duplicate ids it returns the last
	/// matching position, or -1 when none match. ad and every stored entry must be non-null, since
	/// Id is read outside any catch.
	/// </summary>
	public int GetIndex (Advertisement ad)
	{
		int index = -1;
		for(int i = 0; i < list.Count; i++){
			if(list[i].Id == ad.Id)
				index = i;
		}
		return index;
	}

	public int GetCount ()
	{
		return list.Count;
	}

}

public class AdvertisementView
{
	/// <summary>
	/// 间隔时间
	/// </summary>
	private int intervalTime;

	/// <summary>
	/// 当前广告位置
	/// </summary>
	private Rect adPosition;

	private int currectIndex;

	/// <summary>
	/// 广告数量
	/// </summary>
	private int adCount;

	private string[] contents;

	private GUIStyle adStyle;

	private GUIStyle exitAdStyle;

	private WebClient webClient;
	/// <summary>
	/// 空连接退出广告
	/// </summary>
	string	flg = "quit_ad_"+((int)UnityEngine.Random.Range (0f, 1f));

	public AdvertisementView ()
	{
		currectIndex = 0;
		intervalTime = 5;
		contents = new string[]{"1","2"};
		// Button rectangle; its 688 by 120 size is also the starting size of the textures built in
		// downloadAD and LoadAd.
		adPosition = new Rect(16,618,688,120);
		webClient = new WebClient();
	}

	/// <summary>
	/// Requests ids 1 to contents.Length (1 and 2 with the default array) and reads id, itemUrl and
	/// linkUrl from each reply. It downloads the image every time. The try wraps the whole loop, so
	/// a failure on id 1 also skips id 2.
	/// </summary>
	public void downloadAD ()
	{
		try{
			Dictionary<string,string> parameters = new Dictionary<string, string>();
			
			if(!Directory.Exists(ConfigConstant.HALL_AD_DIRECTORY))
				Directory.CreateDirectory(ConfigConstant.HALL_AD_DIRECTORY);
			
			for(int i = 1; i < contents.Length+1; i++){
				parameters.Clear();
				parameters.Add("id",i.ToString());
				string content = webClient.GetResponse(Config.GetInstance().GetNodeValue("Config/Hall/AdvertisementUrl"), parameters);
				
				string id = XmlHelper.Read(content,"item","id");
				string imageUrl = XmlHelper.Read(content,"item","itemUrl");
				string linkUrl = XmlHelper.Read(content,"item","linkUrl");
				
				string fileName = webClient.DownloadImage(imageUrl, ConfigConstant.HALL_AD_DIRECTORY);
				byte[] bytes = FileOperation.read(fileName);
				Texture2D texture = new Texture2D((int)adPosition.width,(int)adPosition.height);
				texture.LoadImage(bytes);
				Advertisement ad = new Advertisement(int.Parse(id), texture, linkUrl);
				GlobalClass.AdvertisList.AddAtBack(ad);
			}

		}catch(Exception e){
			Common.Log(e.Message);
		}
	}

	/// <summary>
	/// Gives the same result as downloadAD, but reads each reply as UTF-8 through HttpWebRequest
	/// and reuses an image already in HALL_AD_DIRECTORY instead of downloading it again.
	/// </summary>
	public void LoadAd()
	{
		try{
			Dictionary<string,string> parameters = new Dictionary<string, string>();
			
			if(!Directory.Exists(ConfigConstant.HALL_AD_DIRECTORY))
				Directory.CreateDirectory(ConfigConstant.HALL_AD_DIRECTORY);
			
			for(int i = 1; i < contents.Length+1; i++){
				parameters.Clear();
				parameters.Add("id",i.ToString());
				string content = string.Empty;
				string url =  Config.GetInstance().GetNodeValue("Config/Hall/AdvertisementUrl") + "?id=" + i.ToString(); 
				System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
				using(System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)	request.GetResponse())
				{
					using(StreamReader reader = new StreamReader (response.GetResponseStream (), System.Text.Encoding.UTF8))
					{
						content = reader.ReadToEnd ();
					}
				}

				string id = XmlHelper.Read(content,"item","id");
				string imageUrl = XmlHelper.Read(content,"item","itemUrl");
				string linkUrl = XmlHelper.Read(content,"item","linkUrl");
				
				// The cache name keeps the last slash: for an itemUrl ending in /ad1.png the path
				// is HALL_AD_DIRECTORY + "/ad1.png".
				string fileName = ConfigConstant.HALL_AD_DIRECTORY + imageUrl.Substring (imageUrl.LastIndexOf ('/'));
			
				Texture2D texture = new Texture2D((int)adPosition.width,(int)adPosition.height);
				
				if ( !File.Exists(fileName)) {
					fileName = webClient.DownloadImage (imageUrl, ConfigConstant.HALL_AD_DIRECTORY);
				}
				
				byte[] bytes = FileOperation.read(fileName);
				
				texture.LoadImage(bytes);
				
				Advertisement ad = new Advertisement(int.Parse(id), texture, linkUrl);
				GlobalClass.AdvertisList.AddAtBack(ad);
			}
		}catch(Exception e){
			Common.Log(e.Message);
		}
	}

	/// <summary>
	/// The style is created on the first call only, but its background is looked up on every call.
	/// A click opens Activitys.HallAd_Url only when it is non-empty.
	/// </summary>
	public void show()
	{
		if(null == adStyle)
		{
			adStyle = new GUIStyle();
			adStyle.stretchHeight = false;
			adStyle.stretchWidth = false;
		}
		
		adStyle.normal.background = AssetsLoader.LoadingRes.images["hall_ad"] as Texture2D;
		
		if(GUI.Button(adPosition,string.Empty,adStyle))
		{
			if(!string.IsNullOrEmpty(Activitys.HallAd_Url))
				Application.OpenURL(Activitys.HallAd_Url);
		}
	}


	public void ShowAdFrame(int index,Rect rect)
	{
		if(null == exitAdStyle)
		{
			exitAdStyle = new GUIStyle();
		}
		
		// flg is "quit_ad_" plus Random.Range(0f, 1f) truncated to int, which gives 0 for every
		// result below 1.0.
		exitAdStyle.normal.background = AssetsLoader.LoadingRes.images[flg] as Texture2D;
		
		if(GUI.Button(rect,string.Empty,exitAdStyle))
		{
			if(!string.IsNullOrEmpty(Activitys.QuitAd_Url))
				Application.OpenURL(Activitys.QuitAd_Url);
		}
	}


	/// <summary>
	/// Changs the ad.
	/// </summary>
	/// <returns>The ad.</returns>
	public IEnumerator ChangAd ()
	{
		// Waits one IntervalTime (5 seconds by default) and ends; it does not change CurrectIndex.
		yield return new WaitForSeconds(IntervalTime);
	}

	public int CurrectIndex {
		get {
			return currectIndex;
		}
		set {
			currectIndex = value;
		}
	}

	/// <summary>
	/// 广告显示间隔时间
	/// </summary>
	/// <value>The interval time.</value>
	public int IntervalTime {
		get {
			return intervalTime;
		}
		set {
			intervalTime = value;
		}
	}

}
