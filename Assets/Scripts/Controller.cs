/*
 * Loads saved progress from PlayerPrefs when the scene starts and uses it to switch on one mission
 * panel, one Mission component on the player and one stage object. It also decides whether the
 * scene is a cinematic. OnGUI first draws a loading bar, then fades a full-screen texture away
 * while raising the audio volume. When the static reload or mainMenu flag is set, OnGUI fades back
 * to opaque and loads "Level 0" or "Main Menu". The progress values and those two flags are
 * static, so the static NextLevel and MainMenu can be called without a reference; they only set
 * state that OnGUI acts on in later calls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controller : MonoBehaviour {
	/// <summary>
	/// Start enables at most one of this object's Mission01..Mission31 components, chosen by
	/// playerLevel or freeFlight.
	/// </summary>
	public GameObject player;

	public Texture fadeTexture;
	public Texture fadeTextureGray;
	public Texture fadeTextureWhite;
	/// <summary>
	/// Alpha of the full-screen fade overlay, where 1 is opaque and 0 is clear. At the speed of
	/// 0.04 set in Start, a full fade takes about 25 OnGUI calls.
	/// </summary>
	public float fadeAlpha;
	public float fadeSpeed;

	/// <summary>
	/// Counts OnGUI calls, not frames. loadStatus is the white bar's width in pixels and grows by 4
	/// per call, so loaded turns true on call 151 (604 &gt; 600; 600 itself is not enough).
	/// </summary>
	public bool loaded;
	public int loadStatus;

	public GameObject missionPanel;
	public GameObject missionBlinker;
	[System.NonSerialized()]
	public static int newMission;
	public GameObject map;
	public GameObject btmCine;

	[System.NonSerialized()]
	public static int freeFlight;
	/// <summary>
	/// Set only when Start ran with freeFlight -1; Retry then puts freeFlight back to 1.
	/// </summary>
	public bool freeFlightHelper;
	[System.NonSerialized()]
	public static bool reload;
	[System.NonSerialized()]
	public static bool mainMenu;

	[System.NonSerialized()]
	public static int playerLevel;

	/// <summary>
	/// stageN goes with missN and MissionNN, where N is playerLevel + 1 in level mode or the
	/// freeFlight value in free flight.
	/// </summary>
	public GameObject stage1;
	public GameObject stage2;
	public GameObject stage3;
	public GameObject stage4;
	public GameObject stage5;
	public GameObject stage6;
	public GameObject stage7;
	public GameObject stage8;
	public GameObject stage9;
	public GameObject stage10;
	public GameObject stage11;
	public GameObject stage12;
	public GameObject stage13;
	public GameObject stage14;
	public GameObject stage15;
	public GameObject stage16;
	public GameObject stage17;
	public GameObject stage18;
	public GameObject stage19;
	public GameObject stage20;
	public GameObject stage21;
	public GameObject stage22;
	public GameObject stage23;
	public GameObject stage24;
	public GameObject stage25;
	public GameObject stage26;
	public GameObject stage27;
	public GameObject stage28;
	public GameObject stage29;
	public GameObject stage30;
	public GameObject stage31;

	public GameObject miss0;
	public GameObject miss1;
	public GameObject miss2;
	public GameObject miss3;
	public GameObject miss4;
	public GameObject miss5;
	public GameObject miss6;
	public GameObject miss7;
	public GameObject miss8;
	public GameObject miss9;
	public GameObject miss10;
	public GameObject miss11;
	public GameObject miss12;
	public GameObject miss13;
	public GameObject miss14;
	public GameObject miss15;
	public GameObject miss16;
	public GameObject miss17;
	public GameObject miss18;
	public GameObject miss19;
	public GameObject miss20;
	public GameObject miss21;
	public GameObject miss22;
	public GameObject miss23;
	public GameObject miss24;
	public GameObject miss25;
	public GameObject miss26;
	public GameObject miss27;
	public GameObject miss28;
	public GameObject miss29;
	public GameObject miss30;
	public GameObject miss31;

	/// <summary>
	/// When true, Start skips auto-opening the mission panel and OnGUI skips starting the
	/// AudioSource.
	/// </summary>
	public bool isCinematic;

	public IEnumerator Start () {
		// Static fields keep their values across scene loads. Without this reset, a scene loaded
		// after NextLevel would start with reload still true and at once fade and load again.
		reload = false;
		mainMenu = false;
		fadeAlpha = 1;
		fadeSpeed = 0.04f;

		// Starts silent; the OnGUI fade-out raises the volume by fadeSpeed per call, so sound
		// comes in with the picture.
		AudioListener.volume = 0;
		loaded = false;
		loadStatus = 0;

		// The default is the current static value, so when no key is stored the value already in
		// memory is kept (0 on a fresh run).
		playerLevel = PlayerPrefs.GetInt("Player Level", playerLevel);
		freeFlight = PlayerPrefs.GetInt("Free Flight", freeFlight);
		freeFlightHelper = false;
		isCinematic = false;

		// Level mode counts from 0 and free flight from 1, so each free-flight number is one above
		// its level. For example, playerLevel 10 and freeFlight 11 both show Mission11. Level 30
		// (Mission31) has no free-flight pair because the free-flight branches stop at 30.
		if ((freeFlight == 0 && playerLevel == 0) || freeFlight == 1
			|| (freeFlight == 0 && playerLevel == 10) || freeFlight == 11
			|| (freeFlight == 0 && playerLevel == 17) || freeFlight == 18
			|| (freeFlight == 0 && playerLevel == 19) || freeFlight == 20
			|| (freeFlight == 0 && playerLevel == 25) || freeFlight == 26
			|| (freeFlight == 0 && playerLevel == 27) || freeFlight == 28
			|| (freeFlight == 0 && playerLevel == 30))
			isCinematic = true;

		// Clears Airplane.targets and shows only miss0; none of the freeFlight == N branches below
		// match -1.
		if (freeFlight == -1) {
			freeFlightHelper = true;
			Airplane.targets = 0;
			miss0.SetActive(true);
		}

		//WHO'S PLAYING?
		if (freeFlight == 0) {
			// These ifs are not chained with else, but playerLevel holds one value, so at most one
			// matches. A level outside 0..30 activates nothing.
			if (playerLevel == 0) {
				miss1.SetActive(true);
				player.GetComponent<Mission01>().enabled = true;
				stage1.SetActive(true);
			} if (playerLevel == 1) {
				miss2.SetActive(true);
				player.GetComponent<Mission02>().enabled = true;
				stage2.SetActive(true);
			} if (playerLevel == 2) {
				miss3.SetActive(true);
				player.GetComponent<Mission03>().enabled = true;
				stage3.SetActive(true);
			} if (playerLevel == 3) {
				miss4.SetActive(true);
				player.GetComponent<Mission04>().enabled = true;
				stage4.SetActive(true);
			} if (playerLevel == 4) {
				miss5.SetActive(true);
				player.GetComponent<Mission05>().enabled = true;
				stage5.SetActive(true);
			} if (playerLevel == 5) {
				miss6.SetActive(true);
				player.GetComponent<Mission06>().enabled = true;
				stage6.SetActive(true);
			} if (playerLevel == 6) {
				miss7.SetActive(true);
				player.GetComponent<Mission07>().enabled = true;
				stage7.SetActive(true);
			} if (playerLevel == 7) {
				miss8.SetActive(true);
				player.GetComponent<Mission08>().enabled = true;
				stage8.SetActive(true);
			} if (playerLevel == 8) {
				miss9.SetActive(true);
				player.GetComponent<Mission09>().enabled = true;
				stage9.SetActive(true);
			} if (playerLevel == 9) {
				miss10.SetActive(true);
				player.GetComponent<Mission10>().enabled = true;
				stage10.SetActive(true);
			} if (playerLevel == 10) {
				miss11.SetActive(true);
				player.GetComponent<Mission11>().enabled = true;
				stage11.SetActive(true);
			} if (playerLevel == 11) {
				miss12.SetActive(true);
				player.GetComponent<Mission12>().enabled = true;
				stage12.SetActive(true);
			} if (playerLevel == 12) {
				miss13.SetActive(true);
				player.GetComponent<Mission13>().enabled = true;
				stage13.SetActive(true);
			} if (playerLevel == 13) {
				miss14.SetActive(true);
				player.GetComponent<Mission14>().enabled = true;
				stage14.SetActive(true);
			} if (playerLevel == 14) {
				miss15.SetActive(true);
				player.GetComponent<Mission15>().enabled = true;
				stage15.SetActive(true);
			} if (playerLevel == 15) {
				miss16.SetActive(true);
				player.GetComponent<Mission16>().enabled = true;
				stage16.SetActive(true);
			} if (playerLevel == 16) {
				miss17.SetActive(true);
				player.GetComponent<Mission17>().enabled = true;
				stage17.SetActive(true);
			} if (playerLevel == 17) {
				miss18.SetActive(true);
				player.GetComponent<Mission18>().enabled = true;
				stage18.SetActive(true);
			} if (playerLevel == 18) {
				miss19.SetActive(true);
				player.GetComponent<Mission19>().enabled = true;
				stage19.SetActive(true);
			} if (playerLevel == 19) {
				miss20.SetActive(true);
				player.GetComponent<Mission20>().enabled = true;
				stage20.SetActive(true);
			} if (playerLevel == 20) {
				miss21.SetActive(true);
				player.GetComponent<Mission21>().enabled = true;
				stage21.SetActive(true);
			} if (playerLevel == 21) {
				miss22.SetActive(true);
				player.GetComponent<Mission22>().enabled = true;
				stage22.SetActive(true);
			} if (playerLevel == 22) {
				miss23.SetActive(true);
				player.GetComponent<Mission23>().enabled = true;
				stage23.SetActive(true);
			} if (playerLevel == 23) {
				miss24.SetActive(true);
				player.GetComponent<Mission24>().enabled = true;
				stage24.SetActive(true);
			} if (playerLevel == 24) {
				miss25.SetActive(true);
				player.GetComponent<Mission25>().enabled = true;
				stage25.SetActive(true);
			} if (playerLevel == 25) {
				miss26.SetActive(true);
				player.GetComponent<Mission26>().enabled = true;
				stage26.SetActive(true);
			} if (playerLevel == 26) {
				miss27.SetActive(true);
				player.GetComponent<Mission27>().enabled = true;
				stage27.SetActive(true);
			} if (playerLevel == 27) {
				miss28.SetActive(true);
				player.GetComponent<Mission28>().enabled = true;
				stage28.SetActive(true);
			} if (playerLevel == 28) {
				miss29.SetActive(true);
				player.GetComponent<Mission29>().enabled = true;
				stage29.SetActive(true);
			} if (playerLevel == 29) {
				miss30.SetActive(true);
				player.GetComponent<Mission30>().enabled = true;
				stage30.SetActive(true);
			} if (playerLevel == 30) {
				miss31.SetActive(true);
				player.GetComponent<Mission31>().enabled = true;
				stage31.SetActive(true);
			}
			
		} if (freeFlight == 1) {
			// freeFlight N maps straight to missN/MissionNN/stageN, with no offset.
			miss1.SetActive(true);
			player.GetComponent<Mission01>().enabled = true;
			stage1.SetActive(true);
		} if (freeFlight == 2) {
			miss2.SetActive(true);
			player.GetComponent<Mission02>().enabled = true;
			stage2.SetActive(true);
		} if (freeFlight == 3) {
			miss3.SetActive(true);
			player.GetComponent<Mission03>().enabled = true;
			stage3.SetActive(true);
		} if (freeFlight == 4) {
			miss4.SetActive(true);
			player.GetComponent<Mission04>().enabled = true;
			stage4.SetActive(true);
		} if (freeFlight == 5) {
			miss5.SetActive(true);
			player.GetComponent<Mission05>().enabled = true;
			stage5.SetActive(true);
		} if (freeFlight == 6) {
			miss6.SetActive(true);
			player.GetComponent<Mission06>().enabled = true;
			stage6.SetActive(true);
		} if (freeFlight == 7) {
			miss7.SetActive(true);
			player.GetComponent<Mission07>().enabled = true;
			stage7.SetActive(true);
		} if (freeFlight == 8) {
			miss8.SetActive(true);
			player.GetComponent<Mission08>().enabled = true;
			stage8.SetActive(true);
		} if (freeFlight == 9) {
			miss9.SetActive(true);
			player.GetComponent<Mission09>().enabled = true;
			stage9.SetActive(true);
		} if (freeFlight == 10) {
			miss10.SetActive(true);
			player.GetComponent<Mission10>().enabled = true;
			stage10.SetActive(true);
		} if (freeFlight == 11) {
			miss11.SetActive(true);
			player.GetComponent<Mission11>().enabled = true;
			stage11.SetActive(true);
		} if (freeFlight == 12) {
			miss12.SetActive(true);
			player.GetComponent<Mission12>().enabled = true;
			stage12.SetActive(true);
		} if (freeFlight == 13) {
			miss13.SetActive(true);
			player.GetComponent<Mission13>().enabled = true;
			stage13.SetActive(true);
		} if (freeFlight == 14) {
			miss14.SetActive(true);
			player.GetComponent<Mission14>().enabled = true;
			stage14.SetActive(true);
		} if (freeFlight == 15) {
			miss15.SetActive(true);
			player.GetComponent<Mission15>().enabled = true;
			stage15.SetActive(true);
		} if (freeFlight == 16) {
			miss16.SetActive(true);
			player.GetComponent<Mission16>().enabled = true;
			stage16.SetActive(true);
		} if (freeFlight == 17) {
			miss17.SetActive(true);
			player.GetComponent<Mission17>().enabled = true;
			stage17.SetActive(true);
		} if (freeFlight == 18) {
			miss18.SetActive(true);
			player.GetComponent<Mission18>().enabled = true;
			stage18.SetActive(true);
		} if (freeFlight == 19) {
			miss19.SetActive(true);
			player.GetComponent<Mission19>().enabled = true;
			stage19.SetActive(true);
		} if (freeFlight == 20) {
			miss20.SetActive(true);
			player.GetComponent<Mission20>().enabled = true;
			stage20.SetActive(true);
		} if (freeFlight == 21) {
			miss21.SetActive(true);
			player.GetComponent<Mission21>().enabled = true;
			stage21.SetActive(true);
		} if (freeFlight == 22) {
			miss22.SetActive(true);
			player.GetComponent<Mission22>().enabled = true;
			stage22.SetActive(true);
		} if (freeFlight == 23) {
			miss23.SetActive(true);
			player.GetComponent<Mission23>().enabled = true;
			stage23.SetActive(true);
		} if (freeFlight == 24) {
			miss24.SetActive(true);
			player.GetComponent<Mission24>().enabled = true;
			stage24.SetActive(true);
		} if (freeFlight == 25) {
			miss25.SetActive(true);
			player.GetComponent<Mission25>().enabled = true;
			stage25.SetActive(true);
		} if (freeFlight == 26) {
			miss26.SetActive(true);
			player.GetComponent<Mission26>().enabled = true;
			stage26.SetActive(true);
		} if (freeFlight == 27) {
			miss27.SetActive(true);
			player.GetComponent<Mission27>().enabled = true;
			stage27.SetActive(true);
		} if (freeFlight == 28) {
			miss28.SetActive(true);
			player.GetComponent<Mission28>().enabled = true;
			stage28.SetActive(true);
		} if (freeFlight == 29) {
			miss29.SetActive(true);
			player.GetComponent<Mission29>().enabled = true;
			stage29.SetActive(true);
		} if (freeFlight == 30) {
			miss30.SetActive(true);
			player.GetComponent<Mission30>().enabled = true;
			stage30.SetActive(true);
		}
		
		// Time.timeScale is global and survives scene loads, and ClickOpenMissionPanel sets it to
		// 0. The WaitForSeconds below runs on scaled time, so it would never finish without this
		// reset. A sleepTimeout of -1 keeps the screen from dimming.
		Time.timeScale = 1;
		Screen.sleepTimeout = -1;
		newMission = PlayerPrefs.GetInt("New Mission", newMission);
		
		yield return new WaitForSeconds(4);
		// Runs after the 4-second wait, so the panel opens once the loading bar and fade have had
		// time to play.
		if (newMission == 1 && !isCinematic){ClickOpenMissionPanel();}
		// Shown in every free-flight mission and on the last level.
		if (freeFlight > 0 || playerLevel == 30){btmCine.SetActive(true);}
		
		print ("player level: " + playerLevel + " | free flight: " + freeFlight);
	}

	/// <summary>
	/// Keyboard shortcuts that change the saved level only; the new value takes effect when Start
	/// next runs. The "m" key goes through NextLevel, so it also triggers the reload fade.
	/// </summary>
	public void Update () {
		if(Input.GetKeyUp("space")){
			playerLevel += 1;
			PlayerPrefs.SetInt("Player Level", playerLevel);
		} if(Input.GetKeyUp("r")){
			playerLevel = 0;
			PlayerPrefs.SetInt("Player Level", playerLevel);
		} if(Input.GetKeyUp("m")){
			NextLevel();
		}
	}

	/// <summary>
	/// Uses the same keys that Start reads; OnLoad passes current values as defaults, so missing
	/// keys leave memory unchanged.
	/// </summary>
	public void OnSave () 
	{
		PlayerPrefs.SetInt("Player Level", playerLevel);
		PlayerPrefs.SetInt("New Mission", newMission);
		PlayerPrefs.SetInt("Free Flight", freeFlight);
	}
	public void OnLoad () 
	{
		playerLevel = PlayerPrefs.GetInt("Player Level", playerLevel);
		newMission = PlayerPrefs.GetInt("New Mission", newMission);
		freeFlight = PlayerPrefs.GetInt("Free Flight", freeFlight);
	}

	public void OnGUI () {
		if (!loaded){
			// Grows by 4 on every OnGUI call, and OnGUI can run more than once per frame.
			loadStatus += 4;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			// A 600-pixel gray track centred on the screen. The white bar uses the same left edge
			// with width loadStatus; on a 1920-wide screen both start at x = 660.
			GUI.DrawTexture(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 5, 600, 10), fadeTextureGray);
			GUI.DrawTexture(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 5, loadStatus, 10), fadeTextureWhite);
			
			if (loadStatus > 600){loaded = true;}
			
			// Runs on each pass while loading, and only outside cinematics.
			if(!isCinematic){GetComponent<AudioSource>().Play();}
		}
	
		// The fade-out waits until loading is done and stops once either exit flag is set.
		// GUI.color alpha is put back to 1 so later GUI draws stay opaque.
		if (fadeAlpha > 0 && !reload && !mainMenu && loaded){
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, fadeAlpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
			
			fadeAlpha -= fadeSpeed;
			AudioListener.volume += fadeSpeed;
		}
	
		if(reload){
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, fadeAlpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
			
			// fadeAlpha is usually a little below 0 after the fade-out, so it takes about 26 calls
			// to pass 1. The scene whose Start then reads the saved progress is loaded only after
			// that.
			fadeAlpha += fadeSpeed;
			AudioListener.volume -= fadeSpeed;
			
			if (fadeAlpha > 1){Application.LoadLevel("Level 0");}
		}
	
		if(mainMenu){
		
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, fadeAlpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
			
			// Same fade as reload, but the target is "Main Menu" and nothing is saved here.
			fadeAlpha += fadeSpeed;
			AudioListener.volume -= fadeSpeed;
			
			if (fadeAlpha > 1){Application.LoadLevel("Main Menu");}
		}
	}

	/// <summary>
	/// Static, so the caller must run it with StartCoroutine. WaitForSeconds uses scaled time, so
	/// the panel does not appear while timeScale is 0.
	/// </summary>
	public static IEnumerator Success(GameObject successPanel) {
		
		yield return new WaitForSeconds(3);
		successPanel.SetActive(true);
	}

	public static void NextLevel () {
		// At the end of both tracks it goes to the main menu without saving.
		if (freeFlight >= 29 && playerLevel >= 30){MainMenu(); return;}
		
		// Level mode example: freeFlight 0, playerLevel 5 becomes 6 and freeFlight stays 0, so the
		// reload plays Mission07. Free flight example: playerLevel 12 with freeFlight 13 (the
		// newest unlocked mission) raises the level to 13, and the next line moves freeFlight to
		// 14. With freeFlight 5, only freeFlight moves, to 6.
		if (freeFlight - 1 == playerLevel || freeFlight == 0){if(playerLevel < 30){playerLevel += 1;}}
		// With freeFlight -1 neither this nor the previous line matches, so only newMission and
		// reload change.
		if (freeFlight > 0 && freeFlight - 1 < playerLevel){freeFlight += 1;}
		
		newMission = 1;
		PlayerPrefs.SetInt("Player Level", playerLevel);
		PlayerPrefs.SetInt("New Mission", newMission);
		PlayerPrefs.SetInt("Free Flight", freeFlight);
		reload = true;
	}

	/// <summary>
	/// Instance wrapper so a UI button can call the static method; MainMenuBtn does the same for
	/// MainMenu.
	/// </summary>
	public void NextLevelBtn () {NextLevel();}

	/// <summary>
	/// Keeps the saved level and replays through "Level 0" without auto-opening the panel.
	/// freeFlight = 1 is not saved, so Start uses it only when no "Free Flight" key is stored.
	/// </summary>
	public void Retry () {
		newMission = 0;
		PlayerPrefs.SetInt("New Mission", newMission);
		reload = true;
		if(freeFlightHelper){freeFlight = 1;}
	}

	public static void MainMenu () {mainMenu = true;}

	public void MainMenuBtn () {MainMenu();}
	/// <summary>
	/// Pauses the game and mutes it; ClickMissionPanel undoes both, setting the volume straight to
	/// 1.
	/// </summary>
	public void ClickOpenMissionPanel () {
		missionPanel.SetActive(true);
		Time.timeScale = 0;
		AudioListener.volume = 0;
	}

	public void ClickOpenMap () {
		// Toggles the map on each click.
		if (map.activeSelf == false){map.SetActive(true);
		}else {map.SetActive(false);}
	}

	public void ClickMissionPanel () {
		missionPanel.SetActive(false);
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}

	public void ClickExit () {Application.Quit();}
}
