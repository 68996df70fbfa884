/*
 * Draws the racing game's heads-up display and its pause, game-over and level-complete dialogs
 * with Unity's immediate-mode GUI, picking the screen from the public static string gameMode.
 * Start reads saved preferences (sound switch, knockout level), sizes every panel and button
 * rectangle from the screen size and sets the state to "Idle". OnGUI draws whichever screen
 * matches gameMode each pass; its buttons save score as cash, reset or advance the level
 * preference, and reload a scene. Update enlarges dialog buttons while a finger rests on them and
 * toggles pause with Escape. The switch to "GameOver" comes from gameoverstatus, invoked two
 * seconds after tallguyControls.isdead turns true; nothing in this class sets "LevelComplete".
 */
using UnityEngine;
using System;
 
public class graphicsStyle : MonoBehaviour {
    /// <summary>
    /// Guards the one-time 1000-point bonus on the final level-clear screen; Start sets it back to
    /// true on each scene load.
    /// </summary>
    private bool scoreOnce = true;
    /// <summary>
    /// Static flag raised on the first, fourth, seventh and later game-over screens
    /// (counterGameOver % 3 == 1) and lowered again in the same OnGUI pass.
    /// </summary>
    public static bool gameOverAd = true;
    private int cashDifference;
    /// <summary>
    /// Button rectangles for the final level-clear dialog; Update replaces them with
    /// touch-dependent sizes.
    /// </summary>
    private Rect levelclearMenu;
    private Rect levelclearRestart;
    public GUIStyle menuStyle = new GUIStyle();
    public GUIStyle labels;
    public GUIStyle pauseStyle;
    public GUIStyle nextStyle;
    public GUIStyle resumeStyle;
    public GUIStyle newGameStyle;
    public GUIStyle retryStyle;
    public GUIStyle replayStyle;
    public Texture2D lapclearDialog;
    /// <summary>
    /// These three flags are raised while the matching dialog is drawn and lowered when one of its
    /// buttons is pressed.
    /// </summary>
    private bool showPauseAd = false;
    private bool showGameoverAd = false;
    private bool showLevelcompleteAd = false;
    public Texture2D levelclearDialog;
    public Texture2D scoreDisplay;
    public Texture2D positionDisplay;
    public Texture2D lifeEndtexture;
    public Texture2D youloseTexture;
    public Texture2D pauseDialogue;
    public Texture2D scoreTexture;
    public Texture2D distanceTexture;
    public Texture2D overDialogue;
    public AudioClip clickSound;
    private bool playonce = true;
    /// <summary>
    /// Makes the on-screen pause button send "ShowAds" only once per pause; resume, menu and
    /// new-game actions set it back to true.
    /// </summary>
    private bool pauseadd = true;
    private Rect dpGrp;
    private Rect timePos;
    private Rect coinGPos;
    /// <summary>
    /// Public static; Update swaps it between a normal square and a slightly larger one depending
    /// on whether a touch lies inside it.
    /// </summary>
    public static Rect pausePos;
    private Rect pausePosBtn;
    private Rect grpRect;
    private Rect pauseDialoguePos;    
    private Rect resumePos;
    private Rect menuPos;
    private Rect pausenewGamePos;
    private Rect pausemenuPos;
    private Rect newGamePos;
    /// <summary>
    /// Screen size cached in Start; the rectangles built from them are not rebuilt if the screen
    /// size changes later.
    /// </summary>
    private float w,h;
    /// <summary>
    /// State read by OnGUI: "Idle", "Pause", "GameOver" or "LevelComplete"; any other value,
    /// including null, falls back to "Idle" on the next GUI pass.
    /// </summary>
    public static String gameMode;
    /// <summary>
    /// Loaded from the KnockOutLevel preference; it sets the opponent count and chooses between the
    /// lap-clear and final level-clear dialogs.
    /// </summary>
    private int klevel = 1;
    public Texture2D staminaBar;
    /// <summary>
    /// Static, so the count of game-over screens survives the scene reloads that the buttons
    /// trigger.
    /// </summary>
    public static int counterGameOver;
    private bool levelCompleteAdd = true;
    private Rect YesRec;
    private Rect NoRec;
    private AudioClip click;
    /// <summary>
    /// OnGUI runs several times per frame, so this flag keeps counterGameOver from rising more than
    /// once per game-over screen.
    /// </summary>
    private bool gameoverCounterOnce = true;
    private int timeLeft;
    /// <summary>
    /// Denominator of the finishing-position text, e.g. position 2 with 6 opponents shows "2/6".
    /// </summary>
    public int totalOpp;
    private bool showBanner = true;
    private bool showOnce = true;

    public Texture clockBG;
    public Texture clockFG;
    /// <summary>
    /// Native pixel width of the foreground texture, captured once in Start.
    /// </summary>
    private float clockFGMaxWidth;
    /// <summary>
    /// Starts at 102 in Start and is replaced by MAX_HEALTH whenever MAX_HEALTH differs from
    /// INITIAL_HEALTH.
    /// </summary>
    private float currentHealth;

    private int btnHealthX;
    private int btnHealthY;
    private int btnHealthWidth;
    private int btnHealthHeight;
    /// <summary>
    /// Vertical length of the stamina fill, recomputed every Idle pass from MAX_HEALTH.
    /// </summary>
    private float newBarWidth;

    /// <summary>
    /// Shared stamina values: MAX_HEALTH is the current amount and INITIAL_HEALTH the full amount;
    /// their ratio sets the fill length.
    /// </summary>
    public static float MAX_HEALTH;
    public static int INITIAL_HEALTH;

    /// <summary>
    /// Runs once per scene load, so every scene reload from a dialog button resets the per-scene
    /// guard flags and time scale set below.
    /// </summary>
    void Start () {
 
        clockFGMaxWidth = clockFG.width;

        //magic health value
        btnHealthWidth = (int)(Screen.height * 0.45f);
        // All four values come from the screen height, and the bar keeps a 65:320 shape; e.g.
        // height 720 gives width 324, height 65 (65.81 truncated), X 818 and Y 21.
        btnHealthHeight = (int)(Screen.height * 0.45f * 65 / 320);
        btnHealthX = (int)(Screen.height * 1.1365f);
        btnHealthY = (int)(Screen.height * 0.03f);        

        currentHealth = 102;

        showBanner = true;
       
        showPauseAd = false;
        showGameoverAd = false;
        showLevelcompleteAd = false;
        showOnce=true;        
        pauseadd = true;
        scoreOnce=true;
        gameoverCounterOnce = true;
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved level no branch matches
        // and totalOpp keeps its inspector value; levels 1 to 5 give 7 - klevel opponents.
        klevel = PlayerPrefs.GetInt("KnockOutLevel");
        if(klevel==1)
            totalOpp=6;        
        if(klevel==2)
            totalOpp=5;        
        if(klevel==3)
            totalOpp=4;        
		if(klevel==4)
            totalOpp=3;        
        if(klevel==5)
            totalOpp=2;        

        playonce=true;
        levelCompleteAdd=true;
        
       
        
        // A SoundOff value of 0 means sound is on; any other value silences the attached
        // AudioSource.
        if(PlayerPrefs.GetInt("SoundOff")==0)
            audio.playOnAwake=true;
        else
            audio.Pause();
        
        // Time.timeScale is global and outlives scene loads, and several dialog buttons leave it
        // at 0 before reloading, so it is restored to normal speed here.
        Time.timeScale = 1f;
        gameMode = "Idle";
        
        w = Screen.width;  
        h = Screen.height; 
        
        // GetFontSize(24) divides the shorter screen side by 24, e.g. 1280x720 gives 30.
        labels.fontSize=GetFontSize(24);
          
        // Height follows a 75:275 image ratio from the width, e.g. width 1280 gives 256 by 69.8
        // pixels.
        YesRec = new Rect(Screen.width * 0.27f,Screen.height * 0.52f,Screen.width * 0.2f,Screen.width * 0.2f *75 / 275);   
        NoRec = new Rect(Screen.width * 0.53f,Screen.height * 0.52f,Screen.width * 0.2f,Screen.width * 0.2f *75 / 275);      
              
        dpGrp = new Rect(w * 0.02f, h * 0.02f, w * 0.5f, w * 0.5f);
		pausePos = new Rect(Screen.width * 0.10f, Screen.height * 0.11f, Screen.width * 0.75f, Screen.height * 0.75f);
        // Square of side 6% of the screen width starting at 93% across, so its right edge sits at
        // 99% of the width.
        pausePosBtn = new Rect(Screen.width * (0.93f), Screen.height * 0.04f, Screen.width * 0.06f, Screen.width * (0.06f));
        // Full-screen group with origin 0,0, so rectangles inside the groups below need no offset.
        grpRect = new Rect(0, 0, w, h);
        
        pauseDialoguePos = new Rect(Screen.width * 0.10f, Screen.height * 0.11f, Screen.width * 0.75f, Screen.height * 0.75f);
        // These initial dialog button sizes remain only until the first touch; Update then
        // rebuilds them with other sizes.
        resumePos= new Rect(Screen.width * 0.63f, grpRect.height * 0.55f, grpRect.width * 0.12f, grpRect.height* 0.1f);
        pausenewGamePos = new Rect(grpRect.width * 0.23f, grpRect.height * 0.55f, grpRect.width * 0.12f, grpRect.height* 0.10f);
        pausemenuPos = new Rect(Screen.width * 0.43f, grpRect.height * 0.55f, grpRect.width * 0.12f, grpRect.height* 0.1f);                
        
        menuPos = new Rect(Screen.width * 0.43f, grpRect.height * 0.55f, grpRect.width * 0.12f, grpRect.height* 0.1f);
        newGamePos = new Rect(grpRect.width * 0.25f, grpRect.height * 0.55f, grpRect.width * 0.12f, grpRect.height* 0.1f);               
        levelclearRestart = new Rect(grpRect.width * 0.25f, grpRect.height * 0.55f, grpRect.width * 0.12f, grpRect.height* 0.1f);
        levelclearMenu = new Rect(grpRect.width * 0.43f, grpRect.height * 0.55f, grpRect.width * 0.12f, grpRect.height* 0.1f);
        
        // The listener volume is tied to the sound preference; pause and dialog code mutes and
        // restores it only when sound is on.
        if(PlayerPrefs.GetInt("SoundOff")==0)
        {
            AudioListener.volume = 1.0f;
        }
        else
        {
            AudioListener.volume = 0.0f;
        }
       
        
        if(PlayerPrefs.GetInt("SoundOff")==0)
            audio.enabled=true;
        else
            audio.enabled=false;
       
    }
    
    /// <summary>
    /// Unity calls OnGUI several times per frame (layout, repaint, input), so one-shot actions
    /// below rely on guard flags.
    /// </summary>
    void OnGUI()
    {
        if(tallguyControls.isdead==true)
        {
            // While the player is dead, each GUI pass schedules another gameoverstatus call two
            // seconds ahead; the repeated calls all set the same state, and play continues until
            // the first one fires.
            Invoke("gameoverstatus", 2.0f);
        }

        switch(gameMode)
        {
            case "Idle":
            if(tallguyControls.isdead==false)
            {
                if (tallguyControls.startGame == true)
                {

                    // When stamina runs out, the flag is cleared first so this runs once; a refill
                    // costs 1000 points and needs both score >= 1000 and a counter of 0, e.g.
                    // score 1500 becomes 500 with full stamina.
                    if (tallguyControls.emptyStamina == true)
                    {
                        tallguyControls.emptyStamina = false;
                        if (tallguyControls.score >= 1000)
                        {
                            if (tallguyControls.staminaBarCounter == 0)
                            {
                                MAX_HEALTH = INITIAL_HEALTH;
                                tallguyControls.staminaBarCounter = INITIAL_HEALTH;
                                tallguyControls.score -= 1000;
                            }
                        }
                    }

                    // Full stamina gives the full fill length; otherwise it scales by
                    // currentHealth / INITIAL_HEALTH in float arithmetic, e.g. 50 of 100 with
                    // btnHealthWidth 324 gives 0.5 * 324 / 1.39 ≈ 116.5.
                    if (MAX_HEALTH == INITIAL_HEALTH)
                    {
                        newBarWidth = btnHealthWidth / 1.39f;
                    }
                    else
                    {
                        currentHealth = MAX_HEALTH;
                        newBarWidth = (currentHealth / INITIAL_HEALTH) * btnHealthWidth / 1.39f;
                    }

                    // Width and height are swapped here (height value as width), so the frame
                    // stands upright along the left edge.
                    GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.25f, btnHealthHeight, btnHealthWidth), staminaBar);

                    if (MAX_HEALTH > 0)
                    {
                        // The width (-0.40 * btnHealthHeight) and the height (-newBarWidth) are
                        // both negative, so the given x and y are the far corner and the fill
                        // extends up from 62.5% of the screen height by newBarWidth pixels.
                        GUI.DrawTexture(new Rect(Screen.width * 0.043f, Screen.height * 0.625f, btnHealthHeight - (btnHealthHeight * 1.40f), -newBarWidth), clockFG);
                        
                    }

                    GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.03f, Screen.width * 0.15f, Screen.width * 0.15f * 55 / 215), scoreTexture);
                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.11f, Screen.width * 0.15f, Screen.width * 0.15f * 55 / 215), distanceTexture);

                // Label font follows the screen width, e.g. 1280 * 0.022 = 28.16, rounded to 28.
                labels.fontSize=System.Convert.ToInt32(Screen.width*0.022f);
                    // Buttons use an empty label so the style's images alone show the button.
                    if(GUI.Button(pausePosBtn, String.Empty, pauseStyle))
                    {
                        audio.PlayOneShot(clickSound);
                        // Sends "ShowAds" to the scene object named "Ads"; GameObject.Find returns
                        // null if no such object exists, and the SendMessage call would then
                        // throw.
                        if(pauseadd==true)
                        {
                            
                            GameObject.Find("Ads").SendMessage("ShowAds");
                            pauseadd = false;
                        }
                        
                        // Freezing time scale stops physics and scaled timers; muting happens only
                        // when sound is on, since otherwise the volume is already 0.
                        Time.timeScale = 0f;
                        gameMode = "Pause";
                        if(PlayerPrefs.GetInt("SoundOff")==0)
                        {
                            AudioListener.volume = 0.0f;
                        }
                        
                    }  

                // Casting to int drops the fraction, e.g. a distance of 12.9 shows as "12".
                int a = (int)tallguyControls.distance;
                
                String myStringi = a.ToString();
                
                GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.125f, Screen.width * 0.05f, Screen.width * 0.05f), "" + myStringi, labels);
                String myString = tallguyControls.score.ToString();
                GUI.Label(new Rect(Screen.width * 0.06f, Screen.height * 0.045f, Screen.width * 0.05f, Screen.width * 0.05f), "" + myString, labels);
        GUI.EndGroup ();
            }
            }
            break;
            
            case "Pause":
                // Time scale is set to zero again on every Pause pass, so the game stays frozen
                // until resume resets it.
                showPauseAd = false;
                Time.timeScale = 0f;
                GUI.BeginGroup(grpRect);
                GUI.DrawTexture(pauseDialoguePos, pauseDialogue);

            
            if (GUI.Button(resumePos, String.Empty, resumeStyle))
            {
                showPauseAd = false;
                gameMode = "Idle";
                Time.timeScale = 1f;
                pauseadd=true;
                
                if(PlayerPrefs.GetInt("SoundOff")==0)
                {
                    AudioListener.volume = 1.0f;
                }                
            }
            
            // Saves the score as cash, resets the level to 1 and the score to 0, then loads the
            // bike selection scene; statements after LoadLevel still run in this same call.
            if (GUI.Button(pausemenuPos, String.Empty, menuStyle))
            {
                
                 audio.PlayOneShot(clickSound);
                GameObject.Find("Ads").SendMessage("ShowInterstitial");                
                PlayerPrefs.SetInt("cash",tallguyControls.score);                
                PlayerPrefs.Save();
                pauseadd=true;
                PlayerPrefs.SetInt("KnockOutLevel",1);
                PlayerPrefs.SetInt("score",0);
                bikeSelection.backToMode = true;
                Application.LoadLevel("bikeSelectLevel 2");
                Time.timeScale = 1f;
                
                if(PlayerPrefs.GetInt("SoundOff")==0)
                {
                    AudioListener.volume = 1.0f;
                }
            }
            
            // Restarts the current scene from level 1; the score reset written after LoadLevel
            // still runs before this handler returns.
            if (GUI.Button(pausenewGamePos, String.Empty, newGameStyle))
            {
                audio.PlayOneShot(clickSound);
                pauseadd=true;
                GameObject.Find("Ads").SendMessage("ShowAds");
                PlayerPrefs.SetInt("cash",tallguyControls.score);
                PlayerPrefs.Save();
                Application.LoadLevel(Application.loadedLevel);
                PlayerPrefs.SetInt("score",0);
                PlayerPrefs.SetInt("KnockOutLevel",1);
                Time.timeScale = 1f;
                
                if(PlayerPrefs.GetInt("SoundOff")==0)
                {
                    AudioListener.volume = 1.0f;
                }
            }
            GUI.EndGroup();
           
            break;
            
            case "GameOver":
            
                // Light blue text (200, 230, 255) for the game-over and level-complete labels.
                labels.normal.textColor= new Color (200f/255f,230f/255f,1f);
                showGameoverAd = true;
                if(showBanner == true)
                {
					showBanner=false;
                }
                if(gameoverCounterOnce == true)
                {
                    counterGameOver++;
                    gameoverCounterOnce = false;
                }
                    
                // counterGameOver % 3 == 1 holds on the 1st, 4th, 7th game over; showOnce limits
                // this to one pass per scene.
                if(counterGameOver % 3 == 1 && showOnce == true)
                {
                    gameOverAd = true;
                    showOnce = false;
                }
                if(gameOverAd==true)
                {
                    gameOverAd = false;
                }
                
                // Audio is disabled only when sound is on; with sound off Start has already
                // disabled it.
                Time.timeScale = 0f;
                   
                if(PlayerPrefs.GetInt("SoundOff")==0)
                    audio.enabled=false;
            
            GUI.BeginGroup(grpRect);
                
                GUI.DrawTexture(pauseDialoguePos,overDialogue);
                // Both messages share one position, so if carCrash and lost are both true they
                // draw on top of each other.
                if(tallguyControls.carCrash == true)
                    GUI.DrawTexture(new Rect(Screen.width*0.30f,Screen.height*0.27f,Screen.width*0.35f,Screen.width*0.35f*59/365),lifeEndtexture);
                if(tallguyControls.lost == true)
                    GUI.DrawTexture(new Rect(Screen.width*0.30f,Screen.height*0.27f,Screen.width*0.25f,Screen.width*0.25f*27/187),youloseTexture);
                GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.50f,Screen.width*0.07f,Screen.width*0.07f*45/57),scoreDisplay);                
                GUI.Label (new Rect (Screen.width * 0.55f, Screen.height * 0.5f, Screen.width*0.1f,Screen.width*0.1f), ""+tallguyControls.score.ToString(),labels);         
                
                // Outside scenes whose name contains "heavyBike" this stays null, and "" + null
                // yields an empty string, so the label shows nothing.
                String position = null;
                if(Application.loadedLevelName.Contains("heavyBike")){
                    position = GameObject.Find("Player").GetComponent<Common>().position.ToString()+"/"+totalOpp;
                }
                
                labels.fontSize=System.Convert.ToInt32(Screen.width*0.03f);
               	GUI.DrawTexture(new Rect(Screen.width*0.56f,Screen.height*0.38f,Screen.width*0.08f,Screen.width*0.08f*30/57),positionDisplay);
                GUI.Label (new Rect (Screen.width * 0.66f, Screen.height * 0.4f, Screen.width*0.1f,Screen.width*0.1f), ""+position,labels); 
                
                // This button leaves time scale at 0; Start in the loaded scene sets it back to 1.
                if(GUI.Button(menuPos, String.Empty, menuStyle))
                {
                    audio.PlayOneShot(clickSound);
                    showGameoverAd = false;
                    GameObject.Find("Ads").SendMessage("ShowInterstitial");
                    
                    PlayerPrefs.SetInt("cash",tallguyControls.score);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("KnockOutLevel",1);
                    PlayerPrefs.SetInt("score",0);
                    PlayerPrefs.SetInt("cashDifference",0);
                    bikeSelection.backToMode = true;
                    Application.LoadLevel("bikeSelectLevel 2");
                    
                    
                    
                    if(PlayerPrefs.GetInt("SoundOff")==0)
                    {
                        AudioListener.volume = 1.0f;
                    }
                    
                        
                }
                // Retry reloads the current scene from level 1 with the score preference cleared.
                if(GUI.Button(newGamePos, String.Empty, retryStyle))
                {
                    showGameoverAd = false;
                    audio.PlayOneShot(clickSound);
                    GameObject.Find("Ads").SendMessage("ShowAds");
                    PlayerPrefs.SetInt("cash",tallguyControls.score);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("KnockOutLevel",1);
                    PlayerPrefs.SetInt("score",0);                    
                    Application.LoadLevel(Application.loadedLevel);
                    
                    if(PlayerPrefs.GetInt("SoundOff")==0)
                    {
                        AudioListener.volume = 1.0f;
                    }
                   
                }                
                
            GUI.EndGroup();
            
            break;
            
            case "LevelComplete":
            
                labels.normal.textColor= new Color (200f/255f,230f/255f,1f);
                showLevelcompleteAd = true;
                Time.timeScale = 0f;
                // OnGUI repeats this block several times per frame; this flag only lowers itself
                // on the first pass.
                if(levelCompleteAdd == true)
                {
                    levelCompleteAdd = false;
                }
                
                if(PlayerPrefs.GetInt("SoundOff")==0)
                	AudioListener.volume = 0.0f;            
     	
     		GUI.BeginGroup(grpRect);
     		// Levels up to 4 (and 0 when no level was saved) get the lap-clear dialog with Menu,
     		// Replay and Next; level 5 or higher gets the final dialog with the bonus.
     		if(klevel <=4)
     		{
                    GUI.DrawTexture(pauseDialoguePos,lapclearDialog);  
                    GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.50f,Screen.width*0.07f,Screen.width*0.07f*45/57),scoreDisplay);         
                    GUI.Label (new Rect (Screen.width * 0.55f, Screen.height * 0.5f, Screen.width*0.1f,Screen.width*0.1f), ""+tallguyControls.score.ToString(),labels);         
                    position = null;
                    // Scene names are tested in order, so a name containing both "scene" and
                    // "heavyBike" uses the named rider object; the found object must carry a
                    // Common component.
                    if(Application.loadedLevelName.Contains("scene")){
                        position = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position.ToString()+"/"+totalOpp;
                    } else if(Application.loadedLevelName.Contains("heavyBike")){
                        position = GameObject.Find("Player").GetComponent<Common>().position.ToString()+"/"+totalOpp;
                    }

                    labels.fontSize=System.Convert.ToInt32(Screen.width*0.03f);
                	GUI.DrawTexture(new Rect(Screen.width*0.56f,Screen.height*0.38f,Screen.width*0.08f,Screen.width*0.08f*30/57),positionDisplay);
                    GUI.Label (new Rect (Screen.width * 0.66f, Screen.height * 0.4f, Screen.width*0.1f,Screen.width*0.1f), ""+position,labels); 
                    
                    if(GUI.Button(pausemenuPos, String.Empty, menuStyle))   
                    {
                        showLevelcompleteAd = false;
                        audio.PlayOneShot(clickSound);                                         
                        
                        GameObject.Find("Ads").SendMessage("ShowInterstitial");                        
                        PlayerPrefs.SetInt("cash",tallguyControls.score);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("score",0);
                        Time.timeScale = 0f;
                        PlayerPrefs.SetInt("KnockOutLevel",1);
                        bikeSelection.backToMode = true;
                        Application.LoadLevel("bikeSelectLevel 2");
                        
                        
                        if(PlayerPrefs.GetInt("SoundOff")==0)
                        {
                            AudioListener.volume = 1.0f;
                        }
                        
                    }
                    
                    if(GUI.Button(pausenewGamePos, String.Empty, replayStyle))
                    {
                        audio.PlayOneShot(clickSound);
                        showLevelcompleteAd = false;
                        
                        GameObject.Find("Ads").SendMessage("ShowAds");                            
                        PlayerPrefs.SetInt("cash",tallguyControls.score);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("KnockOutLevel",1);
                        PlayerPrefs.SetInt("score",0);                        
                        Application.LoadLevel(Application.loadedLevel);
                        Time.timeScale = 1f;
                    
                    if(PlayerPrefs.GetInt("SoundOff")==0)
                    {
                        AudioListener.volume = 1.0f;
                    }
                       
                    }
                    
                    // Next reloads this scene with the level raised by one; Start then reads it,
                    // e.g. level 2 saves 3 and the next race has 4 opponents, and Start restores
                    // the time scale set to 0 here.
                    if(GUI.Button(resumePos, String.Empty, nextStyle))
                    {
                        showLevelcompleteAd = false;
                        audio.PlayOneShot(clickSound); 
                        PlayerPrefs.SetInt("cash",tallguyControls.score);
                        Time.timeScale = 0f;
                        Application.LoadLevel(Application.loadedLevel);
                        // Runs after the LoadLevel call within this same handler, so the reloaded
                        // scene's Start reads the new level.
                        PlayerPrefs.SetInt("KnockOutLevel",klevel+1);
                    
                    if(PlayerPrefs.GetInt("SoundOff")==0)
                    {
                        AudioListener.volume = 1.0f;
                    }
                       
                    }
                } else {
                    GUI.DrawTexture(pauseDialoguePos,levelclearDialog);
                    GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.50f,Screen.width*0.07f,Screen.width*0.07f*45/57),scoreDisplay);         
                    GUI.Label (new Rect (Screen.width * 0.55f, Screen.height * 0.5f, Screen.width*0.1f,Screen.width*0.1f), ""+tallguyControls.score.ToString(),labels);         
                    position = null;
                    if(Application.loadedLevelName.Contains("scene")){
                        position = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<Common>().position.ToString()+"/"+totalOpp;
                    } else if(Application.loadedLevelName.Contains("heavyBike")){
                        position = GameObject.Find("Player").GetComponent<Common>().position.ToString()+"/"+totalOpp;
                    }
                    labels.fontSize=System.Convert.ToInt32(Screen.width*0.03f);
                	// The final dialog places the position badge lower and larger than the
                	// lap-clear dialog does.
                	GUI.DrawTexture(new Rect(Screen.width*0.56f,Screen.height*0.54f,Screen.width*0.1f,Screen.width*0.1f*30/57),positionDisplay);
                    GUI.Label (new Rect (Screen.width * 0.68f, Screen.height * 0.565f, Screen.width*0.1f,Screen.width*0.1f), ""+position,labels);
                    
                    Time.timeScale = 0f;
                    
                    // The bonus is added while the dialog shows, before any button saves the score
                    // as cash, so the saved cash includes it; e.g. 2300 becomes 3300.
                    if(scoreOnce == true)
                    {
                        tallguyControls.score += 1000;
                        scoreOnce = false;
                    }
                    
                    if(GUI.Button(levelclearMenu, String.Empty, menuStyle))
                    {
                        audio.PlayOneShot(clickSound);
                        showLevelcompleteAd = false;
                        
                        GameObject.Find("Ads").SendMessage("ShowInterstitial");                                                
                        PlayerPrefs.SetInt("cash",tallguyControls.score);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("score",0);
                        
                        Time.timeScale = 0f;
                        PlayerPrefs.SetInt("KnockOutLevel",1);
                        bikeSelection.backToMode = true;
                        Application.LoadLevel("bikeSelectLevel 2");
                        
                        
                        if(PlayerPrefs.GetInt("SoundOff")==0)
                        {
                            AudioListener.volume = 1.0f;
                        }
                        
                    }
                    
                    // Replay here sends "ShowInterstitial", while the lap-clear Replay sends
                    // "ShowAds".
                    if(GUI.Button(levelclearRestart, String.Empty, replayStyle))
                    {
                        audio.PlayOneShot(clickSound);
                        showLevelcompleteAd = false;
                        
                        GameObject.Find("Ads").SendMessage("ShowInterstitial");                            
                        PlayerPrefs.SetInt("cash",tallguyControls.score);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("KnockOutLevel",1);
                        PlayerPrefs.SetInt("score",0);                        
                        Application.LoadLevel(Application.loadedLevel);
                        Time.timeScale = 1f;
                    
                    if(PlayerPrefs.GetInt("SoundOff")==0)
                    {
                        AudioListener.volume = 1.0f;
                    }                          
                    }
                }
                    
                GUI.EndGroup();
            
            break;
            // Covers any unlisted value, and a null gameMode too, since a null string matches no
            // case label.
            default:
          
            gameMode = "Idle";
          
            break;
        }
    }
    
    /// <summary>
    /// For every touch still in progress, each dialog button rectangle becomes a slightly larger,
    /// shifted version while the touch point lies inside it and the normal version otherwise; an
    /// ended or cancelled touch restores all normal sizes. With several touches, the last one in
    /// Input.touches decides each rectangle, and with no touch at all the Start sizes stay.
    /// </summary>
    void Update()
    {                
            foreach (Touch touch in Input.touches) 
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) 
                {
                    // Touch coordinates start at the bottom-left while GUI coordinates start at
                    // the top-left, so y is flipped, e.g. height 720 and touch y 100 gives 620.
                    Vector2 v = new Vector2(touch.position.x, Screen.height - touch.position.y);
                    //for pause state
                    if(resumePos.Contains(v))
                    {
                        // The pressed resume button keeps width 0.17 but its height uses 0.22
                        // instead of 0.20 of the width.
                        resumePos = new Rect((grpRect.width * 0.62f), grpRect.height * 0.49f, grpRect.width*0.17f, grpRect.width*0.22f*75/ 275);           
                    }
                    else
                    {
                        resumePos = new Rect((grpRect.width * 0.63f), grpRect.height * 0.50f, grpRect.width*0.17f, grpRect.width*0.20f*75/ 275);
                    }
                    
                    
                    if(pausemenuPos.Contains(v))
                    {
                        pausemenuPos = new Rect((grpRect.width * 0.39f), grpRect.height * 0.49f, grpRect.width*0.22f, grpRect.width*0.22f*75/ 275);            
                    }
                    else
                    {
                        pausemenuPos = new Rect((grpRect.width * 0.40f), grpRect.height * 0.50f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    }
                    
                    if(levelclearMenu.Contains(v))
                    {
                        levelclearMenu = new Rect((grpRect.width * 0.67f), grpRect.height * 0.64f, grpRect.width*0.22f, grpRect.width*0.22f*75/ 275);              
                    }
                    else
                    {
                        levelclearMenu = new Rect((grpRect.width * 0.68f), grpRect.height * 0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    }
                    
                    if(pausenewGamePos.Contains(v))
                    {
                        pausenewGamePos = new Rect((grpRect.width * 0.16f), grpRect.height * 0.49f, grpRect.width*0.22f, grpRect.width*0.22f*75/ 275);         
                    }
                    else
                    {
                        pausenewGamePos = new Rect((grpRect.width * 0.17f), grpRect.height * 0.50f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    }
                    
                    if(levelclearRestart.Contains(v))
                    {
                        levelclearRestart = new Rect((grpRect.width * 0.44f), grpRect.height * 0.64f, grpRect.width*0.22f, grpRect.width*0.22f*75/ 275);        
                    }
                    else
                    {
                        levelclearRestart = new Rect((grpRect.width * 0.45f), grpRect.height * 0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    }
                    
                    
                    if(menuPos.Contains(v))
                    {
                        menuPos = new Rect((grpRect.width * 0.54f), grpRect.height * 0.49f, grpRect.width*0.22f, grpRect.width*0.22f*75/ 275);             
                    }
                    else
                    {
                        menuPos = new Rect((grpRect.width * 0.55f), grpRect.height * 0.50f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    }
                    
                    if(newGamePos.Contains(v))
                    {
                        newGamePos = new Rect((grpRect.width * 0.24f), grpRect.height * 0.49f, grpRect.width*0.22f, grpRect.width*0.22f*75/ 275);
                    }
                    else
                    {
                        newGamePos = new Rect((grpRect.width * 0.25f), grpRect.height * 0.50f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    }

                    if (pausePos.Contains(v))
                    {
                        // The y positions here are fixed pixel values (9 and 10), unlike the
                        // screen-scaled sizes.
                        pausePos = new Rect((Screen.width * 0.86f), 9f, Screen.width * 0.12f, Screen.width * 0.12f);                     
                    }
                    else
                    {
                        pausePos = new Rect((Screen.width * 0.87f), 10f, Screen.width * 0.10f, Screen.width * 0.10f);
                    }
                }
                else
                {
                    // The released sizes match the untouched branches above, except resumePos,
                    // which gets width 0.20 here instead of 0.17.
                    pausenewGamePos = new Rect((grpRect.width * 0.17f), grpRect.height * 0.50f, grpRect.width*0.20f, grpRect.width*0.2f*75/275);
                    levelclearRestart = new Rect((grpRect.width * 0.45f), grpRect.height * 0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
                    levelclearMenu = new Rect((grpRect.width * 0.68f), grpRect.height * 0.65f, grpRect.width*0.2f, grpRect.width*0.2f*75/275);
                    menuPos = new Rect((grpRect.width * 0.55f), grpRect.height * 0.50f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    newGamePos = new Rect((grpRect.width * 0.25f), grpRect.height * 0.50f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    resumePos= new Rect((grpRect.width * 0.63f), grpRect.height * 0.50f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);
                    pausemenuPos = new Rect((grpRect.width * 0.4f), grpRect.height * 0.50f, grpRect.width*0.2f, grpRect.width*0.2f*75/ 275);

                    pausePos = new Rect((Screen.width * 0.87f), 10f, Screen.width * 0.10f, Screen.width * 0.10f);
                }
            }
        
        
        // With sound off, the AudioSource is paused again on every frame.
        if(PlayerPrefs.GetInt("SoundOff")==0)
        {
        } else {
            audio.Pause();
        }
        // Escape toggles between Idle and Pause only while alive and after the game has started,
        // though the click sound plays in both cases; this path sends no ad message.
        if(tallguyControls.isdead == false && Input.GetKeyDown(KeyCode.Escape))
        {
            
            audio.PlayOneShot(clickSound);
            if(tallguyControls.startGame==true)
            {
                if(gameMode == "Idle")
                {
                    Time.timeScale = 0f;
                    gameMode = "Pause";
                    if(pauseadd==true)
                    {
                        pauseadd= false;
                    }
                    
                    if(PlayerPrefs.GetInt("SoundOff")==0)
                    {
                        AudioListener.volume = 0.0f;
                    }
                    
                }
                else if (gameMode.Equals("Pause"))
                {
                    gameMode = "Idle";
                    Time.timeScale = 1f;
                    if(PlayerPrefs.GetInt("SoundOff")==0)
                    {
                        AudioListener.volume = 1.0f;
                    }
                    pauseadd=true;
                }
            }
        }
    }
    
    /// <summary>
    /// Integer division of the shorter screen side, e.g. min(1280, 720) / 24 = 30; a Ratio of 0
    /// throws DivideByZeroException.
    /// </summary>
    int GetFontSize(int Ratio)
    {
      return Mathf.Min(Screen.width,Screen.height)/Ratio;
    }
    
    
    /// <summary>
    /// Called by name through Invoke from OnGUI, so renaming it breaks that call; it mutes the
    /// listener whatever the sound preference and freezes the game on the game-over screen.
    /// </summary>
    void gameoverstatus()
    {
        AudioListener.volume = 0.0f;
        gameMode = "GameOver";
        Time.timeScale = 0f;
    }
}
