/*
 * Runs the role-selection step. The first Execution call builds the shared selection frame if it
 * is absent and starts a SelectedRoleTime countdown. Every call then checks the local player,
 * moving to StateWaitStart once IsReady is set and to StateShuffling once IsGaming is set. Each
 * move hides the UI, removes the timer handlers and calls OnEnd before running the manager, and a
 * countdown that runs out kicks the player.
 */
using UnityEngine;

public class JlhsGameStateSelectRole : ITelnenexGameState, System.IDisposable
{
	private JlhsGameStateManager GameStateManager;

	/// <summary>
	/// Only the constructor and Execution write this field, so the setup block runs once per
	/// instance; InitGameData and OnEnd leave it alone.
	/// </summary>
	private int currectStatus;

	private bool isDisposed;

	public JlhsGameStateSelectRole(JlhsGameStateManager GameStateManager)
	{
		isDisposed = false;
		this.GameStateManager = GameStateManager;
		currectStatus = -1;
	}

	public void Execution()
	{
		if (currectStatus == -1)
		{
			currectStatus = 0;
			// The frame is kept on ScenesVO and built only when absent, so later entries reuse it.
			// OnEnd needs it to exist.
			if (GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame == null)
			{
				GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame = new JlhsRolesSelectFrame(GameStateManager, GameStateManager.main.GameResource);
			}
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.DisplayTimer();
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.MoveDown();
			// Any running countdown is stopped before its length changes, then started again
			// below.
			if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
			{
				GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
			}
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.TotalTime = GameStateManager.main.GameModel.GaneCinfigData.SelectedRoleTime;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.Interval = 1f;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent += OnTimeUpHandler;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent += OnAutoStopTimerHandler;
			if (!GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
			{
				GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StartTiming();
			}
		}
		// The two checks are independent: if both flags are set in one call, both branches run and
		// StateShuffling is the state left current.
		if (GlobalClass.CurrentPlayer.IsReady)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame.HideFrame();
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimer();
			RemoveTimerEvent();
			GameStateManager.StateCurrect = GameStateManager.StateWaitStart;
			OnEnd();
			GameStateManager.Execution();
		}
		if (GlobalClass.CurrentPlayer.IsGaming)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimer();
			RemoveTimerEvent();
			GameStateManager.StateCurrect = GameStateManager.StateShuffling;
			OnEnd();
			GameStateManager.Execution();
		}
	}

	public void InitGameData()
	{
	}

	public void OnEnd()
	{
		GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame.HideFrame();
		GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame.RemoveMouseEvent();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].UpdateRoleInfo();
		RemoveTimerEvent();
	}

	private void OnTimeUpHandler()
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
		// Removing a handler that is not subscribed has no effect, so the repeat call from OnEnd
		// after a transition does nothing more.
		if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent -= OnTimeUpHandler;
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent -= OnAutoStopTimerHandler;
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
		// Both the Dispose(true) path and the finalizer path drop only the manager reference, and
		// only on the first call.
		if (!isDisposed)
		{
			if (Diposing)
			{
			}
			GameStateManager = null;
		}
		isDisposed = true;
	}

	~JlhsGameStateSelectRole()
	{
		Dispose(false);
	}
}
