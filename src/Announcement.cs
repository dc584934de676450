/*
 * Plain notice record with an id, message text and link URL, where -1 marks a default-built
 * instance.
 */
using UnityEngine;
using System;

public class Announcement
{
	private int id;

	private string message;

	private string url;

	public Announcement ()
	{
		this.id = -1;
		this.message = string.Empty;
		this.url = string.Empty;
	}

	/// <summary>
	/// url must be non-null because it is trimmed; message may be null, as AnnouncementLis.GetIndex
	/// passes.
	/// </summary>
	public Announcement (int id, string message, string url)
	{
		this.id = id;
		this.message = message;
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

	public string Message {
		get {
			return this.message;
		}
		set {
			this.message = value;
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
