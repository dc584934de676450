using System;
using UnityEngine;

/// <summary>
/// A player as the client knows him: the local player (GlobalClass.CurrentPlayer) or a room user.
/// </summary>
public class UserInfo : ICloneable
{
	public int UserID;
	public string Account;
	public string Pwd;
	public string NickName;
	public bool Sex;
	public int WalletMoney;
	public float ShenqiBi;
	public int JiangJuan;
	public int IsVIP;
	public string VipEndTime;
	public int Experience;
	public int WinCount;
	public int LoseCount;
	public int MidCount;
	public int EscapeCount;
	public PlayerState UserState;
	public int DeskNumber = -1;
	public DeskPosition DeskIndex = DeskPosition.Init;
	public DeskDircetion DeskDirection;
	public bool IsReady;
	public bool IsGaming;
	public bool HasSelectedRole;
	public string LogoName;
	public Texture2D Head;
	public Texture FigureImg;
	public int NotReadmsgCount;
	public string Authcode;
	public int Deathpos;
	public int fenxiangcount;
	public bool CanNotGive;
	public int ChouMa;

	/// <summary>
	/// Shallow copy, so the desk keeps its own seat entry apart from the room user.
	/// </summary>
	public object Clone()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// The same player: a desk's seat copy matches the room user it was cloned from.
	/// </summary>
	public override bool Equals(object obj)
	{
		UserInfo other = obj as UserInfo;
		return other != null && other.UserID == UserID;
	}

	public override int GetHashCode()
	{
		return UserID;
	}
}
