/*
 * Keeps an enemy's health and turns weapon trigger hits into damage. A hit from a collider named
 * AxeCollider, HammerCollider, MorningstarCollider, PickCollider or SwordCollider spawns
 * particleHit, plays sound 15, sends doAnimHit upward and lowers health. Any further hit is then
 * ignored until the recovery delay passes. After that delay, FixedUpdate sends health upward
 * through UpdateHealthToHost and ends the hit with doHitRecovery. The parent AI sends the value
 * back through UpdateHealthFromHost. When health reaches zero or less, doAnimDeath is sent upward
 * a single time.
 */
using UnityEngine;

public class AI_npc1_baker_BeingHit : MonoBehaviour {

	/// <summary>
	/// Added to health, so a negative value is base damage; with health 100 and an axePower of 5,
	/// one axe hit gives 100 - 12 - 5 = 83.
	/// </summary>
	public int hitPoint = -12;
	public float health=100;
	
	public Transform particleHit;
	
	public float enemyHitRecoveryTimeRate=1;
	private float nextTime;
	
	private bool beingHit;
	/// <summary>
	/// Latches after the first doAnimDeath so the death message is not repeated each step.
	/// </summary>
	private bool isSendMessage;
	
	private GameObject GameManager;
	private GameObject SoundFX;
	
	private GameObject thePlayer;
	
	private bool noSoundFX;
	
	//score results
	public GameObject theScoreEffect;
	private bool isShowScore;

	// Use this for initialization
	void Start () {
		GameManager=GameObject.Find("_gameManager");
		
		// If _gameManager is missing, thePlayer is never looked up, so a "footstep" entry would
		// hit a null reference.
		if(GameManager ==null) { Debug.Log("AI_npc1_baker_BeingHit : Cannot start, GameManager not found"); noSoundFX = true; }
		else{
			SoundFX = GameObject.Find("SoundFX");
			if(SoundFX ==null) {
				Debug.Log("AI_npc1_baker_BeingHit : SoundFX not found");
				noSoundFX = true;
			}
			
			thePlayer=GameObject.Find("Ixrotra");
			if(thePlayer ==null) Debug.Log("AI_npc1_baker_BeingHit : Ixrotra not found, cannot start");
			else nextTime = Time.time;
		}
	}
	
	void FixedUpdate () {
		// Checked every step, separate from hit recovery, so death can be reported while still in
		// the hit state.
		if(health<=0 && isSendMessage ==false){
			SendMessageUpwards("doAnimDeath");
			isSendMessage=true;
		}
		
		if(beingHit){
			// Only half of enemyHitRecoveryTimeRate is waited: the default of 1 gives 0.5 s.
			if(Time.time > nextTime+enemyHitRecoveryTimeRate/2){
				// Health is sent up before the hit flag clears, and the parent's relay then
				// overwrites health with the same value.
				sendUpdateHealthToHost();
				beingHit=false;
				nextTime = Time.time;
				SendMessageUpwards("doHitRecovery");
			}
		}
	}
	
	void OnTriggerEnter(Collider other){
		
		//do anim
		if(beingHit == false) {
			if(other.gameObject.name=="AxeCollider"){
				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				health = health+hitPoint-Ixrotra.axePower;
				beingHit = true;
			}
			if(other.gameObject.name=="HammerCollider"){
				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				health = health+hitPoint-Ixrotra.hammerPower;
				beingHit = true;
			}
			if(other.gameObject.name=="MorningstarCollider"){
				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				health = health+hitPoint-Ixrotra.morningstarPower;
				beingHit = true;
			}
			if(other.gameObject.name=="PickCollider"){
				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				health = health+hitPoint-Ixrotra.pickPower;
				beingHit = true;
			}
			if(other.gameObject.name=="SwordCollider"){
				Instantiate(particleHit, transform.position, transform.rotation);
				if(!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
				health = health+hitPoint-Ixrotra.swordPower;
				beingHit = true;
			}
			// Starts the recovery timer at the moment of the hit; non-weapon entries also reset
			// it, which matters only once beingHit is set.
			nextTime = Time.time;
		}
		
		// Checked even during recovery, so landing on the enemy's "footstep" collider always asks
		// the player to doubleJump.
		if(other.gameObject.name=="footstep")thePlayer.SendMessage("doubleJump");

	}
	
	void sendUpdateHealthToHost(){
		
		SendMessageUpwards("UpdateHealthToHost", health, SendMessageOptions.DontRequireReceiver);
		isShowScore = true;
	}
	
	/// <summary>
	/// Accepts the health value broadcast by the parent's UpdateHealthToHost.
	/// </summary>
	void UpdateHealthFromHost(float theData){
		health = theData;
		isShowScore=false;
	
	}
}
