using UnityEngine;

/// <summary>
/// Right-hand panel of the hall and room: the detail card of a user picked at a desk.
/// GetDetialInfo asks the server for the details (200/412); Show draws the card once
/// ReceiveFriendDetailInfo has stored them for that user.
/// </summary>
public class HallRightNavUI
{
	private UserInfo detailUser;

	public void Show()
	{
		if (detailUser == null || GlobalClass.LastViewFriendDetail == null || GlobalClass.LastViewFriendDetail.Value.dwUserID != detailUser.UserID)
		{
			return;
		}
		MessageStruct.GetUserInfoResult detail = GlobalClass.LastViewFriendDetail.Value;
		GUI.Label(new Rect(730f, 565f, 80f, 100f), GlobalClass.LastFriendLogo);
		GUI.Label(new Rect(820f, 565f, 150f, 25f), detailUser.NickName);
		GUI.Label(new Rect(820f, 590f, 150f, 25f), (detailUser.Sex ? "男" : "女") + "  " + detail.age + "岁");
		GUI.Label(new Rect(820f, 615f, 150f, 25f), new string(detail.city).Trim('\0').Trim());
		GUI.Label(new Rect(820f, 640f, 150f, 25f), detailUser.WalletMoney + "金币");
		GUI.Label(new Rect(820f, 665f, 180f, 25f), "胜" + detailUser.WinCount + " 负" + detailUser.LoseCount + " 和" + detailUser.MidCount);
		if (GUI.Button(new Rect(990f, 562f, 16f, 16f), string.Empty, "bt_close"))
		{
			detailUser = null;
		}
	}

	public void GetDetialInfo(string nickName)
	{
		detailUser = GlobalClass.RoomUsersList.Find(item => item.NickName == nickName);
		if (detailUser != null)
		{
			SmartFox.SendData<MessageStruct.GetUserInfo>(new MessageStruct.GetUserInfo() { userid = detailUser.UserID }, 200, 412);
		}
	}
}
