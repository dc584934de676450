/*
 * Moves through the end-of-round sequence as a chain of timer callbacks, with each step arming the
 * next through main.TimerInvoke and the statePlayer counter guarding the order. Execution lays out
 * remaining cards, prepares the checkout panel from the judge's CheckOutDataList, posts a score
 * line to public chat and arms a one-second timer. OnShowCheckOutFrame then resets every role's
 * flags and buttons, sets moods from the result codes and may show the tie screen.
 * OnHideTiePrefabs shows the panel with a result sound, and EnterNextPhase waits 0.1 or 4.5
 * seconds before DelayEnterNextPhase. That last step resets the counter, hands control to
 * StateReadyNextRound and drains the queued leaves, joins and role choices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// End-of-round state, run as a chain of timer callbacks. It shows remaining cards, then moods,
/// table reset and tie screen, then scoreboard and sound, then moves to StateReadyNextRound,
/// removes players who left and seats those who joined meanwhile.
/// </summary>
public class JlhsGameStateEndRound : ITelnenexGameState,IDisposable
{
	#region 字段
	private JlhsGameStateManager GameStateManager;	//游戏状态管理器		2011.11.25

	/// <summary>
	/// Stage counter: -1 when idle, 0 after Execution's setup, then 1 and 2 within
	/// OnShowCheckOutFrame. EnterNextPhase proceeds only at 2, and DelayEnterNextPhase returns it
	/// to -1.
	/// </summary>
	private int statePlayer;						//显示找牌界面时的状态   2011.11.26

	/// <summary>
	/// Number of "W" results counted in OnShowCheckOutFrame. A count of 0 plays the tie screen and
	/// tie sound. It is reset only by the constructor and InitGameData.
	/// </summary>
	private int totalWinner;                       //判断是否流局                      2011.11.27
	#endregion

	#region 构造函数
	/// <summary>
	/// statePlayer starts at -1 so that the first Execution runs the setup branch.
	/// </summary>
	public JlhsGameStateEndRound(JlhsGameStateManager GameStateManager)
	{
        isDisposed = false;  

		this.GameStateManager = GameStateManager;

		//初始化
		statePlayer = -1;

        totalWinner = 0;                            //流局时为0    2011.11.27
	}
	#endregion

	#region ITelnenexGameState 成员
	//初始化游戏数据
	public void InitGameData()
	{
		//初始化		
		statePlayer = -1;

        totalWinner = 0;
	}

	//结局流程
	public void Execution()
	{
		//显示分数面板
		if(-1 == statePlayer)
		{
			//先将初始化游戏阶段结束
			GameStateManager.StateStartRound.OnEnd();


			//发送状态转为0
			statePlayer = 0;


			//初始化结算面板对象
			GameStateManager.main.GameView.ScenesVO.CheckOutFrame.InitCheckOutFrameVO();


			//初始化结算面板数据
			GameStateManager.main.GameView.ScenesVO.CheckOutFrame.InitCheckOutFrameValue(GameStateManager.
					GameJudge.CheckOutDataList);


            //游戏结束                  2011.11.28
			GameStateManager.main.gameStatus = GameStatus.Ending;


			// The RemainCardData test reads list position i, while the data drawn is looked up by
			// SeatDirection. The inner loop keeps the last entry whose SeatDirection equals i, or
			// null if there is none.
			for (int i = 0; i < 4; i++)
			{
                if (!(GameStateManager.GameJudge.CheckOutDataList[i].RemainCardData == null))
				{
					JlhsCheckOutData checkOutData = null;

					for (int j = 0; j < 4; j++)
					{
						if (GameStateManager.GameJudge.CheckOutDataList[j].SeatDirection == i)
						{
							checkOutData = GameStateManager.GameJudge.CheckOutDataList[j];
						}
					}

					//清空已出牌回合数和隐藏已出牌物体     2011.8.8

					GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearOutCardList();

					GameStateManager.main.GameView.RolesVO.RolesVO[i].HideOutCard();


					// Role 0 only has its played cards cleared. For roles 1 to 3, remaining cards
					// are drawn and placed at the judge's OutCardPositionList entry for that
					// index.
					if (!(i == 0))
					{
						GameStateManager.main.GameView.RolesVO.RolesVO[i].DrawRemainCards(checkOutData);

						GameStateManager.main.GameView.RolesVO.RolesVO[i].ShowRemainCards(
							GameStateManager.GameJudge.OutCardPositionList[i]);
					}
					

				}
			}

			//订阅计时器事件
			GameStateManager.main.OnTimerInvokeEvent += new JlhsMain.TimerInvokeEventHandler(this.OnShowCheckOutFrame);

			//调用计时器
			GameStateManager.main.TimerInvoke(1.0f);

		}

        // Built on every Execution call, not just the one that runs setup, and it reads list
        // positions 0 to 3, so CheckOutDataList needs four entries. Each entry becomes "name :
        // money", separated by three spaces.
        string ChatMessage =
            GameStateManager.GameJudge.CheckOutDataList[0].PlayerName + " : " + 
        	GameStateManager.GameJudge.CheckOutDataList[0].Money.ToString()
         	+ "   " + GameStateManager.GameJudge.CheckOutDataList[1].PlayerName + " : " +
        	GameStateManager.GameJudge.CheckOutDataList[1].Money.ToString() + "   " +
         	GameStateManager.GameJudge.CheckOutDataList[2].PlayerName + " : " + 
        	GameStateManager.GameJudge.CheckOutDataList[2].Money.ToString()
        	               + "   " + GameStateManager.GameJudge.CheckOutDataList[3].PlayerName + " : " +
            GameStateManager.GameJudge.CheckOutDataList[3].Money.ToString();

        GameStateManager.main.PublicTELNENEX_Chat.AddPublicJiesuanMessage(ChatMessage);
	
	}

	//游戏结束
	public void OnEnd()
	{

	}
	#endregion

	#region 事件
	//显示结算面板
	private void OnShowCheckOutFrame(UnityEngine.GameObject sender)
	{
		// The stage-0 block sets statePlayer to 1, so the stage-1 block below also runs in this
		// same timer callback. A call while statePlayer is 2 or -1 does nothing.
		if(0 == statePlayer)
		{
			//将状态置为1                                    2011.11.25
			statePlayer = 1;


            //修改托管为否                                  2011.11.25
            if (GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan)
            {
                //托管为否
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan = false;

                //托管次数清零
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].CountOverTime = 0;

                //隐藏取消托管按钮
                GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonCancelTuoGuan();
            }



			//卸载双击事件                                 2011.11.25
			GameStateManager.main.GameView.RemoveMouseDoubleClickEvent();

			// Mood by result code: "D" sits the role down, "L" makes it sad, and "W" makes it
			// happy and counts a winner. Any other code leaves the state unchanged. States are
			// applied by each entry's SeatDirection, not by its list position.
			for (int i = 0; i < 4; i++)
			{
                if ("D" == GameStateManager.GameJudge.CheckOutDataList[i].GameResult)
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.
					                GameJudge.CheckOutDataList[i].SeatDirection].CurrectState = JlhsRoleStateEnum.SitDown;
				}else
                        if ("L" == GameStateManager.GameJudge.CheckOutDataList[i].GameResult)
                        {
                            GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.
                            CheckOutDataList[i].SeatDirection].CurrectState = JlhsRoleStateEnum.Sad;

                        }
                        else
                            if ("W" == GameStateManager.GameJudge.CheckOutDataList[i].GameResult)
                            {
                                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.
                                    GameJudge.CheckOutDataList[i].SeatDirection].CurrectState = JlhsRoleStateEnum.Happiness;
                                totalWinner++;                 //获胜者累加                      2011.11.27
                            }
			}

			//隐藏剩余提示框时间文字                              2011.11.27
			GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimer();


			//隐藏投降和认输界面                                 2011.11.26
			GameStateManager.main.GameView.ScenesVO.ScenesTips.HideSurrenderPrefabs();

			//隐藏平局界面                                        2011.11.27
			GameStateManager.main.GameView.ScenesVO.ScenesTips.HideTiePrefabs();


			//每个角色手牌物体和提示框全部清空                2011.8.8 截图摆拍，按座位号排序1-4(Self-Lower)
			for(int i = 0; i <  4; i++)
			{
				//隐藏亮牌物体                                    2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].HideLiangCardPrefab();

				//清空亮牌物体
				GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearLiangCardPrefab();

				//隐藏叫牌物体                                    2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].HideJiuCardPrefab();

                //清空叫牌物体
                GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearJiuCardPrefab();

				//清空已出牌回合数和隐藏已出牌物体     2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearOutCardList();
				// Played cards are cleared and hidden again here for all four roles, together with
				// the bubbles, rank, card count and per-round flags, so the next round starts with
				// no carried-over marks.
				GameStateManager.main.GameView.RolesVO.RolesVO[i].HideOutCard();


				///允许亮牌气泡                                2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayBubbleTipLiangCard(false,JlhsRoleBubbleRectEnum.LiangPai);						
				
				///表情泡泡                                     2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipHosting(false);
				
				///表情泡泡                                     2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipIllegalCardRule(false);
				
				///表情泡泡                                     2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipNoCardBig(false);
				
				///表情泡泡                                     2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipPass(false);
				
				///表情泡泡                                     2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipWaitForLiangCardOrQiuCard(false);
				
				///等级与军衔                                   2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayGameRank(false,1);
				
				///剩余牌数（小于2张显示）                         2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].HideLastCardCount();
				
				///允许叫牌状态                                  2011.8.8 用于标记本游戏在当盘是否进行过叫牌操作
				GameStateManager.main.GameView.RolesVO.RolesVO[i].CanDingPai = false;
				
				///允许认输状态                                  2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].CanSurrender = false;
				
				///进行托管的次数，如果托管超过一次则自动提示不出牌      2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].CountOverTime = 0;
				
				///如果本游戏角色在当盘已经叫牌则置为true               2011.8.8  用于标记本游戏在当盘是否进行过叫牌操作               
				GameStateManager.main.GameView.RolesVO.RolesVO[i].HasDingPai = false;
				
				///如果本游戏角色在当盘已经认输则置为true               2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].HasSurrender = false;
				
				///托管状态                                     2011.8.8
				GameStateManager.main.GameView.RolesVO.RolesVO[i].IsTuoGuan = false;

				// Buttons are hidden only for roles that have a RoleButtonVO. The flag resets
				// above apply to all four roles.
				if (!(GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO == null))
				{
					//隐藏不出按钮                              2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonBuChu();

					//隐藏不出按钮（灰）                             2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonBuChuGray();

					//隐藏取消托管                              2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonCancelTuoGuan();
					
					///隐藏出牌按钮                             2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonChuPai();
					
					///隐藏放弃按钮                             2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonFangQi();
					
					///隐藏求牌按钮                             2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonJiuPai();

					///隐藏求牌按钮                             2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonJiuPaiGray();
					
					///隐藏亮牌按钮                             2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonLiangPai();
					
					///隐藏亮牌按钮                             2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonLiangPaiGray();
					
					///隐藏提示按钮                             2011.8.8
					GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonTishi();
				}

			}

		}

		//订阅一秒后显示平局界面                                    2011.11.27

		if (1 == statePlayer)
		{
			//将状态置为2                                                  2011.11.25
			statePlayer = 2;


			//如果统赢者数目为0则显示平局界面                              2011.11.27
			if (0 == totalWinner)
			{
				// With no "W" result at all, the tie animation plays and the Tie clip is loaded
				// into the shared OtherSound source. OnHideTiePrefabs later replaces that clip
				// with the player's own result sound.
				GameStateManager.main.GameView.ScenesVO.CheckOutFrame.PlayTiePrefabs();


				//播放平局音效（4个玩家统一输赢也当作平局）                  2011.12.23                 2011.11.27
			    GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = TelnenexResourceInAssetsBundle.
					Sounds["Tie"] as UnityEngine.AudioClip;
				
				GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
			}


			//订阅计时器事件
			GameStateManager.main.OnTimerInvokeEvent += new JlhsMain.TimerInvokeEventHandler(this.OnHideTiePrefabs);

			// Gives the tie screen two seconds before OnHideTiePrefabs hides it. This timer is
			// armed whether or not the tie screen was shown.
			GameStateManager.main.TimerInvoke(2.0f);                                  //2011.11.24  原1.5f
			
		}
	}

    //订阅隐藏平局界面                                      2011.11.27
    private void OnHideTiePrefabs(UnityEngine.GameObject sender)
    {
        //卸载计时器事件
        GameStateManager.main.OnTimerInvokeEvent -= new JlhsMain.TimerInvokeEventHandler(this.OnHideTiePrefabs);

        //隐藏平局界面
        GameStateManager.main.GameView.ScenesVO.CheckOutFrame.HideTiePrefabs();


        //显示结算面板，不播放输赢音效（此处平局和位置是一致的，播放失败音效，下面调用播放平局音效即可）    2011.11.27
        GameStateManager.main.GameView.ScenesVO.CheckOutFrame.Display(GameStateManager.GameJudge.CheckOutDataList);
        //播放输赢音效         2011.12.17
        string whichSound = "Tie";

        // The sound follows the sign of MyGameResult, which is read after Display: 30 gives Win, 0
        // gives Tie and -30 gives Lost. Any other value keeps the "Tie" default.
        if (GameStateManager.main.GameView.ScenesVO.CheckOutFrame.MyGameResult > 0)
        {
            whichSound = "Win";
        }
        else if (0 == GameStateManager.main.GameView.ScenesVO.CheckOutFrame.MyGameResult)
        {
            whichSound = "Tie";
        }
        else if (GameStateManager.main.GameView.ScenesVO.CheckOutFrame.MyGameResult < 0)
        {
            whichSound = "Lost";
        }

        // The same OtherSound source is reused, so assigning the clip replaces any tie sound set
        // earlier before Play starts the new one.
        GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip
            = TelnenexResourceInAssetsBundle.Sounds[whichSound] as UnityEngine.AudioClip;
        GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();


        //订阅计时器事件
        GameStateManager.main.OnTimerInvokeEvent += new JlhsMain.TimerInvokeEventHandler(this.EnterNextPhase);

        // One second later, EnterNextPhase takes over and removes its own subscription.
        GameStateManager.main.TimerInvoke(1.0f);                          //原2f         测试用1f
    }

    //订阅进入下一阶段
    private void EnterNextPhase(UnityEngine.GameObject sender)
    {
        //卸载计时器事件
        GameStateManager.main.OnTimerInvokeEvent -= new JlhsMain.TimerInvokeEventHandler(this.EnterNextPhase);

        // Arms the final timer only when OnShowCheckOutFrame has reached stage 2. The wait is 4.5
        // seconds when a collapse message was received and 0.1 seconds otherwise.
        if (2 == statePlayer)
        {
			//订阅计时器事件
        	GameStateManager.main.OnTimerInvokeEvent += new JlhsMain.TimerInvokeEventHandler(this.DelayEnterNextPhase);

			//如果收到逃跑消息                                 2011.12.23
			if(GameStateManager.GameJudge.IsReceiveCollapseMessage)
			{
				GameStateManager.main.TimerInvoke(4.5f);              //原本为10f                                 2011.12.17
			}
			else
			{
				GameStateManager.main.TimerInvoke(0.1f);              //原本为10f   测试用1.5f    原0.3f      2011.11.24
			}
        }
    }


    //订阅延时进入下一阶段                       2011.11.24
    private void DelayEnterNextPhase(UnityEngine.GameObject sender)
    {
        //卸载计时器事件
        GameStateManager.main.OnTimerInvokeEvent -= new JlhsMain.TimerInvokeEventHandler(this.DelayEnterNextPhase);

        //更新角色属性                  2011.8.8
        for (int i = 0; i < 4; i++)
        {
            // Role info is refreshed before statePlayer is reset and control passes to
            // StateReadyNextRound. That state's Execution runs before the departed seats are
            // cleared and the queued joins are applied below.
            GameStateManager.main.GameView.RolesVO.RolesVO[i].UpdateRoleInfo();

            GameStateManager.main.GameView.RolesVO.RolesVO[i].UpdateMiniInfo();
        }

        //控制流程改变，状态为结束后再次进入本流程为初始状态             2011.11.25
        statePlayer = -1;

        //游戏结束告知服务器游戏结束
		GameStateManager.GameJudge.GameOver = true;

        //控制游戏流程
        GameStateManager.StateCurrect = GameStateManager.StateReadyNextRound;

        //执行下一阶段
        GameStateManager.Execution();

        //离开游戏玩家
        while (JlhsMain.UserLeaveList.Count > 0)
        {
            //得到离开游戏玩家方位
            int seatDirection = (int)JlhsGameConfigData.GetPlayerDirection(JlhsMain.UserLeaveList[0].station);


            //判断玩家是否在座
            if (GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].Seat !=
                JlhsRoleSeatIDEnum.NoSeat)
            {
                //得到角色ID
                int id = GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].RoleId;

                //赋值位置1
                GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].RoleId = -1;

                //等级为1
                GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].Level = 1;

                //经验为0
                GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].CurrectExp = 0;

                //座位设为无座
                GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].Seat 
                    = JlhsRoleSeatIDEnum.NoSeat;

                // Clearing a departed seat resets its id, level, experience, seat and state.
                // SeatDirection is set to the seat's own index, so the role stays bound to that
                // table position.
                GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].CurrectState
                    = JlhsRoleStateEnum.NoState;

                //所属方位设为相应玩家的方位
                GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SeatDirection
                    = (DeskDircetion)seatDirection;



                // Leave data for the station is cleared only when the seat was occupied. An entry
                // for an empty seat is just dropped from the list.
                GameStateManager.main.UserLeaveDataClear(JlhsMain.UserLeaveList[0].station, 3);

                // If the local player has not yet picked a role, the freed role id is offered
                // again in the selection frame, which is then shown.
                if (!GlobalClass.CurrentPlayer.HasSelectedRole)
                {
                    GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame(id, false);

                    GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame.ShowFrame();
                }

            }

            // Removing index 0 on each pass drains the list in arrival order, so the Clear that
            // follows finds it already empty.
            JlhsMain.UserLeaveList.Remove(JlhsMain.UserLeaveList[0]);

        }

        JlhsMain.UserLeaveList.Clear();

        //在结算前进来的玩家和选择的角色
        while (GameStateManager.main.UserJoinCacheList.Count > 0)
        {
            // Cached joins are replayed first and cached role choices second, each list oldest
            // first, and each entry is removed once it has been handled.
            GameStateManager.main.UserJoinHelp(GameStateManager.main.UserJoinCacheList[0]);
            GameStateManager.main.UserJoinCacheList.RemoveAt(0);
        }
        while (GameStateManager.main.UserChooseRoleDataList.Count > 0)
        {
            GameStateManager.main.ChooseRoleHelp(GameStateManager.main.UserChooseRoleDataList[0]);
            GameStateManager.main.UserChooseRoleDataList.RemoveAt(0);
        }

    }

	#endregion

    #region IDisposable 成员

    /// <summary>
    /// Set once the manager reference has been released. Later Dispose calls skip the release.
    /// </summary>
    private bool isDisposed;

    public bool IsDisposed
    {
        get
        {
            return isDisposed;
        }
    }

    /// <summary>
    /// Releases the reference and suppresses finalization, so the finalizer does not repeat the
    /// work.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only the manager reference is dropped. statePlayer and totalWinner keep their values.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {

            }

            GameStateManager = null;
        }
        isDisposed = true;
    }

    /// <summary>
    /// Runs Dispose(false) only when Dispose was not called explicitly.
    /// </summary>
    ~JlhsGameStateEndRound()
    {
        Dispose(false);
    }

    #endregion
}
