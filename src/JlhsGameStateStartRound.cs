/*
 * Drives the card-playing stage of a round. Each Execution call acts on GameJudge.PlayingState:
 * WaitForBidThen does nothing, and WaitForChuPai marks whose turn it is, clears the table when a
 * trick starts, and either shows the local play buttons or lets a hosted seat act two seconds
 * later. ChuPai draws the cards just played, with red-ten reveals, voice and sound, and Pass shows
 * the pass tip. Plays leave through ChuPai and RequestOutCard, and passes through GiveUpChuPai.
 * Flags shared with the manager, IsNewTurn first, decide whether timeouts and hosted turns play a
 * hint or pass, and two timeouts in a row switch hosting on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class JlhsGameStateStartRound : ITelnenexGameState, IDisposable
{
	/// <summary>
	/// Looked up by path each time a play holds two red tens, then used to shake the camera.
	/// </summary>
	private GameObject MainCameraObject;
	private JlhsGameStateManager GameStateManager;
	/// <summary>
	/// Stays -1 until the timer handlers and button delegates are set up. InitGameData sets it
	/// back, so each round subscribes again after OnEnd has removed the handlers.
	/// </summary>
	private int statePlayer;
	/// <summary>
	/// The button delegates are created once and reused, so each Common.SetButtonEnable call
	/// receives the same instance.
	/// </summary>
	private ButtonAction.BtnEvents OnClickChuPaiBtnEvents;
	private ButtonAction.BtnEvents OnClickTishiBtnEvents;
	private ButtonAction.BtnEvents OnClickBuChuBtnEvents;
	private ButtonAction.BtnEvents OnClickCancelTuoGuanBtnEvents;
	private GameObject OutCardSound;
	private bool isDisposed = false;
	/// <summary>
	/// In the repeat-hint path of TiShiChuPai, true means the search starts from the last hand on
	/// the table rather than from the cards currently hinted. It is set to true again after each
	/// play.
	/// </summary>
	private bool isFirstClickTiShi = true;
	public JlhsGameStateStartRound(JlhsGameStateManager GameStateManager)
	{
		isDisposed = false;
		this.GameStateManager = GameStateManager;
		statePlayer = -1;
	}
	public void InitGameData()
	{
		statePlayer = -1;
	}

	public void Execution()
	{
		
		Debug.Log("Execution==111111111111111" + GameStateManager.GameJudge.PlayingState);
		// While bidding is still open, this state does nothing, not even its setup.
		if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForBidThen)
		{
			return;
		}
		
		// At game over the timer handlers are removed, but the method still goes on to the
		// branches below.
		if (GameStateManager.GameJudge.GameOver)
		{
			Debug.Log("GameOver");
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStartTimerEvent -= new TelnenexTimer.EventHandler(OnStartTimerHandler);
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStopTimerEvent -= new TelnenexTimer.EventHandler(OnStopTimerHandler);
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent -= new TelnenexTimer.EventHandler(OnAutoStopTimerHandler);
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent -= new TelnenexTimer.EventHandler(OnTimerUpHandler);
		}

		// First call of a round: hides the local DisplayFontTipWaitForLiangCardOrQiuCard tip and
		// creates the four delegates and the sound object once, guarded by the ChuPai delegate
		// being null. It then subscribes the timer handlers with a one-second interval.
		if (statePlayer == -1)
		{
			statePlayer = 0;
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipWaitForLiangCardOrQiuCard(false);
			if (OnClickChuPaiBtnEvents == null)
			{
				OnClickChuPaiBtnEvents = new ButtonAction.BtnEvents(OnChuPaiButtonHandler);
				OnClickTishiBtnEvents = new ButtonAction.BtnEvents(OnClickTiShiButtonHandler);
				OnClickBuChuBtnEvents = new ButtonAction.BtnEvents(OnBuChuButtonHandler);
				OnClickCancelTuoGuanBtnEvents = new ButtonAction.BtnEvents(OnCancelTuoGuanButtonHandler);
				OutCardSound = GameStateManager.main.GameResource.ResourceInScenes.resSounds["ShowCard"];
			}

			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.Interval = 1;
			// Handlers are added here as new delegate instances. The matching -= calls elsewhere
			// still remove them, because delegate equality compares target and method.
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStartTimerEvent += new TelnenexTimer.EventHandler(OnStartTimerHandler);
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStopTimerEvent += new TelnenexTimer.EventHandler(OnStopTimerHandler);
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent += new TelnenexTimer.EventHandler(OnAutoStopTimerHandler);
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent += new TelnenexTimer.EventHandler(OnTimerUpHandler);
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.MoveToCenter();
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.DisplayTimer();
			// 加载双击事件：双击背景放下所有抬起的牌（一局结束时卸载）
			GameStateManager.main.GameView.AddMouseDoubleClickEvent();
		}

		if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForChuPai)
		{
			// All local play buttons are hidden first; only the local seat's own turn shows them
			// again below.
			HideChuPaiButtons();
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.TotalTime = GameStateManager.main.GameModel.GaneCinfigData.OutCardsTime;
			// Seats already in SitDown keep that state; OutPutMyCards and OutPutCardsOther set it
			// once a seat has no cards. Of the remaining seats, the one to play becomes Playing
			// and the others become Waitting.
			for (int i = 0; i < 4; i++)
			{
				if (GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState == JlhsRoleStateEnum.SitDown)
				{
					continue;
				}
				if (i == GameStateManager.CurrectPlayingStation)
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].CurrectState = JlhsRoleStateEnum.Playing;
				}
				else
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState = JlhsRoleStateEnum.Waitting;
				}
			}

			// Start of a trick: when LastPlayingStation is above -1, the previous hand type is
			// dropped and every seat's played cards and pass tip are cleared from the table.
			if (GameStateManager.IsNewTurn && GameStateManager.LastPlayingStation > -1)
			{
				GameStateManager.GameJudge.LastCardType = EnumJlhsCardType.NoCardType;
				for (int i = 0; i < 4; i++)
				{
					if (!GameStateManager.main.GameView.RolesVO.RolesVO[i].OutCardListIsNull())
					{
						GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearOutCardList();
						GameStateManager.main.GameView.RolesVO.RolesVO[i].HideOutCard();
					}
					GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipPass(false);
				}
			}

			if (GameStateManager.CurrectPlayingStation == (int)GlobalClass.CurrentPlayer.DeskDirection)
			{
				if (!GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].OutCardListIsNull())
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ClearOutCardList();
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].HideOutCard();
				}

				// Hosted turn: the hosting tip and cancel button are shown, and the button is
				// bound only if it has no OnClicked handler yet, so repeated turns do not bind it
				// twice. OnAutoPutCardHandler then acts two seconds later.
				if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan)
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipHosting(true);
					DisplayCancelTuoGuanButton();
					if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonCancelTuoGuan.GetComponent<ButtonAction>().OnClicked == null)
					{
						Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonCancelTuoGuan, OnClickCancelTuoGuanBtnEvents, true);
					}

					GameStateManager.main.OnTimerInvokeEvent += new JlhsMain.TimerInvokeEventHandler(OnAutoPutCardHandler);
					GameStateManager.main.TimerInvoke(2f);
				}
				else
				{
					// Manual turn: TiShiChuPai is called with isMoveUp false, so a failed first
					// hint search shows the no-bigger-card tip instead of passing.
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipPass(false);
					DisplayChuPaiButtons();
					Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonChuPai, OnClickChuPaiBtnEvents, true);
					Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonTishi, OnClickTishiBtnEvents, true);
					Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonBuChu, OnClickBuChuBtnEvents, true);
					TiShiChuPai(false, false, string.Empty);
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RecordGameJudgeData(GameStateManager.GameJudge);
				}
			}
			else
			{
				// When another seat is to play, IsNewTurn is cleared. When the local seat's turn
				// comes later in the same trick, BuChu is therefore shown normally and a timeout
				// passes instead of playing.
				if (GameStateManager.IsNewTurn)
				{
					GameStateManager.IsNewTurn = false;
				}

				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].DisplayFontTipPass(false);
				if (!GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].OutCardListIsNull())
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].ClearOutCardList();
					GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].HideOutCard();
				}

			}

			// The OutCardsTime countdown is started only when it is not already running, so a
			// repeated WaitForChuPai call does not restart it.
			if (!GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
			{

				GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StartTiming();
				GameStateManager.main.GameView.ScenesVO.ScenesTimer.DisplayTimer();
			}
		}
		else if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.ChuPai)
		{
			// ChuPai: the turn pointer of the seat that played is hidden, and the local play
			// buttons go away whoever played.
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimerPoint(GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection);

			HideChuPaiButtons();
			if (GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection == (int)GlobalClass.CurrentPlayer.DeskDirection)
			{
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].DisplayFontTipPass(false);
				
				// Reveal when IsVisable is false: GetCountRenTen returns how many red tens the
				// play holds and fills the ref string with their ids. One red ten with no earlier
				// reveal (CountLiangPai 0) shows a SingleRedTen prefab. One red ten after an
				// earlier reveal replaces that prefab with a DoubleRedTen prefab built from a
				// fixed id list. Two red tens show DoubleRedTen with both ids.
				if (!GameStateManager.GameJudge.IsVisable)
				{
					
					string strRenTenIdList = string.Empty;
					int countRenTen = GameStateManager.GameJudge.CurrectChuPaiData.GetCountRenTen(ref strRenTenIdList);
					if (countRenTen == 1)
					{
						if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountLiangPai == 0)
						{
							// Cuts the last comma from the id list; a list such as "a,b," becomes
							// "a,b". The list must contain a comma for Remove to succeed.
							strRenTenIdList = strRenTenIdList.Remove(strRenTenIdList.LastIndexOf(','), 1);
							GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].InitLiangCardPrefab(EnumJlhsBidCardType.SingleRedTen, strRenTenIdList);
						}
						else
						{
							GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].ClearLiangCardPrefab();
							strRenTenIdList = "310,110";
							GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].InitLiangCardPrefab(EnumJlhsBidCardType.DoubleRedTen, strRenTenIdList);
						}
						GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].PlayLiangCardPrefab();
					}
					else if (countRenTen == 2)
					{
						strRenTenIdList = strRenTenIdList.Remove(strRenTenIdList.LastIndexOf(','), 1);
						GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].InitLiangCardPrefab(EnumJlhsBidCardType.DoubleRedTen, strRenTenIdList);
						GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].PlayLiangCardPrefab();
					}
				}
				

				// The played cards are taken from the local hand and drawn as played cards before
				// their type is recorded from CurrectOutCardList.
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RemoveOutCardVOFromCardList(GameStateManager.GameJudge.CurrectChuPaiData);
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DrawOutCards(GameStateManager.GameJudge.CurrectChuPaiData);

				// Only when OutCardType is 0 is the hand recorded as the one to beat and the local
				// seat made LastPlayingStation. In that case the voice is also played with the
				// IsTheFirst flag, which is then cleared, and the hand is laid out again.
				if (GameStateManager.GameJudge.OutCardType == 0)
				{
					GameStateManager.GameJudge.RecordOutCardType(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CurrectOutCardList);
					GameStateManager.LastPlayingStation = (int)GlobalClass.CurrentPlayer.DeskDirection;

					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].HumanSound.PlaySoundWhenChuPai(GameStateManager.GameJudge.LastCardType, GameStateManager.GameJudge.LastOutCardCount, GameStateManager.GameJudge.LastMaxPoint, GameStateManager.IsTheFirst);

					if (GameStateManager.IsTheFirst)
					{
						GameStateManager.IsTheFirst = false;
					}
					OutPutMyCards();
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOutCards(GameStateManager.main.GameResource.ResourceInScenes.resTableCard["Container" + GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection.ToString()]);
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToMiddle();
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToSide();
				}

				// The first play of a turn clears IsNewTurn.
				if (GameStateManager.IsNewTurn)
				{
					GameStateManager.IsNewTurn = false;
				}

				// A play holding two red tens shakes the camera. The count is taken again here
				// because the earlier count is made only when IsVisable is false.
				string strRenTenIdList1 = string.Empty;
				int countRenTen1 = GameStateManager.GameJudge.CurrectChuPaiData.GetCountRenTen(ref strRenTenIdList1);
				if (countRenTen1 == 2)
				{
					MainCameraObject = GameObject.Find("UI Root/Camera");
					MainCameraObject.GetComponent<CameraShake>().Shake();
				}
			}
			else
			{
				// Another seat's play: the camera shake and red-ten reveal follow the same rules
				// as for the local seat, but act on that seat's RolesVO entry.
				string strRenTenIdList = string.Empty;
				int countRenTen = GameStateManager.GameJudge.CurrectChuPaiData.GetCountRenTen(ref strRenTenIdList);
				if (countRenTen == 2)
				{
					MainCameraObject = GameObject.Find("UI Root/Camera");
					MainCameraObject.GetComponent<CameraShake>().Shake();
				}

				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].DisplayFontTipPass(false);

				if (!GameStateManager.GameJudge.IsVisable)
				{
					
					string strRenTenIdList2 = string.Empty;
					int countRenTen2 = GameStateManager.GameJudge.CurrectChuPaiData.GetCountRenTen(ref strRenTenIdList2);
					if (countRenTen2 == 1)
					{
						if (GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].CountLiangPai == 0)
						{
							strRenTenIdList2 = strRenTenIdList2.Remove(strRenTenIdList2.LastIndexOf(','), 1);
							GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.SingleRedTen, strRenTenIdList2);
						}
						else
						{
							GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].ClearLiangCardPrefab();
							strRenTenIdList2 = "310,110";
							GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.DoubleRedTen, strRenTenIdList2);
						}
						GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].PlayLiangCardPrefab();
					}
					else if (countRenTen2 == 2)
					{
						strRenTenIdList2 = strRenTenIdList2.Remove(strRenTenIdList2.LastIndexOf(','), 1);
						GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.DoubleRedTen, strRenTenIdList2);
						GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].PlayLiangCardPrefab();
					}
					
				}
				

				// That seat's played cards are drawn and sorted before OutPutCardsOther records
				// their type from CurrectOutCardList.
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].DrawOutCards(GameStateManager.GameJudge.CurrectChuPaiData);
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].CurrectOutCardList.Sort();

				if (GameStateManager.GameJudge.OutCardType == 0)
				{
					OutPutCardsOther();
				}
			}
		}
		else if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.Pass)
		{
			Debug.Log("9");
			// Pass: the local buttons are hidden only when it was the local turn, but the pass tip
			// and pass sound always go to CurrectPlayingStation.
			if (GameStateManager.CurrectPlayingStation == (int)GlobalClass.CurrentPlayer.DeskDirection)
			{
				HideChuPaiButtons();
			}

			GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].DisplayFontTipPass(true);
			GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].HumanSound.PlayPassSound();
		}
	}

	public void OnEnd()
	{
		Debug.Log("^^OnEnd");
		// Leaving the state stops the countdown and removes all four timer handlers; only
		// InitGameData resets statePlayer.
		RemoveTimerEvent();
	}

	private void OnChuPaiButtonHandler()
	{
		// Any manual play sets the local seat's CountOverTime back to 0, so only consecutive
		// timeouts lead to hosting.
		int count = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime;
		count = 0;
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime = count;

		ChuPai();
	}

	private void ChuPai()
	{
		// This class only ever sets BRequestOutCard to true, and while it is true every ChuPai
		// call returns here without doing anything.
		if (GameStateManager.BRequestOutCard)
		{
			return;
		}

		// A hosted seat with nothing selected passes instead of being shown the illegal-play tip.
		if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan && GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].GetOutCardWill().Count == 0)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ClearOutCardsTishi();
			GameStateManager.main.OnRequestPass();
			return;
		}
		List<JlhsCardVO> cardVOList = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].GetOutCardWill();
		cardVOList.Sort();
		// CompareCardType judges the selection against the hand on the table. A result above 0
		// sends at once, and a result of 0 falls back to CompareMaxPoint, which must also be above
		// 0. Anything else lowers the cards, clears the hint and shows the illegal-play tip for
		// one second.
		int result = GameStateManager.GameJudge.CompareCardType(cardVOList);
		EnumJlhsCardType cardType = GameStateManager.GameJudge.AnalyzeCardStyleWithOutCardWill(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].GetOutCardWill());

		if (result > 0)
		{
			// The flag is set before RequestOutCard, so a second click or a timeout during the
			// request stops at the guard above.
			GameStateManager.BRequestOutCard = true;
			RequestOutCard();
		}
		else if (result == 0)
		{
			int resultValue = GameStateManager.GameJudge.CompareMaxPoint(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].GetOutCardWill());
			
			if (resultValue > 0)
			{
				
				if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
				{
					GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
				}
				 
				
				GameStateManager.BRequestOutCard = true;
				RequestOutCard();
			}
			else
			{
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveAllCardsDown();
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ClearOutCardsTishi();
				ShowMessageIllegalCardRule();
			}
		}
		else
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveAllCardsDown();
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ClearOutCardsTishi();
			ShowMessageIllegalCardRule();
		}
	}
	
	private void RequestOutCard()
	{
		
		List<JlhsCardVO> cardVOList = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].GetOutCardWill();
		
		// An empty selection sends nothing.
		if (cardVOList.Count == 0)
		{
			return;
		}

		// Builds the id list with a comma after every id, which is the form InitChuPaiDataList
		// below expects after the desk index.
		string outCardList = string.Empty;
		foreach (JlhsCardVO cardItem in cardVOList)
		{
			outCardList = outCardList + cardItem.cardData.Id + ',';
		}
		cardVOList = null;

		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ClearOutCardsTishi();
		GameStateManager.main.OnRequestOutCard(outCardList);
		// CurrectChuPaiData is filled locally. The string is DeskIndex, '|' and the id list, for
		// example "2|12,35,".
		GameStateManager.GameJudge.CurrectChuPaiData.InitChuPaiDataList((int)GlobalClass.CurrentPlayer.DeskIndex + "|" + outCardList);
	}
	
	private void ShowMessageIllegalCardRule()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipIllegalCardRule(true);
		// TimerInvoke raises OnTimerInvokeEvent after one second, and the hide handler
		// unsubscribes itself so it runs only once.
		GameStateManager.main.OnTimerInvokeEvent += new JlhsMain.TimerInvokeEventHandler(HideMessageIllegalCardRule);
		GameStateManager.main.TimerInvoke(1f);
	}
	
	private void HideMessageIllegalCardRule(GameObject sender)
	{
		GameStateManager.main.OnTimerInvokeEvent -= new JlhsMain.TimerInvokeEventHandler(HideMessageIllegalCardRule);
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipIllegalCardRule(false);
	}

	private void ShowMessageNoCardBidThen() {
		// The no-bigger-card tip is skipped while the local seat still has played cards on the
		// table; otherwise it shows for two seconds.
		if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CurrectOutCardList != null && GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CurrectOutCardList.Count > 0) {
			return;
		}
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipNoCardBig (true);
		GameStateManager.main.OnTimerInvokeEvent += new JlhsMain.TimerInvokeEventHandler (HideMessageNoCardBidThen);
		GameStateManager.main.TimerInvoke (2f);
	}
	
	private void HideMessageNoCardBidThen(GameObject sender)
	{
		GameStateManager.main.OnTimerInvokeEvent -= new JlhsMain.TimerInvokeEventHandler (HideMessageNoCardBidThen);
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipNoCardBig (false);
	}

	private void OnClickTiShiButtonHandler()
	{
		// A hint click also resets CountOverTime, and it asks TiShiChuPai to raise the hinted
		// cards.
		int count = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime;
		count = 0;
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime = count;
		TiShiChuPai(true, false, string.Empty);
	}

	private void OnMouseRightClickHandler(GameObject sender)
	{
		// Right click plays the current selection, but only during WaitForChuPai on the local
		// seat's turn.
		if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForChuPai)
		{
			if (GameStateManager.CurrectPlayingStation != (int)GlobalClass.CurrentPlayer.DeskDirection)
			{
				return;
			}
			
			ChuPai();
		}
	}

	/// <summary>
	/// Builds a play hint on the local seat. When isTheFistClickTishiButton reports true, it
	/// searches for a hand beating the last hand on the table (LastCardType, LastMaxPoint,
	/// LastOutCardCount); if none exists, a raising call passes and a non-raising call shows the
	/// no-bigger-card tip. Otherwise it searches for a hand beating the current hint, so each click
	/// moves to a higher hint. A DoubleRedTen hint or isFirstClickTiShi makes the search start from
	/// the table's last hand again.
	/// </summary>
	private void TiShiChuPai(bool isMoveUp, bool isContain, string cardIdContain)
	{

		
		bool result = false;
		if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].isTheFistClickTishiButton())
		{
			isFirstClickTiShi = false;
			result = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].Tishi(GameStateManager.GameJudge.LastCardType, GameStateManager.GameJudge.LastMaxPoint, GameStateManager.GameJudge.LastOutCardCount, isMoveUp, isContain, cardIdContain);
			if (!result)
			{
				if (isMoveUp)
				{
					GiveUpChuPai();
				}
				else
				{
					ShowMessageNoCardBidThen();
				}
				
			}
		}
		else
		{
			EnumJlhsCardType cardType;
			int maxPoint;
			int count;
			if (isFirstClickTiShi)
			{
				cardType = GameStateManager.GameJudge.LastCardType;
				maxPoint = GameStateManager.GameJudge.LastMaxPoint;
				count = GameStateManager.GameJudge.LastOutCardCount;
				isFirstClickTiShi = false;


			}
			else
			{
				cardType = GameStateManager.GameJudge.AnalyzeCardStyleWithOutCardWill(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].OutCardsTishi);
				maxPoint = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].GetMaxPointAtOutCardsTishi();
				count = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].OutCardsTishi.Count;
			}

			if (cardType != EnumJlhsCardType.DoubleRedTen)
			{
				result = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].Tishi(cardType, maxPoint, count, isMoveUp, isContain, cardIdContain);
			}
			else
			{
				result = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].Tishi(GameStateManager.GameJudge.LastCardType, GameStateManager.GameJudge.LastMaxPoint, GameStateManager.GameJudge.LastOutCardCount, isMoveUp, isContain, cardIdContain);	
			}
			// When no higher hint is found, the hint list is cleared and the search runs again
			// with the same arguments.
			if (!result)
			{
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ClearOutCardsTishi();
				TiShiChuPai(isMoveUp, isContain, cardIdContain);
			} 
		}
	}

	private void OnBuChuButtonHandler()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime = 0;
		GiveUpChuPai();
	}

	/// <summary>
	/// Used by BuChu and SetTuoGuan, by timeouts and hosted turns when IsNewTurn is false, and by a
	/// raising hint that finds nothing.
	/// </summary>
	private void GiveUpChuPai()
	{
		HideChuPaiButtons();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveAllCardsDown();
		if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ClearOutCardsTishi();
		GameStateManager.main.OnRequestPass();
	}

	private void OnCancelTuoGuanButtonHandler()
	{
		// Cancelling hosting also zeroes CountOverTime, so it again takes two timeouts to switch
		// hosting back on.
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan = false;
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime = 0;
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipHosting(false);
		HideCancelTuoGuanButtons();
	}

	private void HideChuPaiButtons()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonChuPai();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonTishi();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonBuChu();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonBuChuGray();
	}

	private void DisplayChuPaiButtons()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonChuPai();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonTishi();
		// At the start of a trick BuChu appears only in its gray form. IsNewTurn is also the
		// condition under which timeouts and hosted turns play a hint rather than pass.
		if (!GameStateManager.IsNewTurn)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonBuChu();
		}
		else
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonBuChuGray();
		}
	}

	private void HideCancelTuoGuanButtons()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonCancelTuoGuan();
		GameStateManager.main.GameResource.ResourceInScenes.resController["TuoGuanButton"].GetComponent<UISprite>().enabled = true;
	}

	private void DisplayCancelTuoGuanButton()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonCancelTuoGuan();
	}

	/// <summary>
	/// The timer point is shown only for WaitForChuPai turns.
	/// </summary>
	private void OnStartTimerHandler()
	{
		// Also starts the mini-info refresh for the seat whose turn it is; OnStopTimerHandler and
		// OnAutoStopTimerHandler stop it.
		GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].FlushMiniInfo();
		if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForChuPai)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.DisplayTimerPoint(GameStateManager.CurrectPlayingStation);
		}
	}

	private void OnTimerUpHandler()
	{
		// Redraws the countdown from LeftTime each time OnTimerUpEvent fires.
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.UpdateTimeCount(GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.LeftTime);
	}

	private void OnStopTimerHandler()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].StopFlushMiniInfo();
		if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForChuPai)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimerPoint(GameStateManager.CurrectPlayingStation);
		}
	}

	/// <summary>
	/// Public way to switch hosting on. It takes the same steps as the second timeout, then the
	/// seat acts at once: it plays a raised hint at the start of a trick and passes otherwise.
	/// </summary>
	public void SetTuoGuan()
	{
		Debug.Log("SetTuoGuan");
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan = true;
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveAllCardsDown();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipHosting(true);
		DisplayCancelTuoGuanButton();
		if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonCancelTuoGuan.GetComponent<ButtonAction>().OnClicked == null)
		{
			Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonCancelTuoGuan, OnClickCancelTuoGuanBtnEvents, true);
		}
		if (GameStateManager.IsNewTurn)
		{
			// TiShiChuPai with isMoveUp true raises a hint, and ChuPai then sends the raised
			// cards.
			TiShiChuPai(true, false, string.Empty);
			ChuPai();
			Debug.Log("超时托管出牌！！！！！！！！！！！");
		}
		else
		{
			GiveUpChuPai();
		}
	}

	/// <summary>
	/// Countdown ran out. The refresh, countdown, turn pointer and local buttons are cleared in
	/// every state, but only a WaitForChuPai turn of the local seat goes further; other seats'
	/// timeouts and other states end here.
	/// </summary>
	private void OnAutoStopTimerHandler()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].StopFlushMiniInfo();
		if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimerPoint(GameStateManager.CurrectPlayingStation);
		HideChuPaiButtons();
		if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForChuPai && GameStateManager.CurrectPlayingStation != (int)GlobalClass.CurrentPlayer.DeskDirection)
		{
			return;
		}
		if (GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForChuPai)
		{
			if (GameStateManager.CurrectPlayingStation == (int)GlobalClass.CurrentPlayer.DeskDirection)
			{

				// CountOverTime counts consecutive timeouts. From 0, a timeout makes it 1 and the
				// seat plays or passes once; from 1, it becomes 2, which reaches the limit, so
				// hosting is also switched on. Any button press, or cancelling hosting, sets it
				// back to 0.
				int count = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime;
				count = count + 1;
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime = count;

				if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime >= 2)
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan = true;
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveAllCardsDown();
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipHosting(true);
					DisplayCancelTuoGuanButton();
					if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonCancelTuoGuan.GetComponent<ButtonAction>().OnClicked == null)
					{
						Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonCancelTuoGuan, OnClickCancelTuoGuanBtnEvents, true);
					}
					// Playing versus passing follows IsNewTurn: at the start of a trick, where
					// BuChu is only gray, a raised hint is played; otherwise the seat passes.
					if (GameStateManager.IsNewTurn)
					{
						TiShiChuPai(true, false, string.Empty);
						ChuPai();
						Debug.Log("超时托管出牌！！！！！！！！！！！");
					}
					else
					{
						GiveUpChuPai();
					}

				}
				else if (GameStateManager.IsNewTurn)
				{
					TiShiChuPai(true, false, string.Empty);
					ChuPai();
					Debug.Log("超时出牌！！！！！！！！！！！");
				}
				else
				{
					GiveUpChuPai();
				}
			}
		}
	}

	/// <summary>
	/// Fires two seconds after a hosted turn begins, and unsubscribes first so the next TimerInvoke
	/// does not call it again.
	/// </summary>
	private void OnAutoPutCardHandler(GameObject sender)
	{
		GameStateManager.main.OnTimerInvokeEvent -= new JlhsMain.TimerInvokeEventHandler(OnAutoPutCardHandler);
		if (GameStateManager.IsNewTurn)
		{

			TiShiChuPai(true, false, string.Empty);
			ChuPai();
			Debug.Log("托管出牌！！！！！！！！！！！");
		}
		else
		{
			GiveUpChuPai();
		}
	}

	/// <summary>
	/// This ends the local seat's play. It resets the Tishi sequence, plays the sounds and puts a seat with no cards left into SitDown, which the
	/// turn loops skip.
	/// </summary>
	private void OutPutMyCards()
	{
		isFirstClickTiShi = true;
		// With OutCardType 0, the played cards are again removed from the hand, drawn, and placed
		// in the container named Container plus the seat direction.
		if (GameStateManager.GameJudge.OutCardType == 0)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RemoveOutCardVOFromCardList(GameStateManager.GameJudge.CurrectChuPaiData);
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DrawOutCards(GameStateManager.GameJudge.CurrectChuPaiData);
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOutCards(GameStateManager.main.GameResource.ResourceInScenes.resTableCard["Container" + GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection.ToString()]);
		}
		PlayOutCardSound();
		if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsOutAllCards())
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CurrectState = JlhsRoleStateEnum.SitDown;
		}
	}

	private void OutPutCardsOther()
	{
		// Records this hand as the one to beat before the voice is chosen, so PlaySoundWhenChuPai
		// receives the new LastCardType, count and max point.
		GameStateManager.GameJudge.RecordOutCardType(GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].CurrectOutCardList);
		isFirstClickTiShi = true;
		if (GameStateManager.GameJudge.OutCardType == 0)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].HumanSound.PlaySoundWhenChuPai(GameStateManager.GameJudge.LastCardType, GameStateManager.GameJudge.LastOutCardCount, GameStateManager.GameJudge.LastMaxPoint, GameStateManager.IsTheFirst);
			if (GameStateManager.IsTheFirst)
			{
				GameStateManager.IsTheFirst = false;
			}
		}

		GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].ShowOutCards(GameStateManager.main.GameResource.ResourceInScenes.resTableCard["Container" + GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection.ToString()]);
		// The seat becomes LastPlayingStation, which lets the next WaitForChuPai clear the table
		// when a new trick starts. A seat with 0 cards left goes to SitDown.
		GameStateManager.LastPlayingStation = GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection;
		PlayOutCardSound();
		if (GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].GetLastCardCount() == 0)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.CurrectChuPaiData.SeatDirection].CurrectState = JlhsRoleStateEnum.SitDown;
		}
	}

	private void PlayOutCardSound()
	{
		// Random.value lies in [0, 1]; multiplied by 100 and taken modulo 2 it lies in [0, 2), and
		// the cast cuts it to 0 or 1. For example, 0.437 gives 43.7, then 1.7, then 1, so
		// ShowCard_1 is loaded; 0.42 gives 0 and ShowCard_2.
		int randomNum = (int)(UnityEngine.Random.value * 100 % 2);
		if (randomNum == 1)
		{
			// The clip is loaded with Resources.Load on every play.
			OutCardSound.GetComponent<AudioSource>().clip = Resources.Load("Sounds/ShowCard_1") as AudioClip;
		}
		else
		{
			OutCardSound.GetComponent<AudioSource>().clip = Resources.Load("Sounds/ShowCard_2") as AudioClip;
		}
		OutCardSound.GetComponent<AudioSource>().Play();
	}

	private void RemoveTimerEvent()
	{
		
		Debug.Log("qq");
		// Stops the countdown and removes all four handlers subscribed in setup. Removing a
		// handler that is not subscribed has no effect, so OnEnd may call this after the game-over
		// path has already removed them.
		if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}
		Debug.Log("w");
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStartTimerEvent -= new TelnenexTimer.EventHandler(OnStartTimerHandler);
		Debug.Log("r");
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent -= new TelnenexTimer.EventHandler(OnTimerUpHandler);
		Debug.Log("t");
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStopTimerEvent -= new TelnenexTimer.EventHandler(OnStopTimerHandler);
		Debug.Log("d");
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent -= new TelnenexTimer.EventHandler(OnAutoStopTimerHandler);
		Debug.Log("ss");
	}

	public bool IsDisposed
	{
		get { return isDisposed; }
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	protected void Dispose(bool Diposing)
	{
		// The first call drops the manager and sound references, and Dispose(true) also drops the
		// ChuPai, Tishi and BuChu delegates. Afterwards, any handler still subscribed would run
		// with GameStateManager null.
		if (!this.isDisposed)
		{
			if (Diposing)
			{
				OnClickChuPaiBtnEvents = null;
				OnClickTishiBtnEvents = null;
				OnClickBuChuBtnEvents = null;

			}
			GameStateManager = null;
			OutCardSound = null;
		}
		this.isDisposed = true;
	}
	~JlhsGameStateStartRound()
	{
		Dispose(false);
	}
}
