/*
 * Drives an opponent rider. Start reads prefs, sets animation layers and speeds, and records which
 * side of the track it starts on. FixedUpdate starts the race clip once the scene's start flag is
 * up, and freezes the body after a crash. Update casts a short sideways ray toward the player when
 * the two are within 10 units along z, then plays a kick or punch. One second later attackOn or
 * punchOn reset the one-shot flags so it can attack again. With "show" 0 it only kicks, and only
 * while tutorialScript.oppoAttack is set.
 */
using UnityEngine;

public class Opponentendless : MonoBehaviour {
	
	public Transform player;
	public Transform opponent;
	public bool crashed;
	public AnimationClip punch;
	public AnimationClip idle;
	public AnimationClip attack;
	public AnimationClip race;
	
	public Transform raycastpunch;
	
	/// <summary>
	/// attackOnce, punchOnce and playOnce let each kick, punch and sound start once until the
	/// matching Invoke callback re-arms them.
	/// </summary>
	private bool attackOnce;
	private bool punchOnce;
	public bool isAttacking;
	private bool playOnce = true;
	public bool unstability;
	 private bool playerCrashed;
	
	public Transform wheelFL;
	public Transform wheelRL;
	
	private int layerMask;
	
	private bool start;
	public bool bikeCrashed;
	private int levelID;
	public AudioClip kickSound;
	
	private bool left;
	
	private int showTutorial;
	
	/// <summary>
	/// Keeps the race clip from being replayed on every physics step when "show" is 1; attackOn and
	/// punchOn clear it so the race clip plays again after an attack.
	/// </summary>
	private bool startRaceAnim;
	
	private string playername;
	
	private bool raycast;
	
	// Use this for initialization
	void Start () {
		
		showTutorial = PlayerPrefs.GetInt("show");
		
		if(PlayerPrefs.GetInt("SoundOff")==0){
			audio.enabled = true;
		}else{
			audio.enabled = false;
		}
		
		playOnce= true;
		
		// Only colliders on layer 9 are seen by the attack raycasts.
		layerMask = 1 << 9;
		
		bikeCrashed = false;	
		
		startRaceAnim = false;
		
		crashed = false;
		
		isAttacking = false;
		
		unstability = false;
		
		attackOnce = true;
		
		punchOnce = true;
		
		opponent.animation[punch.name].layer = 1;
		
		opponent.animation[attack.name].layer = 2;
		
		opponent.animation[race.name].layer = 4;
		
		opponent.animation.Play("idle",PlayMode.StopAll);
		
		// At speed 2, a clip 1 s long finishes in 0.5 s, before the 1 s Invoke re-arms the attack.
		opponent.animation[punch.name].speed = 2;
		opponent.animation[attack.name].speed = 2;

		//endlessmode
		if(Application.loadedLevelName.Equals("endlessMode")){
			levelID = 0;
		}else if(Application.loadedLevelName.Equals("heavybikeGame")){
			levelID = 1;
		}
		
		// The side is decided once; it picks the ray direction (rightward when left is true) for
		// the rest of the run.
		if(opponent.position.x < -1){
			left = true;
		}else{
			left = false;
		}
		
	
	}
	
	void FixedUpdate () {
		
		
		if(handleArrow.start && !crashed && !startRaceAnim){
				
			//get start bool depending on the level id
			if(levelID == 0){
				start = endlessmodeControl.startGame;
			}else if(levelID == 1){
				start = endlessTallguyControl.startGame;
			}
			
			//if tutorial mode
			if(showTutorial == 0){
				// With "show" 0, Play is called on every physics step while demoMode is "play" and
				// the other conditions hold.
				opponent.animation[race.name].wrapMode = WrapMode.Once;
							
				if(!crashed  && !isAttacking && !unstability && start && tutorialScript.demoMode.Equals("play")){
					opponent.animation.Play(race.name,PlayMode.StopAll);	
				}
			}else if(showTutorial == 1){
				
				if(!crashed  && !isAttacking && !unstability && start && !startRaceAnim){
					opponent.animation.Play(race.name,PlayMode.StopAll);
					startRaceAnim = true;
				}
				
			}
			
				
			
		}
		
		// Velocities are zeroed on every physics step while crashed, so the body stays still.
		if(crashed){
			opponent.rigidbody.velocity = Vector3.zero;
			opponent.rigidbody.angularVelocity = Vector3.zero;
		}
		
	}
	
	void Update () {
	
		if(showTutorial == 1){
			if(levelID == 0){
				// The crash flag comes from whichever player control component matches levelID.
				playerCrashed = player.GetComponent<endlessmodeControl>().crash;
			}else if(levelID == 1){
				playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
			}
				
			if(!playerCrashed && !crashed && !isAttacking){
				
				
				// Inclusive window of plus or minus 10; e.g. player z 105 and opponent z 98 give
				// 7, so the ray is cast.
				if(((player.position.z - opponent.position.z) <= 10) && ((player.position.z - opponent.position.z) >=-10)){
					raycast = true;
				}else{
					raycast = false;
				}
				
				if(left && raycast){
					
					RaycastHit hit = new RaycastHit();
					
					if(levelID == 0){
						playername = "Fatguy-on-harley_animated-FBX 1";
					}else if(levelID == 1){
						playername = "Player";
					}
					
					// The ray starts 0.6 right, 1 up and 0.5 ahead of the opponent and reaches 2
					// units, so it finds the player roughly within 2.6 units to the right.
					if(Physics.Raycast(opponent.transform.position+new Vector3(0.6f,1,0.5f),Vector3.right,out hit, 2,layerMask)){
						Debug.DrawRay(opponent.transform.position+new Vector3(0.6f,1,0.5f),Vector3.right,Color.green);
						
						// A hit counts if the collider's tag contains "Player" or its root
						// object's name contains playername.
						if(hit.collider.tag.Contains("Player") || hit.collider.transform.root.gameObject.name.Contains(playername)){
							//decide whether the player is going to kick or punch
							
							
							int rnd = Random.Range(0,2);
							
							
							if(rnd == 0){
								
								//make the opponent kick
								isAttacking = true;
	
								// isAttacking is already true, so the outer check skips attacks
								// until attackOn clears it.
								if(attackOnce){
									attackOnce = false;
									//check for x direction
									if(opponent.localScale.x <= -1.5f){
										Vector3 fl = opponent.localScale;
										fl.x*=-1;
										opponent.localScale = fl;
									}
									
									if(playOnce){
										audio.PlayOneShot(kickSound);
										playOnce = false;
									}
									
									// attackOn runs one second later and re-arms the kick.
									Invoke("attackOn",1);
									opponent.animation.Play(attack.name,PlayMode.StopAll);
								}
							}else if(rnd == 1){
								
								//make the opponent punch
								isAttacking = true;
	
								if(punchOnce){
									punchOnce=false;
									if(opponent.localScale.x >= 1.5f){
										Vector3 fl = opponent.localScale;
										fl.x*=-1;
										opponent.localScale = fl;
									}
									
								if(playOnce){
										audio.PlayOneShot(kickSound);
										playOnce = false;
									}
								opponent.animation.Play(punch.name,PlayMode.StopAll);
								
								// punchOn runs one second later and re-arms the punch.
								Invoke("punchOn",1);
								}
								
							}
						}
						
						}
					
					
				}else if(!left && raycast){
					
					RaycastHit hit = new RaycastHit();
					
					if(levelID == 0){
						playername = "Fatguy-on-harley_animated-FBX 1";
					}else if(levelID == 1){
						playername = "Player";
					}
					
					// Mirror of the right-side cast, pointing left from 0.6 to the left of the
					// opponent.
					if(Physics.Raycast(opponent.transform.position+new Vector3(-0.6f,1,0.5f),Vector3.left,out hit,2f,layerMask)){
						Debug.DrawRay(opponent.transform.position+new Vector3(-0.6f,1,0.5f),Vector3.left,Color.green);
						if(hit.collider.tag.Contains("Player") || hit.collider.transform.root.gameObject.name.Contains(playername)){
							//decide whether the player is going to kick or punch
							
							
							int rnd = Random.Range(0,2);
							
							
							if(rnd == 0){
								
								//make the opponent kick
								isAttacking = true;
	
								if(attackOnce){
									attackOnce = false;
									//check for x direction
									if(opponent.localScale.x >= 1.5f){
										Vector3 fl = opponent.localScale;
										fl.x*=-1;
										opponent.localScale = fl;
									}
									
									if(playOnce){
										audio.PlayOneShot(kickSound);
										playOnce = false;
									}
									
									Invoke("attackOn",1);
									opponent.animation.Play(attack.name,PlayMode.StopAll);
								}
							}else if(rnd == 1){
								
								//make the opponent punch
								isAttacking = true;
	
								if(punchOnce){
									punchOnce=false;
									if(opponent.localScale.x <= -1.5f){
										Vector3 fl = opponent.localScale;
										fl.x*=-1;
										opponent.localScale = fl;
									}
									
									if(playOnce){
										audio.PlayOneShot(kickSound);
										playOnce = false;
									}
								opponent.animation.Play(punch.name,PlayMode.StopAll);
								
								Invoke("punchOn",1);
								}
								
							}
						}
						
						}

					
				}
			}
			
		}else if(showTutorial == 0 &&tutorialScript.oppoAttack){
			
			// With "show" 0 the player's crash flag is not checked, and only an opponent on the
			// left side attacks, always with a kick.
			if(((player.position.z - opponent.position.z) <= 10)&& ((player.position.z - opponent.position.z) >=-10)){
					raycast = true;
				}else{
					raycast = false;
				}
			
				if(left && raycast){
					
					RaycastHit hit = new RaycastHit();
					
					if(levelID == 0){
						playername = "Fatguy-on-harley_animated-FBX 1";
					}else if(levelID == 1){
						playername = "Player";
					}
					
					if(Physics.Raycast(opponent.transform.position+new Vector3(0.6f,1,0.5f),Vector3.right,out hit, 2,layerMask)){
						Debug.DrawRay(opponent.transform.position+new Vector3(0.6f,1,0.5f),Vector3.right,Color.green);
						
						if(hit.collider.tag.Contains("Player") || hit.collider.transform.root.gameObject.name.Contains(playername)){
								
								//make the opponent kick
								isAttacking = true;
	
								if(attackOnce){
									attackOnce = false;
									//check for x direction
									if(opponent.localScale.x <= -1.5f){
										Vector3 fl = opponent.localScale;
										fl.x*=-1;
										opponent.localScale = fl;
									}
									
									if(playOnce){
										audio.PlayOneShot(kickSound);
										playOnce = false;
									}
									
									Invoke("attackOn",1);
									opponent.animation.Play(attack.name,PlayMode.StopAll);
								}
							
						}
						
						}
					
				}
				
				
				
		}
		
	}
	
	/// <summary>
	/// Besides re-arming, it clears oppoAttack when "show" is 0, so the opponent kicks once per
	/// request, and sets lifebar.
	/// </summary>
	void attackOn(){
		playOnce = true;
		attackOnce =true;
		isAttacking = false;
		startRaceAnim = false;
		
		if(showTutorial == 0){
		tutorialScript.oppoAttack = false;
			tutorialScript.lifebar = true;
		}
		
	}
	
	/// <summary>
	/// Re-arms only the punch and sound; attackOnce and the tutorial flags are left untouched.
	/// </summary>
	void punchOn(){
		playOnce = true;
		punchOnce=true;
		isAttacking = false;
		startRaceAnim = false;
		
	}
}
