/*
 * Draws the race heads-up display and the pause, game-over and level-complete dialogs with Unity's
 * immediate-mode GUI, switching on the string state in gameMode ("Idle", "Pause", "GameOver",
 * "LevelComplete"). Start reads the saved level and sound preference, sets time and audio, and
 * lays out the button rectangles. OnGUI then draws the current state and handles its clicks.
 * Update enlarges buttons under a held touch and toggles pause on Escape. Race data is read from
 * and written to static fields on PlayerControl, and cash, score and level are saved to
 * PlayerPrefs before each scene load.
 */
using UnityEngine;

public class styleGui : MonoBehaviour
{
	
	
	public GUIStyle labels;
	public GUIStyle menuStyle = new GUIStyle();
	public GUIStyle pauseStyle;
	public GUIStyle nextStyle;
	public GUIStyle resumeStyle;
	public GUIStyle newGameStyle;
	public GUIStyle retryStyle;
	public GUIStyle replayStyle;
	public Texture2D lapclearDialog;
	public Texture2D lifeEndtexture;
	public Texture2D youloseTexture;
	public Texture2D levelclearDialog;
	public Texture2D scoreDisplay;
	public Texture2D positionDisplay;
	public AudioClip clickSound;
	bool scoreOnce;
	bool showBanner;
	/// <summary>
	/// Level number read from the "KnockOutLevel" preference in Start. It picks the opponent count
	/// and, in LevelComplete, whether the "next" dialog (1 to 4) or the final dialog is shown.
	/// </summary>
	int klevel=1;
	Rect pauseaddbuttonRect;
	Rect smallerRect, biggerRect;
	public Texture2D pauseDialogue;
	public Texture2D scoreTexture;
	public Texture2D distanceTexture;
	public Texture2D overDialogue;
	bool playonce;
	bool pauseadd;
	public Texture2D staminaBar;
	Rect dpGrp ;
	/// <summary>
	/// Static, so its value is shared across instances. Update rewrites it on touch, but the pause
	/// button drawn in OnGUI uses pausePosBtn.
	/// </summary>
	public static Rect pausePos;
	Rect levelclearMenu;
	Rect levelclearRestart;
	Rect pausePosBtn;
	Rect grpRect;
	Rect pauseDialoguePos;
	Rect resumePos;
	Rect menuPos;
	Rect pausenewGamePos;
	Rect pausemenuPos;
	Rect newGamePos;
	/// <summary>
	/// Current screen state that OnGUI switches on. Any value other than the four handled cases is
	/// reset to "Idle" on the next GUI pass.
	/// </summary>
	public static  string gameMode;
	bool showOnce;
	public static bool gameOverAd=true;
	bool levelCompleteAdd;
	bool gameoverCounterOnce;
	/// <summary>
	/// Static count of game overs. It persists across scene reloads within the process, because
	/// each reload creates a new instance of this component but static fields are kept.
	/// </summary>
	public static   int counterGameOver;
	/// <summary>
	/// Denominator shown in the "position/total" label on the level-complete dialogs.
	/// </summary>
	public int totalOpp;
	bool showPauseAd;
	bool showGameoverAd;
	bool showLevelcompleteAd;
	public Texture clockBG;
	public Texture clockFG;
	float clockFGMaxWidth;
	float currentHealth;
	int btnHealthX; 
	int btnHealthY; 
	int btnHealthWidth;
	int btnHealthHeight;
	float newBarWidth;
	/// <summary>
	/// Shared stamina values: MAX_HEALTH is the current amount and INITIAL_HEALTH is the full
	/// amount. The bar width is the ratio of the two.
	/// </summary>
	public static float  MAX_HEALTH ;
	public static int INITIAL_HEALTH;
	string text;
	/// <summary>
	/// Runs once per scene load. Every reload, including restart and next level, re-reads the
	/// preferences and rebuilds the layout here.
	/// </summary>
	private void Start ()
	{
		clockFGMaxWidth = clockFG.width;	
		// The sizes come from Screen.height, so the bar scales with screen height. At 720 px high:
		// width 324, height (int)(324*65/320) = 65, X = 818, Y = 21.
		btnHealthWidth=(int)(Screen.height * 0.45f);
		btnHealthHeight=(int)(Screen.height * 0.45f*65/320);
		btnHealthX=(int)(Screen.height * 1.1365f);
		btnHealthY=(int)(Screen.height * 0.03f);
		currentHealth=102;
		showBanner=true;
		showPauseAd=false;
		showGameoverAd=false;
		showLevelcompleteAd=false;
	    pauseadd=true;
		scoreOnce=true;
		showOnce=true;
		// Taken from the real-time clock, which keeps advancing while Time.timeScale is 0.
		_lastframetime = Time.realtimeSinceStartup;
		// PlayerPrefs.GetInt returns 0 for a missing key. That value, or anything outside 1 to 5,
		// matches no branch below, so totalOpp keeps its serialized value.
		klevel=PlayerPrefs.GetInt ("KnockOutLevel");
		// Higher levels have fewer opponents: level 1 gives 6, down to level 5 giving 2.
		if(klevel==1)
		{
			totalOpp=6;
		}
		if(klevel==2)
		{
			totalOpp=5;
		}
		if(klevel==3)
		{
			totalOpp=4;
		}
		if(klevel==4)
		{
			totalOpp=3;
		}
		if(klevel==5)
		{
			totalOpp=2;
		}
		playonce=true;
		gameoverCounterOnce=true;
		levelCompleteAdd=true;
		if (PlayerPrefs.GetInt ("SoundOff") == 0) 
		{
			audio.playOnAwake = true;

		} else 
		{

			audio.Pause ();
		}
		// Time is resumed here because several buttons load a scene while timeScale is still 0.
		// Without this line the reloaded race would start frozen.
		Time.timeScale=1;
		gameMode = "Idle";
		 dpGrp = new Rect (Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.5f, Screen.width * 0.5f);
		 // Example at 1280x720: x 128, y 79.2, width 1024, height 576.
		 pausePos = new Rect (Screen.width*0.1f, Screen.height*0.11f, Screen.width * 0.8f, Screen.height * 0.8f);
	     pausePosBtn = new Rect (Screen.width*0.93f, Screen.height*0.04f, Screen.width * 0.05f, Screen.width * 0.05f);
	     grpRect = new Rect (0, 0, Screen.width, Screen.height);
		 pauseDialoguePos = new Rect (Screen.width*0.1f, Screen.height*0.11f, Screen.width * 0.75f, Screen.height * 0.75f);
		 // These starting rects are replaced with the Update layouts (width 0.2 of the screen,
		 // aspect 275:75) on the first frame that has any touch.
		 resumePos = new Rect ( Screen.width*0.63f,grpRect.height*0.55f,grpRect.width * 0.12f, grpRect.height * 0.1f);
		 pausenewGamePos = new Rect (grpRect.width*0.23f, grpRect.height*0.55f,grpRect.width * 0.12f, grpRect.height * 0.1f);
		 pausemenuPos = new Rect (Screen.width*0.43f,grpRect.height*0.55f,grpRect.width * 0.12f, grpRect.height * 0.1f);
		 menuPos = new Rect (grpRect.width*0.55f, grpRect.height*0.55f,grpRect.width * 0.12f, grpRect.height * 0.1f);
		 newGamePos = new Rect (grpRect.width*0.25f, grpRect.height*0.55f,grpRect.width * 0.12f, grpRect.width * 0.1f);
		 levelclearRestart = new Rect (grpRect.width*0.25f, grpRect.height*0.55f, grpRect.width * 0.12f, grpRect.height * 0.1f);
		 levelclearMenu = new Rect (grpRect.width*0.43f, grpRect.height*0.55f,grpRect.width * 0.12f, grpRect.height * 0.1f);


	// A "SoundOff" value of 0 means sound on: the listener is at full volume and the source
	// enabled. Any other value mutes the listener and disables the source.
	if (PlayerPrefs.GetInt ("SoundOff") == 0)
		   AudioListener.volume = 1;
		else
			AudioListener.volume=0;
		if (PlayerPrefs.GetInt ("SoundOff") == 0)
			audio.enabled = true;
		else
			audio.enabled= false;
	}
	/// <summary>
	/// Unity can call this several times per frame, once per GUI event. Button clicks are only true
	/// during the input event, so each branch draws and handles input together.
	/// </summary>
	void OnGUI ()
	{
		if(PlayerControl.isdead)
		{
			// While the player is dead, each pass schedules gameoverstatus to run two seconds
			// later. That method switches the state to GameOver and stops time.
			Invoke("gameoverstatus",2);
		}
		switch (gameMode)
		{
		case "Idle":
				// The HUD is drawn only once the race has started and while the player is alive.
				if (!PlayerControl.isdead&&PlayerControl.startGame) 
				{
				// When stamina runs out, the flag is consumed. If the score is at least 1000 and
				// the counter is empty, stamina is refilled for 1000 points. For example, a score
				// of 1500 refills and leaves 500.
				if(PlayerControl.emptyStamina==true)
					{
						PlayerControl.emptyStamina=false;
						if(PlayerControl.score>=1000&&PlayerControl.staminaBarCounter==0)
                          {
							PlayerControl.emptyStamina=false;
							MAX_HEALTH= INITIAL_HEALTH;
							PlayerControl.staminaBarCounter=INITIAL_HEALTH;
							PlayerControl.score-=1000;
						}
					}
				// At full stamina the bar uses the full length. Otherwise its length is the ratio:
				// with a current value of 50 of 100 and a width of 324, the length is 0.5*324/1.39
				// ≈ 116.5 px.
				if(MAX_HEALTH==INITIAL_HEALTH)
					{
						newBarWidth= btnHealthWidth/1.39f;
					}
					else
					{
						currentHealth=MAX_HEALTH;
						newBarWidth=(currentHealth/INITIAL_HEALTH) * btnHealthWidth/1.39f;
					}
			// Width and height are passed swapped, so the frame stands vertically.
			GUI.DrawTexture (new Rect (Screen.width * 0.01f,Screen.height * 0.25f, btnHealthHeight, btnHealthWidth), staminaBar);
					// When MAX_HEALTH is 0 or below, no fill is drawn.
					if(MAX_HEALTH>0)
					{
			// Both the width (65 − 65*1.4 = −26 at 720 px high) and the height (−newBarWidth) are
			// negative, so the fill extends left and upward from its origin. A smaller stamina
			// value gives a shorter bar rising from the same base.
			GUI.DrawTexture (new Rect (Screen.width * 0.043f,Screen.height * 0.625f, btnHealthHeight-btnHealthHeight*1.4f,-newBarWidth), clockFG);
					}
				GUI.BeginGroup (new Rect (0, 0, Screen.width, Screen.height));
        		GUI.DrawTexture (new Rect (Screen.width * 0f,Screen.height * 0.03f, Screen.width * 0.15f, Screen.width * 0.15f*55/215), scoreTexture);
				GUI.DrawTexture (new Rect (Screen.width * 0f,Screen.height * 0.11f, Screen.width*0.15f, Screen.width * 0.15f*55/215), distanceTexture);	
				labels.fontSize = System.Convert.ToInt32(Screen.width * 0.022f);
                   // Pausing stops time and mutes the listener. pauseadd lets the "ShowAds"
                   // message be sent only once per pause; resuming re-arms it.
                   if(GUI.Button(pausePosBtn,"",pauseStyle))
				{
					audio.PlayOneShot(clickSound);
				if(pauseadd)
				{
					// Finds the scene object named "Ads" and sends it the message by name.
					// GameObject.Find returns null if that object is absent.
					GameObject.Find("Ads").SendMessage("ShowAds");
						pauseadd=false;
				}
					Time.timeScale=0;
					gameMode = "Pause";
					if(PlayerPrefs.GetInt("SoundOff")==0)
						AudioListener.volume=0;
				}
				// The distance is truncated toward zero for display, so 12.9 shows as 12.
				int d=(int)PlayerControl.distance;
                string distance= d+"";
				GUI.Label (new Rect (Screen.width*0.02f,Screen.height*0.125f,Screen.width * 0.05f, Screen.width * 0.05f),distance, labels);
				string score=PlayerControl.score.ToString();
				GUI.Label (new Rect (Screen.width * 0.06f,Screen.height * 0.045f,Screen.width * 0.05f, Screen.width * 0.05f), score, labels);
				GUI.EndGroup ();
					
				}
			break;
		case "Pause":
			// Time is set to 0 again on every pass, so the game stays frozen for as long as this
			// state lasts.
			Time.timeScale=0;
			showPauseAd=true;
			GUI.BeginGroup (grpRect);
			GUI.DrawTexture(pauseDialoguePos,pauseDialogue);
			if(GUI.Button(resumePos,"",resumeStyle))
			{
				audio.PlayOneShot(clickSound);
				gameMode = "Idle";
				Time.timeScale=1;
					pauseadd=true;
					showPauseAd=false;
				if(PlayerPrefs.GetInt("SoundOff")==0)
					AudioListener.volume=1;
			}
			// Returning to the menu saves the score as cash and resets the saved level to 1 and
			// the score to 0. It also sets bikeSelection.backToMode before loading the selection
			// scene.
			if (GUI.Button(pausemenuPos, "", menuStyle)) 
			{
				audio.PlayOneShot(clickSound);
				PlayerControl.cash=PlayerControl.score;
				PlayerPrefs.SetInt("cash",PlayerControl.cash);
				PlayerPrefs.Save();

				showPauseAd=false;
				pauseadd=true;
				GameObject.Find("Ads").SendMessage("ShowInterstitial");
				PlayerPrefs.SetInt("KnockOutLevel",1);
				PlayerPrefs.SetInt("score",0);
				bikeSelection.backToMode=true;
                Application.LoadLevel("bikeSelectLevel 2");
				Time.timeScale=1;
				if(PlayerPrefs.GetInt("SoundOff")==0)
					AudioListener.volume=1;
			}
			// Restarts the current scene by index. The PlayerPrefs writes after LoadLevel still
			// run in this call, before the new scene starts.
			if(GUI.Button(pausenewGamePos,"",newGameStyle)) 
			{
				audio.PlayOneShot(clickSound);
				pauseadd=true;
				showPauseAd=false;
				GameObject.Find("Ads").SendMessage("ShowAds");
                PlayerControl.cash=PlayerControl.score;
                PlayerPrefs.SetInt("cash",PlayerControl.cash);
                PlayerPrefs.Save();

                Application.LoadLevel(Application.loadedLevel);
                PlayerPrefs.SetInt("score",0);
				PlayerPrefs.SetInt("KnockOutLevel",1);
                Time.timeScale=1;
				if(PlayerPrefs.GetInt("SoundOff")==0)
					AudioListener.volume=1;
			}
			GUI.EndGroup ();
			break;
		case "GameOver":
			Time.timeScale = 0;
			showGameoverAd=true;
			// Light blue text (200, 230, 255), applied to the shared label style for the dialog
			// figures.
			labels.normal.textColor = new Color(200.0f/255.0f, 230.0f/255.0f, 1,1);
			// Counts this game over once per instance, even though this state is drawn many times.
			if(gameoverCounterOnce)
			{
				
				++counterGameOver;
				gameoverCounterOnce=false;
			}
			// The flag is set on the 1st, 4th, 7th and later game overs, where count % 3 == 1. For
			// example, count 4 gives 4 % 3 = 1. showOnce limits this to one check per scene.
			if(counterGameOver%3==1&&showOnce)
			{
				gameOverAd=true;
				showOnce=false;
				
			}
			if(gameOverAd)
			{
				print("show add");
				gameOverAd=false;
			}
			if(PlayerPrefs.GetInt("SoundOff")==0)
				audio.enabled = false;
			
			GUI.BeginGroup (grpRect);
			GUI.DrawTexture(pauseDialoguePos,overDialogue);
			// The crash banner and the lose banner are checked separately, so both are drawn if
			// both flags are set.
			if(PlayerControl.carCrash)
			{
				GUI.DrawTexture(new Rect (Screen.width*0.3f,Screen.height*0.27f,Screen.width * 0.4f,Screen.width*0.4f*59/365),lifeEndtexture);
			}
			if(PlayerControl.lost)
			{
				GUI.DrawTexture(new Rect (Screen.width*0.3f,Screen.height*0.27f,Screen.width * 0.25f,Screen.width*0.25f*27/187),youloseTexture);
			}
			GUI.DrawTexture(new Rect (Screen.width*0.27f, Screen.height*0.6f,Screen.width*0.07f,Screen.width*0.07f*45/57),scoreDisplay);
			GUI.Label(new Rect(Screen.width*0.36f,Screen.height*0.6f,Screen.width*0.1f,Screen.width*0.1f),PlayerControl.score.ToString(),labels);
			if (GUI.Button(menuPos, "", menuStyle))
			{
				audio.PlayOneShot(clickSound);
				showGameoverAd=false;
			    PlayerControl.cash=PlayerControl.score;
			    PlayerPrefs.SetInt("cash",PlayerControl.cash);
			    PlayerPrefs.Save();

			    PlayerPrefs.SetInt("KnockOutLevel",1);
				PlayerPrefs.SetInt("score",0);
				bikeSelection.backToMode=true;
				if(PlayerPrefs.GetInt("SoundOff")==0)
					AudioListener.volume=1;
				GameObject.Find("Ads").SendMessage("ShowInterstitial");
                Application.LoadLevel("bikeSelectLevel 2");
			}
			// Retry saves cash and resets the level and score exactly as the menu button does, but
			// reloads the current scene instead of the selection scene.
			if(GUI.Button(newGamePos,"",retryStyle)) 
			{
				audio.PlayOneShot(clickSound);
				showGameoverAd=false;
			    PlayerControl.cash=PlayerControl.score;
			    PlayerPrefs.SetInt("cash",PlayerControl.cash);
			    PlayerPrefs.Save();

			    PlayerPrefs.SetInt("KnockOutLevel",1);
                PlayerPrefs.SetInt("score",0);
				if(PlayerPrefs.GetInt("SoundOff")==0)
					AudioListener.volume=1;
				GameObject.Find("Ads").SendMessage("ShowAds");
                Application.LoadLevel(Application.loadedLevel);
			}
			GUI.EndGroup ();
			
			break;
		case "LevelComplete":
			showLevelcompleteAd=true;
			labels.normal.textColor = new Color(200.0f/255.0f, 230.0f/255.0f, 1,1);
			Time.timeScale=0;
			// The flag is cleared on the first pass only; nothing else in this state reads it.
			if(levelCompleteAdd)
			{
				levelCompleteAdd=false;
			}
			if(PlayerPrefs.GetInt("SoundOff")==0)
			{
				AudioListener.volume=0;
				audio.enabled = false;
			}
			GUI.BeginGroup (grpRect);
			// Levels 1 to 4 show the lap-clear dialog with menu, replay and next buttons. Level 5
			// and higher show the final clear dialog, which has no next button.
			if(klevel<=4)
			{
			GUI.DrawTexture(pauseDialoguePos,lapclearDialog);
			GUI.DrawTexture(new Rect (Screen.width*0.35f,Screen.height*0.55f,Screen.width * 0.07f,Screen.width*0.07f*45/57),scoreDisplay);
		       GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.55f,Screen.width * 0.1f,Screen.width*0.1f),PlayerControl.score.ToString(),labels);
				// Builds the placement label from the position field of the Common component on
				// the first child of the named object's root, for example "2/5". Find returns null
				// if no object has that name.
				string opp= GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.root.GetChild(0).GetComponent<Common>().position+"/"+totalOpp;
				labels.fontSize= System.Convert.ToInt32(Screen.width * 0.03f);
				GUI.DrawTexture(new Rect (Screen.width*0.56f,Screen.height*0.38f,Screen.width * 0.08f,Screen.width*0.08f*30/57),positionDisplay);
				GUI.Label(new Rect(Screen.width*0.66f,Screen.height*0.4f,Screen.width * 0.1f,Screen.width*0.1f),opp,labels);
			if (GUI.Button(pausemenuPos, "", menuStyle)) 
				{
				audio.PlayOneShot(clickSound);
				showLevelcompleteAd=false;
				GameObject.Find("Ads").SendMessage("ShowInterstitial");
						PlayerControl.cash=PlayerControl.score;
						PlayerPrefs.SetInt("cash",PlayerControl.cash);
						PlayerPrefs.Save();

						PlayerPrefs.SetInt("score",0);
					Time.timeScale=0;
					PlayerPrefs.SetInt("KnockOutLevel",1);
					bikeSelection.backToMode=true;
				Application.LoadLevel("bikeSelectLevel 2");
					if(PlayerPrefs.GetInt("SoundOff")==0)
						AudioListener.volume=1;
				}
				if(GUI.Button(pausenewGamePos,"",replayStyle)) 
				{
				audio.PlayOneShot(clickSound);
				showLevelcompleteAd=false;
				GameObject.Find("Ads").SendMessage("ShowAds");
						PlayerControl.cash=PlayerControl.score;
						PlayerPrefs.SetInt("cash",PlayerControl.cash);
						PlayerPrefs.Save();
				PlayerPrefs.SetInt("KnockOutLevel",1);
                PlayerPrefs.SetInt("score",0);

                Application.LoadLevel(Application.loadedLevel);
						Time.timeScale=1;
						if(PlayerPrefs.GetInt("SoundOff")==0)
							AudioListener.volume=1;

				}
				// Next saves cash, reloads this scene and stores klevel+1. Start then reads the
				// new level, giving fewer opponents. The score preference is not reset here.
				if(GUI.Button(resumePos,"",nextStyle)) 
				{
				audio.PlayOneShot(clickSound);
				showLevelcompleteAd=false;
						PlayerControl.cash=PlayerControl.score;
						PlayerPrefs.SetInt("cash",PlayerControl.cash);
						PlayerPrefs.Save();

						Time.timeScale=0;
						Application.LoadLevel(Application.loadedLevel);
                PlayerPrefs.SetInt("KnockOutLevel",klevel+1);
                if(PlayerPrefs.GetInt("SoundOff")==0)
									AudioListener.volume=1;
				}
			}
			else
			{
				GUI.DrawTexture(pauseDialoguePos,levelclearDialog);
				GUI.DrawTexture(new Rect (Screen.width*0.35f,Screen.height*0.55f,Screen.width * 0.07f,Screen.width*0.07f*45/57),scoreDisplay);
				GUI.Label(new Rect(Screen.width*0.5f,Screen.height*0.55f,Screen.width * 0.1f,Screen.width*0.1f),PlayerControl.score.ToString(),labels);
				string opp= GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.root.GetChild(0).GetComponent<Common>().position+"/"+totalOpp;
				labels.fontSize= System.Convert.ToInt32(Screen.width * 0.03f);
				GUI.DrawTexture(new Rect (Screen.width*0.56f,Screen.height*0.54f,Screen.width * 0.1f,Screen.width*0.1f*30/57),positionDisplay);
				GUI.Label(new Rect(Screen.width*0.68f,Screen.height*0.565f,Screen.width*0.1f,Screen.width*0.1f),opp,labels);
				Time.timeScale=0;
				// The 1000-point completion bonus is added once per instance. Without the flag it
				// would be added on every GUI pass of this state.
				if(scoreOnce==true)
				{
				PlayerControl.score=PlayerControl.score+1000;
					scoreOnce=false;
				}
				// The high score is saved whenever the current score beats PlayerControl.high. It
				// is checked on every pass while the dialog is open.
				if(PlayerControl.score>PlayerControl.high)
				{
					PlayerPrefs.SetInt("high",(PlayerControl.score));
					PlayerPrefs.Save();
				}
				if(GUI.Button(levelclearMenu,"",menuStyle))
				{
					audio.PlayOneShot(clickSound);
					showLevelcompleteAd=false;
						PlayerControl.cash=PlayerControl.score;
					PlayerPrefs.SetInt("cash",PlayerControl.cash);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("score",0);
						Time.timeScale=0;
					PlayerPrefs.SetInt("KnockOutLevel",1);
				GameObject.Find("Ads").SendMessage("ShowInterstitial");
						bikeSelection.backToMode=true;

					Application.LoadLevel("bikeSelectLevel 2");
					if(PlayerPrefs.GetInt("SoundOff")==0)
						AudioListener.volume=1;
				}
				if(GUI.Button(levelclearRestart,"",replayStyle))
				{
				audio.PlayOneShot(clickSound);
				showLevelcompleteAd=false;
						PlayerControl.cash=PlayerControl.score;
						PlayerPrefs.SetInt("cash",PlayerControl.cash);
						PlayerPrefs.Save();
				GameObject.Find("Ads").SendMessage("ShowAds");
				PlayerPrefs.SetInt("KnockOutLevel",1);
                PlayerPrefs.SetInt("score",0);
                Application.LoadLevel(Application.loadedLevel);
						Time.timeScale=1;
					if(PlayerPrefs.GetInt("SoundOff")==0)
						AudioListener.volume=1;
				}
			}
			GUI.EndGroup ();	
			break;
		default:
			// Recovers from an unrecognised state by returning to the HUD.
			gameMode = "Idle";
			break;
		}
	}
	/// <summary>
	/// Runs every frame. The touch loop gives pressed-button feedback, and the Escape handling is
	/// the keyboard path for pause.
	/// </summary>
	void Update ()
	{
		foreach(Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				// Touch coordinates start at the bottom left, while GUI rects start at the top
				// left. Flipping y lets the touch be tested against the button rects.
				Vector2 point = new Vector2(touch.position.x, Screen.height - touch.position.y);
					// A held touch inside a button makes it slightly bigger (0.22 instead of 0.2
					// of the screen width) and shifts it 1% left and up. Otherwise it returns to
					// its resting size. Height keeps the 275:75 aspect, so 0.2*1280 gives
					// 256x69.8.
					if (resumePos.Contains(point))
					{
						resumePos=new Rect (grpRect.width*0.62f, grpRect.height*0.49f,grpRect.width * 0.22f, grpRect.width*0.22f*75/275);
					}
					else 
					{
						resumePos = new Rect ( grpRect.width*0.63f,grpRect.height*0.5f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
							
					}
					if (pausemenuPos.Contains(point))
					{
						pausemenuPos=new Rect (grpRect.width*0.39f,grpRect.height*0.49f, grpRect.width * 0.22f, grpRect.width*0.22f*75/275);
					}
					else 
					{
						pausemenuPos = new Rect (grpRect.width*0.4f,grpRect.height*0.5f, grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
					}
					if (levelclearMenu.Contains(point))
					{
						levelclearMenu=new Rect (grpRect.width*0.67f,grpRect.height*0.64f, grpRect.width * 0.22f, grpRect.width*0.22f*75/275);
					}
					else 
					{
						levelclearMenu = new Rect (grpRect.width*0.68f,grpRect.height*0.65f, grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
					}
					if (pausenewGamePos.Contains(point))
					{
						pausenewGamePos=new Rect (grpRect.width*0.16f, grpRect.height*0.49f,grpRect.width * 0.22f, grpRect.width*0.22f*75/275);
					}
					else 
					{
						pausenewGamePos = new Rect (grpRect.width*0.17f, grpRect.height*0.5f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
							
					}
					if (levelclearRestart.Contains(point))
					{
						levelclearRestart=new Rect (grpRect.width*0.44f, grpRect.height*0.64f, grpRect.width * 0.22f, grpRect.width*0.22f*75/275);
					}
					else 
					{
						levelclearRestart = new Rect (grpRect.width*0.45f, grpRect.height*0.65f, grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
							
					}
					if (menuPos.Contains(point))
					{
						menuPos=new Rect (grpRect.width*0.54f, grpRect.height*0.49f,grpRect.width * 0.22f, grpRect.width*0.22f*75/275);
					}
					else 
					{
						menuPos = new Rect (grpRect.width*0.55f, grpRect.height*0.5f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
							
					}
					if (newGamePos.Contains(point))
					{
						newGamePos=new Rect (grpRect.width*0.24f, grpRect.height*0.49f,grpRect.width * 0.22f, grpRect.width*0.22f*75/275);
					}
					else 
					{
						newGamePos = new Rect (grpRect.width*0.25f, grpRect.height*0.5f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
							
					}
					if (pausePos.Contains(point)) 
					{
						pausePos = new Rect (Screen.width*0.86f, 9, Screen.width * 0.12f, Screen.width * 0.12f);

					} else 
					{
						pausePos = new Rect (Screen.width*0.87f, 10, Screen.width * 0.1f, Screen.width * 0.1f);
					}
					}							
					
					else
					{
						
					// A touch that has ended or been cancelled puts every button back to its
					// resting size and place.
					pausenewGamePos = new Rect (grpRect.width*0.17f, grpRect.height*0.5f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
						levelclearRestart = new Rect (grpRect.width*0.45f, grpRect.height*0.65f, grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
						levelclearMenu = new Rect (grpRect.width*0.68f, grpRect.height*0.65f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
					    menuPos = new Rect (grpRect.width*0.55f, grpRect.height*0.5f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
						newGamePos = new Rect (grpRect.width*0.25f, grpRect.height*0.5f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
						resumePos = new Rect ( grpRect.width*0.63f,grpRect.height*0.5f,grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
						pausemenuPos = new Rect (grpRect.width*0.4f,grpRect.height*0.5f, grpRect.width * 0.2f, grpRect.width*0.2f*75/275);
						pausePos = new Rect (Screen.width*0.87f, 10, Screen.width * 0.1f, Screen.width * 0.1f);
				
						
					}
							
		}		
	
		
		// When the "SoundOff" preference is set, the audio source is paused every frame. This
		// stops sounds played by clicks from continuing.
		if (PlayerPrefs.GetInt("SoundOff")==0)
		{
			//Do nothing
		}
		else 
		{

			audio.Pause();
		}
		// Escape is ignored while the player is dead and before the race has started. It switches
		// between Idle and Pause with the same time and volume changes as the on-screen buttons.
		if(!PlayerControl.isdead)
		{
            if (Input.GetKeyDown(KeyCode.Escape))
            {
				audio.PlayOneShot(clickSound);
				if(PlayerControl.startGame)
				{
				if (gameMode == "Idle")
				{
					Time.timeScale=0;
					gameMode = "Pause";
					if(pauseadd)
					{
						pauseadd=false;
					}
					if(PlayerPrefs.GetInt("SoundOff")==0)
						AudioListener.volume=0;
				}
				else if(gameMode.Equals("Pause"))
				{
					showPauseAd=false;
					gameMode = "Idle";
					Time.timeScale=1;
					if(PlayerPrefs.GetInt("SoundOff")==0)
						AudioListener.volume=1;
					pauseadd=true;
				}
				}
			}
		}
	}

	/// <summary>
	/// Gives a font size relative to the smaller screen side using integer division. For example,
	/// 720 / 20 = 36. A Ratio of 0 throws DivideByZeroException.
	/// </summary>
	int GetFontSize (int Ratio)
	{
		return Mathf.Min (Screen.width, Screen.height) / Ratio;
	}
	static float _lastframetime;
	public static float deltaTime;
	/// <summary>
	/// Called through Invoke after the player dies. It mutes the listener regardless of the sound
	/// preference, switches to the game-over dialog, and stops time.
	/// </summary>
	void gameoverstatus()
	{
		AudioListener.volume=0;
		gameMode="GameOver";
		Time.timeScale=0;
	}	

}
