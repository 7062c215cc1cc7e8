/*
 * Loads an interstitial ad when the object starts and checks a static game-over flag each frame.
 * Half a second after the flag turns true, it shows the ad once. The ad object is released when
 * this component is destroyed.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class Interstitial : MonoBehaviour
{
    private bool hasShownAdOneTime = false;
    private InterstitialAd interstitial;

    void Start()
    {
        // Clears the static flag so a leftover true cannot trigger the ad at once.
        InterstitialTrigger.isGameOver = false;
        RequestInterstitialAds();
    }

    void Update()
    {
        if (InterstitialTrigger.isGameOver && !hasShownAdOneTime)
        {
            // Set before scheduling so later frames never queue a second show.
            hasShownAdOneTime = true;
            Invoke("showInterstitialAd", 0.5f);
        }
    }

    public void showInterstitialAd()
    {
        if (interstitial.IsLoaded())
        {

            interstitial.Show();
            Debug.Log("SHOW AD XXX");
        }
    }



    //  FUNCTION REQUEST ADMOB

    private void RequestInterstitialAds()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        // Called when the ad is closed.
        interstitial.OnAdClosed += Interstitial_OnAdClosed;

        interstitial.LoadAd(request);
        Debug.Log("AD LOADED XXX");
    }
    private void Interstitial_OnAdClosed(object sender, EventArgs e)
    {
    }

    void OnDestroy()
    {
        interstitial.OnAdClosed -= Interstitial_OnAdClosed;
        interstitial.Destroy();
    }
}
