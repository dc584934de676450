using System;

/// <summary>
/// A game room of the room list. Rooms are equal by RoomID and sort by stake, then RoomID.
/// </summary>
public class RoomInfo : IComparable<RoomInfo>
{
	public int RoomID;
	public int GameID;
	public string RoomName;
	public string OtherRoomName;
	public string ServiceIP;
	public int ServicePort;
	public int OnlineUser;
	public int Maxuser;
	public int Coin;
	public int LimitMoney;
	public int ApplyMoney;
	public int Tax;
	public bool Yiquan;
	public bool bMatchRoom;
	public string BeginTime;
	public string EndTime;

	/// <summary>
	/// The room group key Hall uses: stake and 一圈赛 flag, e.g. "50|False".
	/// </summary>
	public override string ToString()
	{
		return Coin + "|" + Yiquan;
	}

	public override bool Equals(object obj)
	{
		RoomInfo other = obj as RoomInfo;
		return other != null && other.RoomID == RoomID;
	}

	public override int GetHashCode()
	{
		return RoomID;
	}

	public int CompareTo(RoomInfo other)
	{
		if (Coin != other.Coin)
		{
			return Coin.CompareTo(other.Coin);
		}
		return RoomID.CompareTo(other.RoomID);
	}
}
