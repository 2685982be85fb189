using System;
using UnityEngine;

/// <summary>
/// Countdown of totalTime. Its end is saved under this object's name, so it goes on across
/// launches.
/// </summary>
public class ClockManager : MonoBehaviour {
	public int hours;
	public int mins;
	public int secs;
	public TimeSpan totalTime;

	public delegate void EventHandler ();
	public event EventHandler OnFinishWait;
	public event EventHandler OnRestart;

	/// <summary>
	/// Ticks of the running countdown's end, 0 when none runs.
	/// </summary>
	long endTicks {
		get { return (long) SerializationManager.ReadFileObject ("clock_" + gameObject.name, 0L); }
		set { SerializationManager.SaveFile ("clock_" + gameObject.name, value); }
	}

	/// <summary>
	/// Exactly TimeSpan.Zero when no countdown runs or it has ended.
	/// </summary>
	public TimeSpan timeLeft {
		get {
			if (endTicks == 0)
				return TimeSpan.Zero;
			TimeSpan left = new DateTime (endTicks) - DateTime.Now;
			return left > TimeSpan.Zero ? left : TimeSpan.Zero;
		}
	}

	public void SetTotalTime (int h, int m, int s) {
		hours = h;
		mins = m;
		secs = s;
		totalTime = new TimeSpan (h, m, s);
	}

	public void RestartTime () {
		endTicks = (DateTime.Now + totalTime).Ticks;
		if (OnRestart != null)
			OnRestart ();
	}

	void Update () {
		// A countdown that ended, now or while the game was closed, is reported once.
		if (endTicks != 0 && DateTime.Now.Ticks >= endTicks) {
			endTicks = 0;
			if (OnFinishWait != null)
				OnFinishWait ();
		}
	}

	/// <summary>
	/// The long form is "01:02:03"; the short one "1h 2m", or "2m 3s" under an hour.
	/// </summary>
	public string GetCurrentTime (bool longFormat) {
		TimeSpan t = timeLeft;
		if (longFormat)
			return string.Format ("{0:00}:{1:00}:{2:00}", (int) t.TotalHours, t.Minutes, t.Seconds);
		return t.TotalHours >= 1 ? (int) t.TotalHours + "h " + t.Minutes + "m" : t.Minutes + "m " + t.Seconds + "s";
	}
}
