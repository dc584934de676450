// The scenes the code loads, each as the root objects and the scripts the scene would hold.
// Scene files are not written: anything else a script looks up is made blank by the engine stand-in.
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using EvvaNor;
using UnityEngine;

public static class Scenes
{
	public const string First = "HSHall";
	public const int RoomEntries = 9, DeskSlots = 12;

	public static void Register()
	{
		// The children of prefabs that the code looks up by name: the daily task's prize tip and the
		// match invitation windows.
		Host.PrefabChildren["MIssionTip"] = new[] { "mision_money", "mision_prizent", "mision_persent", "mision_persent_" };
		Host.PrefabChildren["MatchTip_Window"] = new[] { "MatchTip_confirm", "MatchTip_cancel" };
		Host.PrefabChildren["MatchTip2_Window"] = new[] { "MatchTip2_confirm", "MatchTip2_cancel" };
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
			Make("hulue", versionTip.transform).AddComponent<BoxCollider>();
			Make("gengxin", versionTip.transform).AddComponent<BoxCollider>();
			// The login panel shows alone at start: the signup, loading and hall panels are hidden.
			foreach (string panel in new[] { "SignupPanel", "LoadingPanel", "HallPanel" })
				GameObject.Find(panel).GetComponent<UIPanel>().alpha = 0;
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
			GameObject root = TableScene();
			// The desk-change offer starts hidden.
			GameObject.Find("UI_ShibujiaruPanel").GetComponent<UIPanel>().alpha = 0;
			root.AddComponent<TelnenexMain>();
			root.AddComponent<HSGameUIButtons>();
		});
		// The sister game's table: the red-ten table's panels, with the Jlhs views' own objects.
		Host.RegisterScene("JiLinHongShiMain", () =>
		{
			GameObject root = TableScene();
			Hold("UI_TimerCounter", "Telnenex_Backgroud");
			// The table's background takes the double click that lowers the raised cards.
			GameObject.Find("UI_TimerCounter/Telnenex_Backgroud").AddComponent<BoxCollider>();
			Hold("UI_TiePanel", "tie tie_tex tie_light");
			Hold("UI_SurrenderPanel", "Surrender surrender_tex surrender_light");
			Hold("UI_Gameclearingbox", "sex_#");
			// The dealer's clips "SendCard_hs{f}": one card to each seat from seat f on, each with its sound.
			Animation dealer = GameObject.Find("UI_DealCard/UI_DealCard").GetComponent<Animation>();
			for (int f = 0; f < 4; f++)
				for (int k = 0; k < 4; k++)
				{
					dealer.GetClip("SendCard_hs" + f).AddEvent(new AnimationEvent { functionName = "OnDealOneCard", time = 0.1f * (2 * k + 1) });
					dealer.GetClip("SendCard_hs" + f).AddEvent(new AnimationEvent { functionName = "OnDealCardToSeat", intParameter = (f + k) % 4, time = 0.1f * (2 * k + 2) });
				}
			root.AddComponent<JlhsMain>();
			root.AddComponent<HSGameUIButtons>();
		});
		// The sister game's room.
		Host.RegisterScene("JiLinHongShiRoom", () =>
		{
			ResultPanel();
			GameObject root = new GameObject("UI Root");
			root.AddComponent<ShareSDK>();
			root.AddComponent<JlhsRoom>();
		});
		// The EvvaNor table.
		Host.RegisterScene("EvvaNor", () =>
		{
			GameObject root = new GameObject("UI Root");
			MessageControl control = root.AddComponent<MessageControl>();
			root.AddComponent<GlobalUIScript>();
			// The table's windows and its result window start hidden.
			foreach (string window in new[] { "UIExitWindowPanel", "UISettingWindowPanel", "UIInviteWindowPanel", "UIBroadCastWindowPanel" })
				new GameObject(window).AddComponent<UIPanel>().enabled = false;
			// The settings window's volume slider, wired to ChangeVolume.
			GameObject.Find("UISettingWindowPanel/VolumeSlider").GetComponent<UISlider>().onChange += control.ChangeVolume;
			GameObject result = new GameObject("UIResultWindowPanel");
			result.AddComponent<UIPanel>().enabled = false;
			result.AddComponent<ResultWindowControl>();
		});
	}

	// The red-ten table's scene content: its panels, their named children and the resources the table loads.
	static GameObject TableScene()
	{
		ResultPanel();
		GameObject root = new GameObject("UI Root");
		Make("UI_Top_Teg", root.transform).AddComponent<ShowBatteryLevel>();
		// The named panel children TelnenexResourceInScenes enumerates and the views look up
		// ("#" is each direction 0-3, "@n" each index below n).
		Hold("UI Root/UI_ControllerPanel", "TuoGuanButton meirirenwuBG/renwu_bg/prizent_money meirirenwuBG/renwu_bg/prizent_lottery meirirenwuBG/Label meirirenwuBG/showrenwu_button");
		Hold("UI_DealCard", "Card SendCard");
		Hold("UI_DingCard", "Prefabs_DingCard_#");
		Hold("UI_Bubble_Tops", "Bubble_Tips_ChaCard_#/Child0 Bubble_Tips_LiangCard_#");
		Hold("UI_Font_Animation", "Tips_Hosting Tips_Illegal_Card_Rule Tips_No_Card_Big Tips_Wait_For_DingCard Tips_Wait_For_LiangCard_Or_QiuCard Tips_Pass_#");
		Hold("UI_Gameclearingbox", "Gameclearingbox_bg jixuButton tuichuButton exp_# level_# money_# playername_# vip_#");
		Hold("UI_MyInformation", "Role_Information_BlueDiamond Role_Information_DrawNum Role_Information_EscapeNum Role_Information_Head Role_Information_Level Role_Information_LoseNum Role_Information_Money Role_Information_NeedExp Role_Information_NickName Role_Information_WinNum Role_Information_WinProbability");
		Hold("UI_Gameready", "Player#_ready");
		Hold("UI_LiangCard", "UI_DoubleRedTen_#/Hong10Card1_# UI_DoubleRedTen_#/Hong10Card2_# UI_DoubleRedTen_#/hong10_dust_# UI_DoubleRedTen_#/fangkuai_# UI_DoubleRedTen_#/hongtao_# UI_SingleRedTen_#/#_Danhong10Card1 UI_SingleRedTen_#/#_Danhong10_Dust");
		Hold("UI_LastCard_Count", "LastCards#");
		Hold("UI_PlayerInfo", "PlayerInfo_#/Avatar_# PlayerInfo_#/UI_Name_# PlayerInfo_#/Player#_Detail");
		Hold("UI_Rank", "Role_Rank_#");
		Hold("UI Root/UI_Top_Teg", "RoomInfo");
		Hold("UI_TimerCounter", "Timer_Background/Timer_Count Timer_Arrow# Timer_Flash_# Timert_#");
		Hold("UI_TiePanel", "tie_left tie_right");
		Hold("UI_SurrenderPanel", "surrender_left surrender_right");
		Hold("UI_Buttons", "Button_Buchu Button_Buchu_Gray Button_Chapai Button_Chupai Button_Dingpai Button_Dingpai_Gray Button_Fangqi Button_Fangqi_Gray Button_Goupai Button_Jiupai Button_Jiupai_Gray Button_Liangpai Button_Liangpai_Gray Button_Quxiaotuoguan Button_Tishi Button_Touxiang Button_Touxiang_Gray Button_@5");
		Hold("UI_MyCard", "Card@13");
		Hold("UI_TableCard", "Container#");
		Hold("UI_Role_Select_Frame", "Role_Select_BG Role_Select_Out_Frame/Role_Close Role_Select_Out_Frame/Role_Head_@5");
		Hold("UI_Sounds", "BackGround Deal OtherSound ShowCard Shuffling HumanSound_@5");
		Hold("UI_JiuCard", "JiuPaiBoom_#/#_Card_1 JiuPaiBoom_#/#_Card_2 JiuPaiBoom_#/#_Card_3 JiuPaiBoom_#/#_Card_4 JiuPaiBoom_#/#_Dust JiuPaiCannon_#/#_CannonCard_1 JiuPaiCannon_#/#_CannonCard_2 JiuPaiCannon_#/#_CannonCard_3 JiuPaiCannon_#/#_CannonDust");
		Hold("UI_ChattingPanel", "Chat_BG");
		Hold("UI_YaoqingPanel/YaoqingBG/Scroll View", "User@21");
		Hold("UI_ShowEmoticonPanel", "Emoticon# MessagePlayer#");
		GameObject.Find("UI_ShowChatHistoryPanel/Chat Area/Label");
		Host.ResourceFolders["Sounds/HumanSound"] = VoiceClips();
		Host.ResourceTypes["Sounds"] = typeof(AudioClip);
		Host.ResourceTypes["jiabei"] = typeof(AudioClip);
		// The asset bundles of images (the common pack's and the table's).
		Host.ResourceTypes["images"] = typeof(Texture2D);
		Host.ResourceTypes["Images"] = typeof(Texture2D);
		// The prefabs, clips and head images HSGameResource's inspector wires.
		HSGameResource resource = root.AddComponent<HSGameResource>();
		resource.card = Resources.Load<GameObject>("card");
		resource.tableCard = Resources.Load<GameObject>("tableCard");
		resource.shufflingPrefab = Resources.Load<GameObject>("shufflingPrefab");
		resource.ssg_fx_User_out = Resources.Load<AudioClip>("ssg_fx_User_out");
		resource.role_head0 = resource.role_head1 = resource.role_head2 = resource.role_head3 = resource.role_head4 = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		return root;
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

	// The voice clips TelnenexRoleHumanSound plays, for roles 0-4: plays by type and point (runs by their
	// last three or four points), calls, passes.
	static string[] VoiceClips()
	{
		string[] points = "3 4 5 6 7 8 9 10 J Q K A 2".Split(' ');
		List<string> clips = new List<string>();
		for (int role = 0; role < 5; role++)
		{
			foreach (string name in "LiangPai JiuPai DingPai Surrender Pass GiveUp A44 Boom DoubleRenTen DoubleBlackTen Dragon_{0}_MaxDragon Dragon_{0}_LongDragon Cha_{0}_1 Cha_{0}_2 Gou_{0}_1 Gou_{0}_2 Dragon_{0}_LongDragon_1 Dragon_{0}_LongDragon_2 DoubleDragon_{0}_1 DoubleDragon_{0}_2".Split(' '))
				clips.Add(name.Contains("{0}") ? string.Format(name, role) : name + "_" + role);
			for (int p = 0; p < points.Length; p++)
			{
				foreach (string type in new[] { "Single", "Pair", "Cannon" })
					clips.Add(type + "_" + role + "_" + points[p]);
				if (p >= 2) clips.Add(string.Join("_", "Dragon", role, points[p - 2], points[p - 1], points[p]));
				if (p >= 3) clips.Add(string.Join("_", "Dragon", role, points[p - 3], points[p - 2], points[p - 1], points[p]));
			}
		}
		return clips.ToArray();
	}

	// Blank children under a panel, made as unwritten scene content is.
	static void Hold(string panel, string children)
	{
		foreach (string child in children.Split(' '))
		{
			int count = child.Contains("@") ? int.Parse(child.Substring(child.IndexOf('@') + 1)) : child.Contains("#") ? 4 : 1;
			string name = child.Split('@')[0];
			for (int i = 0; i < count; i++)
				GameObject.Find(panel + "/" + name.Replace("#", i.ToString()) + (child.Contains("@") ? i.ToString() : ""));
		}
	}

	static GameObject Make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}
}
