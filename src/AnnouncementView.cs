/*
 * Scrolls system notices up through a one-line strip and plays queued broadcast messages on a
 * fading label. show draws the notice at the current index and opens its link when clicked, while
 * the Chang coroutine moves the text and advances the index, so both must run for notices to
 * rotate. ReBroadcast and HTReBroadcast take messages from the head of the static ScrollMsgList.
 * They share the static iBroadcastCount as the repeat counter for the message in front.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AnnouncementView
{
	/// <summary>
	/// 间隔时间
	/// </summary>
	private float intervalTime;
	private Rect currectPosition;

	/// <summary>
	/// Static, so every AnnouncementView and the AnnounList property work on one list.
	/// </summary>
	public static AnnouncementLis announList = new AnnouncementLis();

	private int yMin;

	private int yMax;

	private int VerticalSpeed; //Y轴减取的速度

	private float HorizontalSpeed; //横向语句滚动速度

	private Texture TextureBG;

	private Rect btnPosition;

	private Rect BroadcastPosition; //喇叭背景位置

	private Rect BroadcastWordPosition; //喇叭文字显示位置

	public bool bShowBroadcast;

	public static List<ScrollMsgStruct> ScrollMsgList= new List<ScrollMsgStruct>();

	public static int iBroadcastCount = 3; //每条广播再次循环播放的次数，全局变量

	private int currectIndex;
	private GameObject BoreadCastBg; //广播
	private GameObject NewBoreadCast;

	public AnnouncementView ()
	{
		currectIndex = announList.CurrectIndex;
		currectPosition  = new Rect(20,246,700,23);
		yMax = 246;
		yMin = 234;
		// Integer division gives 246/10 - 234/10 = 24 - 23 = 1 pixel per step.
		VerticalSpeed = yMax/10 - yMin/10;
		btnPosition =new Rect(17,243,686,22);
		// -1 means no notice is chosen yet: Chang stays idle until show copies
		// announList.CurrectIndex.
		currectIndex = -1;
		BroadcastPosition = new Rect (300, 35, 500, 50);
		BroadcastWordPosition = new Rect (600, 0, 600, 30);
		HorizontalSpeed = 1;
		intervalTime = 0.08f;
		BoreadCastBg = GameObject.Find ("System_action");
	}
	public void show()
	{
		GUI.contentColor = Color.blue;
		if(announList == null){
			GUI.Label(btnPosition,string.Empty,"gonggaodise");
		}else if(announList.GetCount() == 0){
			GUI.Label(btnPosition,string.Empty,"gonggaodise");
		}else{
			if(currectIndex < 0){
				currectIndex = announList.CurrectIndex;
				// When the shared index is 0 this frame draws nothing, but currectIndex is now 0,
				// so the next call draws.
				if(currectIndex == 0)
					return ;
			}

			if( GUI.Button(btnPosition,string.Empty,"gonggaodise")){
				if(!string.IsNullOrEmpty(announList.GetAnnounce(currectIndex).Url))
					Application.OpenURL(announList.GetAnnounce(currectIndex).Url);
			}

			GUI.Label(currectPosition,"【系统广播】 " + announList.GetAnnounce(currectIndex).Message);
		}
		GUI.contentColor = Color.blue;
	}

	/// <summary>
	/// 公告滚动
	/// </summary>
	/// <returns></returns>
	public IEnumerator Chang ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.08f);
			if (currectIndex > -1) {
				
				currectPosition.y = currectPosition.y - VerticalSpeed;
				
				// The midpoint is 234 + 12/2 = 240. The text starts at 246, climbs 1 pixel every
				// 0.08 s, holds at 240 for 0.08 * 44 = 3.52 s and moves on once it reaches 234.
				if (currectPosition.y > yMin + (yMax - yMin) / 2) {
					
				} else if (currectPosition.y == yMin + (yMax - yMin) / 2) {
					
					yield return new WaitForSeconds (IntervalTime * 44);
					
				} 
				
				if (currectPosition.y <= yMin) {
					
					// Reaching yMin advances to the next notice and restarts it at the bottom
					// edge.
					currectIndex++;
					
					// Wraps to the first notice; an empty list resets to the first index.
					int count = announList.GetCount ();
					currectIndex = count > 0 ? currectIndex % count : 0;
					
					currectPosition.y = yMax;
					
				}

			}
		}
	}
	/// <summary>
	/// 广告显示间隔时间
	/// </summary>
	/// <value>The interval time.</value>
	public float IntervalTime {
		get {
			return intervalTime;
		}
		set {
			intervalTime = value;
		}
	}

	public int CurrectIndex {
		get {
			return currectIndex;
		}
		set {
			currectIndex = value;
			// Resetting y makes a newly chosen notice start its scroll from the bottom.
			currectPosition.y = yMax;
		}
	}

	public AnnouncementLis AnnounList {
		get {
			return announList;
		}
		set {
			announList = value;
		}
	}
	public void ShowBroadcast()
	{
	}

	void BroadcastLable (int windowID)
	{
	}

	/// <summary>
	/// Checks every frame. Each pass lowers iBroadcastCount while i rises, so a count of 3 shows
	/// the head message twice in the first pass and once in the next, then removes it. A type 3
	/// message is removed after one showing.
	/// </summary>
	public IEnumerator ReBroadcast()
	{
		while(true)
		{
			yield return new WaitForSeconds(0);
			if(ScrollMsgList.Count > 0)
			{
				for(int i = 0; i < iBroadcastCount; i++)
				{		
					iBroadcastCount--; 

					if (Application.loadedLevelName == "DdzMain" ||
						Application.loadedLevelName == "JiLinHongShiMain" ||
						Application.loadedLevelName == "HSGame" ||
						Application.loadedLevelName == "DzmjMain" ||
						Application.loadedLevelName == "YBMJMain" || Application.loadedLevelName == "GBzMain") {
						// Text and fade-in happen only in the listed scenes; the colour below is
						// set in every scene.
						BoreadCastBg.transform.GetChild (0).GetComponent<UILabel> ().text = ScrollMsgList [0].Msg;
						TweenAlpha.Begin (BoreadCastBg, 2, 1);
					}
					if(ScrollMsgList[0].Type == 1)
					{
						BoreadCastBg.transform.GetChild (0).GetComponent<UILabel> ().color = Color.red;
					}
					else if(ScrollMsgList[0].Type == 2)
					{
						BoreadCastBg.transform.GetChild (0).GetComponent<UILabel> ().color = Color.yellow;
					}
					else if(ScrollMsgList[0].Type == 3)
					{
						BoreadCastBg.transform.GetChild (0).GetComponent<UILabel> ().color = Color.grey;
					}
					// The label stays 10 s, fades over 2 s and its alpha is forced to 0. Then
					// comes a gap of 60 s for type 1, or 10 s otherwise.
					yield return new WaitForSeconds(10.0f);		
					TweenAlpha.Begin (BoreadCastBg, 2, 0);
					yield return new WaitForSeconds(2f);
					BoreadCastBg.GetComponent<UITexture> ().alpha = 0;
					if(ScrollMsgList[0].Type == 1)
					{					
						yield return new WaitForSeconds(60.0f);
					}
					else
					{
						yield return new WaitForSeconds(10.0f);
					}
					
					if(iBroadcastCount == 0 || ScrollMsgList[0].Type == 3)
					{
						// Resets the shared counter before removing, so the next message gets the
						// same three showings.
						iBroadcastCount = 3;
						ScrollMsgList.RemoveAt(0);
						break;
					}
				}
				
			}
		}
	}  
	//换桌/换场频道走马灯
	public IEnumerator HTReBroadcast(GameObject ob)
	{
		// Follows the queue and counter rules of ReBroadcast, but activates ob, writes to its
		// zoumadeng_label child with no colour change and hides ob after 12 s.
		while(true)
		{
			yield return new WaitForSeconds(0);
			if(ScrollMsgList.Count > 0)
			{
				for(int i = 0; i < iBroadcastCount; i++)
				{		
					iBroadcastCount--; 
					if (Application.loadedLevelName == "DdzMain" ||
						Application.loadedLevelName == "JiLinHongShiMain" ||
						Application.loadedLevelName == "HSGame" ||
						Application.loadedLevelName == "DzmjMain" ||
						Application.loadedLevelName == "YBMJMain" ||
						Application.loadedLevelName == "HuaTuMain") {
						ob.SetActive(true);
						Common.FindChild(ob, "zoumadeng_label").GetComponent<UILabel>().text=ScrollMsgList[0].Msg;
					}
					yield return new WaitForSeconds(10.0f);	
					yield return new WaitForSeconds(2f);
					ob.SetActive(false);
					if(ScrollMsgList[0].Type == 1)
					{					
						yield return new WaitForSeconds(60.0f);
					}
					else
					{
						yield return new WaitForSeconds(10.0f);
					}
					
					if(iBroadcastCount == 0 || ScrollMsgList[0].Type == 3)
					{
						iBroadcastCount = 3;
						ScrollMsgList.RemoveAt(0);
						break;
					}
				}
				
			}
		}
	}  
}
