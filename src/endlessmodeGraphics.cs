/*
 * Draws the on-screen HUD, pause dialog and game-over dialog for two endless-riding scenes, and
 * runs a small state machine kept in the static string gameMode ("Idle", "Pause", "GameOver").
 * OnGUI picks its data source by the loaded scene name: "endlessMode" reads endlessmodeControl and
 * "heavybikeGame" reads endlessTallguyControl, both through static fields. OnGUI then renders the
 * screen for the current state. Update resizes button rects under active touches and toggles pause
 * on Escape, and gameoverstatus, scheduled from OnGUI through Invoke, switches the state to
 * GameOver. The pause and game-over buttons copy the run's score into the saved "cash" preference
 * and reset "score" and "KnockOutLevel", then load either the bike selection scene or the current
 * scene again. Time.timeScale is 0 while paused or over and 1 while playing, and
 * AudioListener.volume follows it only when the "SoundOff" preference is 0.
 */
using System;
using UnityEngine;

public class endlessmodeGraphics : MonoBehaviour
{
	/// <summary>
	/// Level-clear menu button rect; Start sets it and Update resizes it while a touch is over it.
	/// </summary>
	private Rect levelclearMenu;

	private Rect levelclearRestart;

	public GUIStyle labels;

	/// <summary>
	/// Static, so its value carries over scene reloads; the GameOver branch for "endlessMode"
	/// writes it.
	/// </summary>
	public static bool gameoverbool = true;

	/// <summary>
	/// Static counterpart of gameoverbool, written by the GameOver branch for "heavybikeGame".
	/// </summary>
	public static bool tallguygameover = true;

	public GUIStyle menuStyle = new GUIStyle();

	public GUIStyle pauseStyle;

	public GUIStyle nextStyle;

	public GUIStyle resumeStyle;

	public GUIStyle newGameStyle;

	public GUIStyle retryStyle;

	public GUIStyle replayStyle;

	public AudioClip clickSound;

	/// <summary>
	/// Starts true in Start and is cleared the first time the game-over count check passes in a
	/// scene instance.
	/// </summary>
	private bool showOnce;

	public Texture2D scoreDisplay;

	public Texture2D positionDisplay;

	public Texture2D checkPointDisplay;

	private Rect pauseaddbuttonRect;

	private Rect smallerRect;

	private Rect biggerRect;

	public Texture2D pauseDialogue;

	public Texture2D filledCircle1;

	public Texture2D overDialogue;

	public Texture2D scoreTexture;

	public Texture2D distanceTexture;

	public Texture2D timerTexture;

	/// <summary>
	/// Starts true and is set false when the pause button or Escape pauses; resume and new game set
	/// it true again.
	/// </summary>
	private bool pauseadd;

	private Rect dpGrp;

	public Texture timeovertexture;

	public Texture gameovertexture;

	/// <summary>
	/// Public static rect that Update recomputes on every touch, sized from Screen.width.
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
	/// Screen width and height as read in Start; later screen size changes are not picked up here.
	/// </summary>
	private float w;

	private float h;

	/// <summary>
	/// Static state string shared with the rest of the game; Start resets it to "Idle" on each
	/// scene load, and OnGUI's default case turns any unknown value back into "Idle".
	/// </summary>
	public static string gameMode;

	private string textTime;

	/// <summary>
	/// Static, written each Idle frame from the timer; see the worked example in OnGUI.
	/// </summary>
	private static int secs;

	private static int mins;

	/// <summary>
	/// Copy of the "levels" preference: 1 shows the timer in the HUD and checkpoints on game over,
	/// 0 shows distance on game over.
	/// </summary>
	private int levels;

	/// <summary>
	/// Last distance read during Idle; the game-over screen shows this value because Idle stops
	/// updating it once the state changes.
	/// </summary>
	private int distance;

	private bool showBanner;

	public Texture2D staminaBar;

	private bool showPauseAd;

	private bool showGameoverAd;

	private bool showLevelcompleteAd;

	/// <summary>
	/// Set to 3 in Start; OnGUI draws one filledCircle1 per remaining chance, up to three.
	/// </summary>
	public int chances;

	/// <summary>
	/// Makes counterGameOver rise once per scene instance even though the GameOver branch runs on
	/// every GUI event.
	/// </summary>
	private bool gameoverCounterOnce;

	/// <summary>
	/// Static count of game overs; it survives scene reloads because Start never resets it.
	/// </summary>
	public static int counterGameOver;

	/// <summary>
	/// Copy of the "show" preference: 1 leaves every control enabled, and 0 makes controls depend
	/// on the translate component's tilt.
	/// </summary>
	private int showTutorial;

	private int staminaCounter;

	public Texture clockBG;

	public Texture clockFG;

	private float clockFGMaxWidth;

	private float currentHealth;

	/// <summary>
	/// Stamina bar geometry in pixels, set once in Start from the screen height.
	/// </summary>
	private int btnHealthX;

	private int btnHealthY;

	private int btnHealthWidth;

	private int btnHealthHeight;

	private float newBarWidth;

	/// <summary>
	/// Static current stamina value; INITIAL_HEALTH below is the full value, and the bar is drawn
	/// as their ratio.
	/// </summary>
	public static float MAX_HEALTH;

	public static int INITIAL_HEALTH;

	/// <summary>
	/// Snapshot of the scene control's startGame, isdead and emptyStamina, refreshed at the top of
	/// each Idle pass.
	/// </summary>
	private bool started;

	private bool death;

	private bool emptyStamina;

	private void Start()
	{
		// Width of the clock foreground texture, kept as its full-size reference.
		this.clockFGMaxWidth = this.clockFG.width;
		// Bar width is 45% of screen height, and the height keeps a 65:320 aspect. For a
		// 720-pixel-high screen: width 324, height (int)65.8 = 65, X (int)818.28 = 818, Y
		// (int)21.6 = 21.
		this.btnHealthWidth = (int)(Screen.height * 0.45f);
		this.btnHealthHeight = (int)(Screen.height * 0.45f * 65f / 320f);
		this.btnHealthX = (int)(Screen.height * 1.1365f);
		this.btnHealthY = (int)(Screen.height * 0.03f);
		this.currentHealth = 102f;
		this.showTutorial = PlayerPrefs.GetInt("show");
		// Time.timeScale is global and outlives scene loads, and pause and game over leave it at
		// 0, so a fresh scene must restore normal time here.
		Time.timeScale = 1f;
		endlessmodeGraphics.gameMode = "Idle";
		this.showOnce = true;
		// Re-arms the once-per-scene guards for the game-over counter.
		this.gameoverCounterOnce = true;
		this.chances = 3;
		this.showBanner = true;
		this.levels = PlayerPrefs.GetInt("levels");
		this.showPauseAd = false;
		this.showGameoverAd = false;
		this.showLevelcompleteAd = false;
		this.pauseadd = true;
		// A "SoundOff" value of 0 means sound is on; any other value pauses and disables this
		// object's AudioSource.
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			base.audio.playOnAwake = true;
		}
		else
		{
			base.audio.Pause();
		}
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			base.audio.enabled = true;
		}
		else
		{
			base.audio.enabled = false;
		}
		this.w = Screen.width;
		this.h = Screen.height;
		// Initial label size from GetFontSize; OnGUI overwrites it every Idle and GameOver pass.
		this.labels.fontSize = this.GetFontSize(24);
		// Both size values use screen width, so this group is square.
		this.dpGrp = new Rect(this.w * 0.02f, this.h * 0.02f, this.w * 0.5f, this.w * 0.5f);
		endlessmodeGraphics.pausePos = new Rect(Screen.width * 0.1f, Screen.height * 0.11f, Screen.width * 0.8f, Screen.height * 0.8f);
		this.pausePosBtn = new Rect(Screen.width * 0.93f, Screen.height * 0.04f, Screen.width * 0.07f, Screen.width * 0.06f);
		this.grpRect = new Rect(0f, 0f, this.w, this.h);
		this.pauseDialoguePos = new Rect(Screen.width * 0.1f, Screen.height * 0.11f, Screen.width * 0.75f, Screen.height * 0.75f);
		// Initial button rects at 55% of screen height; Update replaces them with 20%-wide rects
		// as soon as any touch is seen.
		this.resumePos = new Rect(Screen.width * 0.62f, this.grpRect.height * 0.55f, this.grpRect.width * 0.12f, this.grpRect.height * 0.1f);
		this.pausenewGamePos = new Rect(this.grpRect.width * 0.24f, this.grpRect.height * 0.55f, this.grpRect.width * 0.12f, this.grpRect.height * 0.1f);
		this.pausemenuPos = new Rect(Screen.width * 0.43f, this.grpRect.height * 0.55f, this.grpRect.width * 0.12f, this.grpRect.height * 0.1f);
		this.menuPos = new Rect(this.grpRect.width * 0.43f, this.grpRect.height * 0.55f, this.grpRect.width * 0.12f, this.grpRect.height * 0.1f);
		this.newGamePos = new Rect(this.grpRect.width * 0.25f, this.grpRect.height * 0.55f, this.grpRect.width * 0.12f, this.grpRect.height * 0.1f);
		// Ad button rects keep a 200:67 aspect; biggerRect sits 1% further left and higher than
		// smallerRect.
		this.pauseaddbuttonRect = new Rect(Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, Screen.width * 0.12f * 67f / 200f);
		this.biggerRect = new Rect(Screen.width * 0.71f, Screen.height * 0.008f, Screen.width * 0.12f, Screen.width * 0.12f * 67f / 200f);
		this.smallerRect = new Rect(Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, Screen.width * 0.12f * 67f / 200f);
		this.levelclearRestart = new Rect(this.grpRect.width * 0.25f, this.grpRect.height * 0.55f, this.grpRect.width * 0.12f, this.grpRect.height * 0.1f);
		this.levelclearMenu = new Rect(this.grpRect.width * 0.43f, this.grpRect.height * 0.55f, this.grpRect.width * 0.12f, this.grpRect.height * 0.1f);
		// Sets the global listener volume, which pause and game over later mute and restore.
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			AudioListener.volume = 1f;
		}
		else
		{
			AudioListener.volume = 0f;
		}
	}

	/// <summary>
	/// Unity can call this several times per frame, once for each GUI event, so every branch here
	/// redraws its whole screen from current state on each call.
	/// </summary>
	private void OnGUI()
	{
		switch (endlessmodeGraphics.gameMode)
		{
		case "Idle":
		{
			// The two scene-name checks pick which control class supplies the game flags; in any
			// other scene the previous snapshot stays.
			if (Application.loadedLevelName.Equals("endlessMode"))
			{
				this.started = endlessmodeControl.startGame;
				this.death = endlessmodeControl.isdead;
				this.emptyStamina = endlessmodeControl.emptyStamina;
			}
			if (Application.loadedLevelName.Equals("heavybikeGame"))
			{
				this.started = endlessTallguyControl.startGame;
				this.death = endlessTallguyControl.isdead;
				this.emptyStamina = endlessTallguyControl.emptyStamina;
			}
			if (this.death)
			{
				// Schedules gameoverstatus two seconds later, which moves the state to "GameOver".
				base.Invoke("gameoverstatus", 2f);
			}
			if (!this.death && this.started)
			{
				// Empty stamina refill: the flag is always cleared, but the bar is refilled only
				// if the score is at least 1000 and the counter is 0. Example: score 1450 becomes
				// 450 and the counter becomes INITIAL_HEALTH.
				if (this.emptyStamina)
				{
					if (Application.loadedLevelName.Equals("endlessMode"))
					{
						endlessmodeControl.emptyStamina = false;
						if (endlessmodeControl.score >= 1000 && endlessmodeControl.staminaBarCounter == 0)
						{
							Time.timeScale = 1f;
							endlessmodeControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
							endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
							endlessmodeControl.score -= 1000;
						}
					}
					if (Application.loadedLevelName.Equals("heavybikeGame"))
					{
						endlessTallguyControl.emptyStamina = false;
						if (endlessTallguyControl.score >= 1000 && endlessTallguyControl.staminaBarCounter == 0)
						{
							endlessTallguyControl.staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
							endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
							endlessTallguyControl.score -= 1000;
						}
					}
				}
				// A full bar is btnHealthWidth/1.39; otherwise the bar scales by MAX/INITIAL. With
				// INITIAL 100, MAX 50 and width 324, that gives 0.5*324/1.39 ≈ 116.5 pixels.
				if (endlessmodeGraphics.MAX_HEALTH == endlessmodeGraphics.INITIAL_HEALTH)
				{
					this.newBarWidth = this.btnHealthWidth / 1.39f;
				}
				else
				{
					this.currentHealth = endlessmodeGraphics.MAX_HEALTH;
					this.newBarWidth = this.currentHealth / endlessmodeGraphics.INITIAL_HEALTH * this.btnHealthWidth / 1.39f;
				}
				// Width and height are swapped on purpose so the bar stands vertically.
				GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.27f, this.btnHealthHeight, this.btnHealthWidth), this.staminaBar);
				if (endlessmodeGraphics.MAX_HEALTH > 0f)
				{
					// Both size values are negative, so the fill extends up and left from its
					// anchor at 64.5% of the height, and a smaller newBarWidth lowers its top.
					// Nothing is drawn once MAX_HEALTH reaches 0.
					GUI.DrawTexture(new Rect(Screen.width * 0.043f, Screen.height * 0.645f, this.btnHealthHeight - this.btnHealthHeight * 1.4f, -this.newBarWidth), this.clockFG);
				}
				GUI.BeginGroup(new Rect(0f, 0f, Screen.width, Screen.height));
				// The circles stack from the top: 1 chance draws at 15% height, 2 adds 23%, 3 adds
				// 31%.
				if (this.chances >= 3)
				{
					GUI.DrawTexture(new Rect(Screen.width - Screen.width * 0.06f, Screen.height * 0.31f, Screen.width * 0.04f * 41f / 55f, Screen.width * 0.04f), this.filledCircle1);
				}
				if (this.chances >= 2)
				{
					GUI.DrawTexture(new Rect(Screen.width - Screen.width * 0.06f, Screen.height * 0.23f, Screen.width * 0.04f * 41f / 55f, Screen.width * 0.04f), this.filledCircle1);
				}
				if (this.chances >= 1)
				{
					GUI.DrawTexture(new Rect(Screen.width - Screen.width * 0.06f, Screen.height * 0.15f, Screen.width * 0.04f * 41f / 55f, Screen.width * 0.04f), this.filledCircle1);
				}
				GUI.DrawTexture(new Rect(Screen.width * 0.009f, Screen.height * 0.03f, Screen.width * 0.15f, Screen.width * 0.15f * 55f / 215f), this.scoreTexture);
				GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0.11f, Screen.width * 0.15f, Screen.width * 0.15f * 55f / 215f), this.distanceTexture);
				// Label size is 2% of screen width during play, e.g. 26 for a width of 1280 after
				// rounding.
				this.labels.fontSize = Convert.ToInt32(Screen.width * 0.02f);
				// Stays null if the scene name matches neither branch.
				string score = null;
				if (Application.loadedLevelName.Equals("heavybikeGame"))
				{
					this.distance = (int)endlessTallguyControl.distance;
					score = endlessTallguyControl.score.ToString();
					if (this.levels == 1)
					{
						GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.19f, Screen.width * 0.11f, Screen.width * 0.15f * 55f / 215f), this.timerTexture);
						// The cast binds before % and /, so a timer of 125.7 gives 125, which is
						// secs 5 and mins 2, displayed as "02 : 05".
						float timer = GameObject.Find("Player").GetComponent<trackEndless>().timer;
						endlessmodeGraphics.secs = (int)timer % 60;
						endlessmodeGraphics.mins = (int)timer / 60;
						this.textTime = string.Format("{0:00} : {1:00}", endlessmodeGraphics.mins, endlessmodeGraphics.secs);
						GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.205f, Screen.width * 0.05f, Screen.width * 0.05f), this.textTime, this.labels);
					}
				}
				else if (Application.loadedLevelName.Equals("endlessMode"))
				{
					this.distance = (int)endlessmodeControl.distance;
					score = endlessmodeControl.score.ToString();
					if (this.levels == 1)
					{
						GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0.19f, Screen.width * 0.15f, Screen.width * 0.15f * 55f / 215f), this.timerTexture);
						// In "endlessMode" the timer comes from the rider object's trackEndless
						// and not from "Player".
						float timer = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<trackEndless>().timer;
						endlessmodeGraphics.secs = (int)timer % 60;
						endlessmodeGraphics.mins = (int)timer / 60;
						this.textTime = string.Format("{0:00} : {1:00}", endlessmodeGraphics.mins, endlessmodeGraphics.secs);
						GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.205f, Screen.width * 0.05f, Screen.width * 0.05f), this.textTime, this.labels);
					}
				}
				GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.125f, Screen.width * 0.05f, Screen.width * 0.05f), this.distance.ToString(), this.labels);
				GUI.Label(new Rect(Screen.width * 0.07f, Screen.height * 0.045f, Screen.width * 0.05f, Screen.width * 0.05f), score, this.labels);
				GUI.EndGroup();
				// GUI.enabled stays set for the rest of this pass, so this check decides whether
				// the pause button below can be pressed. With showTutorial 0 it is enabled only
				// while tilt equals 14.
				if (this.showTutorial == 1)
				{
					GUI.enabled = true;
				}
				else if (this.showTutorial == 0 && GameObject.Find("Player").transform.root.GetComponent<translate>().tilt == 14)
				{
					GUI.enabled = true;
				}
				else if (this.showTutorial == 0 && GameObject.Find("Player").transform.root.GetComponent<translate>().tilt != 14)
				{
					GUI.enabled = false;
				}
				if (GUI.Button(this.pausePosBtn, string.Empty, this.pauseStyle))
				{
					// In tutorial mode, pausing also moves tilt from 14 to 16.
					if (this.showTutorial == 0)
					{
						GameObject.Find("Player").transform.root.GetComponent<translate>().tilt = 16;
					}
					base.audio.PlayOneShot(this.clickSound);
					// Sends "ShowAds" to the "Ads" object at most once per pause cycle, and only
					// outside tutorial mode; resume or new game re-arms pauseadd.
					if (this.pauseadd && this.showTutorial == 1)
					{
						GameObject.Find("Ads").SendMessage("ShowAds");
						this.pauseadd = false;
					}
					Time.timeScale = 0f;
					endlessmodeGraphics.gameMode = "Pause";
					// Volume is muted only when sound is on, so a player's off setting is never
					// overwritten.
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 0f;
					}
				}
			}
			break;
		}
		case "Pause":
			// Time stays frozen on every pass while paused, whatever set the state.
			GUI.depth = 1;
			Time.timeScale = 0f;
			this.showPauseAd = true;
			GUI.BeginGroup(this.grpRect);
			GUI.DrawTexture(this.pauseDialoguePos, this.pauseDialogue);
			// Menu: saves the score as cash. In tutorial mode the "show" preference then becomes 2
			// and cash is set to 0, after the save. It then leaves for the selection scene.
			if (GUI.Button(this.pausemenuPos, string.Empty, this.menuStyle))
			{
				base.audio.PlayOneShot(this.clickSound);
				if (Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash = endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if (Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash = endlessmodeControl.score;
					PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				if (this.showTutorial == 0)
				{
					PlayerPrefs.SetInt("show", 2);
					PlayerPrefs.SetInt("cash", 0);
				}
				this.showPauseAd = false;
				GameObject.Find("Ads").SendMessage("ShowInterstitial");
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				PlayerPrefs.SetInt("score", 0);
				bikeSelection.backToMode = true;
				Application.LoadLevel("bikeSelectLevel 2");
				// LoadLevel is an ordinary call, so the time and volume resets after it still run
				// in this pass.
				Time.timeScale = 1f;
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			// Resume cannot be pressed in tutorial mode. For "show" values other than 0 and 1,
			// GUI.enabled keeps whatever the Idle pass left.
			if (this.showTutorial == 0)
			{
				GUI.enabled = false;
			}
			else if (this.showTutorial == 1)
			{
				GUI.enabled = true;
			}
			// Resume returns to Idle and restores time and volume without touching the saved
			// preferences.
			if (GUI.Button(this.resumePos, string.Empty, this.resumeStyle))
			{
				base.audio.PlayOneShot(this.clickSound);
				endlessmodeGraphics.gameMode = "Idle";
				Time.timeScale = 1f;
				this.pauseadd = true;
				this.showPauseAd = false;
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			// New game also saves the score as cash, then reloads the current scene by index.
			if (GUI.Button(this.pausenewGamePos, string.Empty, this.newGameStyle))
			{
				base.audio.PlayOneShot(this.clickSound);
				this.pauseadd = true;
				this.showPauseAd = false;
				if (Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash = endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if (Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash = endlessmodeControl.score;
					PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				GameObject.Find("Ads").SendMessage("ShowAds");
				Application.LoadLevel(Application.loadedLevel);
				PlayerPrefs.SetInt("score", 0);
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				Time.timeScale = 1f;
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			GUI.EndGroup();
			break;
		// The state is only entered through gameoverstatus, which has already frozen time; this
		// branch keeps it frozen on every pass.
		case "GameOver":
			this.labels.normal.textColor = new Color(0.78431374f, 0.9019608f, 1f, 1f);
			this.showGameoverAd = true;
			Time.timeScale = 0f;
			if (Application.loadedLevelName.Equals("heavybikeGame"))
			{
				// Because counterGameOver survives reloads, counterGameOver % 3 == 1 is true on
				// the 1st, 4th, 7th game over and so on.
				if (this.gameoverCounterOnce)
				{
					endlessmodeGraphics.counterGameOver++;
					this.gameoverCounterOnce = false;
				}
				if (endlessmodeGraphics.counterGameOver % 3 == 1 && this.showOnce)
				{
					endlessmodeGraphics.tallguygameover = true;
					this.showOnce = false;
				}
				if (endlessmodeGraphics.tallguygameover)
				{
					endlessmodeGraphics.tallguygameover = false;
				}
			}
			else if (Application.loadedLevelName.Equals("endlessMode"))
			{
				if (this.gameoverCounterOnce)
				{
					endlessmodeGraphics.counterGameOver++;
					this.gameoverCounterOnce = false;
				}
				if (endlessmodeGraphics.counterGameOver % 3 == 1 && this.showOnce)
				{
					endlessmodeGraphics.gameoverbool = true;
					this.showOnce = false;
				}
				if (endlessmodeGraphics.gameoverbool)
				{
					endlessmodeGraphics.gameoverbool = false;
				}
			}
			// Disables this object's AudioSource only when sound was on; when sound is off it is
			// already disabled from Start.
			if (PlayerPrefs.GetInt("SoundOff") == 0)
			{
				base.audio.enabled = false;
			}
			GUI.BeginGroup(this.grpRect);
			GUI.DrawTexture(this.pauseDialoguePos, this.overDialogue);
			string finalScore = null;
			if (Application.loadedLevelName.Equals("heavybikeGame"))
			{
				finalScore = endlessTallguyControl.score.ToString();
			}
			else if (Application.loadedLevelName.Equals("endlessMode"))
			{
				finalScore = endlessmodeControl.score.ToString();
			}
			// On timed levels the heading depends on the trackEndless timer: 0 or below shows
			// timeovertexture, and above 0 shows gameovertexture. The object is looked up by the
			// "Player" tag.
			if (this.levels == 1)
			{
				trackEndless track = GameObject.FindGameObjectWithTag("Player").GetComponent<trackEndless>();
				if (track.timer <= 0f)
				{
					GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.25f) / 2f, Screen.height * 0.2f, Screen.width * 0.25f, Screen.width * 0.25f * 27f / 187f), this.timeovertexture);
				}
				if (track.timer > 0f)
				{
					GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.35f) / 2f, Screen.height * 0.2f, Screen.width * 0.25f, Screen.width * 0.4f * 59f / 365f), this.gameovertexture);
				}
			}
			else if (this.levels == 0)
			{
				GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.35f) / 2f, Screen.height * 0.22f, Screen.width * 0.35f, Screen.width * 0.35f * 59f / 365f), this.gameovertexture);
			}
			GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.5f, Screen.width * 0.07f, Screen.width * 0.07f * 45f / 57f), this.scoreDisplay);
			// This label still uses the font size set earlier, because the 3% size is applied only
			// after it.
			GUI.Label(new Rect(Screen.width * 0.55f, Screen.height * 0.5f, Screen.width * 0.1f, Screen.width * 0.1f), finalScore, this.labels);
			this.labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);
			// Untimed levels show the distance kept from the last Idle pass; timed levels show the
			// static trackEndless.checkPoints.
			if (this.levels == 0)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height * 0.37f, Screen.width * 0.08f, Screen.width * 0.08f * 45f / 57f), this.positionDisplay);
				GUI.Label(new Rect(Screen.width * 0.635f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), this.distance.ToString(), this.labels);
			}
			if (this.levels == 1)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height * 0.37f, Screen.width * 0.07f, Screen.width * 0.07f * 45f / 57f), this.checkPointDisplay);
				GUI.Label(new Rect(Screen.width * 0.64f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), trackEndless.checkPoints.ToString(), this.labels);
			}
			// Menu from game over follows the same save-and-leave path as the pause menu, except
			// that it leaves Time.timeScale unchanged.
			if (GUI.Button(this.menuPos, string.Empty, this.menuStyle))
			{
				base.audio.PlayOneShot(this.clickSound);
				this.showGameoverAd = false;
				if (Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash = endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if (Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash = endlessmodeControl.score;
					PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				GameObject.Find("Ads").SendMessage("ShowInterstitial");
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				PlayerPrefs.SetInt("score", 0);
				bikeSelection.backToMode = true;
				Application.LoadLevel("bikeSelectLevel 2");
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			// Retry saves cash, resets the preferences, then reloads the current scene.
			if (GUI.Button(this.newGamePos, string.Empty, this.retryStyle))
			{
				base.audio.PlayOneShot(this.clickSound);
				this.showGameoverAd = false;
				if (Application.loadedLevelName.Equals("heavybikeGame"))
				{
					endlessTallguyControl.cash = endlessTallguyControl.score;
					PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
					PlayerPrefs.Save();
				}
				else if (Application.loadedLevelName.Equals("endlessMode"))
				{
					endlessmodeControl.cash = endlessmodeControl.score;
					PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
					PlayerPrefs.Save();
				}
				GameObject.Find("Ads").SendMessage("ShowAds");
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				PlayerPrefs.SetInt("score", 0);
				Application.LoadLevel(Application.loadedLevel);
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
			}
			GUI.EndGroup();
			break;
		// Any unknown state string is folded back to "Idle", so a bad value shows the HUD on the
		// next pass.
		default:
			endlessmodeGraphics.gameMode = "Idle";
			break;
		}
	}

	/// <summary>
	/// Handles touch feedback on the buttons, repeated pausing of muted audio, and Escape as a
	/// pause toggle.
	/// </summary>
	private void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				// Touch positions start at the bottom left while GUI rects start at the top left,
				// so y is flipped before testing the rects.
				Vector2 point = new Vector2(touch.position.x, Screen.height - touch.position.y);
				// A button under a live touch grows from 20% to 22% of the width and moves 1% up
				// and left; otherwise it returns to normal size. For a width of 1280 the normal
				// resume rect is 256 wide and about 69.8 high, and the pressed rect is 281.6 wide.
				if (this.resumePos.Contains(point))
				{
					this.resumePos = new Rect(this.grpRect.width * 0.62f, this.grpRect.height * 0.49f, this.grpRect.width * 0.22f, this.grpRect.width * 0.22f * 75f / 275f);
				}
				else
				{
					this.resumePos = new Rect(this.grpRect.width * 0.63f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				}
				if (this.pausemenuPos.Contains(point))
				{
					this.pausemenuPos = new Rect(this.grpRect.width * 0.39f, this.grpRect.height * 0.49f, this.grpRect.width * 0.22f, this.grpRect.width * 0.22f * 75f / 275f);
				}
				else
				{
					this.pausemenuPos = new Rect(this.grpRect.width * 0.4f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				}
				if (this.levelclearMenu.Contains(point))
				{
					this.levelclearMenu = new Rect(this.grpRect.width * 0.67f, this.grpRect.height * 0.64f, this.grpRect.width * 0.22f, this.grpRect.width * 0.22f * 75f / 275f);
				}
				else
				{
					this.levelclearMenu = new Rect(this.grpRect.width * 0.68f, this.grpRect.height * 0.65f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				}
				if (this.pausenewGamePos.Contains(point))
				{
					this.pausenewGamePos = new Rect(this.grpRect.width * 0.16f, this.grpRect.height * 0.49f, this.grpRect.width * 0.22f, this.grpRect.width * 0.22f * 75f / 275f);
				}
				else
				{
					this.pausenewGamePos = new Rect(this.grpRect.width * 0.17f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				}
				if (this.levelclearRestart.Contains(point))
				{
					this.levelclearRestart = new Rect(this.grpRect.width * 0.44f, this.grpRect.height * 0.64f, this.grpRect.width * 0.22f, this.grpRect.width * 0.22f * 75f / 275f);
				}
				else
				{
					this.levelclearRestart = new Rect(this.grpRect.width * 0.45f, this.grpRect.height * 0.65f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				}
				if (this.menuPos.Contains(point))
				{
					this.menuPos = new Rect(this.grpRect.width * 0.54f, this.grpRect.height * 0.49f, this.grpRect.width * 0.22f, this.grpRect.width * 0.22f * 75f / 275f);
				}
				else
				{
					this.menuPos = new Rect(this.grpRect.width * 0.55f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				}
				if (this.newGamePos.Contains(point))
				{
					this.newGamePos = new Rect(this.grpRect.width * 0.24f, this.grpRect.height * 0.49f, this.grpRect.width * 0.22f, this.grpRect.width * 0.22f * 75f / 275f);
				}
				else
				{
					this.newGamePos = new Rect(this.grpRect.width * 0.25f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				}
				if (endlessmodeGraphics.pausePos.Contains(point))
				{
					// The pause rect keeps a fixed 9 or 10 pixel top offset instead of scaling
					// with the screen.
					endlessmodeGraphics.pausePos = new Rect(Screen.width * 0.86f, 9f, Screen.width * 0.12f, Screen.width * 0.12f);
				}
				else
				{
					endlessmodeGraphics.pausePos = new Rect(Screen.width * 0.87f, 10f, Screen.width * 0.1f, Screen.width * 0.1f);
				}
			}
			else
			{
				// An ended or canceled touch puts every rect back to its normal size.
				this.pausenewGamePos = new Rect(this.grpRect.width * 0.17f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				this.levelclearRestart = new Rect(this.grpRect.width * 0.45f, this.grpRect.height * 0.65f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				this.levelclearMenu = new Rect(this.grpRect.width * 0.68f, this.grpRect.height * 0.65f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				this.menuPos = new Rect(this.grpRect.width * 0.55f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				this.newGamePos = new Rect(this.grpRect.width * 0.25f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				this.resumePos = new Rect(this.grpRect.width * 0.63f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				this.pausemenuPos = new Rect(this.grpRect.width * 0.4f, this.grpRect.height * 0.5f, this.grpRect.width * 0.2f, this.grpRect.width * 0.2f * 75f / 275f);
				endlessmodeGraphics.pausePos = new Rect(Screen.width * 0.87f, 10f, Screen.width * 0.1f, Screen.width * 0.1f);
			}
		}
		// Paused again every frame, so audio started elsewhere stays silent while sound is off.
		if (PlayerPrefs.GetInt("SoundOff") != 0)
		{
			base.audio.Pause();
		}
		if (Application.loadedLevelName.Equals("endlessMode"))
		{
			// In "endlessMode", Escape toggles between Idle and Pause once the game has started
			// and the rider is alive. The click sound plays even before the game starts.
			if (!endlessmodeControl.isdead && Input.GetKeyDown(KeyCode.Escape))
			{
				base.audio.PlayOneShot(this.clickSound);
				if (endlessmodeControl.startGame)
				{
					if (endlessmodeGraphics.gameMode == "Idle")
					{
						Time.timeScale = 0f;
						endlessmodeGraphics.gameMode = "Pause";
						// Pausing by key clears pauseadd without showing an ad.
						if (this.pauseadd)
						{
							this.pauseadd = false;
						}
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 0f;
						}
					}
					else if (endlessmodeGraphics.gameMode.Equals("Pause"))
					{
						this.showPauseAd = false;
						endlessmodeGraphics.gameMode = "Idle";
						Time.timeScale = 1f;
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 1f;
						}
						this.pauseadd = true;
					}
				}
			}
		}
		else if (Application.loadedLevelName.Equals("heavybikeGame") && this.showTutorial == 1 && !endlessTallguyControl.isdead && Input.GetKeyDown(KeyCode.Escape) && endlessTallguyControl.startGame)
		{
			if (endlessmodeGraphics.gameMode == "Idle")
			{
				Time.timeScale = 0f;
				endlessmodeGraphics.gameMode = "Pause";
				if (this.pauseadd)
				{
					this.pauseadd = false;
				}
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 0f;
				}
			}
			else if (endlessmodeGraphics.gameMode.Equals("Pause"))
			{
				this.showPauseAd = false;
				endlessmodeGraphics.gameMode = "Idle";
				Time.timeScale = 1f;
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
				this.pauseadd = true;
			}
		}
	}

	/// <summary>
	/// Integer division of the shorter screen side, e.g. min(1280, 720) / 24 = 30.
	/// </summary>
	private int GetFontSize(int Ratio)
	{
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}

	/// <summary>
	/// Silences audio unconditionally and freezes time. OnGUI runs it through Invoke 2 seconds after
	/// the loaded scene's endless control class says isdead.
	/// </summary>
	private void gameoverstatus()
	{
		AudioListener.volume = 0f;
		endlessmodeGraphics.gameMode = "GameOver";
		Time.timeScale = 0f;
	}
}
