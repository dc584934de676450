/*
 * Plays the jiu-card reveal and the liang cards that follow it, then marks which seats may ding or
 * surrender in the next step. A single Execution call moves statePlayer from -1 through 0 to 1.
 * Along the way it builds the jiu and liang prefabs from the judge's JiuPaiData and
 * LiangPaiDataList, sets CanDingPai, CanSurrender and CountDingPai, then plays the jiu bubbles,
 * sounds and prefab. It ends by subscribing PlayLingCardAnimation to main's timer event and
 * calling TimerInvoke. That callback unsubscribes itself, plays the liang prefabs with their sound
 * and sets statePlayer back to -1.
 */
using System;
using UnityEngine;

public class JlhsGameStateJiuCard : ITelnenexGameState, IDisposable
{
    #region 对象成员(Object Members)

    private JlhsGameStateManager GameStateManager;
	/// <summary>
	/// Step counter: -1 before setup, 0 after the prefabs are built, 1 once the jiu reveal has
	/// played. Values 2 and 3 are set only inside PlayLingCardAnimation, which ends at -1 when the
	/// liang list has one or two entries.
	/// </summary>
	private int statePlayer;
	/// <summary>
	/// True while the 1-second timer for PlayLingCardAnimation is running.
	/// </summary>
	private bool timerPending;

    #endregion

    #region 构造函数(Constructor)

    public JlhsGameStateJiuCard( JlhsGameStateManager GameStateManager )
    {
        //初始化资源(initialize resource)
        this.isDisposed = false;
        this.GameStateManager = GameStateManager;
        this.statePlayer = ( int )-1;
    }

    /// <summary>
    /// The manager's ClearLastTurnData calls this on every state; here only statePlayer is reset.
    /// </summary>
    public void InitGameData()
    {
        this.statePlayer = ( int )-1;
    }
    
    #endregion

    #region 方法和函数(Methods And Functions)

    #region ITelnenexGameState 成员(Members)

    /// <summary>
    /// Nothing is torn down here: the timer subscription is removed by PlayLingCardAnimation
    /// itself.
    /// </summary>
    public void OnEnd()
    {
    }

    /// <summary>
    /// 游戏揪牌阶段执行逻辑(Active the game logic in the state of  collapse card)
    /// </summary>
    public void Execution()
    {
        Debug.Log( "揪牌阶段" );
        //进入揪牌阶段
        if (this.statePlayer == -1)
        {
            Debug.Log( "@1" );

            GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].DisplayFontTipWaitForLiangCardOrQiuCard( false );
            Debug.Log( "@2" );
            //显示揪牌动画
            if (GameStateManager.GameJudge.JiuPaiData.CardCount == 3)
            {
                Debug.Log( "@3" );
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].InitJiuCardPrefab(EnumJlhsBidCardType.JiuCardCannon, GameStateManager.GameJudge.JiuPaiData.Cards);
                Debug.Log( "@4" );
            }
            else if (GameStateManager.GameJudge.JiuPaiData.CardCount == 4)
            {
                Debug.Log( "@5" );
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].InitJiuCardPrefab(EnumJlhsBidCardType.JiuCardBoom, GameStateManager.GameJudge.JiuPaiData.Cards);
                Debug.Log( "@6" );
            }

            // Only on the local seat are the jiu cards bound into the hand, then moved to the
            // middle and back to the side.
            if (GameStateManager.GameJudge.JiuPaiData.SeatDirection == (int)GlobalClass.CurrentPlayer.DeskDirection)
            {
                Debug.Log( "@7 : " + GameStateManager.GameJudge.JiuPaiData.Cards );
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].BindJiuCards( GameStateManager.GameJudge.JiuPaiData.Cards );
                Debug.Log( "@8" );
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToMiddle();
                Debug.Log( "@9" );
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToSide();
                Debug.Log( "@10" );
            }
            Debug.Log( "@11" );
            //显示亮牌动画
            if (GameStateManager.GameJudge.LiangPaiDataList.Count == 1)
            {
                Debug.Log( "@12" );
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.DoubleRedTen, GameStateManager.GameJudge.LiangPaiDataList[0].Cards);
                Debug.Log( "@13" );
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].CanDingPai = true;
                Debug.Log( "@14" );
                GameStateManager.GameJudge.CountDingPai = 1;
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].CanSurrender = true;
                Debug.Log( "@15" );
            }
            else if (GameStateManager.GameJudge.LiangPaiDataList.Count == 2)
            {
                Debug.Log( "@16" );
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.SingleRedTen, GameStateManager.GameJudge.LiangPaiDataList[0].Cards);
                Debug.Log( "@17" );
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].CanDingPai = true;
                Debug.Log( "@18" );
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection].InitLiangCardPrefab(EnumJlhsBidCardType.SingleRedTen, GameStateManager.GameJudge.LiangPaiDataList[1].Cards);
                Debug.Log( "@19" );
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection].CanDingPai = true;
                Debug.Log( "@20" );
                GameStateManager.GameJudge.CountDingPai = 2;
            }
            // Moving to 0 lets the reveal block below run in this same call.
            this.statePlayer = 0;
        }
        Debug.Log( "@21" );

        //提示播放揪牌声音和动画
        if (this.statePlayer == 0)
        {
            // Advanced first, so the bubbles and sounds in this block play once per setup.
            this.statePlayer = 1;

            GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].DisplayBubbleTipLiangCard( true, JlhsRoleBubbleRectEnum.JiuPai );
            Debug.Log( "@22" );
            GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].DisplayBubbleTipChaCard( true, TelnenexRoleBubbleCircleEnum.JiuPai );
            Debug.Log( "@23" );
            GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].HumanSound.PlayJiuCardSound();
            Debug.Log( "@24" );
            GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].PlayJiuCardPrefab();
            Debug.Log( "@25" );
            // The jiu sound is loaded from Resources on each reveal and played on the shared scene
            // audio source, replacing whatever clip it held.
            GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load( "Sounds/JiuPai" );
            GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
            Debug.Log( "@26" );
            // After the bind above, the local hand is sorted and then moved to the middle and to
            // the side again.
            if (GameStateManager.GameJudge.JiuPaiData.SeatDirection == (int)GlobalClass.CurrentPlayer.DeskDirection)
            {
                Debug.Log( "@27" );
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].SortCards();
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToMiddle();
                GameStateManager.main.GameView.RolesVO.RolesVO[( int )GlobalClass.CurrentPlayer.DeskDirection].MoveCardsToSide();

            }
            Debug.Log( "@28" );
        }
        //播放完揪牌，延时1秒让亮出的两张牌出来
        if (this.statePlayer == 1 && !this.timerPending)
        {
            // The handler is subscribed and the 1-second timer started once until it fires.
            this.timerPending = true;
            GameStateManager.main.OnTimerInvokeEvent += this.PlayLingCardAnimation;
            GameStateManager.main.TimerInvoke( 1 );
        }
    }

    /// <summary>
    /// 延时显示亮牌动画(Delay ring the lighting cards animation)
    /// </summary>
    private void PlayLingCardAnimation(GameObject sender)
    {
        Debug.Log( "PlayLangCardAnimation" );
        // Unsubscribed first so this handler runs once per TimerInvoke, and timerPending is
        // cleared so the next round can schedule it again.
        GameStateManager.main.OnTimerInvokeEvent -= this.PlayLingCardAnimation;
        this.timerPending = false;
        GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.JiuPaiData.SeatDirection].DisplayBubbleTipChaCard( false, TelnenexRoleBubbleCircleEnum.JiuPai );
        // If statePlayer is no longer 1, for example after InitGameData reset it while the timer
        // was pending, only the bubble is hidden.
        if (this.statePlayer == 1)
        {
            this.statePlayer = 2;
            //亮牌判断
            if (GameStateManager.GameJudge.LiangPaiDataList.Count == 1 && this.statePlayer == 2)
            {
                GameStateManager.main.OnTimerInvokeEvent -= this.PlayLingCardAnimation;
                this.statePlayer = 3;
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].PlayLiangCardPrefab();
                GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load( "Sounds/LiangDoubleRedTen" );
                GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
            }
            //亮牌判断
            else if (GameStateManager.GameJudge.LiangPaiDataList.Count == 2 && this.statePlayer == 2)
            {
                this.statePlayer = 3;
                GameStateManager.main.OnTimerInvokeEvent -= this.PlayLingCardAnimation;
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[0].SeatDirection].PlayLiangCardPrefab();
                GameStateManager.main.GameView.RolesVO.RolesVO[GameStateManager.GameJudge.LiangPaiDataList[1].SeatDirection].PlayLiangCardPrefab();
                GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load( "Sounds/LiangSingleRedTen" );
                GameStateManager.main.GameView.ScenesVO.OtherSound.GetComponent<AudioSource>().Play();
            }
            // With an empty liang list statePlayer stays 2, and Execution then matches none of its
            // branches.
            if (this.statePlayer == 3) 
            {
                this.statePlayer = -1;
            }
        }
    }
   
    #endregion

    #endregion

    #region IDisposable 成员(Members)
  
    private bool isDisposed;

    public bool IsDisposed
    {
        get { return this.isDisposed; }
    }

    /// <summary>
    /// GC.SuppressFinalize keeps the finalizer from running Dispose(false) after this explicit
    /// call.
    /// </summary>
    public void Dispose()
    {
        this.Dispose( true );
        GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Both the explicit and the finalizer path only drop the manager reference; the isDisposed
    /// check makes repeated calls do nothing more.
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

    /// <summary>
    /// Runs only if Dispose was not called, with the same effect as the explicit call.
    /// </summary>
    ~JlhsGameStateJiuCard()
    {
        this.Dispose( false );
	}
	#endregion
}
