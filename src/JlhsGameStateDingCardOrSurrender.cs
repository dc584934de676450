/*
 * Runs the ding-or-surrender step. The first Execution call starts the shared scene timer and
 * shows the local seat's buttons according to its CanDingPai and CanSurrender flags. It also
 * replays ding or surrender results that main cached earlier. Later calls poll the judge: a
 * SurrenderSeat ends the step through OnEnd, and a seat in CurrectPlayingStation whose HasDingPai
 * is set gets its ding animation and sound. Each button handler hides and unbinds all three
 * buttons before sending its request, and the timer's auto-stop sends the give-up request only
 * while isShowButton is still true.
 */
using UnityEngine;

/// <summary>
/// 顶牌投降阶段：seats flagged CanDingPai/CanSurrender may ding (302/114), surrender (302/112) or
/// give up (302/125) within DingCardOrSurrenderTime; a timeout gives up. currectStatus runs -1
/// (not set up), 0 (waiting for results), 1 (a surrender ended the round).
/// </summary>
public class JlhsGameStateDingCardOrSurrender : ITelnenexGameState, System.IDisposable
{
	private JlhsGameStateManager GameStateManager;

	private int currectStatus;

	//自己的按钮正在显示
	private bool isShowButton;

	public JlhsGameStateDingCardOrSurrender(JlhsGameStateManager GameStateManager)
	{
		this.GameStateManager = GameStateManager;
		currectStatus = -1;
	}

	public void InitGameData()
	{
		currectStatus = -1;
	}

	/// <summary>
	/// Looked up on every access: the local player's DeskDirection, cast to int, indexes RolesVO.
	/// </summary>
	private JlhsRoleVO Me
	{
		get { return GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection]; }
	}

	public void Execution()
	{
		JlhsMain main = GameStateManager.main;
		if (currectStatus == -1)
		{
			// Set to 0 before any setup step, so a re-entry into Execution skips this setup
			// branch, for example one coming from the replayed result handlers below.
			currectStatus = 0;
			Me.DisplayFontTipWaitForLiangCardOrQiuCard(false);
			main.GameView.ScenesVO.ScenesTimer.TimerComponent.TotalTime = main.GameModel.GaneCinfigData.DingCardOrSurrenderTime;
			main.GameView.ScenesVO.ScenesTimer.TimerComponent.Interval = 1f;
			// These two subscriptions are removed only by RemoveTimerEvent, and only OnEnd calls
			// it.
			main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent += OnTimerUpHandler;
			main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent += OnAutoStopTimerHandler;
			main.GameView.ScenesVO.ScenesTimer.MoveToCenter();
			main.GameView.ScenesVO.ScenesTimer.DisplayTimer();
			// StartTiming is skipped when the shared timer is already running.
			if (!main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
			{
				main.GameView.ScenesVO.ScenesTimer.TimerComponent.StartTiming();
			}
			if (Me.CanDingPai || Me.CanSurrender)
			{
				Common.FlashWindow();
				isShowButton = true;
				if (Me.CanDingPai)
				{
					Me.RoleButtonVO.DisplayButtonDingPai(Me.CanSurrender ? 1 : 4);
					Common.SetButtonEnable(Me.RoleButtonVO.ButtonDingPai, OnClickDingPaiButtonHandler, true);
				}
				if (Me.CanSurrender)
				{
					Me.RoleButtonVO.DisplayButtonTouXiang();
					Common.SetButtonEnable(Me.RoleButtonVO.ButtonTouXiang, OnClickTouXiangButtonHandler, true);
				}
				// The argument is 2 when both other buttons are shown and 1 otherwise; likewise
				// the ding button above gets 1 with surrender shown and 4 without.
				Me.RoleButtonVO.DisplayButtonFangQi(Me.CanDingPai && Me.CanSurrender ? 2 : 1);
				Common.SetButtonEnable(Me.RoleButtonVO.ButtonFangQi, OnClickFangQiButtonHandler, true);
			}
			else
			{
				// A seat with neither flag gets only the wait tip; isShowButton stays false, so
				// the timeout sends no request for it.
				Me.DisplayFontTipWaitForDingCard(true);
			}
			// Results that came before this state are replayed through their handlers.
			if (main.DinPaiPlayerCache > -1)
			{
				TelnenexDataClass.CallCard dingCard = new TelnenexDataClass.CallCard();
				dingCard.station = main.DinPaiPlayerCache;
				// The cache is reset to -1 before the handler runs, so each cached seat is
				// replayed once.
				main.DinPaiPlayerCache = -1;
				main.OnResponseGetDingCardResult(DataParse.DataPackage(dingCard));
			}
			if (main.TouXiangPlayerCache > -1)
			{
				TelnenexDataClass.CallCard surrender = new TelnenexDataClass.CallCard();
				surrender.station = main.TouXiangPlayerCache;
				main.TouXiangPlayerCache = -1;
				main.OnResponseGetSurrenderResult(DataParse.DataPackage(surrender));
			}
			return;
		}
		if (currectStatus != 0)
		{
			return;
		}
		// A surrender ends the round; the square message follows.
		if (GameStateManager.GameJudge.SurrenderSeat > -1)
		{
			currectStatus = 1;
			OnEnd();
			main.GameView.ScenesVO.ScenesTips.playSurrenderPrefabs();
			return;
		}
		// The ding result handler names the seat that dinged.
		int station = GameStateManager.CurrectPlayingStation;
		if (station > -1 && main.GameView.RolesVO.RolesVO[station].HasDingPai)
		{
			// Clearing the shared station makes the animation and sound play once per ding result.
			GameStateManager.CurrectPlayingStation = -1;
			main.GameView.RolesVO.RolesVO[station].PlayDingPaiPrefab();
			main.GameView.RolesVO.RolesVO[station].HumanSound.PlayDingCardSound();
			// This also covers a ding of the local seat that did not come from its own click, such
			// as a replayed cached result.
			if (station == (int)GlobalClass.CurrentPlayer.DeskDirection)
			{
				HideAllButton();
				RemoveButtonEvent();
			}
		}
	}

	public void OnEnd()
	{
		RemoveButtonEvent();
		HideAllButton();
		RemoveTimerEvent();
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimer();
		Me.DisplayFontTipWaitForDingCard(false);
	}

	/// <summary>
	/// Hiding first clears isShowButton, so a timeout after the click sends no give-up; unbinding
	/// keeps a second click from sending another request.
	/// </summary>
	private void OnClickDingPaiButtonHandler()
	{
		HideAllButton();
		RemoveButtonEvent();
		GameStateManager.main.OnRequestDingCard();
	}

	private void OnClickTouXiangButtonHandler()
	{
		HideAllButton();
		RemoveButtonEvent();
		GameStateManager.main.OnRequestSurrender();
	}

	private void OnClickFangQiButtonHandler()
	{
		HideAllButton();
		RemoveButtonEvent();
		GameStateManager.main.OnRequestCancel();
	}

	private void HideAllButton()
	{
		isShowButton = false;
		Me.RoleButtonVO.HideButtonDingPai();
		Me.RoleButtonVO.HideButtonTouXiang();
		Me.RoleButtonVO.HideButtonFangQi();
	}

	private void RemoveButtonEvent()
	{
		Common.SetButtonEnable(Me.RoleButtonVO.ButtonDingPai, null, false);
		Common.SetButtonEnable(Me.RoleButtonVO.ButtonTouXiang, null, false);
		Common.SetButtonEnable(Me.RoleButtonVO.ButtonFangQi, null, false);
	}

	private void OnTimerUpHandler()
	{
		// Runs on each timer interval, set to 1 second above, and pushes the remaining time to the
		// display.
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.UpdateTimeCount(GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.LeftTime);
	}

	/// <summary>
	/// 时间到：还有按钮的话就放弃
	/// </summary>
	private void OnAutoStopTimerHandler()
	{
		if (isShowButton)
		{
			OnClickFangQiButtonHandler();
		}
	}

	private void RemoveTimerEvent()
	{
		if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent -= OnTimerUpHandler;
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent -= OnAutoStopTimerHandler;
	}

	public void Dispose()
	{
		// Only the manager reference is dropped; the timer subscriptions are removed in OnEnd.
		GameStateManager = null;
	}
}
