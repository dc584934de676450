/*
 * Runs the card-dealing phase of a four-seat round by playing a dealer animation and reacting to
 * its animation events. On its first call, Execution caches the dealer, card, in-flight card and
 * sound objects from scene resources and subscribes five handlers to the dealer's animation
 * events. Each later call picks a clip named after the first seat and plays it. Each
 * DealCardToSeat handler updates one seat's dealt-card count and reveals the local player's new
 * card. Only the handler whose seat pairs with forehander advances lastCardCount and calls the
 * manager's Execution again, which replays the clip. After the tenth round the objects are hidden,
 * the handlers are removed and the manager moves to StateSortOut.
 */
using System;
using UnityEngine;

/// <summary>
/// Execution and the animation-event handlers share their progress through lastCardCount and
/// forehander. InitGameData has to reset them before another deal, because once lastCardCount
/// reaches 11, Execution does nothing.
/// </summary>
public class JlhsGameStateDeal : ITelnenexGameState,IDisposable
{
	#region 字段
    /// <summary>
    /// Seat index most recently mapped by one of the DealCardToSeat handlers. It is overwritten on
    /// every event and is only read inside that same handler.
    /// </summary>
    private int seatDirection=-1;
	private GameObject Dealer;              //发牌器物体                  2011.11.23

	private GameObject Card;                //牌物体                     2011.11.23

	private GameObject SendCard;            //正在发牌物体                 2011.11.23

	private TelnenexAnimationEvent DealerAnimationEvent;          //发牌动画事件                    2011.11.23

	private GameObject DealSound;                       //发牌声音                         2011.11.23

	/// <summary>
	/// Deal progress. It is -1 before setup, 1 to 10 while dealing (the card round being played)
	/// and 11 once dealing has finished. Execution only acts on -1 and on 1 to 10.
	/// </summary>
	private int lastCardCount;              //当前发牌数           2011.11.23

	/// <summary>
	/// Seat index of the first player to receive cards, taken from GetPlayerDirection applied to
	/// the judge's Forehander. It selects both the clip name and which seat handler closes each
	/// card round.
	/// </summary>
	private int forehander;                 //先手                2011.11.23

	/// <summary>
	/// Built as "SendCard_hs" plus forehander, for example "SendCard_hs2" when forehander is 2. It
	/// is kept so that the handler closing a round stops the same clip that Execution started.
	/// </summary>
	private string animationName;           //动画名称             2011.11.23

	private JlhsGameStateManager GameStateManager;    //游戏状态管理器             2011.11.23

	#endregion 

	#region 构造函数
	/// <summary>
	/// lastCardCount starts at -1 so that the first Execution performs the one-time setup. The
	/// scene objects are looked up there, not here.
	/// </summary>
	public JlhsGameStateDeal(JlhsGameStateManager GameStateManager)
	{

        isDisposed = false;  

		this.GameStateManager = GameStateManager;

		lastCardCount = -1;

		animationName = string.Empty;

	}
	#endregion 

	#region ITelnenexGameState 成员

	//发牌流程
	public void Execution()
	{
		//初始化
		if (lastCardCount == -1)
		{
			//初始化

			//初始化过后当前发牌数置为1          2011.11.23
			lastCardCount = 1;

			//根据服务器传过来的庄家，取得在当前玩家中的方位（东南西北）
			forehander = (int)JlhsGameConfigData.GetPlayerDirection(GameStateManager.GameJudge.Forehander);

			//隐藏本家准备按钮                                2011.11.23
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonReady();

			//创建发牌物体
			if (Dealer == null)
			{
				//发牌器物体赋值
				Dealer = GameStateManager.main.GameResource.ResourceInScenes.resDealCard["UI_DealCard"];

				//牌物体赋值
				Card = GameStateManager.main.GameResource.ResourceInScenes.resDealCard["Card"];

				//正在发牌物体赋值
				SendCard = GameStateManager.main.GameResource.ResourceInScenes.resDealCard["SendCard"];

				//发牌声音赋值
				DealSound = GameStateManager.main.GameResource.ResourceInScenes.resSounds["Deal"];

				//音量调为1
				DealSound.GetComponent<AudioSource>().volume = 1;

				//发牌动画事件赋值
				DealerAnimationEvent = Dealer.GetComponent<TelnenexAnimationEvent>();
			}

			// Handlers are added only on the setup pass, so each one is attached once per deal.
			// The matching removals happen either when the tenth round ends or in OnEnd.
			if (!(DealerAnimationEvent == null))
			{
				DealerAnimationEvent.DealOneCard += new TelnenexAnimationEvent.EventHandler(this.OnDealOneCardHandler);						//开始发牌事件

				DealerAnimationEvent.DealCardToSeatOne += new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatOneHandler);              //发出一张牌事件（位置要减一）

				DealerAnimationEvent.DealCardToSeatTwo += new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatTwoHandler);              //发出一张牌事件

				DealerAnimationEvent.DealCardToSeatThree += new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatThreeHandler);           //发出一张牌事件

				DealerAnimationEvent.DealCardToSeatZero += new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatZeroHandler);				//发出一张牌事件

			}

		}

		//发牌流程为1-10张牌
		if (lastCardCount > 0 && lastCardCount < 11)
		{
			//每次动画名称改变
			animationName = "SendCard_hs" + forehander;

			//转变动画剪辑
			Dealer.GetComponent<Animation>().clip =
			Dealer.GetComponent<Animation>().GetClip(animationName);

			// Showing the objects and setting all four roles to Waitting happens only before the
			// first card. Later rounds reuse the objects that are already visible.
			if (lastCardCount == 1)
			{
				//显示牌物体                            2011.11.23
				Card.active = true;

				//显示正在发牌物体                             2011.11.23
				SendCard.active = true;

				//显示发牌器物体                       2011.11.23
				Dealer.active = true;

				//隐藏大牌状标志                  2011.11.23
				for (int i = 0; i < 4; i++)
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState = JlhsRoleStateEnum.Waitting;
				}
			}

			//播放动画
			Dealer.GetComponent<Animation>().Play(animationName);

		}

	}

	//初始化游戏数据
	public void InitGameData()
	{
		// Resetting to -1 makes the next Execution redo setup and subscribe the handlers again.
		// The forehander set here is replaced during that setup by the direction of the judge's
		// Forehander.
		lastCardCount = -1;
        forehander = (int)JlhsGameConfigData.GetPlayerDirection(0);
		animationName = string.Empty;
	}

	//游戏结束
	public void OnEnd()
	{
		// Cleanup here runs only if dealing stopped before the tenth round ended. In that case the
		// local player's hand is shown at once, and the handlers, clip and dealer objects are
		// released the same way the closing seat handler does at 11.
		if(lastCardCount<11)
		{
			//显示自己的牌              2011.11.23
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowCards();

			//卸载事件                           2011.11.23
			DealerAnimationEvent.DealCardToSeatZero -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatZeroHandler);

			//卸载事件                           2011.11.23
			DealerAnimationEvent.DealCardToSeatOne -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatOneHandler);

			//卸载事件                           2011.11.23
			DealerAnimationEvent.DealCardToSeatTwo -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatTwoHandler);

			//卸载事件                           2011.11.23
			DealerAnimationEvent.DealCardToSeatThree -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatThreeHandler);


			//卸载事件                           2011.11.23
			DealerAnimationEvent.DealOneCard -= new TelnenexAnimationEvent.EventHandler(this.OnDealOneCardHandler);

			//停止动画                               2011.11.23
			Dealer.GetComponent<Animation>().Stop();

			//遍历物体，全部设为隐藏                                   2011.11.23
			Dealer.SetActiveRecursively(false);
		}
	}

	//动发出牌事件
	private void OnDealCardToSeatZeroHandler(GameObject sender)
	{
        //位置转换
        seatDirection = (int)JlhsGameConfigData.GetPlayerDirection(0);

        //设置剩余牌数   
		GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SetLastCardCount(lastCardCount);

		// Only the local player's seat reveals a card face. ShowOneCard takes a zero-based index,
		// so round 1 shows card 0 and round 10 shows card 9.
		if ((int)GlobalClass.CurrentPlayer.DeskDirection == seatDirection)
		{
			//位置下方为1号发牌器，即第一个玩家，但位置为0  2011.4.9
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].
				ShowOneCard(lastCardCount - 1);
		}



		// This handler ends a card round only when forehander is 1. The other handlers pair seat 1
		// with 2, seat 2 with 3 and seat 3 with 0, so exactly one handler advances lastCardCount
		// per round.
		if (forehander == 1)
		{
			//此位置发牌结束，退出动画
			Dealer.GetComponent<Animation>().Stop(animationName);

			// Example: after round 10 this goes from 10 to 11, which takes the branch below
			// instead of re-entering Execution to replay the clip.
			lastCardCount++;

			//达到10张牌后发牌流程结束
			if (lastCardCount == 11)
			{
				// Hiding the objects and unsubscribing happen before the switch to StateSortOut,
				// so the next state starts with the dealer objects inactive and no deal handlers
				// attached.
				Card.active = false;

				SendCard.active = false;

				Dealer.active = false;


				//卸载事件
				DealerAnimationEvent.DealCardToSeatZero -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatZeroHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatOne -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatOneHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatTwo -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatTwoHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatThree -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatThreeHandler);

				//卸载事件
				DealerAnimationEvent.DealOneCard -= new TelnenexAnimationEvent.EventHandler(this.OnDealOneCardHandler);


				//当前阶段在发牌器物体全部隐藏后结束（因为考虑发牌动画与发牌器隐藏声音时间上的问题）
				GameStateManager.StateCurrect = GameStateManager.StateSortOut;

				//执行下一阶段
				GameStateManager.Execution();
			}
			else
			{
				//执行 GameStateDeal   2011.8.31
				GameStateManager.Execution();
			}

		}

		
	}

    /// <summary>
    /// Fires once per dealt card from the animation. The sound object is activated before Play,
    /// because an AudioSource on an inactive GameObject does not play.
    /// </summary>
    public void OnDealOneCardHandler(GameObject sender)
    {
        DealSound.active = true;

        DealSound.GetComponent<AudioSource>().Play();
    }

	/// <summary>
	/// Same flow as the seat-0 handler, using seat 1. It closes the round when forehander is 2.
	/// </summary>
	private void OnDealCardToSeatOneHandler(GameObject sender)
	{
        //位置转换
        seatDirection = (int)JlhsGameConfigData.GetPlayerDirection(1);

        //设置剩余牌数                                     2011.11.23
        GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SetLastCardCount(lastCardCount);

        if ((int)GlobalClass.CurrentPlayer. DeskDirection == seatDirection)
		{
			//位置下方为1号发牌器，即第一个玩家，但位置为0  2011.4.9
			GameStateManager.main.GameView.RolesVO.RolesVO[
				(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOneCard(lastCardCount - 1);
		}


		if (forehander == 2)
		{
			//此位置发牌结束，退出动画
			Dealer.GetComponent<Animation>().Stop(animationName);


			lastCardCount++;

			//达到10张牌后发牌流程结束
			if (lastCardCount == 11)
			{
				Card.active = false;

				SendCard.active = false;

				Dealer.active = false;

				//卸载事件
				DealerAnimationEvent.DealCardToSeatZero -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatZeroHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatOne -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatOneHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatTwo -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatTwoHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatThree -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatThreeHandler);


				//卸载事件
				DealerAnimationEvent.DealOneCard -= new TelnenexAnimationEvent.EventHandler(this.OnDealOneCardHandler);


				//当前阶段在发牌器物体全部隐藏后结束（因为考虑发牌动画与发牌器隐藏声音时间上的问题）
				GameStateManager.StateCurrect = GameStateManager.StateSortOut;

				//执行下一阶段
				GameStateManager.Execution();
			}
			else
			{
				//执行 GameStateDeal                    2011.11.23

				GameStateManager.Execution();
			}
		}
	}

	/// <summary>
	/// Seat-2 counterpart, which closes the round when forehander is 3.
	/// </summary>
	private void OnDealCardToSeatTwoHandler(GameObject sender)
	{
        //位置转换
        seatDirection = (int)JlhsGameConfigData.GetPlayerDirection(2);

        //设置剩余牌数                                  2011.11.23
        GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SetLastCardCount(lastCardCount);

        if ((int)GlobalClass.CurrentPlayer.DeskDirection == seatDirection)
		{
			//位置下方为1号发牌器，即第一个玩家，但位置为0  2011.4.9
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOneCard(lastCardCount - 1);
		}


		if (forehander == 3)
		{
			//此位置发牌结束，退出动画
			Dealer.GetComponent<Animation>().Stop(animationName);


			lastCardCount++;

			//达到10张牌后发牌流程结束
			if (lastCardCount == 11)
			{
				Card.active = false;

				SendCard.active = false;

				Dealer.active = false;

				//卸载事件
				DealerAnimationEvent.DealCardToSeatZero -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatZeroHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatOne -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatOneHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatTwo -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatTwoHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatThree -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatThreeHandler);

				//卸载事件
				DealerAnimationEvent.DealOneCard -= new TelnenexAnimationEvent.EventHandler(this.OnDealOneCardHandler);


				//当前阶段在发牌器物体全部隐藏后结束（因为考虑发牌动画与发牌器隐藏声音时间上的问题）
				GameStateManager.StateCurrect = GameStateManager.StateSortOut;

				//执行下一阶段
				GameStateManager.Execution();
			}
			else
			{
				//执行 GameStateDeal                 2011.11.23
				GameStateManager.Execution();
			}

		}

		
	}

	/// <summary>
	/// Seat-3 counterpart, which closes the round when forehander is 0, wrapping the pairing back
	/// around.
	/// </summary>
	private void OnDealCardToSeatThreeHandler(GameObject sender)
	{
        //位置转换
        seatDirection = (int)JlhsGameConfigData.GetPlayerDirection(3);

        //设置剩余牌数                          2011.11.23
        GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SetLastCardCount(lastCardCount);

        if ((int)GlobalClass.CurrentPlayer.DeskDirection == seatDirection)
		{
			//位置下方为1号发牌器，即第一个玩家，但位置为0  2011.4.9
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOneCard(lastCardCount - 1);
		}


		if (forehander == 0)
		{
			//此位置发牌结束，退出动画
			Dealer.GetComponent<Animation>().Stop(animationName);


			lastCardCount++;

			//达到10张牌后发牌流程结束
			if (lastCardCount == 11)
			{
				Card.active = false;

				SendCard.active = false;

				Dealer.active = false;

				//卸载事件
				DealerAnimationEvent.DealCardToSeatZero -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatZeroHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatOne -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatOneHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatTwo -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatTwoHandler);

				//卸载事件
				DealerAnimationEvent.DealCardToSeatThree -= new TelnenexAnimationEvent.EventHandler(OnDealCardToSeatThreeHandler);

				//卸载事件
                DealerAnimationEvent.DealOneCard -= new TelnenexAnimationEvent.EventHandler(this.OnDealOneCardHandler);


				//当前阶段在发牌器物体全部隐藏后结束（因为考虑发牌动画与发牌器隐藏声音时间上的问题）
				GameStateManager.StateCurrect = GameStateManager.StateSortOut;

				//执行下一阶段
				GameStateManager.Execution();
			}
			else
			{
				//执行 GameStateDeal                              2011.11.23

				GameStateManager.Execution();
			}

		}

		
	}




	#endregion

    #region IDisposable 成员

    /// <summary>
    /// Set once the references have been released. Later Dispose calls skip the release and only
    /// set the flag again.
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
    /// Releases the references and suppresses finalization, so the finalizer's Dispose(false) does
    /// not run afterward.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The explicit path and the finalizer path both drop the same references to the manager and
    /// scene objects. The objects are only unreferenced here, not destroyed.
    /// </summary>
    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {

            }
          
            GameStateManager = null;

            Dealer = null;

            Card = null;

            SendCard = null;

            DealerAnimationEvent = null;

            DealSound = null;
            
        }
        isDisposed = true;
    }

    /// <summary>
    /// Runs Dispose(false) only when Dispose was not called explicitly.
    /// </summary>
    ~JlhsGameStateDeal()
    {
        Dispose(false);
    }

    #endregion 

}
