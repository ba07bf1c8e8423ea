namespace OSM
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Runs a mission's time down with the frames and tells the time left as each second passes.
	/// </summary>
	public class OSMTimeController : MonoBehaviour
	{
		public static OSMTimeController I;

		public event Action<TimeSpan> TimedEvent;

		private bool active;
		private float timeLeft;
		private int secondsLeft;

		private void Awake()
		{
			I = this;
		}

		public void ActivateTimer(TimeSpan time, bool flag)
		{
			timeLeft = (float)time.TotalSeconds;
			secondsLeft = Mathf.CeilToInt(timeLeft);
			active = true;
		}

		public void DeactivateTimer()
		{
			active = false;
		}

		private void Update()
		{
			if (!active)
			{
				return;
			}
			timeLeft -= Time.deltaTime;
			int seconds = Math.Max(0, Mathf.CeilToInt(timeLeft));
			if (seconds != secondsLeft && TimedEvent != null)
			{
				secondsLeft = seconds;
				TimedEvent(new TimeSpan(0, 0, seconds));
			}
		}
	}
}
