/*
 * Handles an enemy taking weapon hits on its trigger. Each recognised weapon collider spawns the
 * hit particle, plays sound 15, asks the parent to play its hit animation and lowers health. A hit
 * sets beingHit, which blocks further hits until FixedUpdate's recovery timer runs out.
 * FixedUpdate then reports health upward and signals recovery, and it sends the death message once
 * health is zero or below. Health can also be replaced from outside through UpdateHealthFromHost.
 */
using UnityEngine;

public class AI_Goblin2_santa_BeingHit : MonoBehaviour
{
	// on Legs
	
	//damage from player
	public int hitPoint = -12;
	public float health = 100;
	public Transform particleHit;
	
	// RECOVERY
	public float enemyHitRecoveryTimeRate = 1f;
	/// <summary>
	/// Time of the most recent hit; the recovery window is measured from here.
	/// </summary>
	private float nextTime;
	private bool beingHit = false;
	/// <summary>
	/// Keeps doAnimDeath from being sent again on later physics steps once health is spent.
	/// </summary>
	private bool isSendMessage = false;
	
	//make sure it has a game manager for control
	private GameObject GameManager; //assing game manager from gameManager.cs
	
	//control the sound effects
	private GameObject SoundFX;
	private GameObject thePlayer;
	private bool noSoundFX;
	
	//show score when enemies are being hit
	public GameObject theScoreEffect;
	private bool isShowScore = false;
	
	void Start()
	{
		//get game manager
		GameManager = GameObject.Find("_gameManager");
		
		if (GameManager == null)
		{
			Debug.Log ("AI_Goblin2_BeingHit : Cannot start, GameManager not found");
			noSoundFX = true;
		}
		else
		{
			SoundFX = GameObject.Find("SoundFX");
			if (SoundFX == null)
		    {
			    Debug.Log ("AI_Goblin2_BeingHit : SoundFX not found");
			    noSoundFX = true;
		    }
			
			//double jump after passing the enemy: hardcoded this part
			thePlayer = GameObject.Find("Ixrotra");       
		    if (thePlayer == null)
			{
				Debug.Log("AI_Goblin2_BeingHit : Ixrotra not found, cannot start");
				return;
			}

			nextTime = Time.time;
		}
	}
	
	void FixedUpdate()
	{
		//Destroy this Enemy
		if (health <= 0 && !isSendMessage)
		{
			SendMessageUpwards("doAnimDeath");
			isSendMessage = true;
		}
		
		//recovery time
		if (beingHit)
		{
			// With the default rate of 1, recovery ends 0.5 seconds after the hit.
			if (Time.time > nextTime + (enemyHitRecoveryTimeRate/2))
			{
				// Health goes upward before doHitRecovery, so receivers see the new value first.
				sendUpdateHealthToHost();
				beingHit = false;
			   	nextTime = Time.time;
				SendMessageUpwards("doHitRecovery");
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		//prepare for next hit
		if (!beingHit)
		{
			if (other.gameObject.name == "AxeCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if (!noSoundFX)
				  this.SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
			    // Damage is the fixed hitPoint plus the weapon's power: from 100 health with an
			    // axe power of 3, health becomes 100 - 12 - 3 = 85.
			    this.health = this.health + hitPoint - Ixrotra.axePower;
				
				beingHit = true;
			}
			
			if (other.gameObject.name == "HammerCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if (!noSoundFX)
				  this.SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
			    this.health = this.health + hitPoint - Ixrotra.hammerPower;
				
				beingHit = true;
			}
			
			if (other.gameObject.name == "MorningstarCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if (!noSoundFX)
				  this.SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
			    this.health = this.health + hitPoint - Ixrotra.morningstarPower;
				
				beingHit = true;
			}
			
			if (other.gameObject.name == "PickCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if (!noSoundFX)
				  this.SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
			    this.health = this.health + hitPoint - Ixrotra.pickPower;
				
				beingHit = true;
			}
			
			if (other.gameObject.name == "SwordCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				
				if (!noSoundFX)
				  this.SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				
				SendMessageUpwards("doAnimHit");
			    this.health = this.health + hitPoint - Ixrotra.swordPower;
				
				beingHit = true;
			}
			
			// Any trigger entry outside recovery restarts the timer, including colliders that are
			// not weapons.
			nextTime = Time.time;			
		}
		
		// The footstep check runs whether or not the enemy is recovering.
		if (other.gameObject.name == "footstep")
		{
			thePlayer.SendMessage("doubleJump");
		}
	}
	
	public void sendUpdateHealthToHost()
	{
		SendMessageUpwards("UpdateHealthToHost", this.health, SendMessageOptions.DontRequireReceiver);
		isShowScore = true;
	}
	
	public void UpdateHealthFromHost(float theData)
	{
		// Overwrites local health; if the new value is zero or below, the next FixedUpdate sends
		// the death message.
		this.health = theData;
		isShowScore = false;
	}
	
}
