/*
 * Runs the main menu scene: the timed intro titles recorded in GUI.drawn, mission buttons unlocked
 * by the saved Player Level, the start methods that write Free Flight and load the level, and the
 * open/close panel pairs. Load wipes the save and plays one frame first, so each step count adds
 * to that frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact] // J1
    public void IntroTitlesFadeOverTheFixedStepsWithOnlyTheStartButton()
    {
        // At level 0 only the start button and the first mission button show.
        Load("Main Menu");
        Assert.True(Active("startButton"));
        Assert.False(Active("newgameButton") || Active("selMisButton"));
        Assert.True(Active("m01"));
        Assert.False(Active("m02"));
        Run("step 100");
        Assert.Equal("author", GUI.drawn[1].name);
        // At frame 319 the logo is drawn at a fixed rect and is about half faded in.
        Run("step 218");
        var logo = GUI.drawn.Single(d => d.name == "logo");
        Assert.Equal(new Rect(128, 232, 1024, 256), logo.rect);
        Assert.InRange(logo.alpha, 0.4f, 0.6f);
        Run("step 175");
        Assert.InRange(GUI.drawn.Single(d => d.name == "logo").alpha, 0, 0.3f);
        // By frame 604 neither the logo nor the background is drawn any longer.
        Run("step 110");
        Assert.DoesNotContain(GUI.drawn, d => d.name == "logo" || d.name == "background");
    }

    [Fact] // J2
    public void MissionButtonsAreShownUpToThePlayerLevelPlusOne()
    {
        // Buttons show up to one above the saved level: level 28 unlocks m29 but not m30, while
        // level 29 unlocks m30.
        Load("Main Menu", playerLevel: 28);
        Assert.True(Active("m29"));
        Assert.False(Active("m30"));
        Load("Main Menu", playerLevel: 29);
        Assert.True(Active("m30"));
        Assert.DoesNotContain(GUI.drawn, d => d.name == "logo" || d.name == "background");
    }

    [Fact] // J3
    public void StartMethodsStoreTheModeFadeOutAndLoadTheLevel()
    {
        Load("Main Menu", playerLevel: 5, freeFlight: 3);
        // StartGame overwrites the saved Free Flight of 3 with 0. After 20 steps the background is
        // fading and the intro music is below half volume, and 16 steps later the level scene with
        // its Controller has loaded.
        Run("click StartGame", "step 20");
        Assert.Equal(0, PlayerPrefs.GetInt("Free Flight", 9));
        Assert.InRange(GUI.drawn.Last(d => d.name == "background").alpha, 0.5f, 0.7f);
        Assert.True(Get<AudioSource>("Intro").volume < 0.5f);
        Run("step 16");
        Assert.NotNull(Get("Controller"));
        // Each mission button writes its own number as Free Flight and FreeFlight writes -1. None
        // of them changes the saved Player Level, and each one sets the intro's startGame flag.
        foreach (var (method, freeFlight) in new[] { ("FreeFlight", -1), ("Miss01", 1), ("Miss17", 17), ("Miss30", 30) })
        {
            Load("Main Menu", playerLevel: 5);
            Run("click " + method, "step");
            Assert.Equal(freeFlight, PlayerPrefs.GetInt("Free Flight", 9));
            Assert.Equal(5, PlayerPrefs.GetInt("Player Level", 9));
            Assert.True(Get<Intro>("Intro").startGame);
        }
        // NewGame clears the player level both in the prefs and in the Controller's static field.
        Run("click NewGame", "step 40");
        Assert.Equal(0, PlayerPrefs.GetInt("Player Level", 9));
        Assert.Equal(0, Controller.playerLevel);
    }

    [Fact] // J4
    public void PanelsOpenAndCloseExitQuitsAndLinksOpen()
    {
        Load("Main Menu", playerLevel: 2);
        // The click method names don't follow the panel names exactly, so each panel is paired
        // with its method suffix.
        foreach (var (panel, name) in new[] { ("creditsPanel", "CreditsPanel"), ("newgamePanel", "NewgamePanel"), ("selMisPanel", "SelMissPanel"), ("quitPanel", "QuitPanel") })
        {
            Run("click ClickOpen" + name, "step");
            Assert.True(Active(panel));
            Run("click ClickClose" + name, "step");
            Assert.False(Active(panel));
        }
        // Opened links are written to the captured console output, which is how they are checked.
        Run("click VisitWebsite", "click VisitSynoviaWebsite", "step");
        Assert.Contains("OpenURL http://www.flightgame.example", Printed);
        Assert.Contains("OpenURL http://www.studio.example", Printed);
        // Load resets the quitting flag, so this check sees only ClickExit's effect.
        Run("click ClickExit", "step");
        Assert.True(Application.quitting);
    }
}
