/*
 * Plays a scripted intro: hides the gameplay UI and cameras, resets shared Airplane state, and
 * cuts between three cameras with captions. Start drives the timeline while each Take runs
 * alongside it as its own coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class Mission01 : MonoBehaviour {
    public GameObject successPanel, canvasUI, canvasCine;
    public Text title;
    public GameObject liveCam, cam01, cam02, cam03;

    public IEnumerator Start(){
        canvasUI.SetActive(false);
        canvasCine.SetActive(true);
        GameObject.Find("PrimaryCam").SetActive(false);
        GameObject.Find("GunsightCam").SetActive(false);
        Airplane.chocked = true;
        Airplane.ammo = 0;
        Airplane.targets = 0;

        StartCoroutine(Take(cam01, "Welcome back to the Moon-M island."));
        yield return new WaitForSeconds(6);
        StartCoroutine(Take(cam02, "We are glad you are with us."));
        yield return new WaitForSeconds(4);
        StartCoroutine(Take(cam03, "Your instructor is waiting on the runway."));
        
        // Shots last 6, 4 and 5 seconds, so the next level loads 15 seconds after Start.
        yield return new WaitForSeconds(5);
        Controller.NextLevel();
    }
    
    public IEnumerator Take(GameObject camera, string text){
        liveCam.SetActive(false);
        camera.SetActive(true);
        // Remembered so the next Take disables this camera; liveCam must start as the camera that
        // is enabled.
        liveCam = camera;
        title.text = string.Empty;
        yield return new WaitForSeconds(0.6f);
        title.text = text;
    }
}
