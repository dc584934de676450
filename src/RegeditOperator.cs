using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// User settings kept as "key=value" lines in a file beside the game folder.
/// </summary>
public static class RegeditOperator
{
	/// <summary>
	/// Every requested key is in the result, "0" when the file lacks it. An empty filepath is set
	/// to the default settings file.
	/// </summary>
	public static Dictionary<string, string> getKeysValue(string[] keys, ref string filepath)
	{
		if (string.IsNullOrEmpty(filepath))
		{
			filepath = Application.dataPath + "/../UserPrefs.ini";
		}
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (string key in keys)
		{
			values[key] = "0";
		}
		if (File.Exists(filepath))
		{
			foreach (string line in File.ReadAllLines(filepath))
			{
				int split = line.IndexOf('=');
				if (split > 0 && values.ContainsKey(line.Substring(0, split).Trim()))
				{
					values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
				}
			}
		}
		return values;
	}
}
