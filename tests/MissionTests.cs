/*
 * Checks the mission components that the level scene enables on the plane: cinematics, the
 * tutorial pages, the ready button, score targets, airfield landings, the register pass and the
 * strike missions. Points are scored the way the game scores them, through Game.Score's
 * wing-and-token touches. Won waits 151 steps before reading the success panel, which covers the
 * three-second delay after a win.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MissionTests
{
    /// <summary>
    /// Every mission component lives on the Airplane object.
    /// </summary>
    static T Mission<T>() where T : Component { return Get<T>("Airplane"); }
    // A panel shows 3 s after a win between frames, a frame later after one inside a frame.
    static void Won(bool won) { Run("step 151"); Assert.Equal(won, Active("successPanel")); }

    [Theory] // J15
    [InlineData(0, 15)] [InlineData(10, 15)] [InlineData(17, 15)] [InlineData(19, 9)]
    [InlineData(25, 15)] [InlineData(27, 9)] [InlineData(30, 15)]
    public void CinematicsRunCameraTakesWithCaptionsThenTheNextLevel(int level, int seconds)
    {
        // These levels, with New Mission set, play a cinematic: the UI and gameplay cameras are
        // off, cam01 is on, the plane is chocked and the caption starts empty.
        Level(playerLevel: level, newMission: 1);
        Assert.False(Active("canvasUI") || Active("PrimaryCam") || Active("GunsightCam"));
        Assert.True(Active("canvasCine") && Active("cam01") && Airplane.chocked);
        Assert.Equal("", Get<Text>("title").text);
        Run("step 30");
        string first = Get<Text>("title").text;
        Assert.NotEqual("", first);
        // This brings the total to seconds × 50 frames. For 15 seconds that is 750 frames: the
        // cinematic is still running, cam01 has been replaced and the caption has changed.
        Run("step " + (seconds * 50 - 31));
        Assert.False(Active("cam01"));
        Assert.NotEqual(first, Get<Text>("title").text);
        Assert.True(Get<Controller>("Controller").isCinematic);
        Assert.False(Active("missionPanel"));
        // Thirty frames later the next level has loaded and the player level has gone up by one.
        // At 30 it stays at 30.
        Run("step 30");
        Assert.Equal(2, Regex.Matches(Printed, "Loaded level Level 0").Count);
        Assert.Equal(System.Math.Min(level + 1, 30), Controller.playerLevel);
    }

    [Fact] // J16
    public void TutorialPagesThroughThirteenPagesWithMarkers()
    {
        // Level 1 runs the tutorial, which starts on page one with Next and no Back.
        Level(playerLevel: 1);
        Assert.True(Active("tutPanel") && Active("StepPanel01") && Active("btnNext"));
        Assert.False(Active("missBlinker") || Active("btnBack"));
        Run("click Next", "step");
        Assert.True(Active("StepPanel02") && Active("StepMarker02") && Active("btnBack"));
        // Each Next hides the page before it.
        for (int page = 3; page <= 13; page++)
        {
            Run("click Next", "step");
            Assert.True(Active("StepPanel" + page.ToString("00")));
            Assert.False(Active("StepPanel" + (page - 1).ToString("00")));
        }
        // The last page swaps Next for Proceed and turns off marker 12.
        Assert.True(Active("btnProceed"));
        Assert.False(Active("btnNext") || Active("StepMarker12"));
        // Back from page 13 restores page 12 with its marker and the Next button.
        Run("click Back", "step");
        Assert.True(Active("StepPanel12") && Active("StepMarker12") && Active("btnNext"));
        Assert.False(Active("StepPanel13") || Active("StepMarker11"));
    }

    [Fact] // Mission02 paging at both ends
    public void TutorialStaysOnItsFirstAndLastPages()
    {
        Level(playerLevel: 1);
        // Back on the first page does nothing, and the fourteenth Next, one more than needed,
        // leaves the last page showing.
        Run("click Back", "step");
        Assert.True(Active("StepPanel01"));
        for (int i = 0; i < 14; i++) Run("click Next", "step");
        Assert.True(Active("StepPanel13") && Active("btnProceed"));
        Assert.False(Active("StepPanel01") || Active("StepPanel12"));
    }

    [Fact] // J17
    public void ReadyButtonAppearsAfterTenSeconds()
    {
        Level(playerLevel: 2);
        // The button is still hidden after 500 frames and shows on the 501st, ten seconds in.
        Run("step 499");
        Assert.False(Active("rdyButton"));
        Run("step");
        Assert.True(Active("rdyButton"));
    }

    [Theory] // J18, and no win before the targets
    [InlineData(3, 3, 25)] [InlineData(4, 5, 50)] [InlineData(5, 5, 75)]
    public void ScoreMissionsWinWhenTheScoreReachesTheTargets(int level, int targets, int fuel)
    {
        // Levels 3 to 5 run missions with the given target counts and starting fuel.
        Level(playerLevel: level);
        Assert.Equal(targets, Airplane.targets);
        Assert.Equal(fuel, Airplane.fuel, 0);
        // One point short of the targets, no panel has appeared after 151 steps. The last point
        // wins.
        Score(targets - 1);
        Won(false);
        Score(1);
        Won(true);
    }

    [Fact] // J19
    public void LandingOnTheAirfieldWins()
    {
        Level(freeFlight: 7);
        // Mission 7 starts at the spawn point.
        Near(Get("spawn").transform.position, Get("Airplane").transform.position);
        // A touch 49 frames in does not win, but the later touch does.
        Run("step 48", "touch Airplane airfield");
        Won(false);
        Run("touch Airplane airfield");
        Won(true);
        // Mission 12 carries cargo and wins on a single airfield touch.
        Level(freeFlight: 12);
        Assert.True(Active("cargo"));
        Run("touch Airplane airfield");
        Won(true);
    }

    [Theory] // J20
    [InlineData(8, 12)] [InlineData(9, 7)]
    public void AllTargetsThenTheAirfieldWins(int mission, int targets)
    {
        Level(freeFlight: mission);
        Score(targets - 1);
        // Landing one point short shows no success indicator.
        Run("touch Airplane airfield", "step");
        Assert.False(Active("successIndicator"));
        if (mission == 8) Run("step 40"); // Mission08 checks the score one second after contact
        // The final point brings up the success indicator on the next step.
        Score(1);
        Run("step");
        Assert.True(Active("successIndicator"));
        Run("step 10");
        // For mission 8 the earlier contact still counts once the score is complete, so it wins
        // without landing again. Mission 9 needs a fresh touch.
        Won(mission == 8);
        Run("touch Airplane airfield");
        Won(true);
    }

    [Fact] // J21
    public void PassingRegisterThenTheAirfieldWins()
    {
        Level(freeFlight: 10);
        // Landing before passing the register does not win.
        Run("touch Airplane airfield");
        Won(false);
        // Passing register01 sets reg01, shows the indicator and plays the register's sound, after
        // which a landing wins.
        Run("touch Airplane register01");
        Assert.True(Mission<Mission10>().reg01 && Active("successIndicator"));
        Assert.True(Get<AudioSource>("register01").isPlaying);
        Run("touch Airplane airfield");
        Won(true);
    }

    [Fact] // J22
    public void StrikeMissionsStartBeforeTheAirfieldAndWinOnLandingAfterTheTargets()
    {
        foreach (int mission in new[] { 13, 14, 15, 16, 17, 19, 21, 22, 23, 24, 25, 27, 29, 30 })
        {
            // Each strike mission enables its own component and places the plane 75 units short of
            // the airfield in x and 6.5 below it.
            Level(freeFlight: mission);
            Assert.True(((Behaviour)Get("Airplane").GetComponent("Mission" + mission)).enabled);
            Vector3 airfield = Get("airfield").transform.position;
            Near(new Vector3(airfield.x - 75, airfield.y - 6.5f, airfield.z), Get("Airplane").transform.position);
            Assert.True(Airplane.fuel > 49 && Airplane.ammo >= 30 && Airplane.targets >= 1);
            Score(Airplane.targets - 1);
            // Touching the airfield one point short neither wins nor shows the indicator.
            Run("step", "touch Airplane airfield");
            Won(false);
            Assert.False(Active("successIndicator"));
            Score(1);
            Run("step");
            Assert.True(Active("successIndicator"));
            Run("touch Airplane airfield");
            Won(true);
        }
    }
}
