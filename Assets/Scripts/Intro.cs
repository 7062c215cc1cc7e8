/*
 * Runs the title screen. Start reads the saved player level, picks which menu buttons show, and
 * unlocks one mission entry per level reached. FixedUpdate counts ticks in timeflow, and for a
 * level-0 player OnGUI uses that count to fade a full-screen background and three centred textures
 * in and out. The button callbacks open or close panels, or store a mode under the "Free Flight"
 * key and set startGame. After that, OnGUI fades to the background, lowers this object's audio
 * volume and loads "Level 0".
 */
using UnityEngine;



/// <summary>
/// Start and the panel callbacks call SetActive on the panels, the buttons and m01–m30 directly, so
/// each of them must be assigned in the inspector.
/// </summary>
[System.Serializable]
public class Intro : MonoBehaviour
{

    public GameObject creditsPanel;
    public GameObject newgamePanel;
    public GameObject selMisPanel;
    public GameObject quitPanel;
    public GameObject startButton;
    public GameObject newgameButton;
    public GameObject selMisButton;
   
   public Texture fadeTexture;
   /// <summary>
   /// Amount added to fadeAlpha, and taken from the audio volume, on each OnGUI call during the
   /// closing fade.
   /// </summary>
   public float fadeSpeed; 
   /// <summary>
   /// Shared by every DrawTitle call and by the closing fade, so only one of them should be
   /// animating it at a time.
   /// </summary>
   public float fadeAlpha;
   /// <summary>
   /// Used only by DrawBackground, so the background fades apart from the titles.
   /// </summary>
   public float fadeAlphaBack;
   /// <summary>
   /// Length in timeflow ticks of each fade-in and fade-out window; 1 / fadeTime is also the alpha
   /// step per call.
   /// </summary>
   public float fadeTime;
   public bool startGame;
   public Texture author;
   public Texture presents;
   public Texture logo;
   public Texture background;
   /// <summary>
   /// Mission entry mN is shown once playerLevel is at least N - 1.
   /// </summary>
   public GameObject m01, m02, m03, m04, m05, m06, m07, m08, m09, m10, m11, m12, m13, m14,m15, m16, m17, m18, m19, m20, m21, m22, m23, m24, m25, m26, m27, m28, m29, m30;
   /// <summary>
   /// Counts FixedUpdate steps since Start and serves as the intro's clock.
   /// </summary>
   public int timeflow;
   public int playerLevel;
   
    public virtual void Start()
    {
          // These assignments replace any inspector values, so tune the fades here.
          fadeAlpha = 0;
          fadeAlphaBack =1;
          timeflow = 1;
          fadeTime = 40;
          startGame = false;
          fadeSpeed = 0.03f;
          // If the key has never been saved, the inspector value of playerLevel is kept.
          playerLevel = PlayerPrefs.GetInt("Player Level", playerLevel);
          // FixedUpdate does not run at timeScale 0, so timeflow and the intro would stall without
          // this reset.
          Time.timeScale = 1;
          // A level-0 player sees only the start button; at other levels all three buttons keep
          // their scene state.
          if (playerLevel == 0)
         {
            startButton.SetActive(true);
            newgameButton.SetActive(false);
            selMisButton.SetActive(false);
          }
          // Sets the global listener volume to full. The closing fade lowers only the AudioSource
          // on this object.
          AudioListener.volume = 1;
      // The checks add up, so level 2 shows m01, m02 and m03. Level 29 or above shows all thirty,
      // and a negative level shows none.
      if (playerLevel >= 0)
        {
            m01.SetActive(true);
        }
        if (playerLevel >= 1)
        {
            m02.SetActive(true);
        }
        if (playerLevel >= 2)
        {
            m03.SetActive(true);
        }
        if (playerLevel >= 3)
        {
            m04.SetActive(true);
        }
        if (playerLevel >= 4)
        {
            m05.SetActive(true);
        }
        if (playerLevel >= 5)
        {
            m06.SetActive(true);
        }
        if (playerLevel >= 6)
        {
            m07.SetActive(true);
        }
        if (playerLevel >= 7)
        {
            m08.SetActive(true);
        }
        if (playerLevel >= 8)
        {
            m09.SetActive(true);
        }
        if (playerLevel >= 9)
        {
            m10.SetActive(true);
        }
        if (playerLevel >= 10)
        {
            m11.SetActive(true);
        }
        if (playerLevel >= 11)
        {
            m12.SetActive(true);
        }
        if (playerLevel >= 12)
        {
            m13.SetActive(true);
        }
        if (playerLevel >= 13)
        {
            m14.SetActive(true);
        }
        if (playerLevel >= 14)
        {
            m15.SetActive(true);
        }
        if (playerLevel >= 15)
        {
            m16.SetActive(true);
        }
        if (playerLevel >= 16)
        {
            m17.SetActive(true);
        }
        if (playerLevel >= 17)
        {
            m18.SetActive(true);
        }
        if (playerLevel >= 18)
        {
            m19.SetActive(true);
        }
        if (playerLevel >= 19)
        {
            m20.SetActive(true);
        }
        if (playerLevel >= 20)
        {
            m21.SetActive(true);
        }
        if(playerLevel>=21)
        {
            m22.SetActive(true);
        }
        if (playerLevel >= 22)
        {
            m23.SetActive(true);
        }
        if (playerLevel >= 23)
        {
            m24.SetActive(true);
        }
        if (playerLevel >= 24)
        {
            m25.SetActive(true);
        }
        if (playerLevel >= 25)
        {
            m26.SetActive(true);
        }
        if (playerLevel >= 26)
        {
            m27.SetActive(true);
        }
        if (playerLevel >= 27)
        {
            m28.SetActive(true);
        }
        if (playerLevel >= 28)
        {
            m29.SetActive(true);
        }
        if (playerLevel >= 29)
        {
            m30.SetActive(true);
        }
    }

    /// <summary>
    /// Advances once per fixed step, so the intro's timing follows the fixed timestep rather than
    /// the frame rate.
    /// </summary>
    public virtual void FixedUpdate()
    {
        timeflow++;
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event. The fades below step on
    /// every call, while their windows are measured in timeflow ticks.
    /// </summary>
    public virtual void OnGUI()
    {
        // Timeline in ticks: the background runs from 0 to 600, then the author from 60 to 180,
        // the presents texture from 180 to 300 and the logo from 300 to 500. The background is
        // drawn first so the titles sit on top of it.
        if(playerLevel == 0)
        {
          DrawBackground(0, 600, background);
        DrawTitle(60, 180, author);
        DrawTitle(180, 300, presents);
        DrawTitle(300, 500, logo);
        }
   

        
        // Once set, this block runs on every call until the scene changes, and DrawTitle stops
        // drawing because it checks startGame.
        if(startGame == true)
        {
           // Draws the background at alpha fadeAlpha, then puts GUI.color back to opaque so later
           // draws are not tinted.
           Color fadeColor = GUI.color;
           fadeColor.a = fadeAlpha;
           GUI.color = fadeColor;
           GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
           Color fullColor = GUI.color;
           fullColor.a = 1;
           GUI.color = fullColor;
           // From StartGame's reset to 0 with a step of 0.03, alpha reaches 0.99 after 33 calls
           // and 1.02 after 34, which triggers the load. The other callbacks do not reset
           // fadeAlpha, so they start from its current value.
           fadeAlpha += fadeSpeed;
           audio.volume = audio.volume - fadeSpeed;
           if (fadeAlpha > 1)
           {
                   Application.LoadLevel("Level 0");
           }

        }
    }

    /// <summary>
    /// Draws tex centred while timeflow is strictly between start and end, fading in over the first
    /// fadeTime ticks and out over the last fadeTime ticks. Shares fadeAlpha with the other titles,
    /// so each title's fade-out must bring alpha back near zero before the next one fades in; with
    /// fadeTime 40 and 40 steps of 1/40, alpha climbs from 0 to 1 and back. Titles stop once a start
    /// method sets startGame, as that fade reuses fadeAlpha.
    /// </summary>
    public virtual void DrawTitle(int start, int end, Texture tex)
    {
       // The bounds are strict, so at tick 180 neither the author nor the presents texture is
       // drawn.
       if (timeflow > start && timeflow < end && !startGame)
        {

           // For the author texture (60 to 180) this fades in on ticks 61 to 99.
           if (timeflow < start + fadeTime)
           {
                
                   // Dividing by the float fadeTime gives 1 / 40 = 0.025 per call.
                   fadeAlpha += 1 / fadeTime;
                   Color inColor = GUI.color;
                   inColor.a = fadeAlpha;
                   GUI.color = inColor;
           }

           // For the author texture this fades out on ticks 141 to 179.
           if (timeflow > end - fadeTime)
           {
                
                   fadeAlpha -= 1 / fadeTime;
                   Color outColor = GUI.color;
                   outColor.a = fadeAlpha;
                   GUI.color = outColor;
           } 


            // Centres the texture at its native pixel size using integer halves.
            GUI.DrawTexture(new Rect(Screen.width/2-tex.width/2, Screen.height/2-tex.height/2, tex.width, tex.height), tex);
                       
            // Restores full alpha so the next draw in OnGUI starts opaque.
            Color fullColor = GUI.color;
            fullColor.a = 1;
            GUI.color = fullColor;
        }
   
     
    }

    /// <summary>
    /// Stretches tex over the whole screen while timeflow is strictly between start and end, fading
    /// it in and out like DrawTitle but through fadeAlphaBack, which Start sets to 1.
    /// </summary>
    public virtual void DrawBackground(int start, int end, Texture tex)
    {
       if (timeflow > start && timeflow < end)
        {

           // Since fadeAlphaBack starts at 1, the fade-in steps push it above 1 before the
           // fade-out (ticks 561 to 599 for the 0 to 600 call) brings it back down.
           if (timeflow < start + fadeTime)
           {
                
                   fadeAlphaBack += 1 / fadeTime;
                   Color inColor = GUI.color;
                   inColor.a = fadeAlphaBack;
                   GUI.color = inColor;
           }

           if (timeflow > end - fadeTime)
           {
                
                   fadeAlphaBack -= 1 / fadeTime;
                   Color outColor = GUI.color;
                   outColor.a = fadeAlphaBack;
                   GUI.color = outColor;
           } 


            // Draws over the full screen whatever the size of tex.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
                       
            Color fullColor = GUI.color;
            fullColor.a = 1;
            GUI.color = fullColor;
        }
   
     
    }

     /// <summary>
     /// Continues the saved progress with "Free Flight" set to 0, and resets fadeAlpha so the
     /// closing fade starts from transparent.
     /// </summary>
     public virtual void StartGame()
    {
    PlayerPrefs.SetInt("Free Flight", 0);
       fadeAlpha = 0;
       startGame = true;
    }

    /// <summary>
    /// Resets the saved progress to level 0 before the closing fade and scene load.
    /// </summary>
    public virtual void NewGame()
    {
    PlayerPrefs.SetInt("Player Level", 0);
    PlayerPrefs.SetInt("Free Flight", 0);
       startGame = true;
    }

    /// <summary>
    /// Stores -1 under "Free Flight", a value distinct from 0 and from the mission numbers 1 to 30.
    /// </summary>
    public virtual void FreeFlight()
    {
    PlayerPrefs.SetInt("Free Flight", -1);
       startGame = true;
    }

    /// <summary>
    /// Opens the page in the system's default handler through Application.OpenURL; the scene stays
    /// as it is.
    /// </summary>
    public virtual void VisitWebsite()
    {
       Application.OpenURL("http://www.flightgame.example");
    }

    public virtual void VisitSynoviaWebsite()
    {
       Application.OpenURL("http://www.studio.example");
    }
    

    /// <summary>
    /// Each MissNN callback stores its own number NN under "Free Flight" and starts the closing
    /// fade, so the same key records which mission was picked.
    /// </summary>
    public virtual void Miss01()
    {
    PlayerPrefs.SetInt("Free Flight", 1);
       startGame = true;
    }

    public virtual void Miss02()
    {
        PlayerPrefs.SetInt("Free Flight", 2);
       startGame = true;
    }

    public virtual void Miss03()
    {
        PlayerPrefs.SetInt("Free Flight", 3);
       startGame = true;
    }

     public virtual void Miss04()
    {
        PlayerPrefs.SetInt("Free Flight", 4);
       startGame = true;
    }
    
    public virtual void Miss05()
    {
        PlayerPrefs.SetInt("Free Flight", 5);
       startGame = true;
    }

    public virtual void Miss06()
    {
        PlayerPrefs.SetInt("Free Flight", 6);
       startGame = true;
    }

    public virtual void Miss07()
    {
        PlayerPrefs.SetInt("Free Flight", 7);
       startGame = true;
    }

    public virtual void Miss08()
    {
        PlayerPrefs.SetInt("Free Flight", 8);
       startGame = true;
    }

    public virtual void Miss09()
    {
        PlayerPrefs.SetInt("Free Flight", 9);
       startGame = true;
    }

    public virtual void Miss10()
    {
        PlayerPrefs.SetInt("Free Flight", 10);
       startGame = true;
    }

    public virtual void Miss11()
    {
        PlayerPrefs.SetInt("Free Flight", 11);
       startGame = true;
    }

    public virtual void Miss12()
    {
        PlayerPrefs.SetInt("Free Flight", 12);
       startGame = true;
    }

    public virtual void Miss13()
    {
        PlayerPrefs.SetInt("Free Flight", 13);
       startGame = true;
    }

    public virtual void Miss14()
    {
        PlayerPrefs.SetInt("Free Flight", 14);
       startGame = true;
    }

    public virtual void Miss15()
    {
        PlayerPrefs.SetInt("Free Flight", 15);
       startGame = true;
    }

     public virtual void Miss16()
    {
        PlayerPrefs.SetInt("Free Flight", 16);
       startGame = true;
    }

     public virtual void Miss17()
    {
        PlayerPrefs.SetInt("Free Flight", 17);
       startGame = true;
    }

     public virtual void Miss18()
    {
        PlayerPrefs.SetInt("Free Flight", 18);
       startGame = true;
    }

    public virtual void Miss19()
    {
        PlayerPrefs.SetInt("Free Flight", 19);
       startGame = true;
    }

     public virtual void Miss20()
    {
        PlayerPrefs.SetInt("Free Flight", 20);
       startGame = true;
    }

     public virtual void Miss21()
    {
        PlayerPrefs.SetInt("Free Flight", 21);
       startGame = true;
    }

     public virtual void Miss22()
    {
        PlayerPrefs.SetInt("Free Flight", 22);
       startGame = true;
    }

     public virtual void Miss23()
    {
        PlayerPrefs.SetInt("Free Flight", 23);
       startGame = true;
    }

     public virtual void Miss24()
    {
        PlayerPrefs.SetInt("Free Flight", 24);
       startGame = true;
    }

     public virtual void Miss25()
    {
        PlayerPrefs.SetInt("Free Flight", 25);
       startGame = true;
    }

     public virtual void Miss26()
    {
        PlayerPrefs.SetInt("Free Flight", 26);
       startGame = true;
    }

     public virtual void Miss27()
    {
        PlayerPrefs.SetInt("Free Flight", 27);
       startGame = true;
    }

     public virtual void Miss28()
    {
        PlayerPrefs.SetInt("Free Flight", 28);
       startGame = true;
    }

     public virtual void Miss29()
    {
        PlayerPrefs.SetInt("Free Flight", 29);
       startGame = true;
    }

     public virtual void Miss30()
    {
        PlayerPrefs.SetInt("Free Flight", 30);
       startGame = true;
    }

     /// <summary>
     /// These callbacks only toggle the active state of their panel and never check which panels
     /// are already open.
     /// </summary>
     public virtual void ClickOpenCreditsPanel()
    {
        creditsPanel.SetActive(true);
    }

    public virtual void ClickCloseCreditsPanel()
    {
        creditsPanel.SetActive(false);
    }

    public virtual void ClickOpenSelMissPanel()
    {
        selMisPanel.SetActive(true);
    }

    public virtual void ClickCloseSelMissPanel()
    {
       selMisPanel.SetActive(false);
    }

    public virtual void ClickOpenNewgamePanel()
    {
        newgamePanel.SetActive(true);
    }

    public virtual void ClickCloseNewgamePanel()
    {
        newgamePanel.SetActive(false);
    }

    public virtual void ClickOpenQuitPanel()
    {
        quitPanel.SetActive(true);
    }

    public virtual void ClickCloseQuitPanel()
    {
        quitPanel.SetActive(false);
    }


    /// <summary>
    /// Application.Quit has no effect when running inside the Unity editor.
    /// </summary>
    public virtual void ClickExit()
    {
        Application.Quit();
    }
}
