using UnityEngine;

public class endlessmodeControl : MonoBehaviour {
	
	public static bool startGame;
	public static bool isdead;
	public static bool emptyStamina;
	public static int score;
	public static int staminaBarCounter;
	public static int cash;
	public static float distance;
	public bool crash;
	
	/// <summary>
	/// The statics outlive scene loads, so each load starts a fresh race with the score the menus
	/// saved for it, and full stamina.
	/// </summary>
	void Start () {
		startGame = false;
		isdead = false;
		emptyStamina = false;
		distance = 0;
		endlessmodeGraphics.INITIAL_HEALTH = 100;
		endlessmodeGraphics.MAX_HEALTH = endlessmodeGraphics.INITIAL_HEALTH;
		staminaBarCounter = endlessmodeGraphics.INITIAL_HEALTH;
		score = PlayerPrefs.GetInt("score");
	}
}
