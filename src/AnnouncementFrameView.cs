/*
 * Keeps a static register of announcements, shared by every instance, for a scrolling notice
 * window; each id is added once and the shared scroll offset moves to the end after every
 * addition.
 */
using UnityEngine;
using System.Collections.Generic;
public class AnnouncementFrameView
{
	private bool isShowMenu;

	private Rect menuPosition;

	private Rect winPosition;
	
	private Rect scrollBackRect;

	private Vector2 mousePosition;

	private static Vector2 scrollPosition = Vector2.zero;
	
	private static Dictionary<int ,Announcement> contentList = new Dictionary<int, Announcement>();

	private Rect lastRect;

	/// <summary>
	/// 当前选择的公告ID
	/// </summary>
	private int announcementIdSelected;

	private bool canShowTextBox;

	public AnnouncementFrameView ()
	{
		winPosition=new Rect(721,558,289,181);		
		scrollPosition=Vector2.zero;		
		isShowMenu = false;
		menuPosition=new Rect(0,0,122,59);
		scrollBackRect=new Rect(267,0,23,181);
		mousePosition=Vector2.zero;
	}

	public  void show()
	{
	}

	void ShowTextBox ()
	{
	}

	/// <summary>
	/// Scans every stored entry, so a repeated id is dropped silently; keys run 0, 1, 2 because
	/// each new key is the current Count and nothing here removes entries.
	/// </summary>
	public static void AddNewAnnouncement(Announcement item){
		foreach(int key in contentList.Keys){
			if(contentList[key].Id == item.Id)
				return;
		}
		
		contentList.Add(contentList.Count,item);
		// A value far beyond any content height moves the shared scroll offset to the end, where
		// the newest entry sits.
		scrollPosition.y = 10000000f;
	}

	private void showMenu(int winId){
	}

}
