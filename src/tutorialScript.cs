/*
 * Holds three statics: the string demoMode and the flags oppoAttack and lifebar.
 */
using UnityEngine;

public class tutorialScript : MonoBehaviour {
	
	public static string demoMode;
	public static bool oppoAttack;
	public static bool lifebar;
}
