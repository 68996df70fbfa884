/*
 * A component that carries only the public int position; the knockout riders get one.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	
	public int position;
}
