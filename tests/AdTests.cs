/*
 * Checks the game's ads through the static Game helpers: each test loads a level or the menu,
 * advances frames and feeds input with commands given to Run, then looks for lines in Printed or
 * for buttons recorded in GUI.drawn.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

public class AdTests
{
    [Fact] // J32
    public void ASmartBannerLoadsAtTheTop()
    {
        Level(freeFlight: -1);
        Assert.Contains("AdMob: smart banner ca-app-pub-3940256099942544/6300978111 at the top", Printed);
    }

    [Fact] // J33
    public void TheInterstitialIsRequestedAndShownOnceHalfASecondAfterGameOver()
    {
        Level(freeFlight: -1);
        Assert.Contains("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID requested", Printed);
        Run("step 100");
        Assert.False(InterstitialTrigger.isGameOver);
        // At 0.02 s a frame, half a second is 25 frames, so the ad is still unshown after them and
        // shows on the next step.
        Run("leave Airplane gameArea", "step 25");
        Assert.DoesNotContain("shown", Printed);
        Run("step");
        Assert.Contains("AdMob: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", Printed);
        // Turning the fail panel off and on again must not bring a second showing.
        Get("failPanel").SetActive(false);
        Get("failPanel").SetActive(true);
        Run("step 100");
        Assert.Single(Regex.Matches(Printed, "shown"));
    }

    [Fact] // J34
    public void TheAdButtonShowsAnAdWhenOneIsReady()
    {
        Load("Main Menu");
        Run("step 60");
        Assert.Contains(GUI.drawn, d => d.name == "button \"Show Ad\"");
        Run("press Show Ad", "step");
        Assert.Contains("Unity Ads: ad shown", Printed);
        Run("step");
        Assert.Contains(GUI.drawn, d => d.name == "button \"Waiting...\"");
        Run("step 50");
        Assert.Contains(GUI.drawn, d => d.name == "button \"Show Ad\"");
    }
}
