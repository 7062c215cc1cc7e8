/*
 * Places prop components into the free-flight level with add commands and checks their behaviour:
 * pickups, the supply dropper, rockets, bullet spawners, the train's crash handler, the waypoint
 * rail, movers, the score stars and both cameras. Objects are found by name, and Count includes
 * only objects active in the hierarchy, so clones that have been deactivated drop out of the
 * counts. Score is static and is reset after each pickup type, so every type starts at 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class PropTests
{
    /// <summary>
    /// Inactive objects are skipped, so a despawned clone no longer counts.
    /// </summary>
    static int Count(string name) { return Engine.objects.Count(o => o.name == name && o.activeInHierarchy); }

    [Fact] // J23
    public void TheWingPassingAPickupScoresOncePlaysTurnsOffItsHaloAndGoes()
    {
        Level(freeFlight: -1);
        foreach (var type in new[] { "Gate", "Token", "SpinningPickup" })
        {
            // A touch by the plane's body does not score. Only the wing's collider does.
            Run("add " + type + " pickup 0 10 0", "touch Airplane pickup", "step");
            Assert.Equal(0, Airplane.score);
            Run("touch Airplane-Wing pickup");
            Assert.Equal(1, Airplane.score);
            var pickup = Get("pickup");
            Assert.True(pickup.audio.isPlaying && pickup.GetComponent<ParticleSystem>().isPlaying);
            Assert.False(pickup.GetComponent<Halo>().enabled);
            // A scored pickup stays active for 49 more steps and is gone on the 50th.
            Run("step 49");
            Assert.True(pickup.activeSelf);
            Run("step");
            Assert.False(pickup.activeInHierarchy);
            Airplane.score = 0;
        }
    }

    [Fact] // J24
    public void SuppliesDropEvery520StepsUpToSixScoreWhenCaughtAndFailOnTheTerrain()
    {
        Level(freeFlight: -1);
        // The first supply drops on step 520 and is thrown upward.
        Run("add Supplier supplier 0 100 0", "step 519");
        Assert.Equal(0, Count("supp(Clone)"));
        Run("step");
        Assert.Equal(1, Count("supp(Clone)"));
        Assert.True(Get("supp(Clone)").rigidbody.velocity.y > 20);
        // By step 3720 drops every 520 steps would have made seven, but six are active, which
        // shows the cap.
        Run("step 3200");
        Assert.Equal(6, Count("supp(Clone)"));
        // Catching a supply with the wing scores a point and removes it, leaving five.
        Run("touch Airplane-Wing supp(Clone)", "step 50");
        Assert.Equal(1, Airplane.score);
        Assert.Equal(5, Count("supp(Clone)"));
        // A supply hitting the terrain fails the mission and removes that supply.
        Run("touch supp(Clone) Terrain", "step");
        Assert.True(Active("failPanel"));
        Assert.Equal(4, Count("supp(Clone)"));
    }

    [Fact] // J25
    public void TheWingBreaksARocketAndOnlyABrokenRocketScores()
    {
        Level(freeFlight: -1);
        Run("add GameObject target", "add Rocket rocket 0 50 0", "step 50");
        Assert.Equal(20, Get("rocket").transform.position.z, 1);
        // Touching the rocket with the wing breaks it, setting its speed to 30 and tilting it to
        // 20 degrees.
        Run("touch Airplane-Wing rocket", "step");
        Assert.Equal(30, Get<Rocket>("rocket").speed);
        Assert.Equal(20, Get("rocket").transform.eulerAngles.x, 1);
        // A broken rocket that hits the terrain scores a point and explodes without failing the
        // mission.
        Run("hit rocket Terrain");
        Assert.Equal(1, Airplane.score);
        Assert.False(Active("rocket") || Airplane.fail);
        Assert.NotNull(Get("explosion(Clone)"));
        // An unbroken rocket hitting the terrain scores nothing, deactivates the object named
        // target and fails the mission.
        Run("add Rocket rocket 0 50 0", "hit rocket Terrain", "step");
        Assert.Equal(1, Airplane.score);
        Assert.False(Active("target"));
        Assert.True(Active("failPanel"));
    }

    [Fact] // J26
    public void ASpawnerFiresABurstOfThreeAtSomethingAheadWhileItsTargetIsLive()
    {
        Level(freeFlight: -1);
        // The spawner at z 10 has the wall ahead of it and fires its first bullet from (-5, 0,
        // 10). The spawner at x 500 fires nothing, so only one bullet exists.
        Run("add GameObject wall 0 0 100", "add GameObject target 0 50 0", "add BulletSpawner spawner 0 0 10", "add BulletSpawner idle 500 0 0", "step");
        Assert.Equal(1, Count("bullet(Clone)"));
        Assert.Equal(new Vector3(-5, 0, 10), Get("bullet(Clone)").transform.position);
        // The burst of three is out within 20 steps, and no further shots follow in the next 40.
        Run("step 20");
        Assert.Equal(3, Count("bullet(Clone)"));
        Run("step 40");
        Assert.Equal(3, Count("bullet(Clone)"));
        // While the target is inactive the spawner holds fire. Reactivating the target gives a new
        // shot on the next step.
        Get("target").SetActive(false);
        Run("step 100");
        Assert.Equal(3, Count("bullet(Clone)"));
        Get("target").SetActive(true);
        Run("step");
        Assert.Equal(4, Count("bullet(Clone)"));
    }

    [Fact] // J27
    public void AnEnemyReachingTheTrainExplodesIt()
    {
        Level(freeFlight: -1);
        // The crash handler ignores a touch from an untagged object.
        Run("add GameObject train", "add CrashHandler crash", "add GameObject friend 0 0 5", "touch crash friend");
        Assert.True(Active("train") && Active("friend"));
        Assert.False(Active("failPanel"));
        // An object tagged Enemy removes both itself and the train, fails the mission and leaves
        // an explosion at the enemy's position.
        Run("add GameObject enemy 3 0 5 Enemy", "touch crash enemy");
        Assert.False(Active("enemy") || Active("train"));
        Assert.True(Active("failPanel"));
        Assert.Equal(new Vector3(3, 0, 5), Get("explosion(Clone)").transform.position);
    }

    [Fact] // J28
    public void TheTrainRunsAlongTheWaypointsInNameOrderAndBackStoppingAtStations()
    {
        Level(freeFlight: -1);
        // The waypoints are added out of order, yet the rail visits them in name order and then
        // runs back along them.
        Run("add GameObject wp2 0 0 10 RailWaypoint", "add GameObject wp3 0 0 20 RailWaypoint", "add GameObject wp1 0 0 0 RailWaypoint", "add WaypointRail rail 5 5 5");
        Get<WaypointRail>("rail").speed = 0.1f;
        var stops = new List<float>();
        int longest = 0, still = 0;
        for (int i = 0; i < 1000; i++)
        {
            Run("step");
            float z = Get("rail").transform.position.z;
            // Only exact multiples of 10 count as a stop, and a repeated value is recorded once.
            if (z % 10 == 0 && (stops.Count == 0 || stops[stops.Count - 1] != z)) stops.Add(z);
            // The still counter counts consecutive frames at the last stop. Its longest run,
            // around 250 frames, is the station wait.
            still = stops.Count > 0 && z == stops[stops.Count - 1] ? still + 1 : 0;
            longest = System.Math.Max(longest, still);
        }
        Assert.Equal(new float[] { 10, 20, 10, 0, 10, 20 }, stops.Take(6));
        Assert.InRange(longest, 250, 260);
        Level(freeFlight: -1);
        // With two waypoints the rail is back at z 0 after 270 steps. Here the speed is set
        // through the set command.
        Run("add GameObject wp1 0 0 0 RailWaypoint", "add GameObject wp2 0 0 10 RailWaypoint", "add WaypointRail rail", "set rail speed 0.1", "step 270");
        Assert.Equal(0, Get("rail").transform.position.z);
    }

    [Fact] // J29
    public void MoversPingPongSpinAndTurnTheIntroProp()
    {
        Level(freeFlight: -1);
        Run("add PingPongMover mover", "add Spinner spinner", "set mover pointB 10 0 0", "set mover speed 1", "set spinner speedY 90");
        // After 25 steps the mover is halfway to pointB at x 5, after 50 it reaches x 10, and
        // after 100 it is back at 0.
        Run("step 25");
        Assert.Equal(5, Get("mover").transform.position.x, 1);
        Run("step 25");
        Assert.Equal(10, Get("mover").transform.position.x, 1);
        // After 50 steps, one second, the spinner set to 90 has turned 90 degrees.
        Assert.Equal(90, Get("spinner").transform.eulerAngles.y, 1);
        Run("step 50");
        Assert.Equal(0, Get("mover").transform.position.x, 0);
        // In the menu, the intro prop has turned 90 degrees by its third frame.
        Load("Main Menu");
        Run("step 2");
        Assert.Equal(90, Get("IntroProp").transform.eulerAngles.y, 1);
    }

    [Fact] // J30, and ScoreStars' text
    public void ScoreStarsShowABrightStarPerPointAndADimOnePerTargetLeft()
    {
        // Level 3 runs a mission with three targets, and the stars text stays empty until frame
        // 26.
        Level(playerLevel: 3);
        Run("step 24");
        Assert.Equal("", Get<Text>("indText").text);
        Run("step");
        Assert.Equal("<color=#ffffff33>★★★</color>", Get<Text>("indText").text);
        // Each point turns one star into a plain bright star, while the remaining targets stay
        // inside the colour tag.
        Score(2);
        Run("step");
        Assert.Equal("★★<color=#ffffff33>★</color>", Get<Text>("indText").text);
    }

    [Fact] // J31
    public void CamerasFollowAndLookAtThePlane()
    {
        Level(freeFlight: -1);
        // The primary camera sits 10 behind the camera target in z and about 5 above it, facing
        // it.
        Run("stick 0 1", "step 200");
        Transform cam = Get("PrimaryCam").transform, target = Get("camTarget").transform;
        Assert.Equal(target.position.z - 10, cam.position.z, 2);
        Assert.Equal(target.position.y + 5, cam.position.y, 0);
        Near((target.position - cam.position).normalized, cam.rotation * Vector3.forward);
        Level(freeFlight: -1);
        // With the plane far out along x, the secondary camera turns to face it, which gives a yaw
        // of 90 degrees.
        Get("Airplane").transform.position = new Vector3(1000, 0, 0);
        Get("SecondaryCam").SetActive(true);
        Run("step 100");
        Assert.Equal(90, Get("SecondaryCam").transform.eulerAngles.y, 0);
    }
}
