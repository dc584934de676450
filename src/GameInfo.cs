using System;

/// <summary>
/// A game of the hall's game list, equal by ID and sorted by ID.
/// </summary>
public class GameInfo : IComparable<GameInfo>
{
	public string ID;
	public string Name;

	public GameInfo(string id, string name)
	{
		ID = id;
		Name = name;
	}

	public override bool Equals(object obj)
	{
		GameInfo other = obj as GameInfo;
		return other != null && other.ID == ID;
	}

	public override int GetHashCode()
	{
		return ID.GetHashCode();
	}

	public int CompareTo(GameInfo other)
	{
		return string.CompareOrdinal(ID, other.ID);
	}
}
