using System;

/// <summary>
/// Countdown of whole seconds whose OnTimeOut runs on the main thread (driven by vp_Timer from
/// the frame loop). StartTimer re-arms it, StopTimer cancels a pending time-out.
/// </summary>
public class MyTimer
{
	public Action OnTimeOut;
	private int seconds;
	private bool repeat;
	// Bumped by every start and stop, so a tick armed earlier finds it changed and does nothing.
	private int armed;

	public MyTimer(int seconds, bool repeat)
	{
		this.seconds = seconds;
		this.repeat = repeat;
	}

	public void StartTimer()
	{
		int id = ++armed;
		vp_Timer.In(seconds, delegate
		{
			if (id != armed)
			{
				return;
			}
			if (repeat)
			{
				StartTimer();
			}
			if (OnTimeOut != null)
			{
				OnTimeOut();
			}
		});
	}

	public void StopTimer()
	{
		armed++;
	}
}
