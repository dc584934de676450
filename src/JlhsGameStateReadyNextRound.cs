/*
 * Runs the ready step between rounds for the local player. The first Execution call marks the
 * player not ready and sitting, binds the ready button and starts a countdown of ReadyTime
 * seconds. Later calls play the ready animation for each seat whose user has become ready.
 * Clicking ready stops the countdown, clears the previous round's table, result frame and cached
 * messages, and sends the ready request; a countdown that runs out kicks the player instead. When
 * statePlayer is 1, Execution hands over to StateWaitStart two seconds later through
 * EnterNextPhase.
 */
using UnityEngine;

public class JlhsGameStateReadyNextRound : ITelnenexGameState, System.IDisposable
{
	private JlhsGameStateManager GameStateManager;

	/// <summary>
	/// -1 before setup, 0 while waiting, and 1 selects the hand-off branch. OnEnd returns it to -1
	/// so a later entry repeats setup.
	/// </summary>
	private int statePlayer;

	private ButtonAction.BtnEvents OnClickReadyBtnEvents;

	private bool isDisposed;

	public JlhsGameStateReadyNextRound(JlhsGameStateManager GameStateManager)
	{
		isDisposed = false;
		this.GameStateManager = GameStateManager;
		statePlayer = -1;
	}

	public void Execution()
	{
		// Setup sets the field to 0 before the next check, so the same call also runs the waiting
		// block.
		if (statePlayer == -1)
		{
			statePlayer = 0;
			GlobalClass.CurrentPlayer.IsReady = false;
			GlobalClass.CurrentPlayer.UserState = PlayerState.USER_SITTING;
			OnClickReadyBtnEvents = OnClickReadyButtonHandler;
			Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonReady, OnClickReadyBtnEvents, true);
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.MoveRightDown();
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.TotalTime = GameStateManager.main.GameModel.GaneCinfigData.ReadyTime;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.Interval = 1f;
			// Handlers are added on every setup. They have to come off through RemoveTimerEvent
			// before the next setup, or each tick would run twice.
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent += OnTimerUpHandler;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent += OnAutoStopTimerHandler;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.DisplayTimer();
			GameStateManager.ClearReadyState();
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonReady();
		}
		if (statePlayer == 0)
		{
			if (!GlobalClass.CurrentPlayer.IsReady)
			{
				// Execution may run many times while waiting; the IsStart check keeps later calls
				// from restarting the countdown.
				if (!GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
				{
					GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StartTiming();
				}
			}
			else
			{
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].PlayPrefabsReady();
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CurrectState = JlhsRoleStateEnum.SitDown;
			}
			// Only non-null users who are ready and are not the local player get the animation. A
			// user whose DeskDirection is not a RolesVO key is logged and skipped rather than
			// looked up.
			for (int j = 0; j < GlobalClass.CurrenDeskInfo.UserList.Length; j++)
			{
				if (GlobalClass.CurrenDeskInfo.UserList[j] != null && GlobalClass.CurrenDeskInfo.UserList[j].DeskIndex != GlobalClass.CurrentPlayer.DeskIndex && GlobalClass.CurrenDeskInfo.UserList[j].IsReady)
				{
					if (!GameStateManager.main.GameView.RolesVO.RolesVO.ContainsKey((int)GlobalClass.CurrenDeskInfo.UserList[j].DeskDirection))
					{
						Debug.Log("玩家方向有问题1：" + GlobalClass.CurrenDeskInfo.UserList[j].NickName + "____方向：" + GlobalClass.CurrenDeskInfo.UserList[j].DeskDirection);
						continue;
					}
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrenDeskInfo.UserList[j].DeskDirection].PlayPrefabsReady();
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrenDeskInfo.UserList[j].DeskDirection].CurrectState = JlhsRoleStateEnum.SitDown;
				}
			}
		}
		if (statePlayer != 1)
		{
			return;
		}
		// Hand-off: the local ready animation plays and the other-seat loop below runs again.
		// EnterNextPhase is then scheduled two seconds later on the main object's timer.
		GameStateManager.ClearLastTurnData();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].PlayPrefabsReady();
		Debug.Log("当前玩家的准备动画");
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CurrectState = JlhsRoleStateEnum.SitDown;
		GameStateManager.main.OnTimerInvokeEvent += EnterNextPhase;
		GameStateManager.main.TimerInvoke(2f);
		for (int i = 0; i < GlobalClass.CurrenDeskInfo.UserList.Length; i++)
		{
			if (GlobalClass.CurrenDeskInfo.UserList[i] != null && GlobalClass.CurrenDeskInfo.UserList[i].DeskIndex != GlobalClass.CurrentPlayer.DeskIndex && GlobalClass.CurrenDeskInfo.UserList[i].IsReady)
			{
				if (!GameStateManager.main.GameView.RolesVO.RolesVO.ContainsKey((int)GlobalClass.CurrenDeskInfo.UserList[i].DeskDirection))
				{
					Debug.Log("玩家方向有问题2：" + GlobalClass.CurrenDeskInfo.UserList[i].NickName + "____方向：" + GlobalClass.CurrenDeskInfo.UserList[i].DeskDirection);
					continue;
				}
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrenDeskInfo.UserList[i].DeskDirection].PlayPrefabsReady();
				Debug.Log(GlobalClass.CurrenDeskInfo.UserList[i].DeskDirection + "的准备动画2");
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrenDeskInfo.UserList[i].DeskDirection].CurrectState = JlhsRoleStateEnum.SitDown;
			}
		}
	}

	public void InitGameData()
	{
	}

	public void OnEnd()
	{
		statePlayer = -1;
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonReady();
		RemoveTimerEvent();
	}

	/// <summary>
	/// The countdown is torn down first, so the timeout handler cannot kick the player once the
	/// ready request is under way. After that, all four seats' hand and current-card displays and
	/// the result frame are cleared.
	/// </summary>
	private void OnClickReadyButtonHandler()
	{
		GameStateManager.main.NoMoneyQuitRoom("JiLinHongShiRoom");
		if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}
		RemoveTimerEvent();
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimer();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonReady();
		for (int i = 0; i < 4; i++)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[i].HideRemainCard();
			GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearCurrectCardList();
			GameStateManager.main.GameView.RolesVO.RolesVO[i].HideCurrectCardList();
		}
		GameStateManager.main.GameView.ScenesVO.CheckOutFrame.Hide();
		GameStateManager.main.GameView.ScenesVO.CheckOutFrame.InitGameData();
		GameStateManager.main.SendReadyGame();
		// The caches are reset to -1 or null and the lists are emptied. JlhsGameStateSortOut
		// replays any calling or reveal cache that is set, so it finds nothing left from the
		// previous round.
		GameStateManager.main.CurrentJiaoPlayerCache = -1;
		GameStateManager.main.QiuCardResultCache = null;
		GameStateManager.main.LiangCardResultCache = null;
		GameStateManager.main.DinPaiPlayerCache = -1;
		GameStateManager.main.TouXiangPlayerCache = -1;
		GameStateManager.main.CurrentChuPaiPlayerCache = -1;
		GameStateManager.main.UserChooseRoleDataList.Clear();
		GameStateManager.main.UserJoinCacheList.Clear();
		GameStateManager.main.UserReadyDataList.Clear();
		GameStateManager.main.DestroyPingJu_Ani();
		GameStateManager.main.DestroyPingJuX4_Ani();
		GameStateManager.ClearLastTurnData();
	}

	private void OnTimerUpHandler()
	{
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.UpdateTimeCount(GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.LeftTime);
	}

	private void OnAutoStopTimerHandler()
	{
		RemoveTimerEvent();
		GlobalClass.KickUserTip = 2;
		GameStateManager.main.AutoKickUser();
	}

	private void RemoveTimerEvent()
	{
		// Stops a running countdown and unsubscribes both handlers. Removing a handler that is not
		// subscribed does nothing, so the click, timeout, OnEnd and EnterNextPhase paths may each
		// call this.
		if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent -= OnTimerUpHandler;
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent -= OnAutoStopTimerHandler;
	}

	private void EnterNextPhase(GameObject sender)
	{
		// Unsubscribes itself first so a later TimerInvoke does not call it again, then makes
		// StateWaitStart current and runs the manager at once.
		GameStateManager.main.OnTimerInvokeEvent -= EnterNextPhase;
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimer();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonReady();
		RemoveTimerEvent();
		GameStateManager.ClearLastTurnData();
		GameStateManager.StateCurrect = GameStateManager.StateWaitStart;
		GameStateManager.Execution();
	}

	public bool IsDisposed
	{
		get
		{
			return isDisposed;
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

	protected void Dispose(bool Diposing)
	{
		// Only the first call clears anything. Dispose(true) also drops the ready-button delegate,
		// while the finalizer only drops the manager; after that, members that use the manager
		// cannot run.
		if (!isDisposed)
		{
			if (Diposing)
			{
				OnClickReadyBtnEvents = null;
			}
			GameStateManager = null;
		}
		isDisposed = true;
	}

	~JlhsGameStateReadyNextRound()
	{
		Dispose(false);
	}
}
