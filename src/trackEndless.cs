/*
 * A per-object timer and a static checkPoints count; endless riders carry it.
 */
using UnityEngine;

public class trackEndless : MonoBehaviour {
	
	public float timer;
	public static int checkPoints;
}
