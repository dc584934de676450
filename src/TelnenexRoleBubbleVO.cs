/*
 * Drives the speech-bubble widgets for one seat. The constructor fetches five UI objects whose
 * keys end in the seat direction number, then InitBubbleTips hides both tip bubbles and the ready
 * mark and draws the starting card count. The remaining-cards widget keeps the number in child 0's
 * label and 13 card icons in children 1 to 13. SetLastCardCount fills it, HideLastCardCount blanks
 * and fades it, and GetLastCardCount reads the number back from the label. The circular tip shows
 * an action sprite in its first child, the rectangular tip sets its own sprite, and the ding
 * effect pairs the ding object with the circular tip.
 */
using System;

using System.Xml.Serialization;

using UnityEngine;


public class TelnenexRoleBubbleVO : IDisposable {
	
	
	private TelnenexResource GameResource;
	
	
	private GameObject bubbleTipChaCard;
	
	private GameObject bubbleTipLiangCard;
	
	private GameObject bubbleLastCardCount;
	
	private GameObject mainPrefabsDingCard;
	
	private GameObject readyPrefabs;
	
	#region bubble tips
	
	/// <summary>
	/// Every key ends in the seat direction, e.g. seat 3 reads "Bubble_Tips_ChaCard_3",
	/// "LastCards3" and "Player3_ready". All five lookups must succeed before InitBubbleTips runs
	/// at the end.
	/// </summary>
	public TelnenexRoleBubbleVO (int seatDirection,int cardCount, TelnenexResource GameResource){
		
		isDisposed = false;
		this.GameResource = GameResource;
		
		/**
		 * get bubble components according to seatDirection
		 */
		bubbleTipChaCard = GameResource.ResourceInScenes.resQipaoGroups[string.Format("Bubble_Tips_ChaCard_{0}",seatDirection)];
		bubbleTipLiangCard = GameResource.ResourceInScenes.resQipaoGroups[string.Format("Bubble_Tips_LiangCard_{0}",seatDirection)];
		
		/**
		 * cards count
		 */
		bubbleLastCardCount = GameResource.ResourceInScenes.resLastCardCounts[string.Format("LastCards{0}",seatDirection)];
		
		/**
		 * Dingcard animation
		 */
		mainPrefabsDingCard = GameResource.ResourceInScenes.resQipaoGroups[string.Format("Prefabs_DingCard_{0}",seatDirection)];
		
		readyPrefabs = GameResource.ResourceInScenes.resReady[string.Format("Player{0}_ready",seatDirection)];
		
		InitBubbleTips(cardCount);
		
		
		
	}
	
	/// <summary>
	/// A count of 0 blanks the label and hides all 13 icons rather than writing "0". Otherwise icon
	/// i is enabled when i &lt;= cardCount, e.g. 5 shows icons 1 to 5 and hides 6 to 13. Counts
	/// above 13 label the true number but show only 13 icons. The ready mark is made fully
	/// transparent at the end.
	/// </summary>
	private void InitBubbleTips(int cardCount){
		
		HideBubbleTipChaCard();
		
		HideBubbleTipLiangCard();
		
		if(cardCount == 0){
			bubbleLastCardCount.transform.GetChild(0).GetComponent<UILabel>().text = string.Empty;
			
			for(int index =1; index<14; index ++){
			
				bubbleLastCardCount.transform.GetChild(index).GetComponent<UISprite>().enabled = false;
				
			}
		}else{
			bubbleLastCardCount.transform.GetChild(0).GetComponent<UILabel>().text = cardCount.ToString().Trim();
			for(int index =1; index<14; index ++){
				if(index <= cardCount){
					bubbleLastCardCount.transform.GetChild(index).GetComponent<UISprite>().enabled = true;
				}else{
					bubbleLastCardCount.transform.GetChild(index).GetComponent<UISprite>().enabled = false;
				}
			
				
			}
		}
		readyPrefabs.GetComponent<UISprite>().alpha = 0.0f;
	}
	
	
	/// <summary>
	/// Only the two tip bubbles are released; the count widget, ding object and ready mark stay
	/// attached. After this the tip methods cannot be used on this instance.
	/// </summary>
	public void Clear(){
		
		HideBubbleTipChaCard();
		
		HideBubbleTipLiangCard();
		
		readyPrefabs.GetComponent<UISprite>().alpha = 0.0f;
		
		bubbleTipChaCard = null;
		
		bubbleTipLiangCard = null;
		
	}
	
	public void SetLastCardCount(int cardCount){
		
		Debug.Log("~~~~LastcardBubbleObject name : " + bubbleLastCardCount.name);
		//fix the bug that last cards bubble has flashed!
		if(bubbleLastCardCount.GetComponent<UIWidget>().alpha == 0){
			bubbleLastCardCount.GetComponent<UIWidget>().alpha = 1.0f;
		}
		
		// Zero writes an empty label, which GetLastCardCount reads back as 0.
		if(cardCount == 0){
			bubbleLastCardCount.transform.GetChild(0).GetComponent<UILabel>().text = string.Empty;
		}else{
			bubbleLastCardCount.transform.GetChild(0).GetComponent<UILabel>().text = cardCount.ToString().Trim();
		}
		for(int index =1; index<14; index ++){
			if(index <= cardCount){
				bubbleLastCardCount.transform.GetChild(index).GetComponent<UISprite>().enabled = true;
			}else{
				bubbleLastCardCount.transform.GetChild(index).GetComponent<UISprite>().enabled = false;
			}
			
				
		}
	}
	public void HideLastCardCount(){
		bubbleLastCardCount.GetComponent<UIWidget>().alpha = 0.0f;
		
		bubbleLastCardCount.transform.GetChild(0).GetComponent<UILabel>().text = string.Empty;
		for(int index =1; index<14; index ++){
			
			bubbleLastCardCount.transform.GetChild(index).GetComponent<UISprite>().enabled = false;
			
				
		}
	}
	
	/// <summary>
	/// TryParse leaves result at 0 on an empty or non-numeric label, so a hidden count and a count
	/// of zero both return 0.
	/// </summary>
	public int GetLastCardCount(){
		string count = bubbleLastCardCount.transform.GetChild(0).GetComponent<UILabel>().text.Trim();
		int result;
		int.TryParse(count, out result);
		return result;
	}
	
	public void HideBubbleTipChaCard(){
		
		
		bubbleTipChaCard.GetComponent<UISprite>().enabled = false;
		bubbleTipChaCard.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
	}
	
	/// <summary>
	/// Seat directions 0 and 1 pick "R" and any value above 1 picks "L", e.g. seat 2 with Pass
	/// shows "Qipao_Pass_L". The direction matters only for Pass; the other types use fixed sprite
	/// names. Both the bubble and its child are enabled before the name is set.
	/// </summary>
	public void DisplayBubbleTipChaCard(TelnenexRoleBubbleCircleEnum type,int seatDirection){
		
		bubbleTipChaCard.GetComponent<UISprite>().enabled = true;
		bubbleTipChaCard.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
		//RIGHT
		string DIRECTION = "R";
		if(seatDirection > 1){
			DIRECTION ="L";
		}
		
		switch(type){
			case TelnenexRoleBubbleCircleEnum.LiangPai:
				bubbleTipChaCard.transform.GetChild(0).GetComponent<UISprite>().spriteName = "qipao_liang";
				break;
			case TelnenexRoleBubbleCircleEnum.JiuPai:
				bubbleTipChaCard.transform.GetChild(0).GetComponent<UISprite>().spriteName = "qipao_jiu";
				break;
			case TelnenexRoleBubbleCircleEnum.DingPai:
				bubbleTipChaCard.transform.GetChild(0).GetComponent<UISprite>().spriteName = "qipao_ding";
				break;
			case TelnenexRoleBubbleCircleEnum.ChaPai:
				bubbleTipChaCard.transform.GetChild(0).GetComponent<UISprite>().spriteName = "qipao_cha";
				break;
			case TelnenexRoleBubbleCircleEnum.GouPai:
				bubbleTipChaCard.transform.GetChild(0).GetComponent<UISprite>().spriteName = "qipao_gou";
				break;
			case TelnenexRoleBubbleCircleEnum.Pass:
				Debug.Log("select another gameobject.");
				bubbleTipChaCard.transform.GetChild(0).GetComponent<UISprite>().spriteName = string.Format("Qipao_Pass_{0}",DIRECTION);
				break;
		}
		
		
	}
	
	public void HideBubbleTipLiangCard(){
		bubbleTipLiangCard.GetComponent<UISprite>().enabled = false;
	}
	
	/// <summary>
	/// An unlisted type makes the bubble visible with its previous sprite name.
	/// </summary>
	public void DisplayBubbleTipLiangCard(TelnenexRoleBubbleRectEnum type){
		if(bubbleTipLiangCard.GetComponent<UISprite>().enabled == false){
			bubbleTipLiangCard.GetComponent<UISprite>().enabled = true;
		}
		
		switch(type){
			case TelnenexRoleBubbleRectEnum.LiangPai:
				bubbleTipLiangCard.GetComponent<UISprite>().spriteName = "jiaopai_liang";
				break;
			case TelnenexRoleBubbleRectEnum.JiuPai:
				bubbleTipLiangCard.GetComponent<UISprite>().spriteName = "jiaopai_jiu";
				break;
			case TelnenexRoleBubbleRectEnum.DingPai:
				bubbleTipLiangCard.GetComponent<UISprite>().spriteName = "jiaopai_ding";
				break;
			case TelnenexRoleBubbleRectEnum.ChaPai:
				bubbleTipLiangCard.GetComponent<UISprite>().spriteName = "jiaopai_cha";
				break;
			case TelnenexRoleBubbleRectEnum.GouPai:
				bubbleTipLiangCard.GetComponent<UISprite>().spriteName = "jiaopai_gou";
				break;
		}
		
	}
	
	/// <summary>
	/// Seat 0 is passed, which only matters for Pass and so has no effect here. The ding object
	/// starts at three times its normal scale, and TweenScale shrinks it back to normal over 0.3
	/// seconds.
	/// </summary>
	public void playDingCardPerfab(){
		DisplayBubbleTipDingCard();
		DisplayBubbleTipChaCard(TelnenexRoleBubbleCircleEnum.DingPai,0);
		mainPrefabsDingCard.transform.localScale = Vector3.one * 3;
		TweenScale.Begin(mainPrefabsDingCard,0.3f,Vector3.one);
	}
	
	/// <summary>
	/// The circular tip is hidden too, since playDingCardPerfab shows both together.
	/// </summary>
	public void HideBubbleTipDingCard(){
		HideBubbleTipChaCard();
		mainPrefabsDingCard.GetComponent<UISprite>().enabled = false;
	}
	
	public void DisplayBubbleTipDingCard(){
		mainPrefabsDingCard.GetComponent<UISprite>().enabled = true;
	}
	
	/// <summary>
	/// The seatDirection argument is not read. The mark becomes opaque only when its alpha is
	/// exactly 0, so the end result matches DisplayBubbleTipReady.
	/// </summary>
	public void PlayReadyPrefabs(int seatDirection){
		
		if(readyPrefabs.GetComponent<UISprite>().alpha == 0.0f){
			readyPrefabs.GetComponent<UISprite>().alpha = 1.0f;
		}
		
	}
	
	public void DisplayBubbleTipReady(){
		readyPrefabs.GetComponent<UISprite>().alpha = 1.0f;
	}
	
	public void HideBubbleTipReady(){
		readyPrefabs.GetComponent<UISprite>().alpha = 0.0f;
	}
	#endregion
	
	
	
	#region IDisposable implementation
	private bool                                                isDisposed;
	public bool IsDisposed
	{
		get
		{
			return this.isDisposed;
		}
	}
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// References are cleared once; the Diposing branch is empty, so both calling paths act the
	/// same.
	/// </summary>
	protected void Dispose(bool Diposing)
	{
		if (this.isDisposed == false)
		{
			if (Diposing == true)
			{
			}
			
			this.bubbleTipChaCard = null;
			
			this.bubbleTipLiangCard = null;
			
			this.bubbleLastCardCount = null;
			
			this.mainPrefabsDingCard = null;
			
			this.GameResource = null;
			
			this.readyPrefabs = null;
			
			
		}
		this.isDisposed = true;
	}
	~TelnenexRoleBubbleVO()
	{
		this.Dispose(false);
	}
	#endregion
}
