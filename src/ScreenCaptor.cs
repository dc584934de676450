using System;
using System.IO;
using UnityEngine;

public static class ScreenCaptor
{
	/// <summary>
	/// Saves a screenshot into the ScreenShot folder beside the game folder and returns its path.
	/// </summary>
	public static string captureScreenShot()
	{
		string dir = Application.dataPath + "/../ScreenShot/";
		Directory.CreateDirectory(dir);
		string path = dir + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
		Application.CaptureScreenshot(path);
		return path;
	}
}
