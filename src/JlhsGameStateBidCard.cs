/*
 * Runs the bidding phase for the local player: showing a red ten (亮牌), calling 旧牌, or passing.
 * Each Execution call reads GameJudge and CurrectPlayingStation from the manager. currectStatus
 * moves from -1 to 0 when the countdown is set up and its handlers are attached, to 1 once the
 * first bid turn shows the timer, to 2 after the local player acts, and to 3 once cancels pass
 * three. On the local turn it offers the LiangPai or JiuPai button the hand allows, plus FangQi.
 * On another seat's turn it hides the buttons and shows a wait tip. When PlayingState becomes
 * JiuPai or LiangPai it detaches the timer and hands control to StateJiuCard or StateLiangCard. An
 * automatic timer stop on the local turn counts as FangQi.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class JlhsGameStateBidCard : ITelnenexGameState, IDisposable
{
	private	JlhsGameStateManager	GameStateManager;
	/// <summary>
	/// 出牌按钮状态
	/// </summary>
	private bool					isShowButton;
	/// <summary>
	/// -1 means not started, 0 means timer set up, 1 means bidding is live, 2 means the local
	/// player has answered, 3 means bidding ended after the cancels.
	/// </summary>
	private int						currectStatus;
	private bool					isDisposed;


	public JlhsGameStateBidCard(JlhsGameStateManager GameStateManager)
	{
		this.GameStateManager = GameStateManager;
		// The constructor sets this true but InitGameData sets it false. Execution sets it true
		// again on every call once a seat number is known, so a click's false only lasts until the
		// next call.
		isShowButton = true;
		currectStatus = -1;
	}

	public void InitGameData()
	{
		isShowButton = false;
		currectStatus = -1;
	}
	
	public void Execution()
	{
		//从服务器没有得到当前出牌座位号，不能产生任何操作
		if(GameStateManager.CurrectPlayingStation > -1)
		{
			isShowButton = true;
		}

		if(!isShowButton)
		{
			return;
		}

		// Handlers are attached only on the move from -1 to 0. That keeps each one subscribed once
		// per round, until InitGameData resets the status to -1.
		if(currectStatus == -1 && GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForBidCard)
		{
			currectStatus = 0;

			//隐藏荒庄显示的文字
			GameStateManager.StateDeal.OnEnd();
			//隐藏整理手牌牌中显示的文字
			GameStateManager.StateSortOut.OnEnd();

			// The first bid turn uses FirstBidCardTime. From the second turn on, the branch below
			// switches TotalTime to SecondBidCardTime.
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.TotalTime = GameStateManager.main.GameModel.GaneCinfigData.FirstBidCardTime;

			GameStateManager.main.GameView.ScenesVO.ScenesTimer.MoveToCenter();

			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.Interval = 1f;
			//增加计时器事件
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStartTimerEvent += OnStartTimerHandler;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent += OnTimerUpHandler;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStopTimerEvent += OnStopTimerHandler;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent += OnAutoStopTimerHandler;	
		}

		// JiaoPaiTime counts bid turns. The first turn shows the timer once and moves to status 1;
		// after that, every call with more than one turn resets the total and redisplays the
		// timer.
		if(GameStateManager.GameJudge.JiaoPaiTime == 1 && currectStatus == 0)
		{
			currectStatus = 1;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.DisplayTimer();
		}
		else if(GameStateManager.GameJudge.JiaoPaiTime > 1)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.TotalTime = GameStateManager.main.GameModel.GaneCinfigData.SecondBidCardTime;
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.DisplayTimer();
		}
			
		
		if(GameStateManager.CurrectPlayingStation == (int)GlobalClass.CurrentPlayer.DeskDirection 
		   && currectStatus == 1
		   && GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForBidCard)
		{
			// Exactly one of the four seats is marked Playing, here the local one.
			for(int i=0; i<4; i++)
			{
				if(i == (int)GlobalClass.CurrentPlayer.DeskDirection)
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CurrectState = JlhsRoleStateEnum.Playing;
				}
				else
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState = JlhsRoleStateEnum.Waitting;
				}
			}

			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipWaitForLiangCardOrQiuCard(false);

			// The IsStart check stops repeated Execution calls from restarting the countdown.
			if(!GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
			{
				GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StartTiming();
			}

			bool canLiangPai = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CanLiangPai();
			bool canJiuPai = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CanJiuPai();
			// This is 1 only when a LiangPai or JiuPai button was shown, and it is passed on to
			// DisplayButtonFangQi.
			int displayFangQi = 0;

			// LiangPai takes precedence, so JiuPai is offered only when LiangPai is not possible.
			if(canLiangPai)
			{
				Common.FlashWindow();
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonLiangPai(4);
				ButtonAction.BtnEvents onClickLiangPaiButtonHandler = OnClickLiangPaiButtonHandler;
				Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonLiangPai, onClickLiangPaiButtonHandler, true);
				displayFangQi = 1;
			}
			else if(canJiuPai)
			{
				Common.FlashWindow();
				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonJiuPai(4);
				ButtonAction.BtnEvents onClickJiuPaiButtonHandler = OnClickJiuPaiButtonHandler;
				Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonJiuPai, onClickJiuPaiButtonHandler, true);
				displayFangQi = 1;
			}

			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.DisplayButtonFangQi(displayFangQi);
			ButtonAction.BtnEvents onClickFangQiButtonHandler = OnClickFangQiButtonHandler;
			Common.SetButtonEnable(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonFangQi, onClickFangQiButtonHandler, true);
		}
		else
		{
			// Status 2 is accepted here, so after answering, the local player still sees the next
			// seat's turn and timer.
			if((currectStatus == 1 || currectStatus == 2) 
			   && GameStateManager.CurrectPlayingStation != (int)GlobalClass.CurrentPlayer.DeskDirection 
			   && GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.WaitForBidCard)
			{
				for(int i=0; i<4; i++)
				{
					if(i == GameStateManager.CurrectPlayingStation)
					{
						GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].CurrectState = JlhsRoleStateEnum.Playing;
					}
					else
					{
						GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState = JlhsRoleStateEnum.Waitting;
					}
				}

				if(!GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
				{
					GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StartTiming();
				}

				HideAllButton();

				RemoveButtonEvent();

				GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipWaitForLiangCardOrQiuCard(true);
			}
			else
			{
				if(GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.JiuPai)
				{
					//如果有一方玩家喊了旧牌,另一方玩家当计时器到时，会无法显示标语"旧牌"；
					GameStateManager.GameJudge.IsVisable = true;

					// The timer handlers are removed before switching, so this state's countdown
					// callbacks stop firing once the next state has control.
					RemoveTimerEvent();
					HideAllButton();

					//继续旧牌
					GameStateManager.StateCurrect = GameStateManager.StateJiuCard;
					// Running the manager right away lets the new state act in this same pass.
					GameStateManager.Execution();
				}
				else if(GameStateManager.GameJudge.PlayingState == TelnenexPlayingState.LiangPai)
				{
					//如果有一方玩家喊了亮牌,另一方玩家当计时器到时，会无法显示标语"亮牌"；
					GameStateManager.GameJudge.IsVisable = true;

					RemoveTimerEvent();
					HideAllButton();

					//继续亮牌
					GameStateManager.StateCurrect = GameStateManager.StateLiangCard;
					GameStateManager.Execution();
				}
				else if(GameStateManager.CountCancel > 3)
				{
					for(int i=0; i<4; i++)
					{
						GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState = JlhsRoleStateEnum.Waitting;
					}

					currectStatus = 3;
					
					//隐藏所有按钮
					HideAllButton();					

					//去掉按钮事件
					RemoveButtonEvent();

				
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipIllegalCardRule(false);
					GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipWaitForLiangCardOrQiuCard(false);

					RemoveTimerEvent();
				}
			}
		}
	}

	/// <summary>
	/// 退状态
	/// </summary>
	public void OnEnd()
	{
		//去掉按钮事件
		RemoveButtonEvent();

		// Stops any running countdown and detaches all four handlers before the timer point is
		// hidden.
		RemoveTimerEvent();

		GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimerPoint(GameStateManager.CurrectPlayingStation);

		HideAllButton();
	}

	/// <summary>
	/// 对"亮牌"按钮点击事件的处理
	/// </summary>
	private void OnClickLiangPaiButtonHandler()
	{
		// Status 2 marks the answer as sent. Execution's other-seat branch accepts it and keeps
		// following the turn.
		currectStatus = 2;

		if(GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}

		HideAllButton();

		isShowButton = false;
			
		//发送"亮牌"请求
		RemoveButtonEvent();
		// Click handlers are cleared before the request is sent, so a second click cannot send it
		// again.
		GameStateManager.main.OnRequestLiangCard();
	}

	/// <summary>
	/// 对"旧牌"按钮点击事件的处理
	/// </summary>
	private void OnClickJiuPaiButtonHandler()
	{

		//判断要出牌的牌型在旧牌中是否合法
		List<JlhsCardVO> liOut = GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].GetOutCardWill();

		//得到将要出的牌的牌型
		EnumJlhsCardType outStyle = GameStateManager.GameJudge.AnalyzeCardStyleWithOutCardWill(liOut);

		// Only Boom and Cannon are accepted for JiuPai. Any other style leaves the buttons
		// live so the player can reselect.
		if ((outStyle == EnumJlhsCardType.Boom)
			|| (outStyle == EnumJlhsCardType.Cannon)) 
		{
					// This path runs only for Boom or Cannon. Other selections fall to the tip
					// branch and leave the buttons live.
					currectStatus = 2;
						
					//停止计时器
					if (GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart) {
						GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
					}

					//去掉Miniinfo计时显示
					GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimerPoint((int)GlobalClass.CurrentPlayer.DeskDirection);

					HideAllButton();

					isShowButton = false;

					//去掉按钮事件
					RemoveButtonEvent();

					//将要出的牌ID用逗号隔开并组织成字符串
					string outCard = string.Empty;
					// The ids are joined with a trailing comma; two cards give "id1,id2,".
					for(int i = 0; i < liOut.Count; i++)
					{
						outCard = outCard + liOut[i].cardData.Id + ",";
					}

					foreach(JlhsCardVO cardVO in liOut)
					{
						// The selected cards are lowered back into the hand before the request is
						// sent.
						cardVO.MoveDownCardVO();
					}

					//发送"旧牌"请求
					GameStateManager.main.OnRequestQiuCard(outCard);
				}
				else {
					
				     GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipIllegalCardRule(true);
					 // The tip is hidden after TimerInvoke(0.5f). The handler unsubscribes itself,
					 // so it fires once for each illegal attempt.
					 GameStateManager.main.OnTimerInvokeEvent += HideFontTipIllegalCardRule;
					 GameStateManager.main.TimerInvoke(0.5f);
				
				}
		
	}

	/// <summary>
	/// 对放弃按钮点击事件的处理
	/// </summary>
	private void OnClickFangQiButtonHandler()
	{
		// This handler also runs from OnAutoStopTimerHandler when the local player's countdown
		// ends.
		currectStatus = 2;
		
		//停止计时器
		if(GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}

		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CurrectState = JlhsRoleStateEnum.Waitting;

		HideAllButton();

		//去掉按钮事件
		RemoveButtonEvent();

		//发送"放弃出牌"请求
		GameStateManager.main.OnRequestCancel();
	}

	/// <summary>
	/// 隐藏所有的按钮
	/// </summary>
	private void HideAllButton()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonLiangPai(); // 正常的按钮
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonLiangPaiGray(); // 灰色的按钮
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonJiuPai();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonJiuPaiGray();
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonFangQi();

	}

	/// <summary>
	/// 去掉按钮事件
	/// </summary>
	private void RemoveButtonEvent()
	{
		//去掉按钮事件		
		if(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonLiangPai.GetComponent<ButtonAction>().OnClicked != null)
		{
			// Setting OnClicked to null drops every delegate on the button, not only this class's
			// handler.
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonLiangPai.GetComponent<ButtonAction>().OnClicked = null;
		}
		if(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonJiuPai.GetComponent<ButtonAction>().OnClicked != null)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonJiuPai.GetComponent<ButtonAction>().OnClicked = null;
		}
		if(GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonFangQi.GetComponent<ButtonAction>().OnClicked != null)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.ButtonFangQi.GetComponent<ButtonAction>().OnClicked = null;
		}
	}

	/// <summary>
	/// 定时器超时处理函数
	/// </summary>
	private void HideFontTipIllegalCardRule(GameObject sender)
	{

		GameStateManager.main.OnTimerInvokeEvent -= HideFontTipIllegalCardRule;

		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipIllegalCardRule(false);

	}

	#region 定时器事件处理函数

	private void OnStartTimerHandler()
	{
		// Uses CurrectPlayingStation as an index into RolesVO to refresh that seat's mini info and
		// show its timer point.
		GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].FlushMiniInfo();
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.DisplayTimerPoint(GameStateManager.CurrectPlayingStation);
	}
	
	private void OnTimerUpHandler()
	{
		if(GameStateManager.main.GameView.ScenesVO.ScenesTimer != null)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.UpdateTimeCount(GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.LeftTime);
		}
	}
	
	private void OnStopTimerHandler()
	{
		// -1 means no seat is known yet, and RolesVO must not be indexed with it.
		if(GameStateManager.CurrectPlayingStation < 0)
		{
			return;
		}
		
		GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].StopFlushMiniInfo();
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimerPoint(GameStateManager.CurrectPlayingStation);
	}
	
	private void OnAutoStopTimerHandler()
	{
		GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.CurrectPlayingStation].StopFlushMiniInfo();
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimerPoint(GameStateManager.CurrectPlayingStation);

		// When the countdown runs out on another seat, this client only hides that seat's timer.
		// On the local seat it passes.
		if(GameStateManager.CurrectPlayingStation != (int)GlobalClass.CurrentPlayer.DeskDirection)
		{
			return;
		}
		
		OnClickFangQiButtonHandler();
	}

	private void RemoveTimerEvent()
	{
		if(GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.IsStart)
		{
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.StopTiming();
		}

		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStartTimerEvent -= OnStartTimerHandler;
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnTimerUpEvent -= OnTimerUpHandler;
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnStopTimerEvent -= OnStopTimerHandler;
		GameStateManager.main.GameView.ScenesVO.ScenesTimer.TimerComponent.OnAutoStopTimerEvent -= OnAutoStopTimerHandler;
	}
	#endregion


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
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Only the manager reference is released, and the disposing branch does nothing more.
	/// isDisposed is set in every case, so later calls do nothing.
	/// </summary>
	protected void Dispose(bool Diposing)
	{
		if(!isDisposed)
		{
			if(Diposing)
			{
			}
			GameStateManager = null;
		}

		isDisposed = true;
	}

	/// <summary>
	/// The finalizer goes through the same path with disposing set to false.
	/// </summary>
	~JlhsGameStateBidCard()
	{
		Dispose(false);
	}
}
