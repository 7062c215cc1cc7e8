using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsButton : MonoBehaviour
{

	void OnGUI ()
	{
		Rect _rect = new Rect(150, 10, 150, 50);

		// OnGUI redraws every frame, so the label tracks readiness.
		string _load = (Advertisement.IsReady()) ? "Show Ad" : "Waiting...";

		if (GUI.Button(_rect, _load))
		{
			Advertisement.Show();
		}
	}

}
