/*
 * Draws a button whose label shows Unity Ads readiness; clicking it shows an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsButton : MonoBehaviour
{

	void OnGUI ()
	{
		Rect rect = new Rect(150, 10, 150, 50);

		string label = (Advertisement.IsReady()) ? "Show Ad" : "Waiting...";

		if (GUI.Button(rect, label))
		{
			Advertisement.Show();
		}
	}

}
