/*
 * Tracks a kill-count mission. AddMission subscribes to global deaths, to player death and, for
 * timed missions, to the shared clock; EndMission removes the same handlers. Each death passing
 * the predicate raises CurrentCount and completes the mission at TargetCount. Player death or the
 * timer reaching zero fails it.
 */
namespace OSM
{
	using System;
	using UnityEngine;
	public class OSMMissionKillingPeople : OSMMissionTemplate
	{
		Predicate<InfoAboutDeathUnit> ConditionsForKill;

		public OSMMissionKillingPeople(OSMMissionInfo _info, Predicate<InfoAboutDeathUnit> Conditions)
		{
			info = _info;
			ConditionsForKill = Conditions;
		}

		void KillSecured(InfoAboutDeathUnit infoDeath)
		{
			if (ConditionsForKill.Invoke(infoDeath))
			{
				info.CurrentCount++;
				// OnChange runs before the completion check, so the last kill is reported before
				// CompleteMission.
				OnChange();
				if (info.CurrentCount >= info.TargetCount)
				{
					CompleteMission();
				}
			}
		}

		protected override void AddMission()
		{
			if (info.TypeMissionMod == OSMTypeMissionMod.Timed)
			{
				// The clock starts from CurrentTimer, not TargetTimer.
				OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
				OSMTimeController.I.TimedEvent += ChangeTime;
			}
			Healther.GlobalOnDeath += KillSecured;
			Player.Info.LifeControl.OnDeath += PlayerIsDead;
			OnChange();
		}

		void ChangeTime(TimeSpan newTimer)
		{
			info.CurrentTimer = newTimer;
			OnChange();

			if (info.CurrentTimer.TotalSeconds <= 0)
			{
				FailMission();
			}
		}

		protected override void EndMission()
		{
			Healther.GlobalOnDeath -= KillSecured;
			Player.Info.LifeControl.OnDeath -= PlayerIsDead;

			if (info.TypeMissionMod == OSMTypeMissionMod.Timed)
			{
				OSMTimeController.I.DeactivateTimer();
				OSMTimeController.I.TimedEvent -= ChangeTime;
			}
		}

		void PlayerIsDead(GameObject sender)
		{
			FailMission();
		}
	}
}
