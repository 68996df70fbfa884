/*
 * A component whose only member is the static flag start.
 */
using UnityEngine;

public class handleArrow : MonoBehaviour {
	
	public static bool start;
}
