/*
 * Each test starts the program's client, logs in and lets the server's messages load the EvvaNor
 * scene through Enter. It then calls MessageControl or ResultWindowControl directly and checks
 * panels, labels, sent messages and shared globals. Messages to the server are read back with
 * Client.LastSent and decoded with DataParse.AnalysisData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvvaNor;
using MessageStruct;
using UnityEngine;
using Xunit;

// Jobs of the EvvaNor table: entering it from the hall, its windows and controls, the broadcast,
// the result window and the card orderings.
public class EvvaNorTests
{
	/// <summary>
	/// The system main id, which carries both the login replies and the allow message below.
	/// </summary>
	const int Main = (int)MessageID.MainID.System;

	// Logs in (the server grants two loudspeakers), then the server's allow message loads EvvaNor.
	// beforePassword runs while the password field is still empty.
	static MessageControl Enter(Action mistake = null)
	{
		Client.Start();
		// The optional action runs after the client starts but before the real login, so a test
		// can first try a login that must fail.
		mistake?.Invoke();
		Client.LogIn("player1", "secret");
		LobbyLoginResult ok = new LobbyLoginResult { dwUserID = 7, szName = Client.Chars("player1", 32), nickName = Client.Chars("p1", 32), authCode = Client.Chars("", 64), vipEndTime = Client.Chars("", 32), myHeadLogo = Client.Chars("", 128) };
		Client.Receive(Main, (int)MessageID.AssistantID.LobbyLoginSuccess, ok);
		// The prop count of 2 is later shown in the broadcast window and drops to 1 after one
		// broadcast.
		Client.Receive(Main, (int)MessageID.AssistantID.ReceivedPropCount, new GetPropNumResult { propID = 14, num = 2 });
		Client.Receive(Main, (int)MessageID.AssistantID.AllowJoinEvvaNor);
		// EvvaNor is loaded by now, so UI Root carries the table's MessageControl.
		return GameObject.Find("UI Root").GetComponent<MessageControl>();
	}

	/// <summary>
	/// A window counts as open when its UIPanel is enabled.
	/// </summary>
	static bool Shown(string window) { return GameObject.Find(window).GetComponent<UIPanel>().enabled; }

	[Fact]
	public void EnteringEvvaNorOnTheServersAllowMessage()
	{
		MessageControl table = Enter(() =>
		{
			// With an empty password nothing connects and the hall scene stays loaded.
			Client.LogIn("player1", "");
			Assert.False(SmartFox.IsConnected);
			Assert.Equal("HSHall", Application.loadedLevelName);
		});
		Assert.Equal("EvvaNor", Application.loadedLevelName);
		Assert.NotNull(table);
		Assert.Equal(3, GlobalUIScript.controlButtonPos.Length);
		Assert.False(Shown("UIResultWindowPanel"));
	}

	[Fact]
	public void WindowsOpenCloseAndOpeningOneClosesTheOthers()
	{
		MessageControl table = Enter();
		table.ShowHideBroadCastWindow();
		Assert.True(Shown("UIBroadCastWindowPanel"));
		Assert.Equal("[00ff00]2", GameObject.Find("UIBroadCastWindowPanel/Lbl_BroadcastCounts").GetComponent<UILabel>().text);
		// This placeholder entry in the invite grid lets the test check that opening the exit
		// window clears the grid's children but keeps the grid.
		GameObject entry = new GameObject("player0");
		entry.transform.parent = GameObject.Find("UIInviteWindowPanel/PlayersInfoPanel/Grid").transform;
		table.ShowHideInviteWindow();
		Assert.True(Shown("UIInviteWindowPanel"));
		Assert.False(Shown("UIBroadCastWindowPanel"));
		table.ShowHideExitGameWindow();
		// The checks below are made one frame after the exit window opens.
		Host.Frame();
		Assert.True(Shown("UIExitWindowPanel"));
		Assert.True(GameObject.Find("UIExitWindowPanel/Btn_Ok").GetComponent<Collider>().enabled);
		Assert.False(Shown("UIInviteWindowPanel"));
		// This compares with ==, which a destroyed object passes; Assert.Null would test the
		// reference itself, which still exists.
		Assert.True(entry == null);
		Assert.NotNull(GameObject.Find("UIInviteWindowPanel/PlayersInfoPanel/Grid"));
		// The settings window is the exception: it opens without closing the exit window.
		table.ShowHideSettingWindow();
		Assert.True(Shown("UISettingWindowPanel"));
		Assert.True(Shown("UIExitWindowPanel"));
		table.ShowHideSettingWindow();
		table.ShowHideExitGameWindow();
		Assert.False(Shown("UISettingWindowPanel"));
		Assert.False(Shown("UIExitWindowPanel"));
		// Closing the exit window also turns off its OK button's collider.
		Assert.False(GameObject.Find("UIExitWindowPanel/Btn_Ok").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void FullScreenScreenshotVolumeAndDeskColour()
	{
		MessageControl table = Enter();
		bool full = Screen.fullScreen;
		// Each call flips full screen, so two calls restore the starting state.
		table.WindowRestore();
		Assert.Equal(!full, Screen.fullScreen);
		table.WindowRestore();
		Assert.Equal(full, Screen.fullScreen);

		string home = Environment.GetEnvironmentVariable("HOME");
		string temp = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(temp, "Desktop"));
		try
		{
			// CaptureScreen writes to Desktop under HOME, so HOME points at a temporary folder
			// until the finally block restores it and deletes the folder.
			Environment.SetEnvironmentVariable("HOME", temp);
			table.CaptureScreen();
			Assert.Matches(@"^\d{14}\.png$", Path.GetFileName(Directory.GetFiles(Path.Combine(temp, "Desktop")).Single()));
		}
		finally { Environment.SetEnvironmentVariable("HOME", home); Directory.Delete(temp, true); }

		table.ShowHideSettingWindow();
		// Setting the slider's value moves both the music and the effect sources to the same
		// volume.
		GameObject.Find("UISettingWindowPanel/VolumeSlider").GetComponent<UISlider>().value = 0.3f;
		Assert.Equal(0.3f, GameObject.Find("Music/BG_Music").GetComponent<AudioSource>().volume);
		Assert.Equal(0.3f, GameObject.Find("Music/Effect_Music").GetComponent<AudioSource>().volume);

		List<Texture> seen = new List<Texture>();
		for (int i = 0; i < 5; i++)
		{
			table.ChangeDeskColor();
			seen.Add(GameObject.Find("BG-Texture").GetComponent<UITexture>().mainTexture);
		}
		// Starting from texture 0, five calls step through textures 1 to 4 and then wrap back to
		// 0.
		Assert.Equal(new[] { 1, 2, 3, 4, 0 }.Select(i => GlobalGameStateScript.deskTex[i]), seen);
	}

	[Fact]
	public void BroadcastTypedGoesToServerAsLoudspeakerMessage()
	{
		MessageControl table = Enter();
		table.ShowHideBroadCastWindow();
		UIInput input = GameObject.Find("UIBroadCastWindowPanel/Container").GetComponent<UIInput>();
		// Whitespace alone sends nothing on main 300, assistant 42, and the window stays open.
		input.value = "   ";
		table.SendBroadCastMessage(input.value);
		Assert.Null(Client.LastSent(300, 42));
		Assert.True(Shown("UIBroadCastWindowPanel"));
		input.value = "hello all";
		table.SendBroadCastMessage(input.value);
		ChatMessage sent = DataParse.AnalysisData<ChatMessage>(Client.LastSent(300, 42));
		// The message and login name travel as char arrays, so they are trimmed before comparing.
		Assert.Equal("hello all", new string(sent.msg).Trim());
		Assert.Equal("player1", new string(sent.loginname).Trim());
		// One broadcast spends one of the two loudspeakers granted at login.
		Assert.Equal(1, GlobalClass.LabaCount);
		Assert.False(Shown("UIBroadCastWindowPanel"));
		Assert.Equal("", input.value);
	}

	[Fact]
	public void ResultWindowAppearsFourSecondsAfterTheCall()
	{
		Enter();
		GlobalEngin.matchResult.AddRange(new[] { new MatchResultClass(0, "me", 2, 40, 0), new MatchResultClass(1, "b", 1, -20, 5), new MatchResultClass(2, "c", 1, -20, 3) });
		Transform window = GameObject.Find("UIResultWindowPanel").transform;
		window.GetComponent<ResultWindowControl>().ShowResultWindow(0);
		// After the call the window is still hidden at 195 frames and shown by 205.
		Host.Frames(195);
		Assert.False(window.GetComponent<UIPanel>().enabled);
		Host.Frames(10);
		Assert.True(window.GetComponent<UIPanel>().enabled);
		Assert.True(window.Find("BtnContinue").GetComponent<Collider>().enabled);
		Assert.True(window.Find("BtnReturn").GetComponent<UISprite>().enabled);
		Assert.Equal("winWind", window.Find("BG").GetComponent<UISprite>().spriteName);
		Assert.Equal("x2", window.Find("MyinfoContainer/Bomb").GetComponent<UILabel>().text);
		Assert.Equal("b", window.Find("OtherinfoContainer/0/Name").GetComponent<UILabel>().text);
		Assert.Equal("x2", window.Find("OtherinfoContainer/0/biMen").GetComponent<UILabel>().text);
		Assert.Equal("x1", window.Find("OtherinfoContainer/1/biMen").GetComponent<UILabel>().text);
		// Showing the result for seat 2 picks the losing background instead.
		window.GetComponent<ResultWindowControl>().ShowResultWindow(2);
		Host.Frames(205);
		Assert.Equal("loseWind", window.Find("BG").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void CardOrderingsSortHandAndMatchResults()
	{
		Enter();
		List<CardClass> hand = new[] { 9, 14, 3, 16 }.Select(v => new CardClass(v, 0)).ToList();
		hand.Add(new CardClass(4, 12));
		hand.Sort(GlobalEngin.CompareCard);
		Assert.Equal(new[] { 3, 4, 9, 14, 16 }, hand.Select(c => c.GetCardValue()));
		hand.Sort(GlobalEngin.DeCompareCard);
		Assert.Equal(new[] { 16, 14, 9, 4, 3 }, hand.Select(c => c.GetCardValue()));
		hand.Sort(GlobalEngin.CompareCard_J);
		// Card 4, the only card built with 12 as its second argument, moves after 9 under the _J
		// ordering and stays reversed under its descending form.
		Assert.Equal(new[] { 3, 9, 4, 14, 16 }, hand.Select(c => c.GetCardValue()));
		hand.Sort(GlobalEngin.DeCompareCard_J);
		Assert.Equal(new[] { 16, 14, 4, 9, 3 }, hand.Select(c => c.GetCardValue()));
		// The values 14 and 16 convert back to 1 and 2, while 9 is unchanged.
		Assert.Equal(new[] { 1, 2, 9 }, new[] { 14, 16, 9 }.Select(GlobalEngin.ConvertCardValueToOriginal));
		GlobalEngin.matchResult.AddRange(new[] { new MatchResultClass(2, "c", 1, 0, 0), new MatchResultClass(0, "a", 1, 0, 0), new MatchResultClass(1, "b", 1, 0, 0) });
		// Sorting by seat turns the order c, a, b (seats 2, 0, 1) into a, b, c.
		GlobalEngin.matchResult.Sort(GlobalEngin.CompareMatchSite);
		Assert.Equal("abc", string.Concat(GlobalEngin.matchResult.Select(m => m.GetUserName())));
	}
}
