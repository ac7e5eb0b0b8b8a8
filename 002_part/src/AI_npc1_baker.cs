/*
 * Drives a ranged enemy that fights the object named "Ixrotra" at close range. Each physics step
 * it measures the distance to the player. Inside theDistance it halts movement with "Stop", faces
 * the player, shows both hand weapons and alternates two timed attack animations. Outside that
 * range it sends "StartMove" once. Hit, recovery and death arrive as messages such as doAnimHit,
 * doHitRecovery and doAnimDeath, which AI_npc1_baker_BeingHit sends upward. After death the object
 * plays its death clip, spawns deathParticle at DeadPoint and destroys itself.
 */
using UnityEngine;

public class AI_npc1_baker : MonoBehaviour {
	
	//references
	private Transform player;
	private Transform enemy;
	
	private GameObject leftHandThrow;
	private GameObject rightHandThrow;
	
	private GameObject deadPoint;
	
	/// <summary>
	/// True picks "attack" with rightTimeRate, false picks "attack1" with leftTimeRate; it flips
	/// each time an attack window runs out.
	/// </summary>
	private bool flipflop=true;
	
	public float timeRate = 3;
	public float leftTimeRate = 3;
	public float rightTimeRate = 3;
	/// <summary>
	/// Start of the current attack window, and after doAnimDeath the start of the death timer.
	/// </summary>
	private float nextTime;
	
	public float theDistance = 10;
	private bool stopMoveTrigger;
	
	private bool beingHit;
	
	private bool beingdeath;
	public Transform deathParticle;
	
	public float enemyAIspeed = 1;
	
	public GameObject accessingObject;
	
	void Awake () {		
		enemy=transform;
		// FixedUpdate reads player.position without a null check.
		player = GameObject.Find("Ixrotra")?.transform;
		
		if(player==null) Debug.Log("AI_npc1_baker : ixrotra not found! Cannot start!");
	}
	
//	Start at start! hehehe
	void Start () {
		
		//assigning weapon transform
		leftHandThrow=transform.Find("U3DRoot/SceneRoot00000000/SceneRoot0000000/SceneRoot000000/SceneRoot00000/SceneRoot0000/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/lCollar/lShldr/lForeArm/lHand/leftThrowingFire")?.gameObject;
		if(leftHandThrow==null) Debug.Log("NPC1_Baker : no left hand throwing weapon");
		
		rightHandThrow=transform.Find("U3DRoot/SceneRoot00000000/SceneRoot0000000/SceneRoot000000/SceneRoot00000/SceneRoot0000/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
		if(rightHandThrow==null) Debug.Log("NPC1_Baker : no right hand throwing weapon");
		
		//is there any deadpoint
		deadPoint=transform.Find("DeadPoint")?.gameObject;
		// Without DeadPoint, none of the animation setup runs and the weapons are not hidden at
		// start.
		if(deadPoint==null) Debug.Log("NPC1_Baker : no deadPoint gameobject");
		
		else{
			//set initialvalue for animation
			animation["attack"].speed = animation["attack"].length*enemyAIspeed;
			
			leftTimeRate = animation["attack"].length/enemyAIspeed/2;
			rightTimeRate = animation["attack"].length/enemyAIspeed/2;
			
			nextTime = Time.time;
			
			// ClampForever holds the clip's last frame until the next CrossFade replaces it.
			animation["attack"].wrapMode=WrapMode.ClampForever;
			animation["attack"].weight=.5f;
		
			animation["attack1"].wrapMode=WrapMode.ClampForever;
			animation["attack1"].weight=.5f;
			
			// Each window lasts the unscaled length of its own clip.
			rightTimeRate = animation["attack"].length;
			leftTimeRate = animation["attack1"].length;
			
			animation["death"].wrapMode=WrapMode.Once;
			
			WeaponState(false);
		}
	}
	
	
	void FixedUpdate () {
		if(beingdeath==false){
//		check target distance
			if(Vector3.Distance(enemy.position, player.position) <= theDistance){
				
				// Only turns while the player is less than 1 unit higher; a player standing 2
				// units above is not faced.
				if(player.position.y-enemy.position.y<1) transform.LookAt(player);
				
				stopMoveTrigger = true;
				// "Stop" goes out on every in-range step; stopMoveTrigger makes "StartMove" go out
				// just once after leaving range.
				this.SendMessage("Stop");
				if(beingHit ==false){
					
					// For example, if "attack" lasts 1.2 s and the window opened at t=10, the clip
					// is cross-faded until t=11.2; the first step after that resets the window and
					// flips to "attack1".
					if(Time.time < nextTime+timeRate){
						WeaponState(true);
						if(flipflop){
							animation.CrossFade("attack");
							timeRate = rightTimeRate;
						}else{
							animation.CrossFade("attack1");
							timeRate = leftTimeRate;
						}
					}else{
						// This step starts no animation; the next step plays the other clip.
						nextTime = Time.time;
						if(flipflop) flipflop = false; else flipflop = true;
					}

				}else{
					
					// doAnimHit already moved nextTime, so after recovery the window starts fresh.
					WeaponState(false);
					animation.CrossFade("idle");
				}
			}else{
				
				if(stopMoveTrigger){
					stopMoveTrigger = false;
					this.SendMessage("StartMove");
				}
		
			}
		}else{
			doAccess();
			
			// For a 2 s death clip, the object is destroyed on the first step more than 1 s after
			// doAnimDeath; doAccess repeats every step until then.
			timeRate = animation["death"].length/2;
			animation.Play("death");
			
			if(Time.time > nextTime+timeRate){
				Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
				
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Relays health from the child BeingHit component back down, so every UpdateHealthFromHost
	/// receiver on this object and its children gets the value.
	/// </summary>
	void UpdateHealthToHost(float theData){
//		pass the message to other target
		BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
	}
	
	void doHitRecovery(){
		beingHit = false;
	}
	
	void doAnimHit(){
		// Restarts the attack window timing from the moment of the hit; a dying one keeps its
		// death timer.
		if(!beingdeath) nextTime = Time.time;
		
		beingHit = true;
	}
	
	/// <summary>
	/// Sets nextTime even if a hit timer was running, so the death delay is counted from this call.
	/// </summary>
	void doAnimDeath(){
		nextTime = Time.time;
		
		beingdeath = true;
	}
	
	void WeaponState(bool theData){
		rightHandThrow.SetActiveRecursively(theData);
		leftHandThrow.SetActiveRecursively(theData);
	}
	
	void doAccess(){
		if(accessingObject!=null) accessingObject.SendMessage("AccessObject", true, SendMessageOptions.DontRequireReceiver);
	}
}
