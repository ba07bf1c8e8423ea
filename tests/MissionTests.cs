/*
 * Checks side-mission generation and progress. Each test runs on a freshly loaded scene, reads
 * mission info by id and, where the rolls matter, re-rolls until it gets the wanted variant. A
 * started mission is then driven by hits on a pedestrian, by scene updates and by the player's
 * death. Each test reads back the count, timer and state kept on the info object.
 */
using System;
using OSM;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MissionTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from its own loaded scene.
    /// </summary>
    public MissionTests()
    {
        Scene.Load();
    }

    // The rolls are random: generates until the mission is the one the test wants.
    private static OSMMissionInfo Generate(int id, Predicate<OSMMissionInfo> wanted)
    {
        // The cap turns a predicate that never matches into an exception instead of an endless
        // loop.
        for (var i = 0; i < 100000; i++)
        {
            var info = OSMMissionGeneration.GetInfo(id);
            if (wanted(info))
            {
                return info;
            }
        }
        throw new Exception("not generated");
    }

    private static void Kill(GameObject killer)
    {
        // One 100-point hit counts as a kill in these tests, with the given object recorded as the
        // killer.
        Scene.Pedestrian().Hit(100, killer);
    }

    [Fact]
    public void EachSideMissionGeneratesItsKindAndTexts()
    {
        // Both arrays are indexed by mission id 0 to 4, and KillingPeople appears for two of the
        // ids.
        var names = new[] { "Massacre", "Car Steal", "Road Monster!", "Courier Job", "It's raining lead" };
        var kinds = new[] { OSMTypeMission.KillingPeople, OSMTypeMission.StealingCars, OSMTypeMission.KillingPeople, OSMTypeMission.Courier, OSMTypeMission.Survival };
        for (var id = 0; id < 5; id++)
        {
            var info = OSMMissionGeneration.GetInfo(id);
            Assert.Equal((id, names[id], kinds[id], OSMMissionState.Ready), (info.ID, info.Name, info.TypeMission, info.State));
            // A mission that is Ready has its running timer equal to its target timer.
            Assert.Equal(info.TargetTimer, info.CurrentTimer);
            Assert.NotEmpty(info.Description);
        }
    }

    [Fact]
    public void RewardsAndTimersFollowTheWorkedExamples()
    {
        // Worked example: a timed Massacre with 15 targets at difficulty 5 pays 338 money and 20
        // m16 ammo and allows 130 seconds.
        var massacre = Generate(0, i => i.TypeMissionMod == OSMTypeMissionMod.Timed && i.TargetCount == 15 && i.Difficulty == 5);
        Assert.Equal((338, 20, 130), (massacre.Reward.Items["money"], massacre.Reward.Items["ammo_m16"], (int)massacre.TargetTimer.TotalSeconds));
        Assert.Equal("Kill 15 people in 130 seconds", massacre.Description);

        var untimed = Generate(0, i => i.TypeMissionMod != OSMTypeMissionMod.Timed);
        // An untimed roll has difficulty 0, no timer and pays 10 money per target, so 20 targets
        // give 200.
        Assert.Equal((0, TimeSpan.Zero, 10 * untimed.TargetCount), (untimed.Difficulty, untimed.TargetTimer, untimed.Reward.Items["money"]));
        Assert.False(untimed.Reward.Items.ContainsKey("ammo_m16"));

        var road = Generate(2, i => i.TypeMissionMod == OSMTypeMissionMod.Timed && i.TargetCount == 30 && i.Difficulty == 10);
        Assert.Equal((1200, 135), (road.Reward.Items["money"], (int)road.TargetTimer.TotalSeconds));

        // Here a difficulty-0 timed steal paying 350 money allows exactly 350 seconds.
        var steal = Generate(1, i => i.TypeMissionMod == OSMTypeMissionMod.Timed && i.Difficulty == 0 && i.Reward.Items["money"] == 350);
        Assert.Equal(350, (int)steal.TargetTimer.TotalSeconds);

        var courier = Generate(3, i => i.Difficulty == 10);
        // The predicate only fixes the difficulty, so every difficulty-10 courier is expected to
        // be timed.
        Assert.Equal((800, 50, OSMTypeMissionMod.Timed), (courier.Reward.Items["money"], (int)courier.TargetTimer.TotalSeconds, courier.TypeMissionMod));

        var lead = Generate(4, i => i.Difficulty == 5 && i.TargetCount == 3);
        Assert.Equal((210, 630, 54, OSMTypeMissionMod.Timed), ((int)lead.TargetTimer.TotalSeconds, lead.Reward.Items["money"], lead.Reward.Items["ammo_m16"], lead.TypeMissionMod));
    }

    [Fact]
    public void ATakedownCountsThePlayersKillsOnFootAndCompletesAtItsTarget()
    {
        var info = Generate(0, i => i.TypeMissionMod != OSMTypeMissionMod.Timed);
        var mission = OSMMissionGeneration.StartMission(info);
        var told = 0;
        // Counts the Changed events, so the assertion below can show that the bandit's kill raised
        // none.
        mission.Changed += i => told++;
        Kill(Scene.Player);
        Kill(new GameObject("Bandit"));
        // Only the player's kill counts: one kill, one event, and the mission stays Active below
        // its target.
        Assert.Equal((1, 1, OSMMissionState.Active), (info.CurrentCount, told, info.State));
        while (info.CurrentCount < info.TargetCount)
        {
            Kill(Scene.Player);
        }
        Assert.Equal(OSMMissionState.Completed, info.State);
        // Once Completed, further kills and the player's death change neither the count nor the
        // state.
        Kill(Scene.Player);
        Scene.Player.GetComponent<Healther>().Hit(100, null);
        Assert.Equal((info.TargetCount, OSMMissionState.Completed), (info.CurrentCount, info.State));
        Assert.Null(OSMMissionGeneration.StartMission(OSMMissionGeneration.GetInfo(1)));
    }

    [Fact]
    public void ATakedownFailsWhenItsTimeRunsOutOrThePlayerDies()
    {
        var info = Generate(0, i => i.TypeMissionMod == OSMTypeMissionMod.Timed);
        OSMMissionGeneration.StartMission(info);
        // After 1.5 seconds the timer shows only one second gone, so it steps in whole seconds.
        SceneManager.Update(1.5f);
        Assert.Equal(info.TargetTimer - TimeSpan.FromSeconds(1), info.CurrentTimer);
        // These updates take the total elapsed time past the target, which must end at a zero
        // timer, not below it.
        for (var i = 0; i < info.TargetTimer.TotalSeconds; i++)
        {
            SceneManager.Update(1);
        }
        Assert.Equal((TimeSpan.Zero, OSMMissionState.Failed), (info.CurrentTimer, info.State));
        // A failed mission no longer counts kills.
        Kill(Scene.Player);
        Assert.Equal(0, info.CurrentCount);

        var second = OSMMissionGeneration.GetInfo(2);
        OSMMissionGeneration.StartMission(second);
        // The player's death fails a running mission.
        Scene.Player.GetComponent<Healther>().Hit(100, null);
        Assert.Equal(OSMMissionState.Failed, second.State);
    }

    [Fact]
    public void RoadMonsterCountsOnlyTheKillsOfThePlayersOwnCar()
    {
        // Packs car 0 into slot 0 and car 1 into slot 1, then unpacks slot 0, so only car 0 is out
        // of the garage.
        GarageController.I.PackCar(Scene.Cars[0], 0);
        GarageController.I.PackCar(Scene.Cars[1], 1);
        GarageController.I.UnpackCar(0);
        var info = OSMMissionGeneration.GetInfo(2);
        OSMMissionGeneration.StartMission(info);
        Kill(Scene.Player);
        Kill(Scene.Cars[1].gameObject);
        Assert.Equal(0, info.CurrentCount);
        Kill(Scene.Cars[0].gameObject);
        Assert.Equal(1, info.CurrentCount);
    }
}
