/*
 * Manages the shuffle stage's animation object and sound. The constructor builds the animation
 * hidden. On the first call of each round, Execution resets GameOver, the seats and the user
 * states, and rebuilds the animation if EnterNextPhase destroyed it. A guarded block then shows
 * the animation once and schedules EnterNextPhase. InitGameData must run before the state is
 * reused, since it clears both guards.
 */
using UnityEngine;

/// <summary>
/// Plays the shuffle animation and sound for three seconds, then moves to StateDeal, which deals
/// the cards.
/// </summary>
public class JlhsGameStateShuffling : ITelnenexGameState, System.IDisposable
{
	private JlhsGameStateManager GameStateManager;

	private GameObject ShufflingPrefab;

	private bool isPlayShufflingPrefab;

	private int currectStatus;

	private GameObject ShufflingSound;

	private bool isDisposed;

	public JlhsGameStateShuffling(JlhsGameStateManager GameStateManager)
	{
		isDisposed = false;
		this.GameStateManager = GameStateManager;
		isPlayShufflingPrefab = false;
		// The animation instance is parented under the scene object named ShufflingPanel, placed
		// at its origin with unit scale, and kept inactive until Execution shows it.
		ShufflingPrefab = Object.Instantiate(TelnenexMain.hsGameResource.shufflingPrefab);
		ShufflingPrefab.transform.parent = GameObject.Find("ShufflingPanel").transform;
		ShufflingPrefab.transform.localPosition = Vector3.zero;
		ShufflingPrefab.transform.localScale = Vector3.one;
		ShufflingPrefab.active = false;
		// The sound object comes from the scene's sound table under the key Shuffling; this class
		// only toggles and plays it.
		ShufflingSound = GameStateManager.main.GameResource.ResourceInScenes.resSounds["Shuffling"];
		ShufflingSound.active = false;
		ShufflingSound.GetComponent<AudioSource>().volume = 1f;
		currectStatus = -1;
	}

	public void Execution()
	{
		if (currectStatus == -1)
		{
			currectStatus = 0;
			GameStateManager.GameJudge.GameOver = false;
			for (int i = 0; i < 4; i++)
			{
				GameStateManager.main.GameView.RolesVO.RolesVO[i].CurrectState = JlhsRoleStateEnum.SitDown;
			}
			// EnterNextPhase destroys the instance and nulls this field, so a round that follows
			// it rebuilds the animation here.
			if (ShufflingPrefab == null)
			{
				ShufflingPrefab = Object.Instantiate(TelnenexMain.hsGameResource.shufflingPrefab);
				ShufflingPrefab.transform.parent = GameObject.Find("ShufflingPanel").transform;
				ShufflingPrefab.transform.localPosition = Vector3.zero;
				ShufflingPrefab.transform.localScale = Vector3.one;
				ShufflingPrefab.active = false;
			}
			foreach (int key in GameStateManager.main.GameView.RolesVO.RolesVO.Keys)
			{
				GameStateManager.main.GameView.RolesVO.RolesVO[key].HideBubbleTipReady();
			}
			GlobalClass.CurrentPlayer.UserState = PlayerState.USER_PLAY_GAME;
			UserInfo[] userList = GlobalClass.CurrenDeskInfo.UserList;
			foreach (UserInfo userInfo in userList)
			{
				if (userInfo != null)
				{
					userInfo.UserState = PlayerState.USER_PLAY_GAME;
				}
			}
		}
		GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].RoleButtonVO.HideButtonReady();
		// The flag keeps repeated Execution calls from restarting the sound or adding a second
		// EnterNextPhase subscription; only InitGameData clears it.
		if (!isPlayShufflingPrefab)
		{
			ShufflingPrefab.active = true;
			isPlayShufflingPrefab = true;
			ShufflingSound.active = true;
			ShufflingSound.GetComponent<AudioSource>().Play();
			GameStateManager.main.OnTimerInvokeEvent += EnterNextPhase;
			GameStateManager.main.TimerInvoke(3f);
		}
	}

	public void OnEnd()
	{
	}

	public void EnterNextPhase(GameObject sender)
	{
		GameStateManager.main.OnTimerInvokeEvent -= EnterNextPhase;
		// The field is nulled before DestroyImmediate, which is what lets the next round's setup
		// see that it must rebuild the animation.
		GameObject gameObject = ShufflingPrefab;
		ShufflingPrefab = null;
		Object.DestroyImmediate(gameObject);
		gameObject = null;
		ShufflingSound.GetComponent<AudioSource>().Stop();
		ShufflingSound.active = false;
		GameStateManager.StateCurrect = GameStateManager.StateDeal;
		GameStateManager.Execution();
	}

	public void InitGameData()
	{
		// Without both resets, the next Execution would skip setup and the show block, so no
		// animation, sound or state change would follow.
		isPlayShufflingPrefab = false;
		currectStatus = -1;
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
		if (!isDisposed)
		{
			if (Diposing)
			{
			}
			GameStateManager = null;
			ShufflingSound = null;
		}
		isDisposed = true;
	}

	~JlhsGameStateShuffling()
	{
		Dispose(false);
	}
}
