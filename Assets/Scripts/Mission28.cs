/*
 * Plays a two-shot cutscene and then calls Controller.NextLevel. Start swaps the HUD canvas for
 * the cinematic one, turns off PrimaryCam and GunsightCam, zeroes ammo and targets, and runs Take
 * for each shot, waiting 4 and then 5 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mission28 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject canvasUI;
    public GameObject canvasCine;
    public Text title;
    public GameObject liveCam;
    public GameObject cam01;
    public GameObject cam02;



    public virtual IEnumerator	Start () 
    {
        canvasUI.SetActive(false);
        canvasCine.SetActive(true);
        
        // GameObject.Find sees only active objects, so an inactive PrimaryCam makes camera null
        // and the next line throws, which stops the cutscene.
        GameObject camera = GameObject.Find("PrimaryCam");
        camera.SetActive(false);
        GameObject scopeCamera = GameObject.Find("GunsightCam");
        scopeCamera.SetActive(false);
        
        Airplane.chocked = true;
        Airplane.ammo = 0;
        Airplane.targets = 0;
        
        StartCoroutine(Take ( cam01, "The artifact is in our hands."));
        yield return new WaitForSeconds(4);
        StartCoroutine(Take ( cam02, "Now we have to fly it home."));
        yield return new WaitForSeconds(5);
        Controller.NextLevel();
    }

    public virtual IEnumerator Take ( GameObject camera , string text) 
    {
        liveCam.SetActive(false);
        camera.SetActive(true);
        liveCam = camera;
        
        title.text = string.Empty;
        yield return new WaitForSeconds(0.6f);
        title.text = text;
    }
}
