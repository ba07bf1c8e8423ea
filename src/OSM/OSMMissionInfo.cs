/*
 * Holds a mission's description, reward, state, counts and timers, plus the enums for mission
 * type, timed mode and state.
 */
namespace OSM
{
	using System;
	using System.Collections.Generic;

	public class OSMMissionInfo
	{
		public int ID;
		public OSMTypeMission TypeMission;
		public OSMTypeMissionMod TypeMissionMod;
		public int Difficulty;
		public OSMReward Reward;
		public OSMMissionState State;
		public bool IsTarget;
		public int TargetCount, CurrentCount;
		/// <summary>
		/// Target and current timers are TimeSpans, so whole seconds print as hh:mm:ss.
		/// </summary>
		public TimeSpan TargetTimer, CurrentTimer;
		public string Name, Description, AddInfo;
	}

	/// <summary>
	/// The mission's rewards by name.
	/// </summary>
	public class OSMReward
	{
		public Dictionary<string, int> Items = new Dictionary<string, int>();

		public void Add(string name, int amount)
		{
			// Dictionary.Add throws an ArgumentException when the name is already present.
			Items.Add(name, amount);
		}
	}

	public enum OSMTypeMission
	{
		KillingPeople,
		StealingCars,
		Survival,
		Courier
	}

	public enum OSMTypeMissionMod
	{
		Timed,
		Untimed
	}

	public enum OSMMissionState
	{
		Ready,
		Active,
		Completed,
		Failed
	}
}
