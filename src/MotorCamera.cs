/*
 * Each frame while the static followPlayer flag is set, the camera eases its yaw toward the
 * target's heading (behind it, or facing it when reverse is set), tilts down by Angle, and sits on
 * its backward axis from a pivot, pulled in by a raycast so geometry never blocks the pivot.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour {
	public Transform target;
	public Transform player;
	public float smooth = 0.3f;
	public float distance = 5.0f;
	public float Angle=20.0f;
	public LayerMask lineOfSightMask = 0;
	
	/// <summary>
	/// reverse and followPlayer are static, so other scripts can toggle them; Start resets both to
	/// following, not reversed.
	/// </summary>
	public static bool reverse;
	private float yVelocity=0.0f;
	private float backAngle;
	public static bool followPlayer;
	
	void Start(){
		followPlayer = true;
		reverse = false;
	}
	
	void Update () {
		
		if(followPlayer){
			if(reverse){
				backAngle = 0;
			}else{
				backAngle = 180;
			}
			// SmoothDampAngle takes the short way round, so going from 350 to 10 degrees turns 20
			// degrees, not 340; yVelocity must persist between frames for the easing to work.
			float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y,target.eulerAngles.y+backAngle,ref yVelocity,smooth);
			Vector3 position = target.position;
			position += Quaternion.Euler(50,yAngle,0)*new Vector3(0,0,5);
			
			transform.eulerAngles = new Vector3(Angle,yAngle,0);
			
			Vector3 targetVector = transform.rotation*-Vector3.forward;
			
			// The pivot is 3 units above the target unless its name contains "Bip01"; then it is
			// the target position itself and distance is overwritten to 3.5 for this and every
			// later frame.
			if(!target.name.Contains("Bip01")){
				
				float adjustedDistance = AdjustLineOfSight (target.position + new Vector3 (0, 3, 0), targetVector);

				transform.position = target.position + new Vector3 (0, 3, 0) + targetVector * adjustedDistance;
			}else if(target.name.Contains("Bip01")){
			
				distance = 3.5f;

			
				float adjustedDistance = AdjustLineOfSight (target.position + new Vector3 (0, 0, 0), targetVector);

				transform.position = target.position + new Vector3 (0, 0, 0) + targetVector * adjustedDistance;
			}
		
		
		}
		
		
		
	}
	
	/// <summary>
	/// Returns the hit distance if anything on lineOfSightMask lies within distance along
	/// direction; e.g. a wall 2.1 away with distance 5 places the camera 2.1 from the pivot.
	/// </summary>
	float AdjustLineOfSight(Vector3 target, Vector3 direction){
		RaycastHit hit;
		if (Physics.Raycast(target,direction,out hit,distance, lineOfSightMask.value)){
			return hit.distance;
		}else{
			return distance;
		}
		
	}
}
