/*
 * Drives the countdown display. InitTimer must run before the other methods, because it looks up
 * the countdown number, its background and the four seat arrows from resTimeCountGroup and hides
 * them all. UpdateTimeCount shows the countdown only for values of 10 or less by choosing a
 * "time_" sprite. The point methods toggle one arrow per seat index, and the Move methods place
 * the background at one of three anchor objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TelnenexTimerVO : IDisposable {
	private TelnenexResource                GameResource;
	private GameObject						TimerCountVO;
	
	private GameObject						TimerBackgroundVO;
	
	/// <summary>
	/// InitTimer fills this with arrows 0 to 3, so a seat direction indexes its own arrow.
	/// </summary>
	private List<GameObject>				timerPoints;
	
	private UISprite timeText;
	public TelnenexTimerVO (TelnenexResource GameResource){
		isDisposed = false;
		this.GameResource = GameResource;
		timerPoints = new List<GameObject>();
	}
	
	/// <summary>
	/// Calling this again re-reads the objects and rebuilds the arrow list from scratch, keeping
	/// exactly four entries.
	/// </summary>
	public void InitTimer(){
		
		TimerCountVO = GameResource.ResourceInScenes.resTimeCountGroup["Timer_Count"];
		
		TimerBackgroundVO = GameResource.ResourceInScenes.resTimeCountGroup["Timer_Background"];
		
		/**
		 * there are 4 directions of arrows in loop UI
		 */
		if(timerPoints == null){
			timerPoints = new List<GameObject>();
		}
		if(timerPoints.Count > 0){
			timerPoints.Clear();
		}
		
		for(int index = 0; index < 4; index ++){
			timerPoints.Add(GameResource.ResourceInScenes.resTimeCountGroup[string.Format("Timer_Arrow{0}",index)]);
			timerPoints[index].GetComponent<UISprite>().enabled = false;
		}
		
		/**
		 * default is hiding the countdown.
		 */
		TimerBackgroundVO.GetComponent<UISprite>().enabled = false;
		
		TimerCountVO.GetComponent<UISprite>().enabled = false;
		
		
		// The sprite is cached only on the first call; a later InitTimer keeps the first
		// TimerCountVO's sprite.
		if(timeText == null){
			timeText = TimerCountVO.GetComponent<UISprite>();
		}
	}
	
	public void DisplayTimer(){
		
	}
	
	public void HideTimer(){
		
		TimerBackgroundVO.GetComponent<UISprite>().enabled = false;
		
		TimerCountVO.GetComponent<UISprite>().enabled = false;
		
		foreach(GameObject timer in timerPoints){
			timer.GetComponent<UISprite>().enabled = false;
		}
		
	}
	
	/// <summary>
	/// Values above 10 change nothing, so whatever was shown stays. For example, 7 shows both
	/// sprites with "time_7".
	/// </summary>
	public void UpdateTimeCount(int time){
		
		if(time <= 10){
			TimerBackgroundVO.GetComponent<UISprite>().enabled = true;
		
			TimerCountVO.GetComponent<UISprite>().enabled = true;
		
			timeText.GetComponent<UISprite>().spriteName = "time_" + time.ToString();
		}
		
	}
	
	public TelnenexTimer TimerComponent{
		get{
			return TimerCountVO.GetComponent<TelnenexTimer>();
		}
	}
	
	/// <summary>
	/// Anchor 1 is "Timert_1"; MoveRightDown uses 2 and MoveToCenter uses 0. Only the background
	/// object is moved.
	/// </summary>
	public void MoveDown(){
		//属于移动锚点
		TimerBackgroundVO.transform.position = 
			 GameResource.ResourceInScenes.resTimeCountGroup[string.Format("Timert_{0}",1)].transform.position;
	}
	public void MoveRightDown(){
		TimerBackgroundVO.transform.position = 
			 GameResource.ResourceInScenes.resTimeCountGroup[string.Format("Timert_{0}",2)].transform.position;
	}
	
	public void MoveToCenter(){
		TimerBackgroundVO.transform.position = 
			 GameResource.ResourceInScenes.resTimeCountGroup[string.Format("Timert_{0}",0)].transform.position;
	}
	
	/// <summary>
	/// Indices outside 0 to 3 are ignored.
	/// </summary>
	public void HideTimerPoint(int seatDirection){
		if(seatDirection > -1 && seatDirection < 4 ){
			timerPoints[seatDirection].GetComponent<UISprite>().enabled = false;
		}
	}
	
	public void HideAllTimerPoint(){
		for(int index = 0; index < 4; index ++){
			timerPoints[index].GetComponent<UISprite>().enabled = false;
		}
	}
	
	public void DisplayTimerPoint(int seatDirection){
		
		if(seatDirection > -1 && seatDirection < 4 ){
			timerPoints[seatDirection].GetComponent<UISprite>().enabled = true;
		}
		
	}
	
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
	/// References are cleared once; timerPoints and timeText are kept.
	/// </summary>
	protected void Dispose(bool Diposing)
	{
		if (this.isDisposed == false)
		{
			if (Diposing == true)
			{
				
			}
			this.TimerCountVO = null;
			
			this.TimerBackgroundVO = null;
			
			this.GameResource = null;
		}
		this.isDisposed = true;
	}
	~TelnenexTimerVO()
	{
		this.Dispose(false);
	}
	#endregion
}
