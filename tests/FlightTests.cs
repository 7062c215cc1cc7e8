/*
 * Flies the level scene through the command strings that Game runs and checks the plane's flight
 * model, HUD, fuel, gun and crash handling. Each test calls Level, which wipes the save, loads the
 * scene and plays one frame, so every step count below adds to that first frame. Tests then feed
 * stick, tilt, axis, key, click, hit, touch and leave commands and assert on Airplane's static
 * fields (throttle, fuel, ammo, fail) and on scene objects found by name. Because those fields are
 * static, a test can assign them directly to force a state such as low fuel or an empty gun.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class FlightTests
{
    /// <summary>
    /// Looks the plane up by name on every call rather than caching it, so a call made after Level
    /// reloads the scene finds the new plane.
    /// </summary>
    static Airplane Plane() { return Get<Airplane>("Airplane"); }

    [Fact] // J10
    public void TheStickThrottlesUpAndThePlaneFliesWithItsHudFollowing()
    {
        // A freeFlight of -1 selects free flight, so no mission component runs.
        Level(freeFlight: -1);
        // Full forward stick drives the throttle up. The 450 steps plus Level's own frame make 451
        // frames, which the clock shows as 00 : 09 at 50 steps a second.
        Run("stick 0 1", "step 450");
        var plane = Plane();
        Assert.Equal(100, Airplane.throttle);
        Assert.True(plane.altitude > 0);
        Assert.Equal(plane.speedRounded.ToString(), Get<Text>("iasText").text);
        Assert.Equal(plane.altitude.ToString(), Get<Text>("altText").text);
        Assert.Equal("00 : 09", Get<Text>("clkText").text);
        Assert.Equal(5, plane.audio.pitch, 3);
        // The camera target trails behind by one eighth of the speed vector's length, so it sits
        // further back the faster the plane flies.
        Assert.Equal(-plane.speed.magnitude / 8, plane.camTarget.transform.localPosition.z, 3);
        Assert.True(Get("throttleHand").transform.position.y > Get("fuelHand").transform.position.y);
        // A tilt of 0.3 and 0.2 lies outside the deadzone, so after one step the plane has a
        // negative roll, a positive pitch and a negative aileron.
        Run("tilt 0.3 0.2 -0.93", "step");
        Assert.True(plane.roll < 0 && plane.pitch > 0 && plane.aileron < 0);
        // Bank and slip take time to build up, so they are checked 100 steps later.
        Run("step 100");
        Assert.True(Plane().bank != 0 && plane.slip != 0);
        Assert.Equal(plane.heading.ToString(), Get<Text>("hdgText").text);
    }

    [Fact] // Airplane's throttle clamp and thrust falling with height
    public void ThrottleStaysBetweenIdleAndFullAndThrustHalvesAt200m()
    {
        Level(freeFlight: -1);
        // Five steps of back stick drive the throttle down to 4, the low end of the clamp.
        Run("stick 0 -1", "step 5");
        Assert.Equal(4, Airplane.throttle);
        // After 200 steps at full stick, thrust near the ground reads 40.
        Run("stick 0 1", "step 200");
        Assert.Equal(40, Plane().thrust, 3);
        // Moving the plane to a height of 200.5 makes its altitude read 200 after one step. At
        // that height thrust has halved to 20.
        Plane().transform.position = new Vector3(0, 200.5f, 0);
        Run("step");
        Assert.Equal(200, Plane().altitude);
        Assert.Equal(20, Plane().thrust, 3);
    }

    [Fact] // the accelerometer deadzone and the editor's axes
    public void TiltInsideTheDeadzoneIsLevelAndTheEditorFliesOnAxes()
    {
        Level(freeFlight: -1);
        // Tilts of 0.02 fall inside the deadzone, so roll and pitch stay exactly 0.
        Run("tilt 0.02 -0.02 -1", "step");
        Assert.Equal(0, Plane().roll);
        Assert.Equal(0, Plane().pitch);
        // A sideways tilt of -0.13 lies outside the deadzone and gives a roll of about 0.4.
        Run("tilt -0.13 0 -0.99", "step");
        Assert.Equal(0.4f, Plane().roll, 2);
        // The finally block puts isEditor back, so later tests fly on the accelerometer again.
        Application.isEditor = true;
        try
        {
            // In the editor, roll and pitch take the Horizontal and Vertical axis values unscaled,
            // and pressing x leaves the throttle at 5.
            Run("axis Horizontal 0.5", "axis Vertical -1", "key x", "step");
            Assert.Equal(-0.5f, Plane().roll);
            Assert.Equal(-1, Plane().pitch);
            Assert.Equal(5, Airplane.throttle);
        }
        finally { Application.isEditor = false; }
    }

    [Fact] // J11
    public void FuelBurnsWithThrottleWarnsLowAndRunsOut()
    {
        Level(freeFlight: -1);
        // The throttle is run up to full first, so the next step burns fuel at the full-throttle
        // rate.
        Run("stick 0 1", "step 200");
        float fuel = Airplane.fuel;
        Run("step");
        // One step at throttle 100 burns 100 × 0.00005 units of fuel.
        Assert.Equal(fuel - 100 * 0.00005f, Airplane.fuel, 5);
        Assert.False(Active("lowFuel"));
        // A fuel level of 9.5 turns on the low-fuel warning and its blinker.
        Airplane.fuel = 9.5f;
        Run("step");
        Assert.True(Active("lowFuel") && Active("blinkFuel"));
        // A fuel level of 0.5 already counts as empty. The no-fuel sign and the fail panel show,
        // the low-fuel warning goes off and the engine sound stops.
        Airplane.fuel = 0.5f;
        Run("step");
        Assert.True(Active("noFuel") && Active("failPanel"));
        Assert.False(Active("lowFuel") || Plane().audio.isPlaying);
        // Thrust is read ten steps later, by which time it has fallen to zero.
        Run("step 10");
        Assert.Equal(0, Plane().thrust);
    }

    [Fact] // J12
    public void FireSpendsARoundOnABulletTaggedMyBullet()
    {
        // Mission 13 starts with 30 rounds.
        Level(freeFlight: 13);
        Assert.Equal(30, Airplane.ammo);
        Run("click Fire", "step");
        Assert.Equal(29, Airplane.ammo);
        // The fired clone carries the same tag as the plane's myBullet field. That tag is why the
        // plane survives hitting its own bullet further down.
        Assert.Equal("MyBullet", Get("bullet(Clone)").tag);
        Assert.Equal("MyBullet", Plane().myBullet);
        // With no rounds left, a click fires nothing, so only the first clone exists.
        Airplane.ammo = 0;
        Run("click Fire", "step");
        Assert.Single(Engine.objects, o => o.name == "bullet(Clone)");
    }

    [Fact] // J13
    public void AFastHitOrLeavingTheAreaDestroysThePlane()
    {
        Level(freeFlight: -1);
        // The plane is still slow at the start, so a hit on an object tagged Enemy removes that
        // object and leaves the plane flying.
        Run("add GameObject enemy 0 0 5 Enemy", "hit Airplane enemy", "step");
        Assert.Null(Get("enemy"));
        Assert.True(Active("Airplane"));
        // Leaving the warning zone shows the indicator, and touching the zone again hides it.
        Run("leave Airplane gameAreaWarning");
        Assert.True(Active("gameAreaIndicator"));
        Run("touch Airplane gameAreaWarning");
        Assert.False(Active("gameAreaIndicator"));
        // Setting fail directly brings up the fail panel on the next step.
        Airplane.fail = true;
        Run("step");
        Assert.True(Active("failPanel"));
        Level(freeFlight: 13);
        // One hundred steps at full throttle push the speed above 30, and the two steps after Fire
        // let the bullet clone appear.
        Run("stick 0 1", "step 100", "click Fire", "step 2");
        Assert.True(Plane().speedRounded > 30);
        // Even at speed, hitting its own bullet does not destroy the plane.
        Run("hit Airplane bullet(Clone)");
        Assert.True(Active("Airplane"));
        // A fast hit on the terrain switches off the plane and the primary camera, switches on the
        // secondary camera and the fail panel, and spawns the explosion and wreck prefabs.
        Run("hit Airplane Terrain");
        Assert.False(Active("Airplane") || Active("PrimaryCam"));
        Assert.True(Active("SecondaryCam") && Active("failPanel"));
        Assert.NotNull(Get("explosionPrefab(Clone)"));
        Assert.NotNull(Get("destroyedPrefab(Clone)"));
        Level(freeFlight: -1);
        // Leaving the outer game area fails at once, with no step needed.
        Run("leave Airplane gameArea");
        Assert.False(Active("Airplane"));
        Assert.True(Active("failPanel"));
    }

    [Fact] // J14
    public void TheTiltHeldAtStartBecomesLevelAndTheIndicatorShowsForThreeSeconds()
    {
        // The tilt given as a first command is applied before the first frame, so it becomes the
        // level reference and reads as a roll and pitch of 0.
        Level(freeFlight: -1, first: "tilt 0.4 0.3 -0.87");
        Run("step");
        Assert.Equal(0, Plane().roll);
        Assert.Equal(0, Plane().pitch);
        Assert.True(Active("accIndicator"));
        // Level's frame, one step and 148 more make 150 frames with the indicator still on. It
        // goes off on the 151st frame, three seconds at 50 steps a second.
        Run("step 148");
        Assert.True(Active("accIndicator"));
        Run("step");
        Assert.False(Active("accIndicator"));
    }
}
