/*
 * Requests a smart-size banner ad at the top of the screen once, when the object starts.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class SimpleBanner : MonoBehaviour
{


	void Start()
	{
		showBannerAd();
	}

	private void showBannerAd()
	{
		// test ID ini
		string id = "ca-app-pub-3940256099942544/6300978111";

		// Registered test devices receive test ads rather than live ones.
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("YOUR_TEST_DEVICE_ID")
			.Build();

		BannerView bannerView = new BannerView(id, AdSize.SmartBanner, AdPosition.Top);

		bannerView.LoadAd(request);
	}

	private void FixedUpdate()
	{
	
	}
}
