/*
 * Tracks the rider dinosaur's health from weapon trigger hits and drives AI_dynomon_with_rider
 * through upward messages. A weapon hit subtracts damage, spawns a particle, plays sound 15 and
 * sends doAnimHit, which makes the controller idle instead of attacking. Recovery after half of
 * enemyHitRecoveryTimeRate sends UpdateHealthToHost and doHitRecovery. The controller broadcasts
 * the value back as UpdateHealthFromHost. When health drops to zero or below, doAnimDeath starts
 * the controller's death sequence once.
 */
using UnityEngine;

[System.Serializable]
public class AI_dynomon_with_rider_BeingHit : MonoBehaviour {
	
	
	public int hitPoint = -12;//hitpoint should be minus
	public float health = 100;
	public Transform particleHit; // particle that instantiate hits
	/// <summary>
	/// The lock is half of this value: the default 1 blocks further weapon hits for 0.5 seconds.
	/// </summary>
	public float enemyHitRecoveryTimeRate = 1;// just for hit delay to not infinity hit
	private float nextTime;
	private bool isSendMessage;
	private GameObject GameManager;
	private GameObject SoundFX;
	private GameObject thePlayer;
	private bool noSoundFX=false;//to avoid no SoundFX in the scene
	private bool beingHit = false;
	public GameObject theScoreEffect;
	private bool isShowScore = false;
	
	
	
	public virtual void Start () {
		
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null) {
			Debug.Log("AI_dynomon_with_rider_BeingHit : Cannot start, GameManager not found");
			// SoundFX is only looked up after _gameManager is found, so a missing manager also
			// disables sound.
			noSoundFX = true;
		}
		else{
			
			SoundFX = GameObject.Find("SoundFX");
			if(SoundFX == null){
				Debug.Log("AI_dynomon_with_rider_BeingHit : SoundFX not found");
				noSoundFX = true;
			}
			
			thePlayer = GameObject.Find("Ixrotra");
			if(thePlayer == null)
				Debug.Log("AI_monster1_BeingHit : Ixrotra not found, cannot start");
			else{
				nextTime = Time.time;
			}
		}
		
	}
	
	
	public virtual void FixedUpdate () {
		
		if(health <= 0){// if health less than zero
			
			// The flag stops repeated sends because the controller's doAnimDeath resets its death
			// timer on every call.
			if(!isSendMessage){// only just send one message to controller  doAnimDeath
				SendMessageUpwards("doAnimDeath");
				isSendMessage = true;
		}}
		
		if(beingHit){

			// Example: a hit at 20.0 s with rate 1 is reported after 20.5 s. Until then, beingHit
			// keeps the controller idle.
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
				
				// Example: 100 + (-12) - an axePower of 5 = 83. Health has no lower clamp.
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

		// Any trigger entered while unlocked restarts this clock, even a non-weapon one.
		nextTime = Time.time;
		}
		
		
		
		// This is outside the hit lock, so footstep contact always forwards doubleJump to the
		// player.
		if(other.gameObject.name == "footstep")
			thePlayer.SendMessage("doubleJump");

	}

	
	public virtual void sendUpdateHealthToHost(){
		
		SendMessageUpwards("UpdateHealthToHost", health, SendMessageOptions.DontRequireReceiver); 
		isShowScore = true;
	}
	
	
	/// <summary>
	/// This is the receiving end of the controller's broadcast. It overwrites health with the
	/// reported value.
	/// </summary>
	public virtual void UpdateHealthFromHost(float theData){
		health = theData;
		isShowScore = false;
	}

}
