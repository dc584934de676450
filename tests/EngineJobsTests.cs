using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Jobs of the helper scripts that run on the engine stand-in alone: clock and battery, collider
// clicks, chat bubbles and emoticons over a seat, and the program's start.
public class EngineJobsTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset clears whatever the previous test
	/// left in Host.
	/// </summary>
	public EngineJobsTests() { Host.Reset(); }

	[Fact]
	public void BatteryDisplayShowsClockAndLevel()
	{
		Host.BatteryLevel = 0.57f;
		new GameObject("UI Root").AddComponent<ShowBatteryLevel>();
		// Only UI Root is created here; after one frame the labels and slider under UI_Top_Teg
		// exist and hold values.
		Host.Frame();
		string now = DateTime.Now.ToString("HH:mm");
		Assert.Equal(now, GameObject.Find("UI Root/UI_Top_Teg/curTime").GetComponent<UILabel>().text);
		// The level 0.57 is shown as the whole percentage "57%".
		Assert.Equal("57%", GameObject.Find("UI Root/UI_Top_Teg/curBatteryState").GetComponent<UILabel>().text);
		Assert.Equal(0.57f, GameObject.Find("UI Root/UI_Top_Teg/bg_battery_frame").GetComponent<UISlider>().value);
	}

	[Fact]
	public void ColliderClickReachesWiredHandlers()
	{
		GameObject button = new GameObject("button");
		button.AddComponent<BoxCollider>();
		int clicked = 0, down = 0, up = 0;
		button.AddComponent<ButtonAction>().OnClicked = () => clicked++;
		MouseEvent mouse = button.AddComponent<MouseEvent>();
		mouse.MouseDown += e => down++;
		mouse.MouseUp += e => up++;
		// A single Host.Click reaches all three handlers on the collider's object, each exactly
		// once.
		Host.Click(button);
		Assert.Equal(1, clicked);
		Assert.Equal(1, down);
		Assert.Equal(1, up);
	}

	[Fact]
	public void DoubleClickNeedsTwoPressesInsideItsTime()
	{
		GameObject table = new GameObject("table");
		int doubles = 0;
		table.AddComponent<BoxCollider>();
		table.AddComponent<MouseDoubleClickEvent>().MouseDoubleClick += e => doubles++;
		Host.Click(table);
		Host.Frames(30);
		// A gap of 30 frames between presses is too long, so this press counts as none.
		Host.Click(table);
		Assert.Equal(0, doubles);
		Host.Frames(2);
		// This press comes 2 frames after the last one, which is inside the time, so it completes
		// one double click.
		Host.Click(table);
		Assert.Equal(1, doubles);
	}

	[Fact]
	public void BubbleShowsTextThenHides()
	{
		GameObject bubble = new GameObject("bubble");
		bubble.AddComponent<UISprite>();
		new GameObject("text").transform.parent = bubble.transform;
		bubble.transform.GetChild(0).gameObject.AddComponent<UILabel>();
		HSShowBubbleChat chat = bubble.AddComponent<HSShowBubbleChat>();
		chat.ShowChat("hello");
		Assert.Equal("hello", bubble.transform.GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal(1f, bubble.GetComponent<UISprite>().alpha);
		Host.Frames(100);
		// At 100 frames the bubble is still fully shown; by 130 it has been hidden.
		Assert.Equal(1f, bubble.GetComponent<UISprite>().alpha);
		Host.Frames(30);
		Assert.Equal(0f, bubble.GetComponent<UISprite>().alpha);
	}

	[Fact]
	public void EmoticonShowsPictureThenHides()
	{
		GameObject face = new GameObject("face");
		face.AddComponent<UISprite>();
		UISpriteAnimation anim = face.AddComponent<UISpriteAnimation>();
		face.AddComponent<HSShowEmoticon>().ShowEmoticon(2);
		// In this case emoticon 2 gives the sprite "03_1" and the animation prefix "03_".
		Assert.Equal("03_1", face.GetComponent<UISprite>().spriteName);
		Assert.Equal("03_", anim.namePrefix);
		Assert.True(anim.enabled);
		Host.Frames(155);
		Assert.Equal(0f, face.GetComponent<UISprite>().alpha);
		Assert.False(anim.enabled);
	}

	[Fact]
	public void PlayerStartsLoadsHSHallAndEnds()
	{
		string player = Path.Combine(AppContext.BaseDirectory, "player.dll");
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "exec \"" + player + "\" 20") { RedirectStandardOutput = true, UseShellExecute = false, WorkingDirectory = Path.GetTempPath() };
		using (Process p = Process.Start(start))
		{
			// The output is read to its end before waiting, so the child cannot block on a full
			// output pipe; the wait then allows 60 seconds.
			string output = p.StandardOutput.ReadToEnd();
			Assert.True(p.WaitForExit(60000));
			Assert.Equal(0, p.ExitCode);
			Assert.Contains("player: ended after 20 frames in scene HSHall", output);
		}
	}
}
