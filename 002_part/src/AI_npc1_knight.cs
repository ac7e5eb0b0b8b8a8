/*
 * Drives a melee-style enemy the same way AI_npc1_baker does, but with a single right-hand weapon
 * and one looping attack clip. Inside theDistance it stops movement, faces the player and repeats
 * "attack" in timed windows. Outside that range it sends "StartMove" once. A child BeingHit
 * component sends hit, recovery and death messages upward. Death plays the death clip, spawns
 * deathParticle at DeadPoint and destroys the object.
 */
using UnityEngine;

public class AI_npc1_knight : MonoBehaviour {
	
	//references
	private Transform player;
	private Transform enemy;
	
	private GameObject leftHandThrow;
	private GameObject rightHandThrow;
	
	private GameObject deadPoint;
	
	public float timeRate = 3;
	public float leftTimeRate = 3;
	public float rightTimeRate = 3;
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
		player = GameObject.Find("Ixrotra")?.transform;
		
		if(player==null) Debug.Log("AI_npc1_knight : ixrotra not found! Cannot start!");
	}
	
//	Start at start! hehehe
	void Start () {
		
		//assigning weapon transform
		rightHandThrow=transform.Find("U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
		if(rightHandThrow==null) Debug.Log("NPC1_scholar : no right hand throwing weapon");
		
		//is there any deadpoint
		deadPoint=transform.Find("DeadPoint")?.gameObject;
		// Without DeadPoint, the animation setup and the initial weapon hiding are skipped.
		if(deadPoint==null) Debug.Log("NPC1_Knight : no deadPoint gameobject");
		
		else{
			//set initialvalue for animation
			animation["attack"].speed = animation["attack"].length*enemyAIspeed;
			
			// Window length is half the clip length over enemyAIspeed; a 2 s clip at speed 1 gives
			// a 1 s window.
			rightTimeRate = animation["attack"].length/enemyAIspeed/2;
			
			nextTime = Time.time;
			
			// Loop keeps the attack repeating for as long as the window calls Play.
			animation["attack"].wrapMode=WrapMode.Loop;
			animation["attack"].weight=.5f;
		
			animation["death"].wrapMode=WrapMode.Once;
			
			WeaponState(false);
		}
	}
	
	
	void FixedUpdate () {
	
		if(beingdeath==false){
//		check target distance
			if(Vector3.Distance(enemy.position, player.position) <= theDistance){
				
				if(player.position.y-enemy.position.y<1) transform.LookAt(player);
				
				stopMoveTrigger = true;
				this.SendMessage("Stop");
				if(beingHit ==false){
					// The weapon is turned on before the timing check, so it stays visible across
					// window resets.
					WeaponState(true);
					// With only one clip there is no alternation; the step that resets nextTime
					// simply skips Play once.
					if(Time.time < nextTime+timeRate){
						animation.Play("attack");
						timeRate = rightTimeRate;
					}else nextTime = Time.time;

				}else{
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
			
			// Destroyed on the first step more than half the death clip after doAnimDeath;
			// doAccess is sent every step until then.
			timeRate = animation["death"].length/2;
			animation.Play("death");
			
			if(Time.time > nextTime+timeRate){
				Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
				
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Returns the child's reported health to every UpdateHealthFromHost receiver on this object
	/// and its children.
	/// </summary>
	void UpdateHealthToHost(float theData){
//		pass the message to other target
		BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
	}
	
	void doHitRecovery(){
		beingHit = false;
	}
	
	void doAnimHit(){
		if(!beingdeath) nextTime = Time.time;
		beingHit = true;
	}
	
	void doAnimDeath(){
		nextTime = Time.time;
		beingdeath = true;
	}
	
	/// <summary>
	/// Only the right hand is toggled, matching the single weapon found in Start.
	/// </summary>
	void WeaponState(bool theData){
		rightHandThrow.SetActiveRecursively(theData);
	}
	
	void doAccess(){
		if(accessingObject!=null) accessingObject.SendMessage("AccessObject", true, SendMessageOptions.DontRequireReceiver);
	}
}
