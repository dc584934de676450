/*
 * Checks how the client answers server notices on main id 200 once the player is in the hall or a
 * room. Each test logs in through LogIn (or enters a room through Table.Room) and hands in one or
 * more messages through Receive. It then reads the popup through Shown, which first asserts the
 * popup is fully visible. Some tests go on to press OK or Cancel on Box and check what the client
 * sent or changed. Box looks the popup up afresh on every use.
 */
using System.Linq;
using MessageID;
using MessageStruct;
using UnityEngine;
using Xunit;

// Server notices that reach the player on any screen, handed in after logging in to the hall.
public class NoticeTests
{
	/// <summary>
	/// Starts a fresh client run and logs in, then hands in LobbyLoginSuccess with no UserInfo
	/// before it. The player therefore has no VIP level until a test sends one, which the VIP
	/// expiry test relies on.
	/// </summary>
	static void LogIn()
	{
		Client.Start();
		Client.LogIn("player1", "secret1");
		Client.Receive(200, (int)AssistantID.LobbyLoginSuccess);
	}

	static HSShowResult Box { get { return GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>(); } }

	static string Shown()
	{
		// Fails the test unless the popup panel's alpha is 1, so every caller checks both that the
		// popup is shown and what it says.
		Assert.Equal(1f, Box.GetComponent<UIPanel>().alpha);
		return Box.transform.Find("ResultBG/msgLabel").GetComponent<UILabel>().text;
	}

	/// <summary>
	/// All notices go to main id 200, and a null body is passed on to Client.Receive, which turns
	/// it into an empty one.
	/// </summary>
	static void Receive(AssistantID id, byte[] body = null)
	{
		Client.Receive(200, (int)id, body);
	}

	[Theory]
	[InlineData(AssistantID.AnotherLogin, "您的账号在其他地方登陆，被迫下线！", false)]
	[InlineData(AssistantID.AnotherLogin, "您的账号在其他地方登陆，被迫下线！", true)]
	[InlineData(AssistantID.Get_ServerReset, "服务器即将例行维护，请及时下线！", true)]
	public void LoggedInElsewhereOrMaintenanceDisconnectsWithItsMessage(AssistantID notice, string text, bool inRoom)
	{
		// The disconnect notices are tried both from the hall and from inside a room, and the
		// expected outcome is the same in both places.
		if (inRoom) Table.Room(); else LogIn();
		Receive(notice);
		Host.Frames(2);
		// After two frames the connection must be closed and the message buffer empty, and
		// pressing OK quits the application.
		Assert.False(Client.Sfs.IsConnected());
		Assert.Equal(text, Shown());
		Assert.Empty(GlobalClass.MsgBox.MessageBuffer);
		GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().OnClick_OK();
		Assert.True(Host.HasQuit);
	}

	[Theory]
	[InlineData("gm", "GM提示您：\r\n今晚维护")]
	[InlineData("refused", "玩家【小红】拒绝加好友。")]
	[InlineData("activity", "恭喜您获得三八节活动麻将道具红中奖励,立即到商城去体验！")]
	public void MessageNoticesAreShown(string notice, string text)
	{
		LogIn();
		switch (notice)
		{
			// The GM text is sent with spaces around it, and the expected popup text has them
			// trimmed and is put after a prefix and a line break.
			case "gm": Receive(AssistantID.GetMsgFroGm, DataParse.DataPackage(new GMToPlayer { msgContent = " 今晚维护 " })); break;
			case "activity": Receive(AssistantID.GetActivityInfo, DataParse.DataPackage(new ActivityInfo { activityId = 10, extendInfo = Client.Chars("红中", 256) })); break;
			default:
				// The test expects result 4 to produce the refusal message and to add no one to
				// the friend list.
				Receive(AssistantID.ReceiveAddFriendResult, DataParse.DataPackage(new AddFriendResult { result = 4, userId = 9, loginName = Client.Chars("red", 32), userNick = Client.Chars("小红", 32) }));
				Assert.Empty(GlobalClass.MyFriendList);
				break;
		}
		Assert.Equal(text, Shown());
	}

	[Theory]
	[InlineData(true, 1)]
	[InlineData(false, 2)]
	public void FriendRequestIsAnsweredToTheServer(bool agree, byte flag)
	{
		LogIn();
		Receive(AssistantID.ReceiveAskForYou, DataParse.DataPackage(new FriendUpdateYou { opFlag = 1, friendID = 9, nickName = Client.Chars("小红", 32) }));
		Assert.Equal("【小红】要添加您为好友。\r\n同意请点击“确定”按钮。", Shown());
		// OK must answer with opFlag 1 and Cancel with opFlag 2, both on assistant 414 and
		// carrying the asker's friendID 9.
		if (agree) Box.OnClick_OK(); else Box.OnClick_Cancel();
		AgreeOrRefuseFriendRequest answer = DataParse.AnalysisData<AgreeOrRefuseFriendRequest>(Client.LastSent(200, 414));
		Assert.Equal(9, answer.friendID);
		Assert.Equal(flag, answer.opFlag);
	}

	[Fact]
	public void PrivateMessageFromFriendIsQueuedAndCountedOncePerSender()
	{
		LogIn();
		Receive(AssistantID.ReceiveFriendList, DataParse.DataPackage(new FriendInfo { userId = 9, groupid = 1, loginName = Client.Chars("red", 32), userNick = Client.Chars("小红", 32) }));
		byte[] fromFriend = DataParse.DataPackage(new ChatMessageResult { loginname = Client.Chars("red", 32), msg = Client.Chars("hi", 256) });
		// The same friend's message is handed in twice and a non-friend's once. The list ends with
		// 2 entries and the unread count with 1, so the non-friend's message is not queued and the
		// repeat sender is counted once.
		Receive(AssistantID.ReceiveChatMessage, fromFriend);
		Receive(AssistantID.ReceiveChatMessage, fromFriend);
		Receive(AssistantID.ReceiveChatMessage, DataParse.DataPackage(new ChatMessageResult { loginname = Client.Chars("stranger", 32), msg = Client.Chars("buy", 256) }));
		Assert.Equal(2, GlobalClass.ChatMessageResultList.Count);
		Assert.Equal(1, GlobalClass.CurrentPlayer.NotReadmsgCount);
	}

	[Fact]
	public void MatchPrizeIsShownAndAddedOnOk()
	{
		LogIn();
		int coins = GlobalClass.CurrentPlayer.WalletMoney;
		Receive(AssistantID.PUT_MATCHPRIZEINFO, DataParse.DataPackage(new MatchPrizeInfo { rankOrder = 2, giftMoney = 500, giftPrize = 3, MatchName = Client.Chars("周赛", 64), MatchDate = Client.Chars("2024-03-08 20:00:00", 32), prizeRemark = Client.Chars("", 256) }));
		Assert.Equal("恭喜您在2024-03-08参加【周赛】赢得了第2名,系统赠您500金币、3奖券。", Shown());
		// The prize is only shown at first, so the wallet is unchanged. The 500 coins are added on
		// OK, while the 3 tickets (giftPrize) do not touch WalletMoney.
		Assert.Equal(coins, GlobalClass.CurrentPlayer.WalletMoney);
		Box.OnClick_OK();
		Assert.Equal(coins + 500, GlobalClass.CurrentPlayer.WalletMoney);
	}

	[Fact]
	public void VipExpiryOffersRenewalOnlyToVips()
	{
		LogIn();
		Receive(AssistantID.VipEndTip);
		// Before any UserInfo arrives the expiry notice shows nothing (alpha stays 0).
		Assert.Equal(0f, Box.GetComponent<UIPanel>().alpha);
		Receive(AssistantID.UserInfo, DataParse.DataPackage(new LobbyLoginResult { isVip = 1, bBoy = 1, szName = Client.Chars("player1", 32), nickName = Client.Chars("p", 32), authCode = Client.Chars("a", 64), vipEndTime = Client.Chars("2030-01-02 03:04:05", 32), myHeadLogo = Client.Chars("images/1.png", 128) }));
		Receive(AssistantID.VipEndTip);
		// The shown expiry time drops the seconds of vipEndTime.
		Assert.Equal("您的蓝钻会员将在2030-01-02 03:04过期,请及时续费！", Shown());
		Box.OnClick_OK();
		Assert.Contains(Host.OpenedUrls, u => u.Contains("jumpurl=http%3A%2F%2F127.0.0.1%2FMember%2FVip.aspx"));
	}

	[Fact]
	public void PlayerCountsUpdateHallAndRoom()
	{
		LogIn();
		// Twenty money-rank entries come before the room list, the same order EnterRoom in the
		// room tests uses.
		Receive(AssistantID.MoneyRank, Enumerable.Range(0, 20).SelectMany(i => DataParse.DataPackage(new TopListResult { money = 100 - i, userNick = Client.Chars("n" + i, 32) })).ToArray());
		Receive(AssistantID.GameRoomList, DataParse.DataPackage(new GameRoomInfo { uRoomID = 5, uGameID = 10101010, maxRoomPlayers = 100, szGameRoomName = Client.Chars("r", 64), szServiceIP = Client.Chars("127.0.0.1", 32), beginTime = Client.Chars("", 32), endTime = Client.Chars("", 32) }));
		Receive(AssistantID.AllPlayerCountsUpdate, DataParse.DataPackage(new onlinePlayerCount { playerCount = 321 }));
		// Counts arrive for rooms 5 and 6 in one body, but only room 5 is listed. The Single
		// assertion shows that room 6 adds no entry and that room 5 takes 42.
		Receive(AssistantID.RoomPlayerCountsUpdate, DataParse.DataPackage(new roomPlayerCount { roomID = 5, playerCount = 42 }).Concat(DataParse.DataPackage(new roomPlayerCount { roomID = 6, playerCount = 7 })).ToArray());
		Assert.Equal(321, GlobalClass.HallInfo.onlinePlayers);
		Assert.Equal(42, GlobalClass.RoomList.Single().OnlineUser);
	}

	[Fact]
	public void HeartbeatReplyClearsMissesAndLostConnectionIsShown()
	{
		LogIn();
		// Two missed heartbeats are set by hand, and a heartbeat reply must reset the count to 0.
		GlobalClass.HeartReceiveCount = 2;
		Receive(AssistantID.PutHeartBeat);
		Assert.Equal(0, GlobalClass.HeartReceiveCount);
		// Dropping the connection must show the unstable-network message within two frames.
		Client.Sfs.DropConnection();
		Host.Frames(2);
		Assert.Equal("您的网络不稳定，请尝试重新登陆.....", Shown());
	}
}
