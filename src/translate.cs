/*
 * A component that carries only the int tilt; Scenes adds it to each endless rider.
 */
using UnityEngine;

public class translate : MonoBehaviour {
	
	public int tilt;
}
