/*
 * Ordered list of Announcement objects plus a current-position value, which AnnouncementView reads
 * through its static announList. Mutators catch exceptions and log them with Common.Log, and
 * out-of-range indices give false, except in GetAnnounce, which clamps them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AnnouncementLis
{
	private List<Announcement> list;

	private int currectIndex;

	public AnnouncementLis ()
	{
		list = new List<Announcement>();
	}

	public void AddAtBack (Announcement ad)
	{
		try{
			list.Add(ad);
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
	}

	public void AddAtFront (Announcement ad)
	{
		try{
			Insert(0, ad);
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
	}

	public bool Alert (int index, Announcement ad)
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

	public void Insert (int index, Announcement ad)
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

	public bool Delete (Announcement ad)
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
	/// Clamps instead of rejecting: with three items, -2 reads item 0 and 7 reads item 2. On an
	/// empty list the index becomes -1, so the indexer throws, the exception is logged and null is
	/// returned.
	/// </summary>
	public Announcement GetAnnounce (int index)
	{
		Announcement ad = null;
		try{
			int maxIndex = list.Count;
			if (index < 0)
				index = 0;
			else if(index >=  maxIndex)
				index = maxIndex - 1;
			ad = list[index];
		}catch(Exception ex){
			Common.Log(ex.Message);
		}
		return ad;
	}

	public int GetIndex (int announcementId)
	{
		Announcement ad = new Announcement(announcementId,null,string.Empty);
		return GetIndex(ad);
	}

	/// <summary>
	/// Matches on Id only and returns the last match, or -1; ad and every entry must be non-null.
	/// </summary>
	public int GetIndex (Announcement ad)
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

	/// <summary>
	/// Start position for AnnouncementView.show, which copies it while its own index is negative.
	/// </summary>
	public int CurrectIndex {
		get {
			return currectIndex;
		}
		set {
			currectIndex = value;
		}
	}


}
