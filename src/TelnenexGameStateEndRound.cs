/*
 * Runs the end-of-round sequence for a four-seat table as a chain of timer callbacks, with
 * statePlayer tracking progress. Execution shows the other seats' remaining cards, loads the
 * checkout frame from GameJudge.CheckOutDataList, posts a score summary to public chat and
 * schedules OnShowCheckOutFrame. That callback sets each role's expression from its result code,
 * clears the in-game prompts, flags and buttons, and schedules OnHideTiePrefabs. OnHideTiePrefabs
 * shows the checkout frame with a win, tie or loss sound and schedules EnterNextPhase, which waits
 * longer after a collapse message. DelayEnterNextPhase resets statePlayer, switches the manager to
 * the ready-next-round state and replays the leave, join, role-choice and ready events cached
 * during checkout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TelnenexGameStateEndRound : ITelnenexGameState, IDisposable
{
    #region 对象成员(Object Members)

    /// <summary>
    /// Gives access to the judge data, the main scene object and state switching. Dispose sets it
    /// to null, so no member that reads it may run after disposal.
    /// </summary>
    private TelnenexGameStateManager GameStateManager;
    /// <summary>
    /// Progress marker. It is -1 when idle and 0 while the checkout timer is pending. It is 2 after
    /// OnShowCheckOutFrame and goes back to -1 in DelayEnterNextPhase. The value 1 only exists
    /// inside OnShowCheckOutFrame, between its two blocks.
    /// </summary>
    private int statePlayer;
    /// <summary>
    /// Number of entries whose GameResult is "W", added up in OnShowCheckOutFrame. Zero is treated
    /// as a drawn round. Only the constructor and InitGameData reset it; DelayEnterNextPhase does
    /// not.
    /// </summary>
    private int totalWinner;

    #endregion

    #region 构造函数(Constructor)

    public TelnenexGameStateEndRound(TelnenexGameStateManager GameStateManager)
    {
        //初始化资源
        this.isDisposed = false;
        this.GameStateManager = GameStateManager;
        this.statePlayer = ( int )-1;
        this.totalWinner = 0;
    }

    /// <summary>
    /// Puts both counters back to their constructed values. The sequence itself only returns
    /// statePlayer to -1, so totalWinner starts from zero again only after this call.
    /// </summary>
    public void InitGameData()
    {
        this.statePlayer = ( int )-1;
        this.totalWinner = 0;
    }

    #endregion

    #region 方法和函数(Methods And Functions)

    public void Execution()
    {
        Debug.Log( "+++EndRound : Execution" );
        // Only the first call of a round shows the cards and schedules the checkout step. Later
        // calls skip to the chat summary below, which is posted on every call.
        if (this.statePlayer == ( int )-1)
        {
            this.statePlayer = ( int )0;
            //结束时更新玩家属性
            GameStateManager.main.RoomTaskInstance.UpdateTaskContent();
            //刷新游戏结束窗口信息
            GameStateManager.main.GameView.ScenesVO.CheckOutFrame.InitCheckOutFrameVO();
            // The frame is reset before values are loaded from CheckOutDataList. The rest of the
            // sequence reads that list at indexes 0 to 3, so it is expected to hold four entries.
            GameStateManager.main.GameView.ScenesVO.CheckOutFrame.InitCheckOutFrameValue( GameStateManager.GameJudge.CheckOutDataList );
            //设置游戏阶段为Ending
            GameStateManager.main.gameStatus = GameStatus.Ending;
            
            //亮牌
            for (int i = 0; i < 4; i++)
            {
                // Loop index i is used as a seat direction into RolesVO. The inner loop picks the
                // entry whose SeatDirection equals i, and the last match wins. With no match,
                // chkdat is passed on as null.
                if (GameStateManager.GameJudge.CheckOutDataList[i].RemainCardData != null)
                {
                    // 计算这个人是什么牌
                    TelnenexCheckOutData chkdat = null;
                    for (int j = 0; j < 4; j++)
                    {
                        if ((int)GameStateManager.GameJudge.CheckOutDataList[j].SeatDirection == i)
                        {
                            chkdat = GameStateManager.GameJudge.CheckOutDataList[j];
                        }
                    }
                    // Seat 0 only gets this clearing of played cards; the remaining hand is drawn
                    // and shown only for the three other seats.
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearOutCardList();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].HideOutCard();

                    // 不是主玩家就亮牌
                    if (i != 0)
                    {
                        GameStateManager.main.GameView.RolesVO.RolesVO[i].DrawRemainCards( chkdat );
                        GameStateManager.main.GameView.RolesVO.RolesVO[i].ShowRemainCards( GameStateManager.main.GameResource.ResourceInScenes.resTableCard["Container" + i.ToString()] );
                        // This hides the cancel-hosting button on the local player's own role, not
                        // on seat i, and it runs once for each opponent whose cards are shown.
                        GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonCancelTuoGuan();
                    }
                }
            }
            // With an active mission, the scene timer is hidden and the prize tip is shown. The
            // checkout step then waits 3 seconds instead of 0.5.
            if( GameStateManager.main.RoomTaskInstance.Mission_Type != EnumTelnenexMissionType.NoMission )
            {
                GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimer();
                GameStateManager.main.RoomTaskInstance.TaskPrizeTip();
                // OnShowCheckOutFrame unsubscribes itself on entry, so this subscription lasts for
                // one firing.
                GameStateManager.main.OnTimerInvokeEvent += this.OnShowCheckOutFrame;
                GameStateManager.main.TimerInvoke( 3 );
            }
            else
            {
                GameStateManager.main.OnTimerInvokeEvent += this.OnShowCheckOutFrame;
                GameStateManager.main.TimerInvoke( 0.5f );
            }

        }

        //聊天：系统公告
        string resultstr = String.Empty;
        // In match rooms, other players' names are not listed. The local player's entry shows
        // their nickname, and every other entry shows a fixed label plus its seat direction. In
        // other rooms, all four names are listed with their money.
        if (!GlobalClass.CurrentRoomInfo.bMatchRoom)
        {
            resultstr = GameStateManager.GameJudge.CheckOutDataList[0].PlayerName + " : " + GameStateManager.GameJudge.CheckOutDataList[0].Money + "   "
     + GameStateManager.GameJudge.CheckOutDataList[1].PlayerName + " : " + GameStateManager.GameJudge.CheckOutDataList[1].Money + "   "
     + GameStateManager.GameJudge.CheckOutDataList[2].PlayerName + " : " + GameStateManager.GameJudge.CheckOutDataList[2].Money + "   "
     + GameStateManager.GameJudge.CheckOutDataList[3].PlayerName + " : " + GameStateManager.GameJudge.CheckOutDataList[3].Money;
        }
        else
        {
            for (int i = 0; i < GameStateManager.GameJudge.CheckOutDataList.Count; i++)
            {
                // The local player's entry is found by SeatIndex matching DeskIndex, not by
                // SeatDirection. If no entry matches, the nickname never appears.
                if (GameStateManager.GameJudge.CheckOutDataList[i].SeatIndex == (int)GlobalClass.CurrentPlayer.DeskIndex)
                {
                    resultstr = resultstr + GlobalClass.CurrentPlayer.NickName + " : " + GameStateManager.GameJudge.CheckOutDataList[i].Money + "  ";
                }
                else
                {
                    resultstr = resultstr + "玩家" + GameStateManager.GameJudge.CheckOutDataList[i].SeatDirection + " : " + GameStateManager.GameJudge.CheckOutDataList[i].Money + "  ";
                }
            }
        }

        // The summary string is empty in a match room whose CheckOutDataList has no entries; it is
        // still sent.
        GameStateManager.main.PublicTELNENEX_Chat.AddPublicJiesuanMessage(resultstr);
    }

    public void OnEnd()
    {

    }

    #region 定时器调用(Timer Invoke)

    /// <summary>
    /// 定时器调用：显示结算界面(Timer Invoke to Show the check out fram)
    /// </summary>
    private void OnShowCheckOutFrame(GameObject sender)
    {
        // Unsubscribes first, so it runs once for each subscription made in Execution.
        GameStateManager.main.OnTimerInvokeEvent -= this.OnShowCheckOutFrame;
	    // Both blocks below run in the same call, moving statePlayer from 0 to 1 and then from 1
	    // to 2. A call in any other state skips both and only destroys the draw animations at the
	    // end.
	    if (this.statePlayer == 0)
		{
            this.statePlayer = 1;
            //如果主玩家是托管给你状态的话，要取消掉，不然结算界面按钮会不见
            if (GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan)
            {
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].IsTuoGuan = false;
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].CountOverTime = 0;
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonCancelTuoGuan();
            }
            //设置玩家表情
            for (int i = 0; i < 4; i++)
            {
                // Result codes "D", "L" and "W" set a sitting, sad or happy expression on the role
                // at the entry's SeatDirection. Any other code leaves that role unchanged. For
                // example, results W, L, L, W give totalWinner 2, so no tie animation plays.
                if (GameStateManager.GameJudge.CheckOutDataList[i].GameResult == "D")
                {
                    GameStateManager.main.GameView.RolesVO.RolesVO[( int )GameStateManager.GameJudge.CheckOutDataList[i].SeatDirection].CurrectState = TelnenexRoleStateEnum.SitDown;
                }
                else if (GameStateManager.GameJudge.CheckOutDataList[i].GameResult == "L")
                {
                    GameStateManager.main.GameView.RolesVO.RolesVO[( int )GameStateManager.GameJudge.CheckOutDataList[i].SeatDirection].CurrectState = TelnenexRoleStateEnum.Sad;
                }
                else if (GameStateManager.GameJudge.CheckOutDataList[i].GameResult == "W")
                {
                    GameStateManager.main.GameView.RolesVO.RolesVO[( int )GameStateManager.GameJudge.CheckOutDataList[i].SeatDirection].CurrectState = TelnenexRoleStateEnum.Happiness;
                    this.totalWinner++;
                }
            }
            //隐藏定时器
            GameStateManager.main.GameView.ScenesVO.ScenesTimer.HideTimer();
            //隐藏投降提示
            GameStateManager.main.GameView.ScenesVO.CheckOutFrame.HideSurrenderPrefabs();
            //隐藏平局绘制
            GameStateManager.main.GameView.ScenesVO.CheckOutFrame.HideTiePrefabs();
            //关闭游戏过程中每个玩家可能开启的动画与泡泡(Close the Prefabs and bubbles each player appear in the game)
            for (int i = 0; i < 4; i++)
            {
                // Each of the four seats has its animations, bubbles, tips, rank and card count
                // hidden, and its play flags reset. This way nothing from the round stays on
                // screen or carries into the next round.
                GameStateManager.main.GameView.RolesVO.RolesVO[i].HideLiangCardPrefab();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearLiangCardPrefab();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].HideJiuCardPrefab();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearJiuCardPrefab();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].HideDingPaiPrefab();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].ClearOutCardList();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].HideOutCard();
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayBubbleTipChaCard( false, TelnenexRoleBubbleCircleEnum.ChaPai );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayBubbleTipLiangCard( false, TelnenexRoleBubbleRectEnum.LiangPai );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipHosting( false );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipIllegalCardRule( false );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipNoCardBig( false );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipPass( false );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipWaitForDingCard( false );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayFontTipWaitForLiangCardOrQiuCard( false );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].DisplayGameRank( false, 1 );
                GameStateManager.main.GameView.RolesVO.RolesVO[i].HideLastCardCount();
                //将玩家状态值，设置为这个阶段的初始化参数
                GameStateManager.main.GameView.RolesVO.RolesVO[i].CanDingPai = false;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].CanSurrender = false;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].CountOverTime = 0;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].HasDingPai = false;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].HasSurrender = false;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].IsTuoGuan = false;
                // Button hiding is skipped for roles that have no RoleButtonVO; the flag resets
                // above still apply to them.
                if (GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO != null)
                {
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonBuChu();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonBuChuGray();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonCancelTuoGuan();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonChaPai();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonChuPai();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonDingPai();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonDingPaiGray();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonFangQi();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonFangQiGray();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonGouPai();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonJiuPai();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonJiuPaiGray();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonLiangPai();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonLiangPaiGray();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonTishi();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonTouXiang();
                    GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleButtonVO.HideButtonTouXiangGray();
                }
            }
		}
        if (this.statePlayer == 1)
        {
            // Advanced before scheduling, so EnterNextPhase can later check that this step ran.
            this.statePlayer = 2;
            //判断是否全部为平局，如果是播放平局动画
            if (this.totalWinner == 0)
            {
                // No "W" entry counts as a draw: the tie prefab plays with the Sounds/Tie clip,
                // and OnHideTiePrefabs hides it 2 seconds later. When there are winners, the same
                // 2-second wait happens without the animation.
                GameStateManager.main.GameView.ScenesVO.CheckOutFrame.PlayTiePrefabs();
                //播放音效
                GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load( "Sounds/Tie" );
                GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
            }

            GameStateManager.main.OnTimerInvokeEvent += this.OnHideTiePrefabs;
            GameStateManager.main.TimerInvoke( 2 );
        }

        // These two calls run on every invocation, even when statePlayer was in neither expected
        // state.
        GameStateManager.main.DestroyPingJu_Ani();
        GameStateManager.main.DestroyPingJuX4_Ani();
    }

    #endregion

    /// <summary>
    /// 隐藏绘制牌(Hide tie prefabs)
    /// </summary>
    private void OnHideTiePrefabs(GameObject sender)
    {
        // Second timer step, scheduled 2 seconds after OnShowCheckOutFrame. Like the other
        // handlers, it unsubscribes itself before anything else.
        GameStateManager.main.OnTimerInvokeEvent -= this.OnHideTiePrefabs;
        //隐藏平局or马牌or墩牌绘制
        GameStateManager.main.GameView.ScenesVO.CheckOutFrame.HideTiePrefabs();
        //显示断牌结算
        GameStateManager.main.GameView.ScenesVO.CheckOutFrame.Display( GameStateManager.GameJudge.CheckOutDataList );

        //播放音效
        string path = "Tie";

        // The sound is picked by the sign of MyGameResult. For example, 120 loads Sounds/Win, 0
        // loads Sounds/Tie and -30 loads Sounds/Lost. path starts as Tie, which stays if none of
        // the comparisons hold.
        if (GameStateManager.main.GameView.ScenesVO.CheckOutFrame.MyGameResult > 0)
        {
            path = "Win";
        }
        else if (GameStateManager.main.GameView.ScenesVO.CheckOutFrame.MyGameResult == 0)
        {
            path = "Tie";
        }
        else if (GameStateManager.main.GameView.ScenesVO.CheckOutFrame.MyGameResult < 0)
        {
            path = "Lost";
        }
        GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load( "Sounds/" + path );
        GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();

        // EnterNextPhase follows 1 second after the checkout frame appears.
        GameStateManager.main.OnTimerInvokeEvent += this.EnterNextPhase;
        GameStateManager.main.TimerInvoke( 1 );
    }

    /// <summary>
    /// 进入下一阶段(Enter the next state)
    /// </summary>
    private void EnterNextPhase(GameObject sender)
    {
        GameStateManager.main.OnTimerInvokeEvent -= this.EnterNextPhase;
        // Continues only if OnShowCheckOutFrame has set statePlayer to 2. Otherwise the chain ends
        // here, DelayEnterNextPhase is never scheduled and the round stays in Ending.
        if (this.statePlayer == 2)
        {
            GameStateManager.main.OnTimerInvokeEvent += this.DelayEnterNextPhase;
            //如果收到了揪牌成功的消息，延时4.5秒，增加揪牌动画时候时间(if you receive the collapse message,invoke this method after 4.5 seconds,delay the time of collapse animation)
            if (GameStateManager.GameJudge.IsReceiveCollapseMessage == true)
            {
                // 4.5 seconds when the judge has recorded a collapse message, otherwise 0.1
                // seconds.
                GameStateManager.main.TimerInvoke( 4.5f );
            }
            else
            {
                GameStateManager.main.TimerInvoke( 0.1f );
            }
        }
    }

    /// <summary>
    /// Final step of the chain. It refreshes all four roles, resets statePlayer, marks the judge's
    /// game as over, hands control to StateReadyNextRound and then applies the table events that
    /// were queued while the checkout was showing.
    /// </summary>
    private void DelayEnterNextPhase(GameObject sender)
    {
        GameStateManager.main.OnTimerInvokeEvent -= this.DelayEnterNextPhase;
        for (int i = 0; i < 4; i++)
        {
            // Role and mini info are refreshed for all four seats before any seat is reset for a
            // leaving player below.
            GameStateManager.main.GameView.RolesVO.RolesVO[i].UpdateRoleInfo();
            GameStateManager.main.GameView.RolesVO.RolesVO[i].UpdateMiniInfo();
        }
        #region 如果此参数不初始化，其他角色的结算界面将不会出现(Set the parameters statePlayer with initial a value,If you don't,the check out frame of other role will not display )
        this.statePlayer = -1;
        #endregion
        GameStateManager.main.RoomTaskInstance.DestroyMissionTip();//节点任务清理
        GameStateManager.GameJudge.GameOver = true;
        // The manager's Execution is called right after StateCurrect is switched to
        // StateReadyNextRound. gameStatus is set to Waiting only after that call returns.
        GameStateManager.StateCurrect = GameStateManager.StateReadyNextRound;
        GameStateManager.Execution();
        GameStateManager.main.gameStatus = GameStatus.Waiting;

        if (GameStateManager.main.BisGamingTip())
        {
            GameStateManager.main.MatchTip_isGaming(false);
        }
        //如果有玩家退出，则删除其对象
        while (GameStateManager.main.UserLeaveList.Count > 0)
        {
            // Leaves are handled first, head entry first. The entry's station is converted to a
            // seat direction that indexes RolesVO. An occupied role is reset to an empty seat and
            // its leave data is cleared. The head entry is removed whether or not the seat was
            // occupied.
            int i = ( int )TelnenexGameConfigData.GetPlayerDirection(( EnumTelnenexPlayerStation )GameStateManager.main.UserLeaveList[0].station);
            if (GameStateManager.main.GameView.RolesVO.RolesVO[i].Seat != TelnenexRoleSeatIDEnum.NoSeat)
            {
                Debug.Log( "结算清楚强退或短线的玩家--------" );
                // The role id is saved before it is set to -1, so the role-selection frame can be
                // updated for that role when the local player has not picked one yet.
                int tempRoleId = GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleId;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].RoleId = -1;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].Level = 1;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectExp = 0;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].Seat = TelnenexRoleSeatIDEnum.NoSeat;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState = TelnenexRoleStateEnum.NoState;
                GameStateManager.main.GameView.RolesVO.RolesVO[i].SeatDirection = (DeskDircetion)i;

                GameStateManager.main.UserLeaveDataClear( GameStateManager.main.UserLeaveList[0].station, EnumTelnenexPlayerEnterRoomStatus.AskForGoOutTable );
                //当前玩家无角色时要显示角色选择框
                if (!GlobalClass.CurrentPlayer.HasSelectedRole)
                {
                    GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame.UpdateFrame( tempRoleId, false );
                    GameStateManager.main.GameView.ScenesVO.ScenesRolesSelectFrame.ShowFrame();
                }
            }

            GameStateManager.main.UserLeaveList.Remove( GameStateManager.main.UserLeaveList[0] );
        }
        GameStateManager.main.UserLeaveList.Clear();

        //如果有玩家进来，加载对象
        while (GameStateManager.main.UserJoinCacheList.Count > 0)
        {
            Debug.Log( "处理在结算阶段玩家进入消息！" );
            // Queued joins are replayed in arrival order after the leaves, so any seat emptied
            // above is already reset before a join is applied.
            GameStateManager.main.UserJoinHelp( GameStateManager.main.UserJoinCacheList[0] );
            GameStateManager.main.UserJoinCacheList.RemoveAt( 0 );
        }
        GameStateManager.main.UserJoinCacheList.Clear();

        //如果有玩家选择角色
        while (GameStateManager.main.UserChooseRoleDataList.Count > 0)
        {
            Debug.Log( "处理在结算阶段选择角色消息" );
            // Role choices are replayed last, after the joins have been applied.
            GameStateManager.main.ChooseRoleHelp( GameStateManager.main.UserChooseRoleDataList[0] );
            GameStateManager.main.UserChooseRoleDataList.RemoveAt( 0 );
        }

        // Ready data is not removed here; ReadyHelp is called once whenever any is queued.
        if(GameStateManager.main.UserReadyDataList.Count>0)
        {
            Debug.Log( "调用准备缓存动画----------------" );
            GameStateManager.main.ReadyHelp();
        }


    }

    #endregion

    #region IDisposable 成员(Members)

    private bool isDisposed;

    public bool IsDisposed
    {
        get { return this.isDisposed; }
    }

    public void Dispose()
    {
        this.Dispose( true );
        // The finalizer is suppressed because disposal has already run.
        GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Only the first call does any work, and that work is just dropping the manager reference. The
    /// Diposing flag changes nothing, so the finalizer path and explicit disposal behave the same.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!this.isDisposed)
        {
            if (Diposing)
            {

            }
            this.GameStateManager = null;
        }
        this.isDisposed = true;
    }

    ~TelnenexGameStateEndRound()
    {
        this.Dispose( false );
    }
    #endregion
}
