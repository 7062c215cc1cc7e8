using UnityEngine;

public class InterstitialTrigger : MonoBehaviour
{
    // Read and cleared by Interstitial; set whenever the object that holds this (the fail panel)
    // is shown.
    public static bool isGameOver;

    void OnEnable()
    {
        isGameOver = true;
    }
}
