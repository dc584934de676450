/// <summary>
/// 整理手牌：排序并摆好自己的手牌，然后进入叫牌。Phase, calling and reveal messages that came
/// during the shuffle are replayed here through their handlers.
/// </summary>
public class JlhsGameStateSortOut : ITelnenexGameState, System.IDisposable
{
	private JlhsGameStateManager GameStateManager;

	/// <summary>
	/// Stays -1 until the first Execution of a round; InitGameData puts it back so the next round
	/// sorts again.
	/// </summary>
	private int currectStatus;

	public JlhsGameStateSortOut(JlhsGameStateManager GameStateManager)
	{
		this.GameStateManager = GameStateManager;
		currectStatus = -1;
	}

	public void Execution()
	{
		if (currectStatus != -1)
		{
			return;
		}
		currectStatus = 0;
		JlhsMain main = GameStateManager.main;
		JlhsRoleVO me = main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection];
		me.SortCards();
		me.MoveCardsToMiddle();
		me.MoveCardsToSide();
		me.AddCardsEvent();

		// PlayingState and StateCurrect are set before any replay, so the replayed messages are
		// handled with the bidding state already current.
		GameStateManager.GameJudge.PlayingState = TelnenexPlayingState.WaitForBidThen;
		GameStateManager.StateCurrect = GameStateManager.StateBidCard;

		// Phase 1 comes before the calling messages, phases 2 and 3 after them.
		short phase = main.CurrentPhaseGotoCache;
		// A cached phase of 0 is neither 1 nor above 1, so it is not replayed. A cached 2, for
		// example, is replayed last, after the calling and reveal caches.
		main.CurrentPhaseGotoCache = 0;
		if (phase == 1)
		{
			ReplayPhase(phase);
		}
		if (main.CurrentJiaoPlayerCache > -1)
		{
			TelnenexDataClass.BidCardResponseData bidCard = new TelnenexDataClass.BidCardResponseData();
			bidCard.station = main.CurrentJiaoPlayerCache;
			// Each cache is cleared before its handler runs, so each stored message is replayed at
			// most once.
			main.CurrentJiaoPlayerCache = -1;
			main.OnResponseStartJiaoCard(DataParse.DataPackage(bidCard));
		}
		if (main.LiangCardResultCache != null)
		{
			TelnenexDataClass.LiangCardResult liangCardResult = main.LiangCardResultCache.Value;
			main.LiangCardResultCache = null;
			main.OnResponseGetLiangCardResult(DataParse.DataPackage(liangCardResult));
		}
		if (main.QiuCardResultCache != null)
		{
			TelnenexDataClass.QiuCardResult qiuCardResult = main.QiuCardResultCache.Value;
			main.QiuCardResultCache = null;
			main.OnResponseGetQiuCardResult(DataParse.DataPackage(qiuCardResult));
		}
		if (phase > 1)
		{
			ReplayPhase(phase);
		}
	}

	private void ReplayPhase(int phase)
	{
		// Wraps the phase id in a PhaseGoto packet and passes it, packed by DataParse, to
		// OnResponseTurnNextPhase.
		TelnenexDataClass.PhaseGoto phaseGoto = new TelnenexDataClass.PhaseGoto();
		phaseGoto.phaseID = phase;
		GameStateManager.main.OnResponseTurnNextPhase(DataParse.DataPackage(phaseGoto));
	}

	public void OnEnd()
	{
	}

	public void InitGameData()
	{
		currectStatus = -1;
	}

	public void Dispose()
	{
		// Only the manager reference is dropped; this class has no finalizer or disposed flag.
		GameStateManager = null;
	}
}
