using System;
using System.Collections.Generic;

/// <summary>
/// An account of the login history; entries are equal by account name.
/// </summary>
public class PlayerLoginInfo
{
	public string Name;
	public string Pwd;

	public PlayerLoginInfo(string name, string pwd, bool flag)
	{
		Name = name;
		Pwd = pwd;
	}

	public override bool Equals(object obj)
	{
		PlayerLoginInfo other = obj as PlayerLoginInfo;
		return other != null && other.Name == Name;
	}

	public override int GetHashCode()
	{
		return Name == null ? 0 : Name.GetHashCode();
	}
}

/// <summary>
/// The login history kept in PlayerPrefs: ToString gives "name,pwd|name,pwd" with both parts
/// escaped, and the string constructor reads it back.
/// </summary>
public class PlayerLoginInfoList : List<PlayerLoginInfo>
{
	public PlayerLoginInfoList()
	{
	}

	public PlayerLoginInfoList(string text)
	{
		foreach (string item in text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = item.Split(',');
			Add(new PlayerLoginInfo(Uri.UnescapeDataString(parts[0]), Uri.UnescapeDataString(parts[1]), false));
		}
	}

	public override string ToString()
	{
		return string.Join("|", ConvertAll(item => Uri.EscapeDataString(item.Name) + "," + Uri.EscapeDataString(item.Pwd)).ToArray());
	}
}
