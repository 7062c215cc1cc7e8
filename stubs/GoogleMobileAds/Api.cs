// Stand-in for the Google Mobile Ads (AdMob) Unity plugin, namespace GoogleMobileAds.Api: it
// prints the ads it would show and shows nothing else.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        readonly List<string> testDevices = new List<string>();
        public override string ToString() { return "test devices: " + string.Join(", ", testDevices); }

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder AddTestDevice(string deviceId) { request.testDevices.Add(deviceId); return this; }
            public AdRequest Build() { return request; }
        }
    }

    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("smart banner");
        readonly string name;
        AdSize(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId; size = adSize; this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("AdMob: " + size + " " + adUnitId + " at the " + position.ToString().ToLower() + " (" + request + ")");
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            // Marked loaded at once, whereas the plugin loads the ad asynchronously, so IsLoaded
            // turns true only later, or never if the request fails.
            loaded = true;
            Console.WriteLine("AdMob: interstitial " + adUnitId + " requested (" + request + ")");
        }

        public bool IsLoaded() { return loaded; }

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("AdMob: interstitial " + adUnitId + " destroyed");
        }

        // The player closes the ad at once.
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("AdMob: interstitial " + adUnitId + " shown");
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
