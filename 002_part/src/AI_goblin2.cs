using UnityEngine;

/// <summary>
/// Stops within theDistance of Ixrotra, faces him and throws from alternating hands, then plays death
/// and removes itself.
/// </summary>
[System.Serializable]
public class AI_goblin2 : MonoBehaviour {	//needs different Enemy movements and detection because it is all animated

	private Transform player;
	private Transform enemy;
	private GameObject leftHandThrow;
	private GameObject rightHandThrow;
	private bool flipflop = true;	//do left or right?
	private float nextTime;
	private bool stopMoveTrigger;	//stop enemy movements
	private bool beingHit;
	
	public float timeRate = 3;				//this is the real timerate : left speed + right speed + attacking speed
	public float leftTimeRate = 3;			//timerate for left speed and attacking speed
	public float rightTimeRate = 3;			//timerate for right speed and attacking speed
	
	public int theDistance = 10;				// to attack only when close to ixrotra
	public Transform deathParticle;
	private GameObject deadPoint;
	public float enemyAIspeed = 1;
	
	private bool beingdeath;
	
	public GameObject accessingObject;
	private bool SoundActivated;

	public virtual void Awake () {
	
		enemy = transform;
		player = GameObject.Find("Ixrotra")?.transform;	//get Ixrotra
		
		if(player == null) Debug.Log ("AI_Goblin2 : ixrotra not found! Cannot start!");
		
	}

	public virtual void Start(){
		// debug messages
		
		leftHandThrow = transform.Find("U3DRoot/hip/abdomen/chest/lCollar/lShldr/lForeArm/lHand/leftThrowingFire")?.gameObject;
		if(leftHandThrow == null) Debug.Log ("AI_Goblin2 : no left hand throwing weapon");
		
		rightHandThrow = transform.Find("U3DRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
		if(rightHandThrow == null) Debug.Log ("AI_Goblin2 : no right hand throwing weapon");
		
		deadPoint = transform.Find("DeadPoint")?.gameObject;
		if(deadPoint == null) Debug.Log ("AI_Goblin2 : no deadPoint gameobject");
		else {
			// With a 2 s attack clip and enemyAIspeed 1, the clip plays at speed 2 and each hand
			// waits 1 s. This block is skipped when deadPoint is missing, which leaves the
			// inspector rates in place.
			animation["attack"].speed = (animation["attack"].length * (enemyAIspeed));
			leftTimeRate  = (animation["attack"].length/ enemyAIspeed) / 2;	//speed is already half here
			rightTimeRate  =(animation["attack"].length/ enemyAIspeed) / 2;	//speed is already half here
			// The first throw still waits the inspector timeRate. Later waits use the hand rates.
			nextTime = Time.time;
			animation["attack"].wrapMode = WrapMode.Loop;
			animation["death"].wrapMode = WrapMode.ClampForever;
		}
	}
	
	public virtual void FixedUpdate () {
	
		if (!beingdeath) {
		
			// check distance
			if(Vector3.Distance(enemy.position, player.position)<= theDistance) {	//normal distance
				//look at its target
				if(player.position.y - enemy.position.y <1) transform.LookAt (player);
				
				// stop moving toward ixrotra
				stopMoveTrigger = true;
				// Sent every step in range. Without DontRequireReceiver, a receiver is required.
				SendMessage("Stop");
				// doObstacleSound
				if(SoundActivated == false){
					// doSound plays once per approach and is reset when Ixrotra leaves range.
					SendMessage("doSound");
					SoundActivated = true;
				}
				// attack ixrotra by throwing axes
				
				if(beingHit == false) {
					animation.Play("attack");

					// do throwing
					if (Time.time > nextTime + timeRate){
				
						if(flipflop ==true) {
							// throw left axe
							leftHandThrow.SendMessage("ThrowTheAxe",true, SendMessageOptions.DontRequireReceiver);	//left
							// The wait before each throw is the rate of the hand that throws next.
							timeRate = rightTimeRate;
							flipflop = false;
						} else {
							// throw right axe
							rightHandThrow.SendMessage("ThrowTheAxe",true, SendMessageOptions.DontRequireReceiver);	//right
							timeRate = leftTimeRate;
							flipflop = true;
						}
					
						nextTime = Time.time;
						}	//end fireTimeRate
				} else animation.CrossFade("idle");
			
			} else {	//start enemy movement again
				// StartMove is sent only once after leaving range.
				if(stopMoveTrigger==true) {
					stopMoveTrigger = false;
					SendMessage("StartMove");
					SoundActivated = false;
				}
			}
		} else {
			doAccess();
			// wait until the death animation, then destroy gameObject
			timeRate = (animation["death"].length /2);
			// doAnimDeath set nextTime, so a 3 s death clip removes the enemy 1.5 s later.
			// ClampForever holds the last pose.
			animation.Play("death");
			
			if (Time.time > nextTime + timeRate){
				Instantiate(deathParticle, deadPoint.transform.position,transform.rotation);
				Destroy(gameObject);
				// Destroy waits until the end of the frame, so return stops further work this
				// step.
				return;
			}
		}
	}
	
	/// <summary>
	/// Passes the hit script's health back to every child's UpdateHealthFromHost.
	/// </summary>
	public virtual void UpdateHealthToHost(float theData) {
		BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void doHitRecovery(){
		beingHit = false;
	}
	
	public virtual void doAnimHit(){
		beingHit = true;		//stop shooting
	}
	
	public virtual void doAnimDeath(){
		nextTime = Time.time;
		beingdeath = true;		//stop shooting
	}
	
	public virtual void doAccess(){
		if(accessingObject != null) { 
			accessingObject.SendMessage("AccessObject",true, SendMessageOptions.DontRequireReceiver);
		}
	}	
}
