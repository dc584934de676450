using System;

/// <summary>
/// 游戏流程状态机。Execution only runs the current state; the states and JlhsMain switch by
/// assigning StateCurrect and calling Execution again.
/// </summary>
public class JlhsGameStateManager : IDisposable
{
	public JlhsMain main;

	public JlhsGameJudge GameJudge;

	public ITelnenexGameState StateSelectRole;
	public ITelnenexGameState StateWaitStart;
	public ITelnenexGameState StateShuffling;
	public ITelnenexGameState StateDeal;
	public ITelnenexGameState StateSortOut;
	public ITelnenexGameState StateBidCard;
	public ITelnenexGameState StateLiangCard;
	public ITelnenexGameState StateJiuCard;
	public ITelnenexGameState StateDingCardOrSurrender;
	public ITelnenexGameState StateStartRound;
	public ITelnenexGameState StateEndRound;
	public ITelnenexGameState StateReadyNextRound;

	public ITelnenexGameState StateCurrect;

	//上一个出牌的方位，-1为没有
	public int LastPlayingStation;
	//新的一轮，可以随便出牌
	public bool IsNewTurn;
	//本轮第一手牌（选择出牌语音）
	public bool IsTheFirst;
	//服务器的阶段：1 亮牌揪牌，2 顶牌投降，3 出牌
	public int GameStateFromServer;
	//叫牌阶段放弃的次数
	public int CountCancel;
	//已经发出出牌请求，等服务器通知下个出牌玩家
	public bool BRequestOutCard;

	private ITelnenexGameState[] states;

	/// <summary>
	/// main is set before the states are built, since their constructors already use it.
	/// </summary>
	public JlhsGameStateManager(JlhsMain main)
	{
		this.main = main;
		GameJudge = new JlhsGameJudge();
		for (int i = 0; i < 4; i++)
		{
			GameJudge.OutCardPositionList.Add(main.GameResource.ResourceInScenes.resTableCard["Container" + i]);
		}
		StateSelectRole = new JlhsGameStateSelectRole(this);
		StateWaitStart = new JlhsGameStateWaitStart(this);
		StateShuffling = new JlhsGameStateShuffling(this);
		StateDeal = new JlhsGameStateDeal(this);
		StateSortOut = new JlhsGameStateSortOut(this);
		StateBidCard = new JlhsGameStateBidCard(this);
		StateLiangCard = new JlhsGameStateLiangCard(this);
		StateJiuCard = new JlhsGameStateJiuCard(this);
		StateDingCardOrSurrender = new JlhsGameStateDingCardOrSurrender(this);
		StateStartRound = new JlhsGameStateStartRound(this);
		StateEndRound = new JlhsGameStateEndRound(this);
		StateReadyNextRound = new JlhsGameStateReadyNextRound(this);
		states = new ITelnenexGameState[] { StateSelectRole, StateWaitStart, StateShuffling, StateDeal, StateSortOut, StateBidCard,
			StateLiangCard, StateJiuCard, StateDingCardOrSurrender, StateStartRound, StateEndRound, StateReadyNextRound };
		ClearRound();
	}

	/// <summary>
	/// 当前要操作的方位，-1为未知。It is kept in the judge, which the cards read.
	/// </summary>
	public int CurrectPlayingStation
	{
		get { return GameJudge.CurrectPlayingStation; }
		set { GameJudge.CurrectPlayingStation = value; }
	}

	public void Execution()
	{
		StateCurrect.Execution();
	}

	/// <summary>
	/// 清除所有玩家的准备标记，自己之外的玩家重新准备
	/// </summary>
	public void ClearReadyState()
	{
		for (int i = 0; i < 4; i++)
		{
			main.GameView.RolesVO.RolesVO[i].InitNoReady();
			main.GameView.RolesVO.RolesVO[i].HideBubbleTipReady();
		}
		foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
		{
			if (user != null && user.DeskIndex != GlobalClass.CurrentPlayer.DeskIndex)
			{
				user.IsReady = false;
			}
		}
	}

	/// <summary>
	/// 清除上一局的数据：every state, the judge's round records and each seat's counters.
	/// GameOver is left as it is, since ready messages count only while it is set.
	/// </summary>
	public void ClearLastTurnData()
	{
		foreach (ITelnenexGameState state in states)
		{
			state.InitGameData();
		}
		GameJudge.InitGameData();
		ClearRound();
		for (int i = 0; i < 4; i++)
		{
			main.GameView.RolesVO.RolesVO[i].InitGameData();
		}
	}

	private void ClearRound()
	{
		CurrectPlayingStation = -1;
		LastPlayingStation = -1;
		IsNewTurn = true;
		IsTheFirst = true;
		CountCancel = 0;
		GameStateFromServer = 0;
		BRequestOutCard = false;
	}

	public void Dispose()
	{
		foreach (ITelnenexGameState state in states)
		{
			((IDisposable)state).Dispose();
		}
	}
}
