/*
 * Counts down on Unity's frame updates: Update adds Time.deltaTime and, for each whole Interval
 * passed, lowers LeftTime and raises OnTimerUpEvent, and on reaching 0 it stops itself and raises
 * OnAutoStopTimerEvent.
 */
using UnityEngine;

/// <summary>
/// 倒计时组件：StartTiming 从 TotalTime 开始每 Interval 秒减一，到 0 时自动停止
/// </summary>
public class TelnenexTimer : MonoBehaviour
{
	public delegate void EventHandler();

	public event EventHandler OnStartTimerEvent;
	//每秒
	public event EventHandler OnTimerUpEvent;
	public event EventHandler OnStopTimerEvent;
	//时间到
	public event EventHandler OnAutoStopTimerEvent;

	public int TotalTime;
	public float Interval = 1f;
	public int LeftTime;
	public bool IsStart;

	private float elapsed;

	public void StartTiming()
	{
		LeftTime = TotalTime;
		elapsed = 0f;
		IsStart = true;
		if (OnStartTimerEvent != null)
		{
			OnStartTimerEvent();
		}
	}

	public void StopTiming()
	{
		IsStart = false;
		if (OnStopTimerEvent != null)
		{
			OnStopTimerEvent();
		}
	}

	public void RemoveEvent()
	{
		OnStartTimerEvent = null;
		OnTimerUpEvent = null;
		OnStopTimerEvent = null;
		OnAutoStopTimerEvent = null;
	}

	void Update()
	{
		if (!IsStart)
		{
			return;
		}
		elapsed += Time.deltaTime;
		// Catches up after a long frame, e.g. Interval 1 and a 2.5 s frame give two ticks and
		// carry 0.5; IsStart in the condition ends the loop once a handler stops the timer.
		while (IsStart && elapsed >= Interval)
		{
			elapsed -= Interval;
			LeftTime--;
			if (OnTimerUpEvent != null)
			{
				OnTimerUpEvent();
			}
			if (LeftTime <= 0 && IsStart)
			{
				IsStart = false;
				if (OnAutoStopTimerEvent != null)
				{
					OnAutoStopTimerEvent();
				}
			}
		}
	}
}
