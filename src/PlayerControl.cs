using UnityEngine;

public class PlayerControl : MonoBehaviour {
	
	public static bool startGame;
	public static bool isdead;
	public static bool emptyStamina;
	public static bool carCrash;
	public static bool lost;
	public static int score;
	public static int staminaBarCounter;
	public static int cash;
	public static int high;
	public static float distance;
	
	/// <summary>
	/// The statics outlive scene loads, so each load starts a fresh race with the score the menus
	/// saved for it, full stamina and the high score that styleGui saves.
	/// </summary>
	void Start () {
		startGame = false;
		isdead = false;
		emptyStamina = false;
		carCrash = false;
		lost = false;
		distance = 0;
		styleGui.INITIAL_HEALTH = 100;
		styleGui.MAX_HEALTH = styleGui.INITIAL_HEALTH;
		staminaBarCounter = styleGui.INITIAL_HEALTH;
		score = PlayerPrefs.GetInt("score");
		high = PlayerPrefs.GetInt("high");
	}
}
