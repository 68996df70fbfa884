/*
 * A component whose only member is the static flag backToMode.
 */
using UnityEngine;

public class bikeSelection : MonoBehaviour {
	
	public static bool backToMode;
}
