/*
 * Runs a ranged enemy with a single right-hand throwing point, driven by the player's distance and
 * by messages from its hit-handling child. Awake caches the player by name, and Start finds the
 * throwing point and a DeadPoint child, then sets the attack speed, the intervals and the wrap
 * modes. Each physics step in range, it stops movement, faces the player and replays the attack on
 * a timer unless a hit is being processed; leaving range sends StartMove. After doAnimDeath, the
 * death clip plays for half its length before a particle spawns at DeadPoint and the object
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class AI_ogre2 : MonoBehaviour {

	private Transform player;
	private Transform enemy;
	
	private GameObject leftHandThrow;
	private GameObject rightHandThrow;
	private GameObject deadPoint;
	private float nextTime;
	private bool stopMoveTrigger;
	private bool beingHit;
	private bool beingdeath;
	public float timeRate = 3;
	public float leftTimeRate = 3;
	public float rightTimeRate = 3;
	public float theDistance = 10;
	public Transform deathParticle;
	public float enemyAIspeed = 1;
	public GameObject accessingObject;
	

	/// <summary>
	/// Kept separate from timeRate, so dying leaves the attack interval unchanged.
	/// </summary>
	private float deathTimeRate;
	
	public virtual void Awake () {
		
		enemy = transform;
		player = GameObject.Find("Ixrotra")?.transform;
		
		if(player == null)
			Debug.Log("AI_ogre2 : ixrotra not found! Cannot start!"); 

	}//Awake

	public virtual void Start () {
		
		rightHandThrow = transform.Find("U3DRoot/SceneRoot0/SceneRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
		
		if(rightHandThrow == null)
			Debug.Log("Ogre2 : no right hand throwing weapon");	
		
			
			
		deadPoint = transform.Find("DeadPoint")?.gameObject;
		
		if(deadPoint == null)
			Debug.Log("Ogre2 : no deadPoint gameobject");	
		else
		{
			animation["attack"].speed = animation["attack"].length * (float)enemyAIspeed;
			
			// With attack length 2 and enemyAIspeed 1, the clip plays at speed 2 and attacks
			// repeat every 2 seconds; leftTimeRate receives the same value.
			leftTimeRate = animation["attack"].length / enemyAIspeed;
			rightTimeRate = animation["attack"].length / enemyAIspeed;
			nextTime = Time.time; 
			
			animation["attack"].wrapMode = WrapMode.Loop;
			animation["attack"].weight = .5f;
			
			animation["death"].wrapMode = WrapMode.ClampForever;
			
			WeaponState(false);
		}
		
	}//start

	public virtual void  FixedUpdate () {
		
		if(beingdeath == false)
		{
			// The enemy faces the player only while the player is less than 1 unit above it.
			if(Vector3.Distance(enemy.position, player.position) <= theDistance)
			{
				
				// Look At Target (Ixrotra)
				if(((player.position.y) - enemy.position.y) < 1)
					transform.LookAt(player);
				
				stopMoveTrigger = true;
				SendMessage("Stop");
				
				if(beingHit == false)
				{
					WeaponState(true);
					
	                    // The first attack waits timeRate (3 by default) after Start or the last
	                    // hit, and later attacks wait rightTimeRate.
	                    if(Time.time >= nextTime+timeRate)
	                    {
							animation.Play("attack");				
							timeRate = rightTimeRate;
							nextTime = Time.time;
						}				
				}
				else
				{
					WeaponState(false);
					
					animation.CrossFade("idle");
				}
				
				
	
			}//check distance
				
			else
			{
				// The flag makes StartMove go out only once per exit from range.
				if(stopMoveTrigger == true)
				{
					stopMoveTrigger = false;
					SendMessage("StartMove");
				}
			}
		}//not death
		else
		{
			// Sent on every step during death, until Destroy removes the object.
			doAccess();
			
			// A 4 second death clip gives 2 seconds from doAnimDeath until the particle and
			// Destroy.
			deathTimeRate = animation["death"].length/2;
			
			animation.Play("death");
			
			if(Time.time <= nextTime + deathTimeRate)
			{
			}
			else
			{
				Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
	
				Destroy(gameObject);
			}
		}
		
	}//FixUpdate

	
	/// <summary>
	/// Receives health from the child and broadcasts it back to every child's UpdateHealthFromHost.
	/// </summary>
	public virtual void  UpdateHealthToHost ( float theData  ) {
		
		//this go to update health instantly!!!
		BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
		
	}//UpdateHealthToHost


	public virtual void  doHitRecovery () { //CALLED BY AI_OGRE2_BEINGHIT.CS
		beingHit = false;
	}


	public virtual void  doAnimHit () { //CALLED BY AI_OGRE2_BEINGHIT.CS
	
		// Restarts attack timing from the moment of the hit; a dying one keeps its death timer.
		if(!beingdeath) nextTime = Time.time;
		beingHit = true;
	
	}//doanimhit


	public virtual void  doAnimDeath () { //CALLED BY AI_OGRE2_BEINGHIT.CS
		
		// Unlike doAnimHit, this always resets nextTime, so the death timer starts now.
		nextTime = Time.time;
		beingdeath = true;
	
	}//doAnimDeath

	public virtual void  WeaponState ( bool theData  ) {
		rightHandThrow.SetActiveRecursively(theData);
	}//weapon state
	
	public virtual void  doAccess () {
		if(accessingObject != null)
			accessingObject.SendMessage("AccessObject", true, SendMessageOptions.DontRequireReceiver);
	}//doAccess


	public virtual void  Main () {}
}
