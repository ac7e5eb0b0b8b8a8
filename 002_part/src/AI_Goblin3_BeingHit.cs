/*
 * Tracks a goblin's health from weapon trigger hits and reports the result up its own hierarchy by
 * messages. OnTriggerEnter takes the damage, spawns a hit particle, plays sound 15, sends
 * doAnimHit and sets beingHit, so later weapon hits are ignored until recovery. FixedUpdate ends
 * that lock, sends health up with UpdateHealthToHost and sends doHitRecovery. A host may answer
 * with UpdateHealthFromHost, which overwrites health. Once health is zero or below, doAnimDeath is
 * sent a single time.
 */
using UnityEngine;

[System.Serializable]
public class AI_Goblin3_BeingHit : MonoBehaviour {
	
	
	public int hitPoint = -12;//hitpoint should be minus
	public float health = 100;
	public Transform particleHit; // particle that instantiate hits
	/// <summary>
	/// The hit lock lasts half of this in seconds, so the default 1 gives 0.5 seconds between
	/// counted hits.
	/// </summary>
	public float enemyHitRecoveryTimeRate = 1;// just for hit delay to not infinity hit
	private float nextTime;
	private bool beingHit = false;
	private bool isSendMessage = false;
	private GameObject GameManager;
	private GameObject SoundFX;
	private GameObject thePlayer;
	private bool noSoundFX=false;//to avoid no SoundFX in the scene
	public GameObject theScoreEffect;
	private bool isShowScore = false;
	
	
	
	public virtual void Start () {
		
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null) {
			Debug.Log("AI_Goblin3_BeingHit : Cannot start, GameManager not found");
			// SoundFX is only looked up when _gameManager exists, so a missing manager also
			// silences hits.
			noSoundFX = true;
		}
		else{
			
			SoundFX = GameObject.Find("SoundFX");
			if(SoundFX == null){
				Debug.Log("AI_Goblin3_BeingHit : SoundFX not found");
				noSoundFX = true;
			}
			
			thePlayer = GameObject.Find("Ixrotra");
			if(thePlayer == null)
				Debug.Log("AI_Goblin3_BeingHit : Ixrotra not found, cannot start");
			else
				nextTime = Time.time;
		}
		
	}
	
	
	public virtual void FixedUpdate () {
		
		if(health <= 0){// if health less than zero
			if(!isSendMessage){// only just send one message to controller  doAnimDeath
				SendMessageUpwards("doAnimDeath");
				isSendMessage = true;
		}}
		
		if(beingHit){

			// The clock starts at the last trigger entry: with rate 1 and a hit at 10.0 s, health
			// is reported once Time.time passes 10.5.
			if(Time.time > nextTime + (enemyHitRecoveryTimeRate/2)){
				sendUpdateHealthToHost();
				beingHit = false;
				nextTime = Time.time;//add recovery delay to player so enemy cant hit player too much
				SendMessageUpwards("doHitRecovery");
			}
		}
		
		
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		
		if(!beingHit){
			
			if(other.gameObject.name == "AxeCollider"){
				
				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX)
					SoundFX.SendMessage("PlaySoundFX",15,SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				
				// Example: health 100, hitPoint -12 and an axePower of 5 give 100 - 12 - 5 = 83.
				// Health is not clamped and can drop below zero.
				health = health+hitPoint-Ixrotra.axePower;

				beingHit = true;
			}
			
			if(other.gameObject.name == "HammerCollider"){

				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX)
					SoundFX.SendMessage("PlaySoundFX",15,SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				
				health = health+hitPoint-Ixrotra.hammerPower;

				beingHit = true;
			}
			
			if(other.gameObject.name == "MorningstarCollider"){

				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX)
					SoundFX.SendMessage("PlaySoundFX",15,SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				
				health = health+hitPoint-Ixrotra.morningstarPower;

				beingHit = true;
			}
			
			if(other.gameObject.name == "PickCollider"){
				
				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX)
					SoundFX.SendMessage("PlaySoundFX",15,SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				
				health = health+hitPoint-Ixrotra.pickPower;

				beingHit = true;
			}
			
			if(other.gameObject.name == "SwordCollider"){
				
				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX)
					SoundFX.SendMessage("PlaySoundFX",15,SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				
				health = health+hitPoint-Ixrotra.swordPower;

				beingHit = true;
			}

		// This runs for any trigger while unlocked, not only weapons, and restarts the recovery
		// clock.
		nextTime = Time.time;
		}
		
		
		
		// This check sits outside the hit lock, so a footstep trigger reaches the player even
		// during recovery.
		if(other.gameObject.name == "footstep")
			thePlayer.SendMessage("doubleJump");

	}

	
	public virtual void sendUpdateHealthToHost(){
		
		SendMessageUpwards("UpdateHealthToHost", health, SendMessageOptions.DontRequireReceiver); 
		isShowScore = true;
	}
	
	
	public virtual void UpdateHealthFromHost(float theData){
		// The FixedUpdate death check reads the replaced value on the next physics step.
		health = theData;
		isShowScore = false;
	}

}
