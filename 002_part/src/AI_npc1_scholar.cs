/*
 * Runs a ranged enemy's combat from the player's distance and from messages sent by its
 * hit-handling child, ending each death with a particle and self-destruction. Awake caches the
 * player by name, and Start finds both hand throwing points and a DeadPoint child, then tunes the
 * attack and death clips. Each physics step within theDistance, it halts movement with a Stop
 * message and, unless recovering from a hit, shows the throwing points and replays the attack on a
 * timer; out of range it sends StartMove. The child drives the flags through doAnimHit,
 * doHitRecovery and doAnimDeath.
 */
using UnityEngine;

[System.Serializable]
public class AI_npc1_scholar : MonoBehaviour {

	private Transform player;
	private Transform enemy;
	
	private GameObject leftHandThrow;
	private GameObject rightHandThrow;
	private GameObject deadPoint;
	/// <summary>
	/// Start of the current timer, which is the last attack, the last hit or the moment of death,
	/// compared against timeRate.
	/// </summary>
	private float nextTime;
	private bool stopMoveTrigger;
	private bool beingHit;
	private bool beingdeath;
	public float timeRate = 3;
	public float rightTimeRate = 3;
	public float theDistance = 10;
	public Transform deathParticle;
	public float enemyAIspeed = 1;
	public GameObject accessingObject;

	
	public virtual void Awake () {
		
		enemy = transform;
		player = GameObject.Find("Ixrotra")?.transform;
		
		if(player == null)
			Debug.Log("AI_npc1_scholar : ixrotra not found! Cannot start!"); 
		
	}//Awake
	

	public virtual void Start () {
		
		leftHandThrow = transform.Find("U3DRoot/SceneRoot00000000/SceneRoot0000000/SceneRoot000000/SceneRoot00000/SceneRoot0000/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/lCollar/lShldr/lForeArm/lHand/leftThrowingFire")?.gameObject;
		
		if(leftHandThrow == null)
			Debug.Log("NPC1_scholar : no left hand throwing weapon");
		
			
		rightHandThrow = transform.Find("U3DRoot/SceneRoot00000000/SceneRoot0000000/SceneRoot000000/SceneRoot00000/SceneRoot0000/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
		
		if(rightHandThrow == null)
			Debug.Log("NPC1_scholar : no right hand throwing weapon");	
		
			
			
		// Animation setup below runs only when DeadPoint exists, since the death branch spawns its
		// particle at DeadPoint's position.
		deadPoint = transform.Find("DeadPoint")?.gameObject;
		
		if(deadPoint == null)
			Debug.Log("NPC1_scholar : no deadPoint gameobject");	
		else
		{
			// Playback speed scales with clip length: an attack clip of length 2 with enemyAIspeed
			// 1 plays at speed 2, and the next line gives rightTimeRate 2 / 1 / 2 = 1 second
			// between attacks.
			animation["attack"].speed = animation["attack"].length * (float)enemyAIspeed;
			rightTimeRate = animation["attack"].length / enemyAIspeed / 2;
			nextTime = Time.time; 
			
			animation["attack"].wrapMode = WrapMode.Loop;
			animation["attack"].weight = .5f;
			
			animation["death"].wrapMode = WrapMode.ClampForever;
			
			WeaponState(false);
		}
		
	}//start
	

	public virtual void FixedUpdate () {
		
		if(beingdeath == false)
		{
			
			// The enemy turns toward the player only while the player is less than 1 unit above
			// it; a player at the same height or lower always passes.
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
					
	                    // The first attack waits the Inspector timeRate (3 by default) after Start
	                    // or the last hit; after that timeRate becomes rightTimeRate, so later
	                    // attacks repeat at that interval.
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
				// stopMoveTrigger makes StartMove go out once per exit from range rather than on
				// every step.
				if(stopMoveTrigger == true)
				{
					stopMoveTrigger = false;
					SendMessage("StartMove");
				}
			}
			
		}//not death
		else
		{
			// Runs on every step while dying, so accessingObject receives AccessObject repeatedly
			// until this object is destroyed.
			doAccess();
			
			// Death lasts half the clip: with a 3 second death clip, the particle spawns and the
			// object is destroyed 1.5 seconds after doAnimDeath set nextTime.
			timeRate = animation["death"].length / 2;
			
			animation.Play("death");
			
			if(Time.time <= nextTime + timeRate)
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
	/// Receives the child's health and broadcasts it back down, so every child with
	/// UpdateHealthFromHost takes the same value.
	/// </summary>
	public virtual void  UpdateHealthToHost (float theData) {
		
		//this go to update health instantly!!!
		BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
		
	}//UpdateHealthToHost


	public virtual void  doHitRecovery () {
		beingHit = false;
	}


	/// <summary>
	/// Restarts nextTime, so attack timing counts from the moment of the hit; a dying one keeps its
	/// death timer.
	/// </summary>
	public virtual void  doAnimHit () {
		
		if(!beingdeath) nextTime = Time.time;
		beingHit = true;
	
	}//doanimhit


	/// <summary>
	/// Resets nextTime unconditionally so that the death timer in FixedUpdate counts from this
	/// moment.
	/// </summary>
	public virtual void  doAnimDeath () {
		
		nextTime = Time.time;
		beingdeath = true;
	
	}//doAnimDeath


	public virtual void  WeaponState ( bool theData  ) {
		rightHandThrow.SetActiveRecursively(theData);
		leftHandThrow.SetActiveRecursively(theData);
	}//weapon state
	
	public virtual void  doAccess () {
		if(accessingObject != null)
			accessingObject.SendMessage("AccessObject", true, SendMessageOptions.DontRequireReceiver);
	}//doAccess


	public virtual void  Main () {}
}
