/*
 * Plays the dealing animation round by round and mirrors each dealt card into the seat views. The
 * first Execution after InitGameData finds the forehand seat, loads the dealer, card and sound
 * objects once, and attaches five animation frame handlers. Each Execution while lastCardCount is
 * 1 to 13 plays the clip "SendCard_hs" followed by that seat number. The seat handlers write the
 * running count to their seat and reveal the local player's card. The handler for the seat just
 * before the forehand seat ends each round and re-enters the manager. At a count of 14 the props
 * are hidden, the handlers detached and StateSortOut takes over.
 */
using System;
using UnityEngine;

/// <summary>
/// 发牌状态
/// </summary>
public class TelnenexGameStateDeal : ITelnenexGameState, IDisposable
{
	/// <summary>
	/// 发牌人的游戏道具
	/// </summary>
	private GameObject Dealer;
	private GameObject Card;
	private GameObject SendCard;
	
	//动画帧事件
	private	TelnenexAnimationEvent	DealerAnimationEvent;
	private GameObject			DealSound;		//发牌声音
	
	/// <summary>
	/// The current deal round, 1 to 13. -1 means setup has not run, and 14 means dealing is over.
	/// </summary>
	private int lastCardCount;
	
	private int forehander;
	
	private string animationName;

	private TelnenexGameStateManager GameStateManager;

	private bool isDisposed;

	/// <summary>
	/// Scratch value shared by the four seat handlers, overwritten on every frame event.
	/// </summary>
	private int seatDirection = -1;

	/// <summary>
	/// 构造函数
	/// </summary>
	public TelnenexGameStateDeal(TelnenexGameStateManager GameStateManager)
	{
		isDisposed = false;
		
		this.GameStateManager = GameStateManager;
		
		lastCardCount = -1;
		
		animationName = string.Empty;
	}

	/// <summary>
	/// 实现接口函数
	/// </summary>
	public void Execution()
	{
		// Setup runs once per deal because only InitGameData puts the count back to -1. The
		// handlers attached below are removed when the count reaches 14.
		if (lastCardCount == -1) {
			lastCardCount = 1;

			//从游戏数据中获得发牌人座次
			forehander = (int)(TelnenexGameConfigData.GetPlayerDirection(GameStateManager.GameJudge.Forehander));

			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonReady();

			//加载发牌者
			if(Dealer == null)
			{
				Dealer = GameStateManager.main.GameResource.ResourceInScenes.resDealCard["UI_DealCard"];
				Card = GameStateManager.main.GameResource.ResourceInScenes.resDealCard["Card"];
				SendCard = GameStateManager.main.GameResource.ResourceInScenes.resDealCard["SendCard"];
				
				DealSound = GameStateManager.main.GameResource.ResourceInScenes.resSounds["Deal"];
				DealSound.GetComponent<AudioSource>().volume = 1f;
				
				DealerAnimationEvent = Dealer.GetComponent<TelnenexAnimationEvent>();
			}
			
			//增加动画帧事件
			if(DealerAnimationEvent != null)
			{
				DealerAnimationEvent.DealOneCard += OnDealOneCardHandler;
				DealerAnimationEvent.DealCardToSeatOne += OnDealCardToSeatOneHandler;
				DealerAnimationEvent.DealCardToSeatTwo += OnDealCardToSeatTwoHandler;
				DealerAnimationEvent.DealCardToSeatThree += OnDealCardToSeatThreeHandler;
				DealerAnimationEvent.DealCardToSeatZero += OnDealCardToSeatZeroHandler;
			}
		}

		if((lastCardCount > 0) && (lastCardCount < 14))
		{
			// The clip depends on the forehand seat; for example, forehander 2 plays
			// "SendCard_hs2".
			animationName = "SendCard_hs" + forehander;
			
			Dealer.GetComponent<Animation>().clip = Dealer.GetComponent<Animation>().GetClip(animationName);
			// Round one also shows the props and clears every role to Waitting before the first
			// clip plays.
			if(lastCardCount == 1)
			{
				Card.SetActive(true);
				SendCard.SetActive(true);
				Dealer.SetActive(true);
				
				for(int i=0; i<4; i++)
				{
					GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState = TelnenexRoleStateEnum.Waitting;
				}
			}
			
			Dealer.GetComponent<Animation>().Play(animationName);
		}

	}
	
	public void InitGameData()
	{
		lastCardCount = -1;
		
		// Seat 0 mapped through GetPlayerDirection is the default until Execution reads the
		// judge's forehand.
		forehander = (int)(TelnenexGameConfigData.GetPlayerDirection(0));
		
		animationName = string.Empty;
	}

	/// <summary>
	/// 实现接口函数
	/// </summary>
	public void OnEnd()
	{
	}

	/// <summary>
	/// 发牌至玩家0的事件处理器
	/// </summary>
	private void OnDealCardToSeatZeroHandler(GameObject sender)
	{
		// Seat numbers go through GetPlayerDirection before they index RolesVO.
		seatDirection = (int)TelnenexGameConfigData.GetPlayerDirection(0);

		GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SetLastCardCount(lastCardCount);
		
		if((int)GlobalClass.CurrentPlayer.DeskDirection == seatDirection)
		{
			// ShowOneCard takes a zero-based index, so round 1 reveals card 0 and round 13 reveals
			// card 12.
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOneCard(lastCardCount-1);
		}
		
		// A seat handler ends the round only when its seat comes just before the forehand seat in
		// 0-1-2-3 order: forehander 1 ends in seat zero, 2 in seat one, 3 in seat two and 0 in
		// seat three.
		if(forehander == 1)
		{
			Dealer.GetComponent<Animation>().Stop(animationName);
			
			lastCardCount++;
			
			// Round 13 raises the count to 14, outside the 1 to 13 range Execution plays, so the
			// deal hands off.
			if(lastCardCount == 14)
			{
				//发牌结束切换到下一个状态
				Card.SetActive(false);
				SendCard.SetActive(false);
				Dealer.SetActive(false);

				DealerAnimationEvent.DealCardToSeatZero -= OnDealCardToSeatZeroHandler;
				DealerAnimationEvent.DealCardToSeatOne -= OnDealCardToSeatOneHandler;
				DealerAnimationEvent.DealCardToSeatTwo -= OnDealCardToSeatTwoHandler;
				DealerAnimationEvent.DealCardToSeatThree -= OnDealCardToSeatThreeHandler;
				DealerAnimationEvent.DealOneCard -= OnDealOneCardHandler;

				GameStateManager.StateCurrect = GameStateManager.StateSortOut;
				GameStateManager.Execution();
			}
			else
			{
				// StateCurrect is still this deal state, so re-entering the manager plays the next
				// round's clip.
				GameStateManager.Execution();
			}
		}
	}
	
	/// <summary>
	/// 发牌音效
	/// </summary>
	public void OnDealOneCardHandler(GameObject sender)
	{
		// Fired by the animation's own frame event, so the sound follows the clip timing rather
		// than the round count.
		DealSound.SetActive(true);
		DealSound.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// 发牌至玩家1的事件处理器
	/// </summary>
	private void OnDealCardToSeatOneHandler(GameObject sender)
	{
		seatDirection = (int)TelnenexGameConfigData.GetPlayerDirection(1);
		GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SetLastCardCount(lastCardCount);
		
		if((int)GlobalClass.CurrentPlayer.DeskDirection == seatDirection)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOneCard(lastCardCount-1);
		}
		
		// Same round-end rule as seat zero; this seat closes rounds when forehander is 2.
		if(forehander == 2)
		{
			Dealer.GetComponent<Animation>().Stop(animationName);
			
			lastCardCount++;
			
			if(lastCardCount == 14)
			{
				//发牌结束切换到下一个状态
				Card.SetActive(false);
				SendCard.SetActive(false);
				Dealer.SetActive(false);

				DealerAnimationEvent.DealCardToSeatZero -= OnDealCardToSeatZeroHandler;
				DealerAnimationEvent.DealCardToSeatOne -= OnDealCardToSeatOneHandler;
				DealerAnimationEvent.DealCardToSeatTwo -= OnDealCardToSeatTwoHandler;
				DealerAnimationEvent.DealCardToSeatThree -= OnDealCardToSeatThreeHandler;
				DealerAnimationEvent.DealOneCard -= OnDealOneCardHandler;

				GameStateManager.StateCurrect = GameStateManager.StateSortOut;
				GameStateManager.Execution();
			}
			else
			{
				GameStateManager.Execution();
			}
		}
	}
	
	/// <summary>
	/// 发牌至玩家2的事件处理器
	/// </summary>
	private void OnDealCardToSeatTwoHandler(GameObject sender)
	{
		seatDirection = (int)TelnenexGameConfigData.GetPlayerDirection(2);
		GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SetLastCardCount(lastCardCount);
		
		if((int)GlobalClass.CurrentPlayer.DeskDirection == seatDirection)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOneCard(lastCardCount-1);
		}
		
		// Closes rounds when forehander is 3.
		if(forehander == 3)
		{
			Dealer.GetComponent<Animation>().Stop(animationName);
			
			lastCardCount++;
			
			if(lastCardCount == 14)
			{
				//发牌结束切换到下一个状态
				Card.SetActive(false);
				SendCard.SetActive(false);
				Dealer.SetActive(false);

				DealerAnimationEvent.DealCardToSeatZero -= OnDealCardToSeatZeroHandler;
				DealerAnimationEvent.DealCardToSeatOne -= OnDealCardToSeatOneHandler;
				DealerAnimationEvent.DealCardToSeatTwo -= OnDealCardToSeatTwoHandler;
				DealerAnimationEvent.DealCardToSeatThree -= OnDealCardToSeatThreeHandler;
				DealerAnimationEvent.DealOneCard -= OnDealOneCardHandler;

				GameStateManager.StateCurrect = GameStateManager.StateSortOut;
				GameStateManager.Execution();
			}
			else
			{
				GameStateManager.Execution();
			}
		}
	}
	
	/// <summary>
	/// 发牌至玩家3的事件处理器
	/// </summary>
	private void OnDealCardToSeatThreeHandler(GameObject sender)
	{
		seatDirection = (int)TelnenexGameConfigData.GetPlayerDirection(3);
		GameStateManager.main.GameView.RolesVO.RolesVO[seatDirection].SetLastCardCount(lastCardCount);
		
		if((int)GlobalClass.CurrentPlayer.DeskDirection == seatDirection)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].ShowOneCard(lastCardCount-1);
		}
		
		// Closes rounds when forehander is 0, wrapping around from the last seat.
		if(forehander == 0)
		{
			Dealer.GetComponent<Animation>().Stop(animationName);
			
			lastCardCount++;
			
			if(lastCardCount == 14)
			{
				//发牌结束切换到下一个状态
				Card.SetActive(false);
				SendCard.SetActive(false);
				Dealer.SetActive(false);

				DealerAnimationEvent.DealCardToSeatZero -= OnDealCardToSeatZeroHandler;
				DealerAnimationEvent.DealCardToSeatOne -= OnDealCardToSeatOneHandler;
				DealerAnimationEvent.DealCardToSeatTwo -= OnDealCardToSeatTwoHandler;
				DealerAnimationEvent.DealCardToSeatThree -= OnDealCardToSeatThreeHandler;
				DealerAnimationEvent.DealOneCard -= OnDealOneCardHandler;

				GameStateManager.StateCurrect = GameStateManager.StateSortOut;
				GameStateManager.Execution();
			}
			else
			{
				GameStateManager.Execution();
			}
		}
	}

	#region DisPose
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
	
	protected void Dispose(bool Diposing)
	{
		if(!isDisposed)
		{
			if(Diposing)
			{
			}
			
			// Only references are dropped; frame handlers attached during a deal that never
			// reached 14 stay on DealerAnimationEvent.
			GameStateManager = null;
			Dealer = null;
			Card = null;
			SendCard = null;
			DealerAnimationEvent = null;
			DealSound = null;
		}
		
		isDisposed = true;
	}
	
	~TelnenexGameStateDeal()
	{
		Dispose(false);
	}
	#endregion
}
