/// <summary>
/// 等待其他玩家准备：每收到一个准备消息就显示已准备玩家的准备动画。The deal ends it.
/// </summary>
public class JlhsGameStateWaitStart : ITelnenexGameState, System.IDisposable
{
	private JlhsGameStateManager GameStateManager;

	public JlhsGameStateWaitStart(JlhsGameStateManager GameStateManager)
	{
		this.GameStateManager = GameStateManager;
	}

	public void Execution()
	{
		// The player is ready and the round has not begun: GameParent offers a desk change and shows
		// a match invitation only in this status.
		GameStateManager.main.gameStatus = GameStatus.Ready;
		foreach (UserInfo user in GlobalClass.CurrenDeskInfo.UserList)
		{
			if (user == null || !user.IsReady || !GameStateManager.main.GameView.RolesVO.RolesVO.ContainsKey((int)user.DeskDirection))
			{
				continue;
			}
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)user.DeskDirection].PlayPrefabsReady();
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)user.DeskDirection].CurrectState = JlhsRoleStateEnum.SitDown;
		}
	}

	public void OnEnd()
	{
	}

	public void InitGameData()
	{
	}

	public void Dispose()
	{
		GameStateManager = null;
	}
}
