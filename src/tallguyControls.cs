using UnityEngine;

public class tallguyControls : MonoBehaviour {
	
	public static bool startGame;
	public static bool isdead;
	public static bool emptyStamina;
	public static bool carCrash;
	public static bool lost;
	public static int score;
	public static int staminaBarCounter;
	public static float distance;
	
	/// <summary>
	/// The statics outlive scene loads, so each load starts a fresh race with the score the menus
	/// saved for it, and full stamina.
	/// </summary>
	void Start () {
		startGame = false;
		isdead = false;
		emptyStamina = false;
		carCrash = false;
		lost = false;
		distance = 0;
		graphicsStyle.INITIAL_HEALTH = 100;
		graphicsStyle.MAX_HEALTH = graphicsStyle.INITIAL_HEALTH;
		staminaBarCounter = graphicsStyle.INITIAL_HEALTH;
		score = PlayerPrefs.GetInt("score");
	}
}
