// The host program: plays the Unity player's part. It registers each scene the code loads with the
// objects and scripts that scene holds, loads the first one (HSHall) and runs frames.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 500;
		Scenes.Register();
		Application.LoadLevel(Scenes.First);
		Host.Frames(frames);
		if (!Host.HasQuit)
			Application.Quit();
		Console.WriteLine("player: ended after " + Host.FrameCount + " frames in scene " + Application.loadedLevelName);
		// The heartbeat and match-clock threads are the client's own; the player ends them with the process.
		Environment.Exit(0);
		return 0;
	}
}
