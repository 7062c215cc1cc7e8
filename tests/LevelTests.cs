/*
 * Checks the level scene's Controller: the loading bar and fade-in, how the saved Player Level,
 * Free Flight and New Mission prefs pick a mission, the new-mission panel, NextLevel's branches
 * and the buttons and keys that move between scenes. Scene loads are counted from the "Loaded
 * level" lines in Game.Printed. Load clears that output, so the count after each Level call starts
 * at 1 for its own load. The saved level selects the mission one above it: level 5 runs Mission06,
 * and level 3 advanced to 4 runs Mission05.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// Fetched fresh on each call, so it finds the Controller of whichever scene is loaded.
    /// </summary>
    static Controller Controller() { return Get<Controller>("Controller"); }
    /// <summary>
    /// Counts matches only since the last Load, because Load clears the captured output. Scene
    /// names such as "Level 0" contain no regex metacharacters, so they match literally.
    /// </summary>
    static int Loads(string scene) { return Regex.Matches(Printed, "Loaded level " + scene).Count; }

    [Fact] // J5
    public void LoadingBarGrowsThenTheScreenFadesInAndTheVolumeRises()
    {
        // After the first frame the white loading bar is 4 wide and the listener volume is still
        // 0.
        Level(playerLevel: 3);
        Assert.Equal(4, GUI.drawn.Single(d => d.name == "fadeTextureWhite").rect.width);
        Assert.Equal(0, AudioListener.volume);
        // By frame 150 the bar has grown to 600 and the Controller's music is playing.
        Run("step 149");
        Assert.Equal(600, GUI.drawn.Single(d => d.name == "fadeTextureWhite").rect.width);
        Assert.True(Get<AudioSource>("Controller").isPlaying);
        Run("step 2");
        Assert.True(Controller().loaded);
        // The fade-in alpha and the volume are checked as ranges because both are still changing
        // at this frame.
        Run("step 10");
        Assert.DoesNotContain(GUI.drawn, d => d.name == "fadeTextureWhite");
        Assert.InRange(GUI.drawn.Single(d => d.name == "fadeTexture").alpha, 0.5f, 0.7f);
        Assert.InRange(AudioListener.volume, 0.3f, 0.5f);
    }

    [Fact] // J6
    public void TheSavedModeChoosesTheMission()
    {
        Level(playerLevel: 5);
        Assert.True(Get<Mission06>("Airplane").enabled && Active("miss6") && Active("stage6"));
        Assert.Equal(5, Airplane.targets);
        // A nonzero Free Flight overrides the saved level: 9 runs Mission09, and Mission03, which
        // level 2 alone would select, stays off.
        Level(playerLevel: 2, freeFlight: 9);
        Assert.True(Get<Mission09>("Airplane").enabled && Active("miss9") && Active("stage9"));
        Assert.False(Get<Mission03>("Airplane").enabled);
        // Choosing mission 5 while the saved level is 10 plays no cinematic.
        Level(playerLevel: 10, freeFlight: 5);
        Assert.False(Controller().isCinematic);
        // Free flight enables no Mission component and turns on the free-flight helper instead.
        Level(playerLevel: 4, freeFlight: -1);
        Assert.True(Active("miss0") && Controller().freeFlightHelper);
        Assert.DoesNotContain(Get("Airplane").components, c => c.GetType().Name.StartsWith("Mission") && ((Behaviour)c).enabled);
    }

    [Fact] // J7
    public void NewMissionPanelOpensAfterFourSecondsAndPausesTime()
    {
        // With New Mission set, nothing shows for the first 200 frames, Level's one plus 199.
        Level(playerLevel: 4, freeFlight: 6, newMission: 1);
        Run("step 199");
        Assert.False(Active("missionPanel") || Active("btmCine"));
        // The panel opens on frame 201 and stops time by setting timeScale to 0.
        Run("step");
        Assert.True(Active("missionPanel") && Active("btmCine"));
        Assert.Equal(0, Time.timeScale);
        // ClickOpenMap toggles the map, so the second click closes it before the panel is
        // dismissed.
        Run("click ClickOpenMap", "step");
        Assert.True(Active("map"));
        Run("click ClickOpenMap", "click ClickMissionPanel", "step");
        Assert.False(Active("map") || Active("missionPanel"));
        Assert.Equal(1, Time.timeScale);
        // Level 10 with New Mission set plays a cinematic instead, so no panel opens even after
        // 250 steps.
        Level(playerLevel: 10, newMission: 1);
        Run("step 250");
        Assert.False(Active("missionPanel") || Active("btmCine"));
    }

    [Theory] // Controller.NextLevel's branches
    [InlineData(3, 0, 4, 0, "Level 0")]      // campaign
    [InlineData(30, 0, 30, 0, "Level 0")]    // the campaign's last level
    [InlineData(6, 7, 7, 8, "Level 0")]      // the newest chosen mission advances both
    [InlineData(9, 4, 9, 5, "Level 0")]      // an older chosen mission
    [InlineData(30, 30, 30, 30, "Main Menu")] // the last chosen mission: the menu alone, nothing saved
    [InlineData(8, -1, 8, -1, "Level 0")]    // free flight
    public void NextLevelAdvancesSavesAndReloads(int level, int freeFlight, int newLevel, int newFreeFlight, string scene)
    {
        Level(playerLevel: level, freeFlight: freeFlight);
        // The global:: prefix is needed because the local Controller() helper hides the type's
        // name inside this class.
        global::Controller.NextLevel();
        // Reading with a default of 99 makes a key that was never written fail the check instead
        // of reading 0. For example, the row 6, 7 gives 7, 8: choosing the newest mission advances
        // both the level and the chosen mission.
        Assert.Equal(newLevel, PlayerPrefs.GetInt("Player Level", 99));
        Assert.Equal(newFreeFlight, PlayerPrefs.GetInt("Free Flight", 99));
        Assert.Equal(scene == "Level 0" ? 1 : 0, PlayerPrefs.GetInt("New Mission", 99));
        // After 200 steps the reload has happened: Level's own load plus the reload give two
        // "Level 0" lines, while going to the menu adds one "Main Menu" line.
        Run("step 200");
        Assert.Equal(scene == "Level 0" ? 2 : 1, Loads("Level 0"));
        Assert.Equal(scene == "Main Menu" ? 1 : 0, Loads("Main Menu"));
    }

    [Fact] // J8
    public void LevelFlowButtonsAndKeys()
    {
        Level(playerLevel: 3);
        // NextLevelBtn saves level 4 and reloads, so Mission05 runs.
        Run("click NextLevelBtn", "step 200");
        Assert.Equal(2, Loads("Level 0"));
        Assert.True(Get<Mission05>("Airplane").enabled);
        // Retry reloads the same level, resets New Mission to 0 and keeps the player level at 4.
        Run("click Retry", "step 200");
        Assert.Equal(3, Loads("Level 0"));
        Assert.Equal(0, PlayerPrefs.GetInt("New Mission", 9));
        Assert.Equal(4, global::Controller.playerLevel);
        Run("click MainMenuBtn", "step 200");
        Assert.Equal(1, Loads("Main Menu"));
        Level(playerLevel: 3);
        // The space key advances and saves, r resets the in-memory level to 0, OnSave writes the
        // statics to the prefs and OnLoad reads them back.
        Run("key space", "step");
        Assert.Equal(4, PlayerPrefs.GetInt("Player Level", 9));
        Run("key r", "step");
        Assert.Equal(0, global::Controller.playerLevel);
        global::Controller.freeFlight = 5;
        Run("click OnSave", "step");
        Assert.Equal(5, PlayerPrefs.GetInt("Free Flight", 9));
        PlayerPrefs.SetInt("Player Level", 7);
        Run("click OnLoad", "step");
        Assert.Equal(7, global::Controller.playerLevel);
        // The count is 2 because the Level call above reset the captured output. The m key raises
        // the chosen mission from 5 to 6 and reloads.
        Run("key m", "step 200");
        Assert.Equal(2, Loads("Level 0"));
        Assert.Equal(6, global::Controller.freeFlight);
        Run("click ClickExit", "step");
        Assert.True(Application.quitting);
    }

    [Fact] // J9
    public void SuccessShowsTheMissionsPanelThreeSecondsAfterTheWin()
    {
        // Level 11 runs Mission12, which carries cargo.
        Level(playerLevel: 11);
        Assert.True(Active("cargo"));
        // After a touch made between frames, the success panel appears on the 150th step, three
        // seconds later.
        Run("touch Airplane airfield", "step 149");
        Assert.False(Active("successPanel"));
        Run("step");
        Assert.True(Active("successPanel"));
    }
}
