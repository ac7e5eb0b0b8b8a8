/*
 * Keeps the enemy's health, lowers it on contact with any of five named weapon colliders, and
 * reports to the parent AI through SendMessageUpwards. A contact is ignored while beingHit is set.
 * Otherwise a weapon contact spawns a particle, plays sound 15, sends doAnimHit and subtracts
 * damage. FixedUpdate clears the hit after half of enemyHitRecoveryTimeRate, sending health upward
 * and then doHitRecovery. Health at or below zero sends doAnimDeath a single time.
 */
using UnityEngine;

[System.Serializable]
public class AI_ogre2_BeingHit : MonoBehaviour {
	
	public int hitPoint = -12;
	
	public float health = 100;
	
	public Transform particleHit;
	
	public float enemyHitRecoveryTimeRate = 1;
	
	private float nextTime;
	
	private bool beingHit = false;
	private bool isSendMessage=false;
	
	private GameObject GameManager;
	private GameObject SoundFX;
	private GameObject thePlayer;
	
	/// <summary>
	/// True when the game manager or SoundFX was not found, so sound calls are skipped.
	/// </summary>
	private bool noSoundFX = false;
	
	public GameObject theScoreEffect;
	private bool isShowScore;
	
	
	public virtual void Start () {
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null)
		{
			Debug.Log("AI_ogre2_BeingHit : Cannot start, GameManager not found");
			noSoundFX = true;
		}
		else
		{
			SoundFX = GameObject.Find("SoundFX");
			if(SoundFX == null)
			{
				Debug.Log("AI_ogre2_BeingHit : SoundFX not found");
				noSoundFX = true;
			}			
			
			thePlayer = GameObject.Find("Ixrotra");
			
			// Runs whenever the game manager exists, whether or not the player was found.
			nextTime = Time.time;
				
		}//gamemanager null check

	}//start


	public virtual void  FixedUpdate () {
		
		if(health <= 0)
		{
			// Latch so that the death message is sent a single time while health remains
			// non-positive.
			if(isSendMessage==false)
			{
				//send to parent : doanimdeath
				SendMessageUpwards("doAnimDeath");
			
				isSendMessage = true;
			}
		}
		
		if(beingHit)
		{
			// Default recovery rate 1 gives 0.5 seconds between the contact and the end of the
			// hit.
			if(Time.time > nextTime+enemyHitRecoveryTimeRate/2)
			{
				// Health makes a round trip: the parent broadcasts it back down to
				// UpdateHealthFromHost on every child.
				sendUpdateHealthToHost();
		
				beingHit = false;
				
				nextTime = Time.time;
			
				SendMessageUpwards("doHitRecovery");
			}
		}
		
	}


	public virtual void  OnTriggerEnter ( Collider other  ) {
		
		// Blocks repeated damage from the same swing until FixedUpdate clears beingHit.
		if(beingHit == false)
		{
			// Each block adds hitPoint minus a static weapon power: hitPoint -12 and axePower 5
			// cost 17 health, so 100 becomes 83.
			if(other.gameObject.name == "AxeCollider")
			{
				
				// particle when hit
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if(noSoundFX==false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				//send ai to take damage
				SendMessageUpwards("doAnimHit");
				
				//accumulate damage
				health = health + (hitPoint - Ixrotra.axePower);
				
				beingHit = true;
				
			}
			
			
			if(other.gameObject.name == "HammerCollider")
			{
				
				// particle when hit
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if(noSoundFX==false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				//send ai to take damage
				SendMessageUpwards("doAnimHit");
				
				//accumulate damage
				health = health + (hitPoint - Ixrotra.hammerPower);
				
				beingHit = true;
				
			}
			
			
			if(other.gameObject.name == "MorningstarCollider")
			{
				
				// particle when hit
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if(noSoundFX==false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				//send ai to take damage
				SendMessageUpwards("doAnimHit");
				
				//accumulate damage
				health = health + (hitPoint - Ixrotra.morningstarPower);
				
				beingHit = true;
				
			}
			
			if(other.gameObject.name == "PickCollider")
			{
				
				// particle when hit
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if(noSoundFX==false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				//send ai to take damage
				SendMessageUpwards("doAnimHit");
				
				//accumulate damage
				health = health + (hitPoint - Ixrotra.pickPower);
				
				beingHit = true;
				
			}
			
			
             if(other.gameObject.name == "SwordCollider")
			{
				
				// particle when hit
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if(noSoundFX==false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				//send ai to take damage
				SendMessageUpwards("doAnimHit");
				
				//accumulate damage
				health = health + (hitPoint - Ixrotra.swordPower);
				
				beingHit = true;

			}
			
			// Every contact outside a hit restarts the recovery clock, even one whose name matched
			// no weapon.
			nextTime = Time.time;
		}//if being hit
		
		// Runs regardless of beingHit, sending doubleJump to the player on every footstep contact.
		if(other.gameObject.name == "footstep")
		{
			thePlayer.SendMessage("doubleJump");
		}
		
	}//OnTriggerEnter


	public virtual void  sendUpdateHealthToHost () {
		
		SendMessageUpwards("UpdateHealthToHost", health, SendMessageOptions.DontRequireReceiver);
		isShowScore = true;
		
	}//sendhealth


	/// <summary>
	/// Takes the value broadcast by the parent as the current health.
	/// </summary>
	public virtual void  UpdateHealthFromHost ( float theData  ) {
		health = theData;
		isShowScore = false;
	}


	public virtual void  Main () {}
}
