using System.Linq;
using System.Threading;
using MessageStruct;
using UnityEngine;
using Xunit;

// The lobby's start, version check, login and registration panels, and the hall's profile bar (HSHall scene).
public class LobbyLoginTests
{
	const string VersionUrl = "http://app.game-portal.example/HsAndVer.aspx";
	const string RegisterUrl = "https://203.0.113.11/app/andreg.aspx";

	/// <summary>
	/// Looks the controller up again on every access, so it always belongs to the UI Root of the
	/// scene that the latest Client.Start loaded.
	/// </summary>
	static HSLoginUIController Ui { get { return GameObject.Find("UI Root").GetComponent<HSLoginUIController>(); } }

	/// <summary>
	/// Stores two logins as pipe-separated account,password pairs and sets the remember flag to 1;
	/// it must run as Start's before action so the values exist when the login panel reads them.
	/// </summary>
	static void SavedAccounts()
	{
		PlayerPrefs.SetString("playerlogininfolist", "alice1,pw1|bob222,pw2");
		PlayerPrefs.SetInt("issaveplayerlogininfo", 1);
	}

	/// <summary>
	/// Reads the tween factor rather than the panel alpha, so a tooltip counts as shown only once
	/// its fade tween has reached its end.
	/// </summary>
	static float Tip(GameObject tooltip) { return tooltip.GetComponent<TweenAlpha>().tweenFactor; }

	[Fact]
	public void StartRestoresSavedAccountsAndStartsHeartbeatAndVersionCheck()
	{
		Client.Start(before: SavedAccounts);
		Assert.Equal(new[] { 1f, 0f, 0f, 0f }, new[] { "LoginPanel", "SignupPanel", "LoadingPanel", "HallPanel" }.Select(p => GameObject.Find(p).GetComponent<UIPanel>().alpha));
		Assert.Equal("alice1", Ui.inputUserId.transform.Find("Label").GetComponent<UILabel>().text);
		Assert.Equal("pw1", Ui.inputPassword.GetComponent<UIInput>().value);
		Assert.Equal(new[] { "alice1", "bob222" }, Ui.inputUserId.GetComponent<UIPopupList>().items);
		Assert.Equal("check_01", Ui.checkJiZhuMiMa.GetComponent<UISprite>().spriteName);
		Assert.Contains(Host.Requests, r => r.Key == VersionUrl);
		// Polls for up to two seconds, taking Host.Log's lock on each read, instead of asserting
		// once, so the line may appear after Start's three frames have already run.
		Assert.True(SpinWait.SpinUntil(() => { lock (Host.Log) return Host.Log.Contains("######200    227"); }, 2000));
	}

	[Theory]
	[InlineData("0.2", true)]
	[InlineData("1.0", true)]
	[InlineData("0.1", false)]
	public void VersionCheckShowsUpdateTipOnlyForNewerVersion(string reply, bool shown)
	{
		// With "0.1" the tip stays hidden, and both final assertions then expect false.
		Client.Start(before: () => Host.SetWWWReply(VersionUrl, reply));
		Host.Frames(2);
		GameObject tip = GameObject.Find("UI Root").transform.Find("VersionTip").gameObject;
		Assert.Equal(shown, tip.activeSelf);
		// A minor update can be ignored, which closes the tip; a major one only opens the download page.
		Host.Click(tip.transform.Find(reply == "0.2" ? "hulue" : "gengxin").gameObject);
		Assert.Equal(reply == "1.0", tip.activeSelf);
		Assert.Equal(reply == "1.0", Host.OpenedUrls.Count == 1);
	}

	[Fact]
	public void PickSavedAccountFillsPasswordAndRememberFlagIsSavedAtLogin()
	{
		Client.Start(before: SavedAccounts);
		// Setting the label text and then calling OnChangePassword stands in for picking an entry
		// from the popup list; the password field is expected to fill from that account's saved
		// pair.
		Ui.inputUserId.transform.Find("Label").GetComponent<UILabel>().text = "bob222";
		Ui.OnChangePassword();
		Assert.Equal("pw2", Ui.inputPassword.GetComponent<UIInput>().value);
		// One press turns check_01 into check_02, and logging in afterwards stores 0, so check_02
		// is the unchecked state.
		Ui.PressedCheckinLoginPanel(Ui.checkJiZhuMiMa);
		Assert.Equal("check_02", Ui.checkJiZhuMiMa.GetComponent<UISprite>().spriteName);
		Ui.PressedDengLuinLoginPanel();
		Assert.Equal(0, PlayerPrefs.GetInt("issaveplayerlogininfo"));
	}

	[Fact]
	public void LoginChecksFieldsThenLogsInAndSavesHistory()
	{
		Client.Start();
		// An empty account and an empty password each raise their own tooltip; the IsConnected
		// check confirms that neither attempt reached the server.
		Client.LogIn("", "secret");
		Assert.Equal(1f, Tip(Ui.ToogleLogin3));
		Client.LogIn("carol9", "");
		Assert.Equal(1f, Tip(Ui.ToogleLogin2));
		Assert.False(SmartFox.IsConnected);
		// No accounts are saved here, so one press turns remembering on, and after login success
		// the history holds only this pair.
		Ui.PressedCheckinLoginPanel(Ui.checkJiZhuMiMa);
		Client.LogIn("carol9", "secret");
		Assert.Equal("carol9", Client.Sfs.LastUserName);
		Assert.Equal(DataParse.Encrypt("secret"), Client.Sfs.LastPassword);
		Client.Receive(200, (int)MessageID.AssistantID.LobbyLoginSuccess);
		Assert.Equal("carol9,secret", PlayerPrefs.GetString("playerlogininfolist"));
		Assert.NotNull(Client.LastSent(200, 215));
		Client.Receive(200, (int)MessageID.AssistantID.GameRoomList);
		Assert.Equal(1f, Ui.hallPanel.GetComponent<UIPanel>().alpha);
		Assert.Equal(0f, Ui.loginPanel.GetComponent<UIPanel>().alpha);
	}

	[Theory]
	[InlineData(MessageID.AssistantID.LoginFail)]
	[InlineData(MessageID.AssistantID.AccountNotExist)]
	[InlineData(MessageID.AssistantID.PasswordWrong)]
	[InlineData(MessageID.AssistantID.RepeatLogin)]
	public void RefusedLoginShowsErrorTip(MessageID.AssistantID refusal)
	{
		Client.Start();
		Client.LogIn("carol9", "wrong1");
		// All four refusal ids are expected to share one tooltip and to hide the loading panel.
		Client.Receive(200, (int)refusal);
		Assert.Equal(1f, Tip(Ui.ToogleLogin1));
		Assert.Equal(0f, Ui.loadingPanel.GetComponent<UIPanel>().alpha);
	}

	/// <summary>
	/// Fills all four signup inputs, presses register, then runs two frames so a reply set in
	/// Start's before action has frames in which to arrive.
	/// </summary>
	static void Register(string account, string nickname, string password, string confirm)
	{
		Ui.inputZhangHao.GetComponent<UIInput>().value = account;
		Ui.inputNiCheng.GetComponent<UIInput>().value = nickname;
		Ui.inputMiMa.GetComponent<UIInput>().value = password;
		Ui.inputQueRenMiMa.GetComponent<UIInput>().value = confirm;
		Ui.PressedZhuceinSignupPanel();
		Host.Frames(2);
	}

	static string TipText(GameObject tooltip) { return Common.FindChild(tooltip, "Label").GetComponent<UILabel>().text; }

	[Fact]
	public void RegisterPostsAccountAndSuccessReturnsToLogin()
	{
		Client.Start(before: () => Host.SetWWWReply(RegisterUrl, "1"));
		Ui.PressedZhuceinLoginPanel();
		Register("dave01", "dave", "secret", "secret");
		// Single also requires that the form was posted exactly once. Its fields are read by key,
		// so their order does not matter.
		var post = Host.Requests.Single(r => r.Key == RegisterUrl).Value;
		Assert.Equal(new[] { "dave01", "secret", "dave" }, new[] { post["username"], post["password"], post["nickname"] });
		Assert.Equal(0f, Ui.signupPanel.GetComponent<UIPanel>().alpha);
		Assert.Equal(1f, Ui.loginPanel.GetComponent<UIPanel>().alpha);
		Assert.Equal(1f, Tip(Ui.ToogleLogin5));
	}

	/// <summary>
	/// Each row breaks one rule and keeps the rest valid: a five-character account, a two-character
	/// nickname, a five-character password, or a confirmation differing only in case. tooltip is
	/// the 1-based index of the tooltip whose text must match, and no request may reach the
	/// register URL.
	/// </summary>
	[Theory]
	[InlineData("dave0", "dave", "secret", "secret", 1, "账号长度不能小于六位!")]
	[InlineData("dave01", "da", "secret", "secret", 2, "昵称长度不能小于三位!")]
	[InlineData("dave01", "dave", "secre", "secre", 3, "密码长度不能小于六位!")]
	[InlineData("dave01", "dave", "secret", "secreT", 4, "两次输入的密码不一致!")]
	public void RegisterLocalChecksShowTheirMessage(string account, string nickname, string password, string confirm, int tooltip, string message)
	{
		Client.Start();
		Ui.PressedZhuceinLoginPanel();
		Register(account, nickname, password, confirm);
		GameObject tip = new[] { Ui.ToogleSignup1, Ui.ToogleSignup2, Ui.ToogleSignup3, Ui.ToogleSignup4 }[tooltip - 1];
		Assert.Equal(message, TipText(tip));
		Assert.Equal(1f, Tip(tip));
		Assert.DoesNotContain(Host.Requests, r => r.Key == RegisterUrl);
	}

	/// <summary>
	/// Each reply code selects one of the first three signup tooltips. Unlike a successful
	/// registration, the signup panel stays open.
	/// </summary>
	[Theory]
	[InlineData("5", 1, "该账号已被使用!")]
	[InlineData("13", 2, "该昵称已被使用")]
	[InlineData("7", 3, "账号和密码不能相同!")]
	public void RegisterRefusalShowsItsMessage(string code, int tooltip, string message)
	{
		Client.Start(before: () => Host.SetWWWReply(RegisterUrl, code));
		Ui.PressedZhuceinLoginPanel();
		Register("dave01", "dave", "secret", "secret");
		GameObject tip = new[] { Ui.ToogleSignup1, Ui.ToogleSignup2, Ui.ToogleSignup3 }[tooltip - 1];
		Assert.Equal(message, TipText(tip));
		Assert.Equal(1f, Ui.signupPanel.GetComponent<UIPanel>().alpha);
	}

	[Theory]
	[InlineData(1, "boy")]
	[InlineData(0, "girl")]
	public void HallProfileBarShowsPlayerAndBubblesOpenAndClose(int boy, string avatar)
	{
		Client.Start();
		Client.LogIn("carol9", "secret");
		Client.Receive(200, (int)MessageID.AssistantID.LobbyLoginSuccess);
		// The values make formatting visible: coin 12345 shows as "12,345", shenqi 125 as "12.5",
		// and jiangquan 1500 as "1,500". isVip 2 expects the icon_hongzuan sprite and a red name
		// label.
		LobbyLoginResult me = new LobbyLoginResult { coin = 12345, shenqi = 125, jiangquan = 1500, bBoy = boy, isVip = 2,
			szName = Client.Chars("carol9", 32), nickName = Client.Chars("Carol", 32), authCode = Client.Chars("", 64),
			vipEndTime = Client.Chars("2030-01-01", 32), myHeadLogo = Client.Chars("face/b/boy01.png", 128) };
		Client.Receive(200, (int)MessageID.AssistantID.UserInfo, me);
		Client.Receive(200, (int)MessageID.AssistantID.GameRoomList);
		Transform bar = Ui.topPanel.transform;
		Assert.Equal(avatar, bar.Find("useravatar").GetComponent<UISprite>().spriteName);
		Assert.Equal("Carol", bar.Find("userInfoBG/userNameLabel").GetComponent<UILabel>().text);
		Assert.Equal(Color.red, bar.Find("userInfoBG/userNameLabel").GetComponent<UILabel>().color);
		Assert.Equal("Lv.1", bar.Find("userInfoBG/levelNoLabel").GetComponent<UILabel>().text);
		Assert.Equal(0f, bar.Find("userInfoBG/jingyan").GetComponent<UISlider>().value);
		Assert.Equal("12,345", bar.Find("jinbiBG/jinbiLabel").GetComponent<UILabel>().text);
		Assert.Equal("12.5", bar.Find("shenqibiBG/shenqibiLabel").GetComponent<UILabel>().text);
		Assert.Equal("1,500", bar.Find("jianquanBG/jianquanLabel").GetComponent<UILabel>().text);
		Assert.Equal("icon_hongzuan", bar.Find("userInfoBG/VIPIcon").GetComponent<UISprite>().spriteName);

		Ui.PressedJinbiDescription();
		TweenAlpha bubble = GameObject.Find("jinbiDescription").GetComponent<TweenAlpha>();
		// The bubble reacts to a mouse-up seen in a frame. The first release after the press opens
		// it (target 1), and after twenty frames a second release closes it (target 0).
		Host.SetMouseButtonUp(0);
		Host.Frame();
		Assert.Equal(1f, bubble.to);
		Host.Frames(20);
		Host.SetMouseButtonUp(0);
		Host.Frame();
		Assert.Equal(0f, bubble.to);
	}
}
