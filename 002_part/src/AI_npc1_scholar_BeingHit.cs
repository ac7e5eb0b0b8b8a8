/*
 * Tracks an enemy's health from weapon trigger contacts and reports hits, recovery and death to a
 * parent AI through SendMessageUpwards. OnTriggerEnter ignores contacts while a hit is still being
 * processed; a contact with a named weapon collider spawns a hit particle, plays a sound, sends
 * doAnimHit upward and lowers health. FixedUpdate ends the hit after half the recovery rate, sends
 * health upward so the parent can broadcast it back through UpdateHealthFromHost, and then sends
 * doHitRecovery. Once health reaches zero or below, doAnimDeath goes upward a single time.
 */
using UnityEngine;

[System.Serializable]
public class AI_npc1_scholar_BeingHit : MonoBehaviour {
	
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
	/// Set when either the game manager or SoundFX is missing, so every sound call is skipped
	/// instead of going through a null SoundFX.
	/// </summary>
	private bool noSoundFX = false;
	
	public GameObject theScoreEffect;
	private bool isShowScore;
	
	
	public virtual void  Start () {
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null)
		{
			Debug.Log("AI_npc1_scholar_BeingHit : Cannot start, GameManager not found");
			noSoundFX = true;
		}
		else
		{
			SoundFX = GameObject.Find("SoundFX");
			if(SoundFX == null)
			{
				Debug.Log("AI_npc1_scholar_BeingHit : SoundFX not found");
				noSoundFX = true;
			}			
			
			thePlayer = GameObject.Find("Ixrotra");
			if(thePlayer == null)
				Debug.Log("AI_npc1_scholar_BeingHit : Ixrotra not found, cannot start");
			else
			{
				// nextTime is set here only when both the manager and the player are found;
				// otherwise it stays 0 until the first contact.
				nextTime = Time.time;
			}
				
		}//gamemanager null check

	}//start


	public virtual void  FixedUpdate () {
		
		if(health <= 0)
		{
			// isSendMessage latches, so doAnimDeath is sent once even though health stays at or
			// below zero on later steps.
			if(isSendMessage==false)
			{
				//send to parent : doanimdeath
				SendMessageUpwards("doAnimDeath");
			
				isSendMessage = true;
			}
		}
		
		if(beingHit)
		{
			
			// With the default enemyHitRecoveryTimeRate of 1, a hit ends 0.5 seconds after
			// nextTime, which OnTriggerEnter set at the moment of contact.
			if(Time.time > nextTime+enemyHitRecoveryTimeRate/2)
			{
				// The parent's UpdateHealthToHost broadcasts this value back down to every child's
				// UpdateHealthFromHost.
				sendUpdateHealthToHost();
		
				beingHit = false;
				
				nextTime = Time.time;
			
				SendMessageUpwards("doHitRecovery");
			}
		}
		
	}


	public virtual void  OnTriggerEnter ( Collider other  ) {
		
		// While beingHit is true, weapon contacts do nothing, so a swing that touches the collider
		// on several frames deals damage only once per recovery window.
		if(beingHit == false)
		{
			// Damage adds hitPoint minus the player's static weapon power: with hitPoint -12 and
			// axePower 3, health drops by 15, for example from 100 to 85. The other weapon blocks
			// differ only in which power they subtract.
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
			
			// Any trigger contact while not being hit restarts nextTime, including one that
			// matched no weapon name.
			nextTime = Time.time;
		}//being hit
		
		// Checked outside the beingHit guard, so every footstep contact asks the player to double
		// jump, even during hit recovery or death.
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
	/// Takes the parent's broadcast value as the current health.
	/// </summary>
	public virtual void  UpdateHealthFromHost ( float theData  ) {
		health = theData;
		isShowScore = false;
	}


	public virtual void  Main () {}
}
