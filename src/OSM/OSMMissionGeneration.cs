/*
 * Builds random mission descriptions and starts trackers for them. GetInfo first has CreateMission
 * roll the shared fields: ID, mode, difficulty, an empty reward and the Ready state. It then
 * passes that info by ref to the builder for the ID, which sets the type, target count, timer,
 * reward and localized texts. Rewards and time limits scale with a factor of 1 + difficulty/10.
 * StartMission later takes a built info and, for the killing type only, attaches the kill
 * predicate chosen by the same ID.
 */
namespace OSM
{
	using System;
	using UnityEngine;
	using Random = UnityEngine.Random;

	public class OSMMissionGeneration
	{
		/// <summary>
		/// Picks the test a death must pass to count. For ID 0 the killer must be tagged Player and
		/// have no CarInfo component. For ID 2 the killer must be tagged Player and its CarInfo
		/// must be the player's car. In both cases the victim must not be tagged Player. Any other
		/// ID gives null.
		/// </summary>
		public static Predicate<InfoAboutDeathUnit> GetConditionsPeopleKilling(int ID)
		{
			switch (ID)
			{
				case 0:
				return delegate(InfoAboutDeathUnit arg)
				{
					return arg.Killer != null &&
					arg.Victim.CompareTag("Player") == false &&
					arg.Killer.GetComponent<CarInfo>() == null &&
					arg.Killer.CompareTag("Player");
				};
				case 2:
				return delegate(InfoAboutDeathUnit arg)
				{
					return arg.Killer != null &&
					arg.Victim.CompareTag("Player") == false &&
					PlayerController.I.CarControl.IsPlayerCar(arg.Killer.GetComponent<CarInfo>()) &&
					arg.Killer.CompareTag("Player");
				};
			}
			return null;
		}

		/// <summary>
		/// IDs outside 0..4 return the bare info from CreateMission, with no type, target or texts
		/// set.
		/// </summary>
		public static OSMMissionInfo GetInfo(int ID)
		{
			OSMMissionInfo newMission = CreateMission(ID);

			switch (ID)
			{
				case 0:
					Massacre(ref newMission);
					break;
				case 1:
					CarSteal(ref newMission);
					break;
				case 2:
					CrushTruck(ref newMission);
					break;
				case 3:
					CourierJob(ref newMission);
					break;
				case 4:
					Chaoswalk(ref newMission);
					break;
			}

			return newMission;
		}

		/// <summary>
		/// Starts the tracker of the mission's kind and returns it; a kind with no tracker gives null.
		/// </summary>
		public static OSMMissionTemplate StartMission(OSMMissionInfo info)
		{
			if (info.TypeMission != OSMTypeMission.KillingPeople)
			{
				return null;
			}
			// The predicate is looked up by the mission's ID, so only IDs 0 and 2, whose builders
			// set KillingPeople, get one.
			var mission = new OSMMissionKillingPeople(info, GetConditionsPeopleKilling(info.ID));
			mission.StartMission();
			return mission;
		}

		private static OSMMissionInfo CreateMission(int ID)
		{
			OSMMissionInfo info = new OSMMissionInfo();
			info.ID = ID;
			// Range with int bounds excludes the maximum, so this picks one of the first two mode
			// values with equal chance.
			info.TypeMissionMod = (OSMTypeMissionMod)UnityEngine.Random.Range(0, 2);
			// A random difficulty of 0..10 is rolled only for timed missions; untimed ones keep
			// difficulty 0. Builders that force Timed roll difficulty again.
			info.Difficulty = info.TypeMissionMod == OSMTypeMissionMod.Timed ? UnityEngine.Random.Range(0, 11) : 0;
			info.Reward = new OSMReward();
			info.State = OSMMissionState.Ready;

			return info;
		}

		private static void Massacre(ref OSMMissionInfo newInfo)
		{
			newInfo.TypeMission = OSMTypeMission.KillingPeople;
			newInfo.IsTarget = true;
			bool timed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
			// The target is 10, 15 or 20 people. Example at difficulty 5 (factor 1.5) with 10
			// people: money is ceil(10*10*2.25) = 225, time is ceil(10/1.5*10)+30 = 97 s, and ammo
			// is 5*2+10 = 20 when timed.
			newInfo.TargetCount = Random.Range(2, 5) * 5;

			float koeff = 1 + newInfo.Difficulty / 10f;

			newInfo.Reward.Add("money", Mathf.CeilToInt(10 * newInfo.TargetCount * koeff * koeff));

			int suppTime = Mathf.CeilToInt(10 / koeff * newInfo.TargetCount) + 30;

			// Untimed missions get a zero timer; the killing tracker subscribes to the clock only
			// when the mode is Timed.
			newInfo.TargetTimer = timed ? new TimeSpan(0, 0, suppTime) : TimeSpan.Zero;
			newInfo.CurrentTimer = newInfo.TargetTimer;

			if (timed)
			{
				newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);
			}

			bool rus = StaticData.RUL;

			newInfo.Name = rus ? "Массовое убийство" : "Massacre";
			string miniTask = rus ? "Убей " + newInfo.TargetCount + " человек" : "Kill " + newInfo.TargetCount + " people";
			newInfo.Description = miniTask + (timed ? (rus ? " за " + suppTime + " секунд" : " in " + suppTime + " seconds") : string.Empty);
			newInfo.AddInfo = rus ? "Убивай людей подручными средствами" : "Kill the people using improvised means";
		}

		private static void CrushTruck(ref OSMMissionInfo newInfo)
		{
			newInfo.TypeMission = OSMTypeMission.KillingPeople;
			newInfo.IsTarget = true;
			bool timed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
			// The target is 20..50 people. At difficulty 0 with 20 people, money is 200, time is
			// 5*20+60 = 160 s, and ammo is 10 when timed.
			newInfo.TargetCount = Random.Range(20, 51);

			float koeff = 1 + newInfo.Difficulty / 10f;

			newInfo.Reward.Add("money", Mathf.CeilToInt(10 * newInfo.TargetCount * koeff * koeff));

			int suppTime = Mathf.CeilToInt(5 / koeff * newInfo.TargetCount) + 60;

			newInfo.TargetTimer = timed ? new TimeSpan(0, 0, suppTime) : TimeSpan.Zero;
			newInfo.CurrentTimer = newInfo.TargetTimer;

			if (timed)
			{
				newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 5 + 10);
			}

			bool rus = StaticData.RUL;

			newInfo.Name = rus ? "Размажь их!" : "Road Monster!";
			string miniTask = rus ? "Раздави автомобилем " + newInfo.TargetCount + " человек" : "Crush " + newInfo.TargetCount + " people using car";
			newInfo.Description = miniTask + (timed ? (rus ? " за " + suppTime + " секунд" : " in " + suppTime + " seconds") : string.Empty);
			newInfo.AddInfo = rus ? "Дави людей автомобилем" : "Сrush people using car";
		}

		private static void CarSteal(ref OSMMissionInfo newInfo)
		{
			newInfo.TypeMission = OSMTypeMission.StealingCars;
			newInfo.IsTarget = true;
			bool timed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
			// One car is the target, while cost (30, 35 or 40) feeds the reward and time formulas.
			newInfo.TargetCount = 1;

			float koeff = 1 + newInfo.Difficulty / 10f;

			// Example: cost 30 at difficulty 10 (factor 2) gives money 10*30*4 = 1200 and 150 s;
			// at difficulty 0 it gives money 300 and 300 s. No fixed time is added here.
			int cost = Random.Range(6, 9) * 5;
			newInfo.Reward.Add("money", Mathf.CeilToInt(10 * cost * koeff * koeff));

			int suppTime = Mathf.CeilToInt(10 / koeff * cost);
			newInfo.TargetTimer = timed ? new TimeSpan(0, 0, suppTime) : TimeSpan.Zero;
			newInfo.CurrentTimer = newInfo.TargetTimer;

			if (timed)
			{
				newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);
			}

			bool rus = StaticData.RUL;

			newInfo.Name = rus ? "Угон автомобиля" : "Car Steal";
			string miniTask = rus ? "Угони автомобиль" : "Theft of the auto";
			// Both branches end the first sentence with a period, so the delivery clause appended
			// next reads as a second sentence.
			newInfo.Description = miniTask + (timed ? (rus ? " за " + suppTime + " секунд." : " in " + suppTime + " seconds.") : ".");
			newInfo.Description += rus ? " И доставь в пункт назначения" : " And deliver to the destination";
			newInfo.AddInfo = rus ? "Угони автомобиль" : "Theft of the auto";
		}

		private static void Chaoswalk(ref OSMMissionInfo newInfo)
		{
			newInfo.IsTarget = false;
			newInfo.TypeMission = OSMTypeMission.Survival;
			// Mode and difficulty are overwritten whatever CreateMission rolled, so this mission
			// always has a countdown. TargetCount is used as the pursuit star count, 2..5.
			newInfo.TypeMissionMod = OSMTypeMissionMod.Timed;

			newInfo.Difficulty = UnityEngine.Random.Range(0, 11);
			newInfo.TargetCount = UnityEngine.Random.Range(2, 6);

			// The survival time in seconds, 120..300. Example: difficulty 5 with 3 stars gives 210 s,
			// money 630 and ammo 6*3*3 = 54.
			int survivalTime = Mathf.CeilToInt(18 * newInfo.Difficulty + 120);

			newInfo.TargetTimer = new TimeSpan(0, 0, survivalTime);
			newInfo.CurrentTimer = newInfo.TargetTimer;

			newInfo.Reward.Add("money", survivalTime * newInfo.TargetCount);
			newInfo.Reward.Add("ammo_m16", (newInfo.Difficulty + 1) * newInfo.TargetCount * newInfo.TargetCount);

			bool rus = StaticData.RUL;

			newInfo.Name = rus ? "Прогулка под свинцовым дождём" : "It's raining lead";
			newInfo.Description = rus ? "Продержись живым " + survivalTime + " секунд при приследовании в " + newInfo.TargetCount + " звездах" : "Stay alive for " + survivalTime + " seconds under " + newInfo.TargetCount + "-star pursuit";
			newInfo.AddInfo = rus ? "Переживи полицейскую облаву" : "Survive the manhunt";
		}

		private static void CourierJob(ref OSMMissionInfo newInfo)
		{
			newInfo.TypeMission = OSMTypeMission.Courier;
			// This mission is also forced to Timed, and its difficulty is rolled again below.
			newInfo.TypeMissionMod = OSMTypeMissionMod.Timed;

			newInfo.Difficulty = UnityEngine.Random.Range(0, 11);
			newInfo.TargetCount = 1;

			float koeff = 1 + newInfo.Difficulty / 10f;

			// Range(1, 2) with int bounds returns only 1, so cost2 is 4. Example at difficulty 10:
			// money is 50*4*4 = 800, time is 30 + 10/2*4 = 50 s, and ammo is 30.
			int cost2 = Random.Range(1, 2) * 4;
			newInfo.Reward.Add("money", Mathf.CeilToInt(50 * cost2 * koeff * koeff));

			int suppTime = 30 + Mathf.CeilToInt(10 / koeff * cost2);
			newInfo.TargetTimer = new TimeSpan(0, 0, suppTime);
			newInfo.CurrentTimer = newInfo.TargetTimer;

			newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);

			bool rus = StaticData.RUL;

			newInfo.Name = rus ? "Доставка" : "Courier Job";


			string miniTask = rus ? "Найди автомобиль с грузом" : "Get the car witn cargo";
			newInfo.Description = miniTask + (rus ? " за " + suppTime + " секунд. Доставь в пункт назначения" : " in " + suppTime + " seconds. Deliver it to the pickup point");
			newInfo.AddInfo = rus ? "Доставь автомобиль с грузом" : "Deliver it to the pickup point";
		}
	}
}
