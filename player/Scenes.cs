// The scenes the code loads, each as the root objects and the scripts the scene would hold.
// Scene files are not written: anything else a script looks up is made blank by the engine stand-in.
using cn.sharesdk.unity3d;
using EvvaNor;
using UnityEngine;

public static class Scenes
{
	public const string First = "HSHall";
	public const int RoomEntries = 9, DeskSlots = 12;

	public static void Register()
	{
		// The login scene: login and signup panels, then the hall with its room entries.
		Host.RegisterScene("HSHall", () =>
		{
			GameObject rooms = new GameObject("FangJianScrollView");
			rooms.AddComponent<UIScrollView>();
			for (int i = 0; i < RoomEntries; i++)
			{
				GameObject entry = Make("fangjian" + i, rooms.transform);
				entry.AddComponent<UISprite>();
				GameObject button = Make("jinruButton", entry.transform);
				button.AddComponent<UISprite>();
				button.AddComponent<HSRoomSelect>();
			}
			ResultPanel();
			// The tooltips whose text the signup checks set, and the update tip with its two buttons.
			for (int i = 1; i <= 4; i++)
				Make("Label", GameObject.Find("SignupPanel/BG/Toogle" + i).transform).AddComponent<UILabel>();
			GameObject root = new GameObject("UI Root");
			GameObject versionTip = Make("VersionTip", root.transform);
			Make("hulue", versionTip.transform);
			Make("gengxin", versionTip.transform);
			root.AddComponent<ShareSDK>();
			root.AddComponent<HSHall>();
			root.AddComponent<HSLoginUIController>();
		});
		// A room: its desks, each slot holding the players' data.
		Host.RegisterScene("HSRoom", () =>
		{
			GameObject desks = new GameObject("DeskBG");
			GameObject view = Make("Scroll View", desks.transform);
			for (int i = 0; i < DeskSlots; i++)
			{
				GameObject slot = Make("desk" + i, view.transform);
				slot.AddComponent<UITexture>();
				slot.AddComponent<HSUserInfoinDesk>();
			}
			ResultPanel();
			GameObject root = new GameObject("UI Root");
			root.AddComponent<ShareSDK>();
			root.AddComponent<HSRoom>();
			root.AddComponent<HSRoomUIController>().deskBG = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1) };
			GameObject.Find("ChuangJianZhuoZiPanel/chuangjianzhuoziBG/xianzhiInputLabel").GetComponent<UIPopupList>().items.AddRange(new[] { "不限", "1000", "5000", "10000" });
		});
		// The shared loading scene, which loads GlobalClass.LoadLevelName.
		Host.RegisterScene("MJ_Loading", () =>
		{
			new GameObject("Main").AddComponent<MiddleScence>();
		});
		// The red-ten table.
		Host.RegisterScene("HSGame", () =>
		{
			ResultPanel();
			GameObject root = new GameObject("UI Root");
			root.AddComponent<TelnenexMain>();
			root.AddComponent<HSGameUIButtons>();
			root.AddComponent<HSGameResource>();
			Make("UI_Top_Teg", root.transform).AddComponent<ShowBatteryLevel>();
		});
		// The sister game's room.
		Host.RegisterScene("JiLinHongShiRoom", () =>
		{
			new GameObject("UI Root").AddComponent<JlhsRoom>();
		});
		// The EvvaNor table.
		Host.RegisterScene("EvvaNor", () =>
		{
			GameObject root = new GameObject("UI Root");
			root.AddComponent<MessageControl>();
			root.AddComponent<GlobalUIScript>();
			// The table's windows and its result window start hidden.
			foreach (string window in new[] { "UIExitWindowPanel", "UISettingWindowPanel", "UIInviteWindowPanel", "UIBroadCastWindowPanel" })
				new GameObject(window).AddComponent<UIPanel>().enabled = false;
			GameObject result = new GameObject("UIResultWindowPanel");
			result.AddComponent<UIPanel>().enabled = false;
			result.AddComponent<ResultWindowControl>();
		});
	}

	// The message box every HS scene holds: hidden, with the button groups its inspector wires.
	static void ResultPanel()
	{
		GameObject panel = new GameObject("PopupResultPanel");
		panel.AddComponent<UIPanel>().alpha = 0;
		HSShowResult result = panel.AddComponent<HSShowResult>();
		result.quedingContainer = Make("quedingContainer", panel.transform);
		result.zailianjieContainer = Make("zailianjieContainer", panel.transform);
		result.tongyiContainer = Make("tongyiContainer", panel.transform);
		result.jinruContainer = Make("jinruContainer", panel.transform);
		result.exitContainer = Make("exitContainer", panel.transform);
	}

	static GameObject Make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}
}
