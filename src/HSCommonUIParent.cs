/*
 * Drives a lobby screen built from NGUI panels: it fills the top bar with the current player's
 * figures, builds the shop grid and its purchase popup from Hall.hallshop.tempEspList, shows a
 * 20-row ranking and manages several popups. Panels are switched by setting UIPanel alpha, so
 * hidden panels stay active in the scene. Check_MsgHandle takes server replies with main ID 200 or
 * 100, updates GlobalClass.CurrentPlayer and schedules RefreshShangChengList. Picking a shop item
 * runs ResetPopupShangChengPanel, which stores IOSProID, IsBuy, IsSentOther and buyItemCount. The
 * confirm button then reads those fields to send a purchase or a gift through SmartFox, so the
 * popup must be filled before confirm is pressed.
 */
using MessageID;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HSCommonUIParent : HSMsgHandleExtension
{
	protected string username = string.Empty;

	protected string password = string.Empty;

	protected bool IsAgree = true;

	protected bool IsRememberPw;

	protected PlayerLoginInfoList HistoryPlayers;

	protected bool IsStartLoadIng;

	protected string serverIp1;

	protected string serverIp2;

	protected bool BReceiveShopList;

	/// <summary>
	/// Prop ID of the item chosen in the popup. ResetPopupShangChengPanel sets it, and
	/// PressedGouMaiButtoninPopupShangChengPanel puts it in the outgoing request.
	/// </summary>
	protected int IOSProID;

	/// <summary>
	/// IsBuy and IsSentOther choose which request the confirm button sends.
	/// ResetPopupShangChengPanel always sets one true and the other false.
	/// </summary>
	protected bool IsBuy;

	protected bool IsSentOther;

	protected string sendTargetNickname;

	/// <summary>
	/// Quantity for the pending request. It is reset to 1 for every item and changed only by
	/// OnChangeLabaCounter.
	/// </summary>
	protected int buyItemCount;

	public GameObject loginPanel;

	public GameObject signupPanel;

	public GameObject loadingPanel;

	public GameObject hallPanel;

	public GameObject topPanel;

	public GameObject middlePanel;

	public GameObject bottomPanel;

	public GameObject shangchengPanel;

	public GameObject jinbipaimingPanel;

	public GameObject popupshangchengPanel;

	public GameObject popupresultPanel;

	public GameObject itemScrollView;

	public GameObject paimingScrollView;

	public GameObject inputUserId;

	public GameObject inputPassword;

	public GameObject checkJiZhuMiMa;

	public GameObject zhuceButtonLogin;

	public GameObject dengluButtonLogin;

	public GameObject ToogleLogin1;

	public GameObject ToogleLogin2;

	public GameObject ToogleLogin3;

	public GameObject ToogleLogin4;

	public GameObject ToogleLogin5;

	public GameObject inputZhangHao;

	public GameObject inputNiCheng;

	public GameObject inputMiMa;

	public GameObject inputQueRenMiMa;

	public GameObject zhuceButtonSignup;

	public GameObject fanhuiButtonSignup;

	public GameObject ToogleSignup1;

	public GameObject ToogleSignup2;

	public GameObject ToogleSignup3;

	public GameObject ToogleSignup4;

	public GameObject ToogleSignup5;

	/// <summary>
	/// Lazily cached children of itemScrollView. Both shop-fill methods look them up on first use
	/// and then show or hide them based on the wallet balance.
	/// </summary>
	private GameObject daliheObj;

	private GameObject xiaoliheObj;

	/// <summary>
	/// Set only after a description has finished fading in, via SetStateV. While any of the three
	/// is true, Update closes that description on the next mouse-up.
	/// </summary>
	private bool b_jinbiDes;

	private bool b_shenqibiDes;

	private bool b_jianquanDes;

	/// <summary>
	/// Runs a scene-wide FindObjectOfType on every access and is not cached. It returns null when
	/// no Hall exists.
	/// </summary>
	protected Hall HallParentObject
	{
		get
		{
			return UnityEngine.Object.FindObjectOfType<Hall>();
		}
	}

	protected RoomParent RoomParentObject
	{
		get
		{
			return UnityEngine.Object.FindObjectOfType<RoomParent>();
		}
	}

	/// <summary>
	/// Returns at once when no description is open. Otherwise one mouse-up fades out only one
	/// description, checked in the order jinbi, shenqibi, jianquan, and clears its flag so later
	/// frames skip it.
	/// </summary>
	public void Update()
	{
		if (!this.b_jinbiDes && !this.b_jianquanDes && !this.b_shenqibiDes)
		{
			return;
		}
		if (Input.GetMouseButtonUp(0))
		{
			if (this.b_jinbiDes)
			{
				this.b_jinbiDes = false;
				GameObject gameObject = GameObject.Find("jinbiDescription");
				TweenAlpha.Begin(gameObject, 0.1f, 0f);
			}
			else if (this.b_shenqibiDes)
			{
				this.b_shenqibiDes = false;
				GameObject gameObject2 = GameObject.Find("shenqibiDescription");
				TweenAlpha.Begin(gameObject2, 0.1f, 0f);
			}
			else if (this.b_jianquanDes)
			{
				this.b_jianquanDes = false;
				GameObject gameObject3 = GameObject.Find("jianquanDescription");
				TweenAlpha.Begin(gameObject3, 0.1f, 0f);
			}
		}
	}

	/// <summary>
	/// Ignores every main ID other than 200 and 100. It returns true only for the three replies it
	/// fully handles: money info, gift result and purchase result. Every other case returns false,
	/// including GetMyUsingItemList, which still schedules a shop refresh.
	/// </summary>
	public override bool Check_MsgHandle(MessageStruct.NetMessageHead head, byte[] body)
	{
		if (head.bMainID != 200 && head.bMainID != 100)
		{
			return false;
		}
		switch ((AssistantID)head.bAssistantID)
		{
		case AssistantID.GetEShopPropList:
		{
			bool result = false;
			return result;
		}
		case AssistantID.GetMyUsingItemList:
			base.StartCoroutine("RefreshShangChengList");
			return false;
		case AssistantID.GetMyItemList:
		{
			bool result = false;
			return result;
		}
		case AssistantID.GetUserMoneyInfo:
		{
			// The reply body is parsed as a LobbyLoginResult. Its coin, shenqi and jiangquan
			// fields overwrite the cached player values, and then the top bar and shop list are
			// redrawn from them.
			MessageStruct.LobbyLoginResult lobbyLoginResult = DataParse.AnalysisData<MessageStruct.LobbyLoginResult>(body);
			GlobalClass.CurrentPlayer.WalletMoney = lobbyLoginResult.coin;
			MonoBehaviour.print(string.Concat(new object[]
			{
				"==========================ShenQiBi:",
				Common.SQChu10(lobbyLoginResult.shenqi),
				"__金币：",
				lobbyLoginResult.coin
			}));
			GlobalClass.CurrentPlayer.ShenqiBi = Common.SQChu10(lobbyLoginResult.shenqi);
			GlobalClass.CurrentPlayer.JiangJuan = lobbyLoginResult.jiangquan;
			this.ShowUserInfoinHall();
			base.StartCoroutine("RefreshShangChengList");
			return true;
		}
		case AssistantID.SendPropsResult:
		{
			MessageStruct.BuyItemResult buyItemResult = DataParse.AnalysisData<MessageStruct.BuyItemResult>(body);
			// The second argument tells BuySuccessUpdateUserinfo which kind of result arrived: 1
			// here for a gift and 0 below for a purchase. Only the gift path refreshes the shop
			// list afterwards.
			this.hallshop.BuySuccessUpdateUserinfo(buyItemResult.result, 1);
			base.StartCoroutine("RefreshShangChengList");
			return true;
		}
		case AssistantID.BuyProps:
		{
			MessageStruct.BuyItemResult buyItemResult2 = DataParse.AnalysisData<MessageStruct.BuyItemResult>(body);
			this.hallshop.BuySuccessUpdateUserinfo(buyItemResult2.result, 0);
			return true;
		}
		default:
			return false;
		}
	}

	/// <summary>
	/// Always reads the static Hall.hallshop, so this component needs that shop instance to exist
	/// before any shop method runs.
	/// </summary>
	private HallShop hallshop
	{
		get
		{
			return Hall.hallshop;
		}
	}

	/// <summary>
	/// Coroutine started by name from Check_MsgHandle. The 0.5 s wait runs before tempEspList is
	/// read. It fills the same labels as ShowShangChengList but switches no panels, so it can
	/// update the shop while the shop is hidden.
	/// </summary>
	private IEnumerator RefreshShangChengList()
	{
		yield return new WaitForSeconds(0.5f);
		if (this.daliheObj == null)
		{
			this.daliheObj = this.itemScrollView.transform.Find("dalihe").gameObject;
		}
		if (this.xiaoliheObj == null)
		{
			this.xiaoliheObj = this.itemScrollView.transform.Find("xiaolihe").gameObject;
		}
		// An empty tempEspList skips every label update and leaves BReceiveShopList unchanged.
		if (this.hallshop.tempEspList.Count != 0)
		{
			// Appends every entry of GlobalClass.EShopPropList whose propID is 14 to tempEspList.
			// The labels below then read fixed positions 1, 4, 5, 6 and 7, so the list order
			// decides which item each label shows.
			this.hallshop.tempEspList.AddRange(GlobalClass.EShopPropList.FindAll((MessageStruct.EShopPropList item) => item.propID == 14));
			// Divides the gift amount by 10000 before adding the text around it. For example, a
			// giftMoney of 50000 is shown as 5 between the two fixed strings.
			this.itemScrollView.transform.Find("jinding/Bubble/Label").GetComponent<UILabel>().text = "赠送" + (this.hallshop.tempEspList[1].giftMoney / 10000).ToString() + "万金币";
			this.itemScrollView.transform.Find("jinding/maisongButton/Label").GetComponent<UILabel>().text = Common.SQChu10(this.hallshop.tempEspList[1].sqPrice).ToString();
			this.itemScrollView.transform.Find("jindai/Bubble/Label").GetComponent<UILabel>().text = "赠送" + (this.hallshop.tempEspList[4].giftMoney / 10000).ToString() + "万金币";
			this.itemScrollView.transform.Find("jindai/maisongButton/Label").GetComponent<UILabel>().text = Common.SQChu10(this.hallshop.tempEspList[4].sqPrice).ToString();
			// The dalihe and xiaolihe items appear only when the wallet holds at least 1000000.
			// Below that they are hidden and their labels are not rewritten.
			if (GlobalClass.CurrentPlayer.WalletMoney < 1000000)
			{
				this.daliheObj.SetActive(false);
				this.xiaoliheObj.SetActive(false);
			}
			else
			{
				this.daliheObj.SetActive(true);
				this.xiaoliheObj.SetActive(true);
				this.itemScrollView.transform.Find("dalihe/Bubble/Label").GetComponent<UILabel>().text = "赠送" + (this.hallshop.tempEspList[6].giftMoney / 10000).ToString() + "万金币";
				this.itemScrollView.transform.Find("dalihe/maisongButton/Label").GetComponent<UILabel>().text = this.hallshop.tempEspList[6].price / 10000 + "万";
				this.itemScrollView.transform.Find("xiaolihe/Bubble/Label").GetComponent<UILabel>().text = "赠送" + (this.hallshop.tempEspList[5].giftMoney / 10000).ToString() + "万金币";
				this.itemScrollView.transform.Find("xiaolihe/maisongButton/Label").GetComponent<UILabel>().text = this.hallshop.tempEspList[5].price / 10000 + "万";
			}
			// The laba bubble and its button both show entry 7's price, not a gift amount.
			this.itemScrollView.transform.Find("laba/Bubble/Label").GetComponent<UILabel>().text = "赠送" + this.hallshop.tempEspList[7].price + "金币";
			this.itemScrollView.transform.Find("laba/maisongButton/Label").GetComponent<UILabel>().text = this.hallshop.tempEspList[7].price.ToString();
			// The grid is repositioned after items are shown or hidden, so the remaining items
			// close ranks. The scroll view is then reset to its start.
			this.itemScrollView.GetComponent<UIGrid>().Reposition();
			this.itemScrollView.GetComponent<UIScrollView>().ResetPosition();
			this.BReceiveShopList = true;
		}
		yield break;
	}

	/// <summary>
	/// Does the same fill as RefreshShangChengList, but at once, and then makes the shop the only
	/// visible panel among middle, bottom, loading and ranking. If tempEspList is empty it returns
	/// before any panel changes, so the shop stays hidden.
	/// </summary>
	public void ShowShangChengList()
	{
		if (this.daliheObj == null)
		{
			this.daliheObj = this.itemScrollView.transform.Find("dalihe").gameObject;
		}
		if (this.xiaoliheObj == null)
		{
			this.xiaoliheObj = this.itemScrollView.transform.Find("xiaolihe").gameObject;
		}
		if (this.hallshop.tempEspList.Count == 0)
		{
			return;
		}
		this.hallshop.tempEspList.AddRange(GlobalClass.EShopPropList.FindAll((MessageStruct.EShopPropList item) => item.propID == 14));
		this.itemScrollView.transform.Find("jinding/Bubble/Label").GetComponent<UILabel>().text = "赠送" + (this.hallshop.tempEspList[1].giftMoney / 10000).ToString() + "万金币";
		this.itemScrollView.transform.Find("jinding/maisongButton/Label").GetComponent<UILabel>().text = Common.SQChu10(this.hallshop.tempEspList[1].sqPrice).ToString();
		this.itemScrollView.transform.Find("jindai/Bubble/Label").GetComponent<UILabel>().text = "赠送" + (this.hallshop.tempEspList[4].giftMoney / 10000).ToString() + "万金币";
		this.itemScrollView.transform.Find("jindai/maisongButton/Label").GetComponent<UILabel>().text = Common.SQChu10(this.hallshop.tempEspList[4].sqPrice).ToString();
		if (GlobalClass.CurrentPlayer.WalletMoney < 1000000)
		{
			this.daliheObj.SetActive(false);
			this.xiaoliheObj.SetActive(false);
		}
		else
		{
			this.daliheObj.SetActive(true);
			this.xiaoliheObj.SetActive(true);
			this.itemScrollView.transform.Find("dalihe/Bubble/Label").GetComponent<UILabel>().text = "赠送" + (this.hallshop.tempEspList[6].giftMoney / 10000).ToString() + "万金币";
			this.itemScrollView.transform.Find("dalihe/maisongButton/Label").GetComponent<UILabel>().text = this.hallshop.tempEspList[6].price / 10000 + "万";
			this.itemScrollView.transform.Find("xiaolihe/Bubble/Label").GetComponent<UILabel>().text = "赠送" + (this.hallshop.tempEspList[5].giftMoney / 10000).ToString() + "万金币";
			this.itemScrollView.transform.Find("xiaolihe/maisongButton/Label").GetComponent<UILabel>().text = this.hallshop.tempEspList[5].price / 10000 + "万";
		}
		this.itemScrollView.transform.Find("laba/Bubble/Label").GetComponent<UILabel>().text = "赠送" + this.hallshop.tempEspList[7].price + "金币";
		this.itemScrollView.transform.Find("laba/maisongButton/Label").GetComponent<UILabel>().text = this.hallshop.tempEspList[7].price.ToString();
		this.middlePanel.GetComponent<UIPanel>().alpha = 0f;
		this.bottomPanel.GetComponent<UIPanel>().alpha = 0f;
		this.loadingPanel.GetComponent<UIPanel>().alpha = 0f;
		this.jinbipaimingPanel.GetComponent<UIPanel>().alpha = 0f;
		this.shangchengPanel.GetComponent<UIPanel>().alpha = 1f;
		this.itemScrollView.GetComponent<UIGrid>().Reposition();
		this.itemScrollView.GetComponent<UIScrollView>().ResetPosition();
		this.BReceiveShopList = true;
	}

	/// <summary>
	/// shopType is only logged. The method sends three data-less requests under main ID 200, and
	/// their replies arrive later through Check_MsgHandle.
	/// </summary>
	public void ClickShop(int shopType)
	{
		Debug.Log("~~~~~~~~~~ : " + shopType);
		SmartFox.SendData(200, 501);
		SmartFox.SendData(200, 503);
		SmartFox.SendData(200, 505);
	}

	/// <summary>
	/// Requires at least 20 children under BG/paimingScrollView and 20 entries in
	/// GlobalClass.HallMoneyRank, matched by index.
	/// </summary>
	public void ResetJinBiPaiMingList()
	{
		GameObject[] array = new GameObject[20];
		GameObject gameObject = this.jinbipaimingPanel.transform.Find("BG/paimingScrollView").gameObject;
		for (int i = 0; i < 20; i++)
		{
			array[i] = gameObject.transform.GetChild(i).gameObject;
		}
		for (int j = 0; j < 20; j++)
		{
			// Rank numbers are padded to two digits, so row 0 shows "01" and row 19 shows "20".
			// Money uses "N0", so 1234567 shows with group separators and no decimals.
			array[j].transform.Find("orderLabel").GetComponent<UILabel>().text = (j + 1).ToString("00");
			array[j].transform.Find("nicknameLabel").GetComponent<UILabel>().text = new string(GlobalClass.HallMoneyRank[j].userNick);
			array[j].transform.Find("moneyLabel").GetComponent<UILabel>().text = GlobalClass.HallMoneyRank[j].money.ToString("N0");
		}
	}

	/// <summary>
	/// Redraws the top bar from GlobalClass.CurrentPlayer: avatar by sex, nickname, level, the
	/// three balances, the VIP icon and the experience bar.
	/// </summary>
	public void ShowUserInfoinHall()
	{
		int num = 0;
		int num2 = 0;
		int num3 = GlobalClass.CurrentPlayer.WinCount + GlobalClass.CurrentPlayer.MidCount + GlobalClass.CurrentPlayer.LoseCount;
		int num4 = 0;
		if (num3 == 0)
		{
			num4 = 0;
		}
		else
		{
			num4 = (int)((float)GlobalClass.CurrentPlayer.WinCount / (float)num3 * 100f);
		}
		if (GlobalClass.CurrentPlayer.Sex)
		{
			this.topPanel.transform.Find("useravatar").GetComponent<UISprite>().spriteName = "boy";
		}
		else
		{
			this.topPanel.transform.Find("useravatar").GetComponent<UISprite>().spriteName = "girl";
		}
		this.topPanel.transform.Find("userInfoBG/userNameLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.NickName;
		// Level and experience range both come from Common helpers given the same first argument
		// and the player's Experience.
		this.topPanel.transform.Find("userInfoBG/levelNoLabel").GetComponent<UILabel>().text = "Lv." + Common.GetExperienceLevel(10101010, GlobalClass.CurrentPlayer.Experience);
		string text = GlobalClass.CurrentPlayer.ShenqiBi.ToString();
		// Adds ".0" when the number text has no decimal point. For example, 12 becomes "12.0",
		// while "12.5" is left as it is.
		text = ((text.IndexOf('.') != -1) ? text : text.Insert(text.Length, ".0"));
		this.topPanel.transform.Find("shenqibiBG/shenqibiLabel").GetComponent<UILabel>().text = text;
		this.topPanel.transform.Find("jinbiBG/jinbiLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString("N0");
		this.topPanel.transform.Find("jianquanBG/jianquanLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.JiangJuan.ToString("N0");
		// Any IsVIP above 0 turns the name red. Values 1, 2 and 3 each pick their own icon sprite.
		// A larger value keeps whatever sprite was already set, and 0 or below hides the icon.
		if (GlobalClass.CurrentPlayer.IsVIP > 0)
		{
			this.topPanel.transform.Find("userInfoBG/userNameLabel").GetComponent<UILabel>().color = Color.red;
			if (GlobalClass.CurrentPlayer.IsVIP == 1)
			{
				this.topPanel.transform.Find("userInfoBG/VIPIcon").GetComponent<UISprite>().spriteName = "icon_lanzuan";
			}
			if (GlobalClass.CurrentPlayer.IsVIP == 2)
			{
				this.topPanel.transform.Find("userInfoBG/VIPIcon").GetComponent<UISprite>().spriteName = "icon_hongzuan";
			}
			if (GlobalClass.CurrentPlayer.IsVIP == 3)
			{
				this.topPanel.transform.Find("userInfoBG/VIPIcon").GetComponent<UISprite>().spriteName = "icon_huangzuan";
			}
		}
		else
		{
			this.topPanel.transform.Find("userInfoBG/VIPIcon").GetComponent<UISprite>().enabled = false;
		}
		// GetExperienceLevelHelp fills num2 through ref. The bar shows total Experience divided by
		// that value.
		Common.GetExperienceLevelHelp(10101010, GlobalClass.CurrentPlayer.Experience, ref num, ref num2);
		this.topPanel.transform.Find("userInfoBG/jingyan").GetComponent<UISlider>().value = (float)GlobalClass.CurrentPlayer.Experience / (float)num2;
	}

	/// <summary>
	/// Delegates to ShowShangChengList and then shows the shop panel again. The shop therefore
	/// opens even when tempEspList is empty, just with stale labels.
	/// </summary>
	public void PressedBuyButtoninTopPanel()
	{
		this.ShowShangChengList();
		this.middlePanel.GetComponent<UIPanel>().alpha = 0f;
		this.bottomPanel.GetComponent<UIPanel>().alpha = 0f;
		this.shangchengPanel.GetComponent<UIPanel>().alpha = 1f;
		this.itemScrollView.GetComponent<UIGrid>().Reposition();
		this.itemScrollView.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// Does nothing unless PlayerPrefs holds "RecievedLiwu". The stored value is split on ':', and
	/// parts 0 and 1 are placed in the message, so at least one ':' must be present. The key is
	/// deleted after the message is queued, so the notice shows only once.
	/// </summary>
	public void PressedLiWuButtoninTopPanel()
	{
		if (PlayerPrefs.HasKey("RecievedLiwu"))
		{
			string @string = PlayerPrefs.GetString("RecievedLiwu");
			char[] separator = new char[]
			{
				':'
			};
			string[] array = @string.Split(separator);
			MessageBufferStruct messageBufferStruct = new MessageBufferStruct();
			messageBufferStruct.MsgType = MsgDialogType.Infomation;
			messageBufferStruct.Msg = array[0] + "：赠送给我《" + array[1] + "》道具,请重新登录,到我的物品查收.";
			GlobalClass.MsgBox.AddToBuffer(messageBufferStruct);
			GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
			PlayerPrefs.DeleteKey("RecievedLiwu");
			GameObject.Find("liwuButton").GetComponent<TweenAlpha>().enabled = false;
			GameObject.Find("liwuButton").GetComponent<UISprite>().enabled = false;
		}
	}

	/// <summary>
	/// Shows the liwuButton and starts its alpha tween. PressedLiWuButtoninTopPanel and
	/// PressedCloseLiwuButton switch both off again.
	/// </summary>
	public void ShowLiWuAnimation()
	{
		GameObject.Find("liwuButton").GetComponent<UISprite>().enabled = true;
		GameObject.Find("liwuButton").GetComponent<TweenAlpha>().enabled = true;
	}

	public void PressedCloseLiwuButton()
	{
		GameObject.Find("LiWuPanel").GetComponent<UIPanel>().alpha = 0f;
		GameObject.Find("liwuButton").GetComponent<UISprite>().enabled = false;
		GameObject.Find("liwuButton").GetComponent<TweenAlpha>().enabled = false;
	}

	/// <summary>
	/// Starts a 0.2 s fade-in and arms the close flag through SetStateV(0) after the same 0.2 s.
	/// Until then, Update ignores mouse-ups, so the opening click cannot close the description
	/// straight away.
	/// </summary>
	public void PressedJinbiDescription()
	{
		GameObject gameObject = GameObject.Find("jinbiDescription");
		TweenAlpha.Begin(gameObject, 0.2f, 1f);
		base.StartCoroutine(this.SetStateV(0));
	}

	/// <summary>
	/// idx 0, 1 and 2 map to the jinbi, shenqibi and jianquan flags. Any other value waits and sets
	/// nothing.
	/// </summary>
	private IEnumerator SetStateV(int idx)
	{
		yield return new WaitForSeconds(0.2f);
		if (idx == 0)
		{
			this.b_jinbiDes = true;
		}
		else if (idx == 1)
		{
			this.b_shenqibiDes = true;
		}
		else if (idx == 2)
		{
			this.b_jianquanDes = true;
		}
		yield break;
	}

	public void PressedShenqibiDescription()
	{
		GameObject gameObject = GameObject.Find("shenqibiDescription");
		TweenAlpha.Begin(gameObject, 0.2f, 1f);
		base.StartCoroutine(this.SetStateV(1));
	}

	public void PressedJianquanDescription()
	{
		GameObject gameObject = GameObject.Find("jianquanDescription");
		TweenAlpha.Begin(gameObject, 0.2f, 1f);
		base.StartCoroutine(this.SetStateV(2));
	}

	public void PressedShangChengButtoninBottomPanel()
	{
		this.ShowShangChengList();
	}

	/// <summary>
	/// Shows the ranking panel without calling ResetJinBiPaiMingList, so the rows keep whatever
	/// text they last had.
	/// </summary>
	public void PressedJinBiPaiMingButtoninBottomPanel()
	{
		this.middlePanel.GetComponent<UIPanel>().alpha = 0f;
		this.bottomPanel.GetComponent<UIPanel>().alpha = 0f;
		this.jinbipaimingPanel.GetComponent<UIPanel>().alpha = 1f;
		this.paimingScrollView.GetComponent<UIGrid>().Reposition();
		this.paimingScrollView.GetComponent<UIScrollView>().ResetPosition();
	}

	public void PressedFenXiangButtoninBottomPanel()
	{
	}

	public void PressedSheZhiButtoninBottomPanel()
	{
	}

	public void PressedJinBiPaiMingButtoninShangChengPanel()
	{
		this.shangchengPanel.GetComponent<UIPanel>().alpha = 0f;
		this.jinbipaimingPanel.GetComponent<UIPanel>().alpha = 1f;
		this.paimingScrollView.GetComponent<UIGrid>().Reposition();
		this.paimingScrollView.GetComponent<UIScrollView>().ResetPosition();
	}

	public void PressedTuiChuShopButtoninShangChengPanel()
	{
		this.shangchengPanel.GetComponent<UIPanel>().alpha = 0f;
		this.middlePanel.GetComponent<UIPanel>().alpha = 1f;
		this.bottomPanel.GetComponent<UIPanel>().alpha = 1f;
	}

	/// <summary>
	/// Fills the popup from the clicked grid item, then shows it. jinding, jindai and laba show the
	/// goumai sprite, and every other item shows the fasong sprite instead.
	/// </summary>
	public void PressedShopItemButtoninShangChengPanel(GameObject obj)
	{
		this.ResetPopupShangChengPanel(obj);
		this.popupshangchengPanel.GetComponent<UIPanel>().alpha = 1f;
		if (obj.name == "jinding" || obj.name == "jindai" || obj.name == "laba")
		{
			GameObject.Find("PopupShangChengPanel/PopupBG/goumaiButton").GetComponent<UISprite>().enabled = true;
			GameObject.Find("PopupShangChengPanel/PopupBG/fasongButton").GetComponent<UISprite>().enabled = false;
		}
		else
		{
			GameObject.Find("PopupShangChengPanel/PopupBG/goumaiButton").GetComponent<UISprite>().enabled = false;
			GameObject.Find("PopupShangChengPanel/PopupBG/fasongButton").GetComponent<UISprite>().enabled = true;
		}
	}

	/// <summary>
	/// Copies the image, bubble text, name, price and sprite from the clicked item's own children,
	/// then sets the pending-request fields from the item's name. A name that matches no branch
	/// copies the visuals but leaves IOSProID, IsBuy, IsSentOther and buyItemCount as they were.
	/// </summary>
	protected void ResetPopupShangChengPanel(GameObject obj)
	{
		if (obj.name == "laba")
		{
			this.popupshangchengPanel.transform.Find("PopupBG/LeftBG/Bubble").GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			this.popupshangchengPanel.transform.Find("PopupBG/LeftBG/Bubble").GetComponent<UISprite>().alpha = 1f;
		}
		this.popupshangchengPanel.transform.Find("PopupBG/LeftBG/itemImg").GetComponent<UISprite>().spriteName = obj.transform.Find("itemsprite").GetComponent<UISprite>().spriteName;
		this.popupshangchengPanel.transform.Find("PopupBG/LeftBG/Bubble/Label").GetComponent<UILabel>().text = obj.transform.Find("Bubble/Label").GetComponent<UILabel>().text;
		this.popupshangchengPanel.transform.Find("PopupBG/LeftBG/starBG/nameLabel").GetComponent<UILabel>().text = obj.transform.Find("maisongButton/itemName").GetComponent<UILabel>().text;
		this.popupshangchengPanel.transform.Find("PopupBG/LeftBG/starBG/itemSprite").GetComponent<UISprite>().spriteName = obj.transform.Find("maisongButton/itemsprite").GetComponent<UISprite>().spriteName;
		this.popupshangchengPanel.transform.Find("PopupBG/LeftBG/starBG/jiageLabel").GetComponent<UILabel>().text = obj.transform.Find("maisongButton/Label").GetComponent<UILabel>().text;
		string text = GlobalClass.CurrentPlayer.ShenqiBi.ToString("N0");
		// jinding and jindai are priced in shenqi units, using the SQChu10 value of sqPrice
		// against ShenqiBi. The RightBottom area is hidden because no recipient or count is
		// needed.
		if (obj.name == "jinding")
		{
			this.IOSProID = this.hallshop.tempEspList[1].propID;
			this.IsBuy = true;
			this.IsSentOther = false;
			this.buyItemCount = 1;
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhanghaoyueLabel").GetComponent<UILabel>().text = text;
			this.popupshangchengPanel.transform.Find("PopupBG/Right/chanpinjiageLabel").GetComponent<UILabel>().text = Common.SQChu10(this.hallshop.tempEspList[1].sqPrice).ToString("N0");
			// The third line is the balance minus the price. For example, a balance of 100 and a
			// price of 30 shows 70.
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhaoduiLabel").GetComponent<UILabel>().text = (GlobalClass.CurrentPlayer.ShenqiBi - Common.SQChu10(this.hallshop.tempEspList[1].sqPrice)).ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label10").GetComponent<UILabel>().text = "神奇币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label11").GetComponent<UILabel>().text = "神奇币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label12").GetComponent<UILabel>().text = "神奇币";
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom").gameObject.SetActive(false);
		}
		else if (obj.name == "jindai")
		{
			this.IOSProID = this.hallshop.tempEspList[4].propID;
			this.IsBuy = true;
			this.IsSentOther = false;
			this.buyItemCount = 1;
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhanghaoyueLabel").GetComponent<UILabel>().text = text;
			this.popupshangchengPanel.transform.Find("PopupBG/Right/chanpinjiageLabel").GetComponent<UILabel>().text = Common.SQChu10(this.hallshop.tempEspList[4].sqPrice).ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhaoduiLabel").GetComponent<UILabel>().text = (GlobalClass.CurrentPlayer.ShenqiBi - Common.SQChu10(this.hallshop.tempEspList[4].sqPrice)).ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label10").GetComponent<UILabel>().text = "神奇币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label11").GetComponent<UILabel>().text = "神奇币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label12").GetComponent<UILabel>().text = "神奇币";
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom").gameObject.SetActive(false);
		}
		else if (obj.name == "dalihe")
		{
			this.IOSProID = this.hallshop.tempEspList[6].propID;
			this.IsBuy = false;
			this.IsSentOther = true;
			this.buyItemCount = 1;
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhanghaoyueLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/chanpinjiageLabel").GetComponent<UILabel>().text = this.hallshop.tempEspList[6].price.ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhaoduiLabel").GetComponent<UILabel>().text = (GlobalClass.CurrentPlayer.WalletMoney - this.hallshop.tempEspList[6].price).ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label10").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label11").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label12").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/Label").GetComponent<UILabel>().enabled = true;
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom").gameObject.SetActive(true);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/Label").gameObject.SetActive(true);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/InputOtherNickName").gameObject.SetActive(true);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/InputLabaCount").gameObject.SetActive(false);
		}
		else if (obj.name == "xiaolihe")
		{
			this.IOSProID = this.hallshop.tempEspList[5].propID;
			this.IsBuy = false;
			this.IsSentOther = true;
			this.buyItemCount = 1;
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhanghaoyueLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/chanpinjiageLabel").GetComponent<UILabel>().text = this.hallshop.tempEspList[5].price.ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhaoduiLabel").GetComponent<UILabel>().text = (GlobalClass.CurrentPlayer.WalletMoney - this.hallshop.tempEspList[5].price).ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label10").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label11").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label12").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/Label").GetComponent<UILabel>().enabled = true;
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom").gameObject.SetActive(true);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/Label").gameObject.SetActive(true);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/InputOtherNickName").gameObject.SetActive(true);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/InputLabaCount").gameObject.SetActive(false);
		}
		else if (obj.name == "laba")
		{
			this.IOSProID = this.hallshop.tempEspList[7].propID;
			this.IsBuy = true;
			this.IsSentOther = false;
			this.buyItemCount = 1;
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhanghaoyueLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/chanpinjiageLabel").GetComponent<UILabel>().text = this.hallshop.tempEspList[7].price.ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhaoduiLabel").GetComponent<UILabel>().text = (GlobalClass.CurrentPlayer.WalletMoney - this.hallshop.tempEspList[7].price).ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label10").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label11").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/Right/Label12").GetComponent<UILabel>().text = "金币";
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/Label").GetComponent<UILabel>().enabled = false;
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/InputLabaCount").GetComponent<UIInput>().value = "1";
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom").gameObject.SetActive(true);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/Label").gameObject.SetActive(false);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/InputOtherNickName").gameObject.SetActive(false);
			this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/InputLabaCount").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Parses the laba count and recomputes cost and remainder as entry 7's price times the count.
	/// For example, a price of 1000 and a count of 3 gives 3,000. If parsing fails, TryParse still
	/// writes 0 to buyItemCount, and the labels keep their earlier values.
	/// </summary>
	public void OnChangeLabaCounter(GameObject obj)
	{
		if (int.TryParse(obj.GetComponent<UIInput>().value.Trim(), out this.buyItemCount))
		{
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhanghaoyueLabel").GetComponent<UILabel>().text = GlobalClass.CurrentPlayer.WalletMoney.ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/chanpinjiageLabel").GetComponent<UILabel>().text = (this.hallshop.tempEspList[7].price * this.buyItemCount).ToString("N0");
			this.popupshangchengPanel.transform.Find("PopupBG/Right/zhaoduiLabel").GetComponent<UILabel>().text = (GlobalClass.CurrentPlayer.WalletMoney - this.hallshop.tempEspList[7].price * this.buyItemCount).ToString("N0");
		}
	}

	public void PressedTuiChuPaiMingButtoninJinBiPaiMingPanel()
	{
		this.jinbipaimingPanel.GetComponent<UIPanel>().alpha = 0f;
		this.middlePanel.GetComponent<UIPanel>().alpha = 1f;
		this.bottomPanel.GetComponent<UIPanel>().alpha = 1f;
	}

	public void PressedShangChengButtoninJinBiPaiMingPanel()
	{
		this.ShowShangChengList();
	}

	/// <summary>
	/// Acts on the fields set by ResetPopupShangChengPanel. Before any item was picked, both flags
	/// are false, so nothing is sent and the popup just closes.
	/// </summary>
	public void PressedGouMaiButtoninPopupShangChengPanel()
	{
		if (this.IsBuy)
		{
			MessageStruct.BuyItem data = default(MessageStruct.BuyItem);
			data.propID = this.IOSProID;
			data.num = this.buyItemCount;
			data.moneyType = 0;
			// The prop ID is recorded on hallshop before the request is sent. Any send exception
			// is logged, and the popup still closes.
			this.hallshop.PropId = this.IOSProID;
			try
			{
				SmartFox.SendData<MessageStruct.BuyItem>(data, 200, 509);
			}
			catch
			{
				Debug.LogError("=IsBuyIsBuyIsBuy======");
			}
		}
		if (this.IsSentOther)
		{
			this.sendTargetNickname = this.popupshangchengPanel.transform.Find("PopupBG/RightBottom/InputOtherNickName").GetComponent<UIInput>().value;
			// With an empty nickname it queues a message, shows the result panel and returns
			// before the popup is hidden, so the user can type a name.
			if (this.sendTargetNickname.Length <= 0)
			{
				MessageBufferStruct messageBufferStruct = new MessageBufferStruct();
				messageBufferStruct.Msg = "请输入赠送玩家游戏账号！";
				messageBufferStruct.MsgType = MsgDialogType.Infomation;
				GlobalClass.MsgBox.AddToBuffer(messageBufferStruct);
				GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
				return;
			}
			try
			{
				MessageStruct.PresentItem data2 = default(MessageStruct.PresentItem);
				data2.propID = this.IOSProID;
				data2.num = this.buyItemCount;
				data2.moneyType = 0;
				data2.friendID = 0;
				// The nickname is turned into a fixed char field, with 20 and ' ' passed to
				// InitCharArray.
				data2.sendAccount = DataParse.InitCharArray(this.sendTargetNickname.ToCharArray(), 20, ' ');
				// Players flagged CanNotGive are refused only for props 8 and 9. The refusal
				// returns early, leaving the popup open.
				if (GlobalClass.CurrentPlayer.CanNotGive && (data2.propID == 8 || data2.propID == 9))
				{
					MessageBufferStruct messageBufferStruct2 = new MessageBufferStruct();
					messageBufferStruct2.MsgType = MsgDialogType.Infomation;
					messageBufferStruct2.Msg = "对不起您没有赠送权限";
					GlobalClass.MsgBox.AddToBuffer(messageBufferStruct2);
					GameObject.Find("PopupResultPanel").GetComponent<HSShowResult>().ShowResultPanel();
					return;
				}
				SmartFox.SendData<MessageStruct.PresentItem>(data2, 200, 511);
			}
			catch (Exception ex)
			{
				Common.Log("赠送陌生人Error_:" + ex.Message);
			}
		}
		this.popupshangchengPanel.GetComponent<UIPanel>().alpha = 0f;
	}

	public void PressedGuanBiButtoninPopupShangChengPanel()
	{
		this.popupshangchengPanel.GetComponent<UIPanel>().alpha = 0f;
	}

	public void PresseQueRenButtoninPopupResultPanel()
	{
		this.popupresultPanel.GetComponent<UIPanel>().alpha = 0f;
	}

	protected void ResetShopList()
	{
	}

	/// <summary>
	/// Hides the disconnect panel and then forwards a code to "UI Root" based on the first phrase
	/// found in the label text. Three phrases map to codes 1, 2 and 3, and the remaining phrases
	/// also send 1. Text that matches none of the phrases only hides the panel.
	/// </summary>
	public void PressedCloseDisconnectMsg(GameObject obj)
	{
		GameObject.Find("DisconnectedPanel").GetComponent<UIPanel>().alpha = 0f;
		if (obj.GetComponent<UILabel>().text.Contains("连接服务器失败"))
		{
			GameObject.Find("UI Root").SendMessage("CloseConnectionLostMsg", 1);
		}
		else if (obj.GetComponent<UILabel>().text.Contains("网络不给力，请尝试重新登陆"))
		{
			GameObject.Find("UI Root").SendMessage("CloseConnectionLostMsg", 2);
		}
		else if (obj.GetComponent<UILabel>().text.Contains("大厅服务器连接失败"))
		{
			GameObject.Find("UI Root").SendMessage("CloseConnectionLostMsg", 3);
		}
		else if (obj.GetComponent<UILabel>().text.Contains("房间已满员，开通会员可以进入"))
		{
			GameObject.Find("UI Root").SendMessage("CloseConnectionLostMsg", 1);
		}
		else if (obj.GetComponent<UILabel>().text.Contains("登陆房间失败，您的金币不足"))
		{
			GameObject.Find("UI Root").SendMessage("CloseConnectionLostMsg", 1);
		}
		else if (obj.GetComponent<UILabel>().text.Contains("您强退了，账号正在游戏中，请等待游戏结束"))
		{
			GameObject.Find("UI Root").SendMessage("CloseConnectionLostMsg", 1);
		}
		else if (obj.GetComponent<UILabel>().text.Contains("下次开赛时间"))
		{
			GameObject.Find("UI Root").SendMessage("CloseConnectionLostMsg", 1);
		}
		else if (obj.GetComponent<UILabel>().text.Contains("房间登陆失败，未知错误"))
		{
			GameObject.Find("UI Root").SendMessage("CloseConnectionLostMsg", 1);
		}
	}
}
