using UnityEngine;

/// <summary>
/// Picks an attack by distance to Ixrotra, then plays death, explodes and removes itself.
/// </summary>
[System.Serializable]
public class AI_dynomon_with_rider : MonoBehaviour {
	private Transform player;
	private Transform enemy;
	private GameObject mouthThrow;
	private GameObject rightFootThrow;
	private GameObject deadPoint;
	private float nextTime;
	private bool stopMoveTrigger = false;// for play stop and move once only
	private bool beingHit = false;// if monster is being hit
	private bool beingdeath = false;
	public float timeRate = 3;
	public float mouthTimeRate = 3;
	public float rightFootTimeRate = 3;
	public float theCloseDistance = 6;
	public float theFarDistance = 25;
	public Transform deathParticle;// explosion death
	public float enemyAIspeed = 1;
	public GameObject accessingObject;
	
	
	
	public virtual void Awake () {
		enemy = transform;
		player = GameObject.Find("Ixrotra")?.transform;
		if(player == null)
			Debug.Log("AI_Dynomon_With_Rider : ixrotra not found! Cannot start!");
	}
	
	public virtual void Start () {
		// Found by full hierarchy path, so renaming any bone breaks the lookup.
		mouthThrow = transform.Find("U3DRoot/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/Bone/Bone2/Bone3/mouthThrowingFire")?.gameObject;
		if(mouthThrow == null)
			Debug.Log("AI_Dynomon_With_Rider : no mouthThrow weapon");
		
		rightFootThrow = transform.Find("U3DRoot/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/hip/rThigh/rShin/rFoot/rightFootThrowingFire")?.gameObject;
		if(rightFootThrow == null)
			Debug.Log("AI_Dynomon_With_Rider : no TailThrow weapon");
			
		// The animation setup below only runs when this point exists.
		deadPoint = transform.Find("DeadPoint")?.gameObject;// dragon's killed point
		if(deadPoint == null)
			Debug.Log("AI_Dynomon_With_Rider : no deadPoint gameobject");

		else{


		// For a 2 s clip and enemyAIspeed 1 the speed is 2, so the clip plays in 1 s.
		animation["attack"].speed = animation["attack"].length * enemyAIspeed;// attack animed sped multiply enemyAIspeed
		animation["mouth_attack"].wrapMode = WrapMode.Loop;
		// Overrides the inspector value, so after the first throw the gap is 1.5 s.
		mouthTimeRate = 1.5f;
		rightFootTimeRate =animation["attack"].length / enemyAIspeed;
		// The first fire throw comes timeRate (3 s by default) after start.
		nextTime = Time.time;//avoid delay
		
		animation["attack"].wrapMode = WrapMode.Loop;
		animation["death"].wrapMode = WrapMode.Once;
		}
		

	}
	
	
	public virtual void FixedUpdate () {
		
		if(!beingdeath){
		
		float distanceBetween = Vector3.Distance(enemy.position, player.position);

		// Up to 6 units it kicks and up to 25 it throws fire. Beyond that it moves again.
		if(distanceBetween <= theCloseDistance){//toe attack
			
			// Turns only while the player is less than 1 unit above, so a player overhead does not
			// tilt the body.
			if((player.position.y-enemy.position.y)<1)
				transform.LookAt(player);// look at ixrotra
			
			stopMoveTrigger = true;// for play stop and move once only
			// Sent every physics step while in range, but StartMove is sent only once on leaving.
			SendMessage("Stop");// remote control the npc to stop
			
			if(!beingHit)
				animation.Play("foot_attack");
			else
				animation.CrossFade("idle");
		}
		
		else if(distanceBetween > theCloseDistance && distanceBetween <= theFarDistance){//mouth attack

			if((player.position.y-enemy.position.y)<1)
				transform.LookAt(player);// look at ixrotra
				
			stopMoveTrigger = true;// for play stop and move once only
			SendMessage("Stop");// remote control the npc to stop
			
			if(!beingHit){
				
				animation.Play("mouth_attack");
				
				if(Time.time > nextTime + timeRate){
					
					WeaponState(true);
					mouthThrow.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
					
					timeRate = mouthTimeRate;// apply mouth animation time to next axe delay
					nextTime = Time.time;
				}
			}
			
			else 
				animation.CrossFade("idle");
		}

		else{

			if(stopMoveTrigger){//if play once only
				stopMoveTrigger = false;
				SendMessage("StartMove");// remote control the npc to move
			}
			
		}
		
		}
		
		else{
			// Called every step until the body is destroyed.
			doAccess();
			
			// nextTime was set in doAnimDeath, so the explosion spawns halfway through the death
			// clip.
			timeRate = animation["death"].length/2;
			animation.Play("death");
			
			
			if(Time.time > nextTime + timeRate){
				
				Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
				
				Destroy(gameObject);
			}
		}

	}
	
	/// <summary>
	/// Relays health from the hit script back down to every child.
	/// </summary>
	public virtual void UpdateHealthToHost (float theData) {
		BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver); 
	}
	
	public virtual void doHitRecovery () {// hitted
		beingHit = false;
	}
	
	public virtual void doAnimHit () {
		
		beingHit = true;
	}
	
	public virtual void doAnimDeath () {
		
		nextTime = Time.time;//avoid offset 
		beingdeath = true;
	}
	
	public virtual void WeaponState (bool theData) {
		
		// Both throw points switch together, even though only the mouth one is told to fire.
		mouthThrow.SetActiveRecursively(theData);
		rightFootThrow.SetActiveRecursively(theData);
	}
	
	public virtual void doAccess () {
		if(accessingObject != null){
			accessingObject.SendMessage("AccessObject",true, SendMessageOptions.DontRequireReceiver);
		}
	}

}
