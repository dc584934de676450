/*
 * Drives the countdown display: a background, a number text, and four arrows, one per seat
 * direction. InitTimer looks them up by name and hides them all. DisplayTimer shows only the
 * background and number. Each arrow is shown or hidden on its own by seat. The three Move methods
 * place the display at fixed world positions for different layouts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class JlhsTimerVO : IDisposable {
	private JlhsResource GameResource = null;
	private GameObject TimerCountVO = null;
	private GameObject TimerBackgroundVO = null;
	private List<GameObject> timerPoints = null;
	private SpriteText timeText = null;
	private bool isDisposed = false;
	
	public JlhsTimerVO(JlhsResource GameResource) {
		this.isDisposed = false;
		this.GameResource = GameResource;
		this.timerPoints = new List<GameObject>();
	}
	
	public void InitTimer() {
		TimerCountVO = GameResource.ResourceInScenes.resTimeCountGroup["Timer_Count"];
		TimerBackgroundVO = GameResource.ResourceInScenes.resTimeCountGroup["Timer_Background"];
		
		// The list is rebuilt on every call, so it always holds exactly four arrows with index
		// equal to seat direction.
		if (null == timerPoints) {
			timerPoints = new List<GameObject>();
		}
		if (timerPoints.Count > 0) {
			timerPoints.Clear();
		}
		for (int i = 0; i < 4; i++) {
			timerPoints.Add(GameResource.ResourceInScenes.resTimeCountGroup[string.Format("Timer_Arrow{0}", i)]);
			timerPoints[i].active = false;
		}
		
		TimerBackgroundVO.active = false;
		TimerCountVO.active = false;
		// Cached only once, so a later InitTimer keeps the first SpriteText even if Timer_Count
		// now resolves to another object.
		if (null == timeText) {
			timeText = TimerCountVO.GetComponent<SpriteText>();
		}
	}
	
	public void DisplayTimer() {
		TimerBackgroundVO.active = true;
		TimerCountVO.active = true;
	}
	
	public void HideTimer() {
		TimerBackgroundVO.active = false;
		TimerCountVO.active = false;
		foreach (GameObject gameObject0 in timerPoints) {
			gameObject0.active = false;
		}
	}
	
	public void UpdateTimeCount(int time) {
		timeText.Text = time.ToString();
	}

	public TelnenexTimer TimerComponent {
		get { return TimerCountVO.GetComponent<TelnenexTimer>();}
	}
	
	/// <summary>
	/// In all three layouts the number sits at z -6.8, in front of the background at -6.3 along the
	/// z axis.
	/// </summary>
	public void MoveDown() {
		this.TimerBackgroundVO.transform.position = new Vector3(0.10f, -0.52f, -6.3f);
		TimerCountVO.transform.position = new Vector3(0.05f, -0.452f, -6.8f);
	}
	
	public void MoveRightDown() {
		this.TimerBackgroundVO.transform.position = new Vector3(0.68f, -1.05f, -6.3f);
		TimerCountVO.transform.position = new Vector3(0.565f, -0.905f, -6.8f);
	}
	
	public void MoveToCenter() {
		this.TimerBackgroundVO.transform.position = new Vector3(0.05f, 0f, -6.3f);
		TimerCountVO.transform.position = new Vector3(0.02f, 0f, -6.8f);
	}
	
	/// <summary>
	/// Directions outside 0 to 3 are ignored instead of throwing.
	/// </summary>
	public void HideTimerPoint(int seatDirection) {
		if (seatDirection > -1 && seatDirection < 4) {
			timerPoints[seatDirection].active = false;
		}
	}
	
	public void DisplayTimerPoint(int seatDirection) {
		if (seatDirection > -1 && seatDirection < 4) {
			timerPoints[seatDirection].active = true;
		}
	}

	public bool IsDisposed {
		get { return this.isDisposed;}
	}
	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// Only the two main references are dropped; timerPoints and timeText are kept.
	/// </summary>
	protected void Dispose(bool Diposing) {
		if (!isDisposed) {
			if (Diposing) {
				
			}
			{// 清除数据代码块
				TimerCountVO = null; // 倒计时的数字框
				TimerBackgroundVO = null; // 倒计时的背景图片框
				GameResource = null;
			}
		}
		this.isDisposed = true;
	}
	~JlhsTimerVO() {
		Dispose(false);
	}
}
