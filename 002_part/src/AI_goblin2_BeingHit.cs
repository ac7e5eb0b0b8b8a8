/*
 * Keeps this goblin's health against the player's weapon colliders. A weapon entering the trigger
 * while no hit is pending shows a particle and plays sound 15. It also signals doAnimHit upward,
 * so AI_goblin2 stops throwing, and deducts damage. After half the recovery rate, FixedUpdate
 * sends health up as UpdateHealthToHost. AI_goblin2 broadcasts it back into UpdateHealthFromHost,
 * and doHitRecovery lets throwing resume. When health reaches zero or below, doAnimDeath is sent
 * once, which starts AI_goblin2's death branch.
 */
using UnityEngine;

[System.Serializable]
public class AI_goblin2_BeingHit : MonoBehaviour {
	/// <summary>
	/// Each hit adds this plus the negated weapon power, so -12 with a sword power of 8 removes 20.
	/// </summary>
	public int hitPoint = -12;
	public float health = 100;
	public Transform particleHit;
	/// <summary>
	/// Halved when timing recovery, so 2 gives a one-second stagger.
	/// </summary>
	public float enemyHitRecoveryTimeRate = 1;
	private float nextTime;
	private bool isSendMessage;
	
	// sound files
	private GameObject GameManager;
	private GameObject SoundFX;
	private GameObject thePlayer;
	private bool noSoundFX;
	private bool beingHit;
	
	public GameObject theScoreEffect;
	private bool isShowScore;

	// Use this for initialization
	public virtual void Start () {
		GameManager= GameObject.Find("_gameManager");
		// Start ends early here, so SoundFX and thePlayer stay unset and sounds are disabled.
		if(GameManager == null) {
			Debug.Log ("AI_Goblin2_BeingHit : Cannot start, GameManager not found");
			noSoundFX = true;
			return;	//not found
		} else {
			SoundFX = GameObject.Find("SoundFX");
			if(SoundFX == null){
				Debug.Log ("AI_Goblin2_BeingHit : SoundFX not found");	
				noSoundFX = true;
			}
			// find ixrotra
			thePlayer = GameObject.Find("Ixrotra");
			if(thePlayer == null) {
				Debug.Log ("AI_Goblin2_BeingHit : Ixrotra not found, cannot start");
			} else {
				nextTime  = Time.time;	//to set beginning time
			}
		}
	}
	// Update is called once per frame
	public virtual void FixedUpdate () {	
		// True once health is zero or negative. The flag stops doAnimDeath being resent every
		// fixed step.
		if(health > 0 == false) {
			if(isSendMessage == false) {
				SendMessageUpwards("doAnimDeath");
				isSendMessage = true;
			}
		}
		
		if(beingHit == true) {
			// With the default rate of 1, the hit resolves on the first fixed step past 0.5 s
			// after contact.
			if(Time.time > nextTime+ enemyHitRecoveryTimeRate/2) {	//half of the animation

				sendUpdateHealthToHost();
				beingHit = false;
				nextTime = Time.time;
				SendMessageUpwards("doHitRecovery");
			}
		}
	}
	public virtual void OnTriggerEnter(Collider other){
		// Blocks all weapon damage until FixedUpdate clears beingHit.
		if(beingHit == false) {
			if(other.gameObject.name == "AxeCollider") {
				Instantiate(particleHit, transform.position,transform.rotation);
				if (noSoundFX ==false) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");
				health += hitPoint - Ixrotra.axePower;
				beingHit = true;
			}
			
			if(other.gameObject.name == "HammerCollider") {
				Instantiate(particleHit, transform.position,transform.rotation);
				if (noSoundFX ==false) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");
				health += hitPoint - Ixrotra.hammerPower;
				beingHit = true;
			}
			
			if(other.gameObject.name == "MorningstarCollider") {
				Instantiate(particleHit, transform.position,transform.rotation);
				if (noSoundFX ==false) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");
				health += hitPoint - Ixrotra.morningstarPower;
				beingHit = true;
			}
			
			if(other.gameObject.name == "PickCollider") {
				Instantiate(particleHit, transform.position,transform.rotation);
				if (noSoundFX ==false) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");
				health += hitPoint - Ixrotra.pickPower;
				beingHit = true;
			}
			
			if(other.gameObject.name == "SwordCollider") {
				Instantiate(particleHit, transform.position,transform.rotation);
				if (noSoundFX ==false) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");
				// With health 30, hitPoint -12 and a sword power of 20: 30 + (-32) = -2, so the
				// next FixedUpdate sends doAnimDeath.
				health += hitPoint - Ixrotra.swordPower;
				beingHit = true;
			}
			
			// Any trigger contact while no hit is pending restarts the recovery clock.
			nextTime = Time.time;
		}
		
		// Not gated by beingHit, so a footstep contact always forwards doubleJump.
		if(other.gameObject.name == "footstep") thePlayer.SendMessage("doubleJump");
	}
	
	public virtual void sendUpdateHealthToHost(){
		SendMessageUpwards("UpdateHealthToHost", health, SendMessageOptions.DontRequireReceiver);
		isShowScore = true;
	}
	
	/// <summary>
	/// Adopts the value broadcast by the host.
	/// </summary>
	public virtual void UpdateHealthFromHost(float theData){
		health = theData;
		isShowScore = false;
	}
}
