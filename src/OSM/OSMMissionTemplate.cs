namespace OSM
{
	using System;

	/// <summary>
	/// A running mission: the screen listens to Changed for its progress, timer and state.
	/// </summary>
	public abstract class OSMMissionTemplate
	{
		public OSMMissionInfo info;
		public event Action<OSMMissionInfo> Changed;

		public void StartMission()
		{
			info.State = OSMMissionState.Active;
			AddMission();
		}

		protected abstract void AddMission();
		protected abstract void EndMission();

		protected void OnChange()
		{
			if (Changed != null)
			{
				Changed(info);
			}
		}

		protected void CompleteMission()
		{
			Finish(OSMMissionState.Completed);
		}

		protected void FailMission()
		{
			Finish(OSMMissionState.Failed);
		}

		private void Finish(OSMMissionState state)
		{
			// A mission ends once.
			if (info.State != OSMMissionState.Active)
			{
				return;
			}
			info.State = state;
			EndMission();
			OnChange();
		}
	}
}
