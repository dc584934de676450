/*
 * Shows the liang cards and grants ding rights to the seats that did not show them. One Execution
 * call builds the liang prefab or prefabs and sets CanDingPai on every other seat while recounting
 * CountDingPai. It then plays the first seat's bubbles, sound and prefab, subscribes HideBubble to
 * main's timer event with a 1-second TimerInvoke, and returns statePlayer to -1. HideBubble
 * unsubscribes itself and hides the first seat's circle bubble; when there are two entries, it
 * also plays the second seat's prefab and sound.
 */
using UnityEngine;

public class JlhsGameStateLiangCard : ITelnenexGameState, System.IDisposable
{
	private JlhsGameStateManager GameStateManager;

	/// <summary>
	/// Step counter within one Execution call: -1 setup, 0 reveal, 1 or 2 during the reveal. With
	/// one or two liang entries it is back at -1 when the call returns, while an empty list leaves
	/// it at 1.
	/// </summary>
	private int statePlayer;

	private bool isDisposed;

	public JlhsGameStateLiangCard(JlhsGameStateManager GameStateManager)
	{
		isDisposed = false;
		this.GameStateManager = GameStateManager;
		statePlayer = -1;
	}

	public void InitGameData()
	{
		statePlayer = -1;
	}

	public void OnEnd()
	{
	}

	public void Execution()
	{
		Debug.Log("亮牌阶段");
		if (statePlayer == -1)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipWaitForLiangCardOrQiuCard(false);
			if (GameStateManager.GameJudge.LiangPaiDataList.Count == 1)
			{
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.DoubleRedTen, GameStateManager.GameJudge.LiangPaiDataList[0].Cards);
				// CountDingPai is reset and recounted over all four roles. Example: one entry at
				// seat 2 marks seats 0, 1 and 3, so CountDingPai is 3; two entries at seats 1 and
				// 3 mark seats 0 and 2, giving 2.
				GameStateManager.GameJudge.CountDingPai = 0;
				for (int j = 0; j < 4; j++)
				{
					// The test uses each role's SeatDirection, not the loop index j.
					if ((int)GameStateManager.main.GameView.RolesVO.RolesVO[j].SeatDirection != GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection)
					{
						GameStateManager.main.GameView.RolesVO.RolesVO[j].CanDingPai = true;
						GameStateManager.GameJudge.CountDingPai++;
					}
				}
			}
			else if (GameStateManager.GameJudge.LiangPaiDataList.Count == 2)
			{
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.SingleRedTen, GameStateManager.GameJudge.LiangPaiDataList[0].Cards);
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.SingleRedTen, GameStateManager.GameJudge.LiangPaiDataList[1].Cards);
				GameStateManager.GameJudge.CountDingPai = 0;
				for (int j = 0; j < 4; j++)
				{
					if ((int)GameStateManager.main.GameView.RolesVO.RolesVO[j].SeatDirection != GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection && (int)GameStateManager.main.GameView.RolesVO.RolesVO[j].SeatDirection != GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection)
					{
						GameStateManager.main.GameView.RolesVO.RolesVO[j].CanDingPai = true;
						GameStateManager.GameJudge.CountDingPai++;
					}
				}
			}
			statePlayer = 0;
		}
		if (statePlayer == 0)
		{
			statePlayer = 1;
			// statePlayer was just set to 1, so only the liang list's count picks the branch.
			if (GameStateManager.GameJudge.LiangPaiDataList.Count == 1 && statePlayer == 1)
			{
				statePlayer = 2;
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].DisplayBubbleTipLiangCard(true, JlhsRoleBubbleRectEnum.LiangPai);
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].DisplayBubbleTipChaCard(true, TelnenexRoleBubbleCircleEnum.LiangPai);
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].HumanSound.PlayLiangCardSound();
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].PlayLiangCardPrefab();
				GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = Resources.Load("Sounds/LiangDoubleRedTen") as AudioClip;
				GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
				// HideBubble is added each time a reveal branch runs and removes itself when
				// called.
				GameStateManager.main.OnTimerInvokeEvent += HideBubble;
				GameStateManager.main.TimerInvoke(1f);
			}
			else if (GameStateManager.GameJudge.LiangPaiDataList.Count == 2 && statePlayer == 1)
			{
				statePlayer = 2;
				// With two entries only the first seat gets bubbles and a voice now; the second
				// seat's prefab and sound wait for HideBubble.
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].DisplayBubbleTipChaCard(true, TelnenexRoleBubbleCircleEnum.LiangPai);
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].DisplayBubbleTipLiangCard(true, JlhsRoleBubbleRectEnum.LiangPai);
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].HumanSound.PlayLiangCardSound();
				GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].PlayLiangCardPrefab();
				GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = Resources.Load("Sounds/LiangSingleRedTen") as AudioClip;
				GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
				GameStateManager.main.OnTimerInvokeEvent += HideBubble;
				GameStateManager.main.TimerInvoke(1f);
			}
		}
		if (statePlayer == 2)
		{
			// Reached in the same call, so statePlayer is -1 before the 1-second timer fires.
			statePlayer = -1;
		}
	}

	private void HideBubble(GameObject sender)
	{
		GameStateManager.main.OnTimerInvokeEvent -= HideBubble;
		// HideBubble reads LiangPaiDataList[0] when the timer fires, so the judge's list must
		// still hold that entry then.
		GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].DisplayBubbleTipChaCard(false, TelnenexRoleBubbleCircleEnum.LiangPai);
		if (GameStateManager.GameJudge.LiangPaiDataList.Count == 2)
		{
			GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection].PlayLiangCardPrefab();
			GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = Resources.Load("Sounds/LiangSingleRedTen") as AudioClip;
			GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
		}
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

	/// <summary>
	/// On both the explicit and the finalizer path only the manager reference is dropped; later
	/// calls just set isDisposed again.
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

	~JlhsGameStateLiangCard()
	{
		Dispose(false);
	}
}
