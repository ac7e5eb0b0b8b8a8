/*
 * Tracks the guardian's health from weapon triggers and reports hits and death to the parent AI
 * through SendMessageUpwards. OnTriggerEnter takes hitPoint plus the matching Ixrotra weapon power
 * from health and sets beingHit. beingHit blocks further damage until FixedUpdate clears it after
 * half of enemyHitRecoveryTimeRate. When it clears, health is sent up as UpdateHealthToHost and
 * comes back down as UpdateHealthFromHost. Once health is at or below zero, doAnimDeath is sent a
 * single time.
 */
using UnityEngine;

[System.Serializable]
public class AI_DungeonGuardian_BeingHit : MonoBehaviour 
{
	public int hitPoint = -12;
	public float health = 100;
	public Transform particleHit;
	public float enemyHitRecoveryTimeRate = 1;
	
	private float nextTime;
	private bool beingHit;
	private bool isSendMessage;
	
	private GameObject GameManager;
	private GameObject SoundFX;
	private GameObject thePlayer;
	private bool noSoundFX;
	
	public GameObject theScoreEffect;
	private bool isShowScore;
	
	void Start()
	{
		GameManager = GameObject.Find("_gameManager");
		if (GameManager == null)	{ Debug.Log("AI_DungeonGuardian_BeingHit : Cannot start, GameManager not found"); noSoundFX = true; }
		else
		{
			SoundFX = GameObject.Find("SoundFX");
			if (SoundFX == null)
			{
				Debug.Log("AI_DungeonGuardian_BeingHit : SoundFX not found");
				noSoundFX = true;
			}
			
			thePlayer = GameObject.Find("Ixrotra");
			if (thePlayer == null) Debug.Log("AI_DungeonGuardian_BeingHit : Ixrotra not found, cannot start");
			else
			{
				nextTime = Time.time;
			}
		}
	}
	
	// FixedUpdate is called once per cycle
	void FixedUpdate()
	{
		// isSendMessage latches, so doAnimDeath goes up only once even though health stays at or
		// below zero.
		if (health <= 0 && !isSendMessage)
		{
			SendMessageUpwards("doAnimDeath");
			isSendMessage = true;
		}
		
		// With enemyHitRecoveryTimeRate 1, a hit at 10.0 s clears on the first physics step after
		// 10.5 s.
		if (beingHit && Time.time > nextTime + enemyHitRecoveryTimeRate/2)
		{
			sendUpdateHealthToHost();
			beingHit = false;
			nextTime = Time.time;
			SendMessageUpwards("doHitRecovery");
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (!beingHit)
		{
			if (other.gameObject.name == "AxeCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");
				// hitPoint is negative, so health falls by its size plus the weapon power:
				// hitPoint -12 and axePower 3 take 15 from health.
				health += hitPoint - Ixrotra.axePower;
				beingHit = true;
			}
		
			if (other.gameObject.name == "HammerCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");	
				health += hitPoint - Ixrotra.hammerPower;
				beingHit = true;
			}
		
			if (other.gameObject.name == "MorningstarCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");
				health += hitPoint - Ixrotra.morningstarPower;
				beingHit = true;
			}
		
			if (other.gameObject.name == "PickCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");	
				health += hitPoint - Ixrotra.pickPower;
				beingHit = true;
			}
		
			if (other.gameObject.name == "SwordCollider")
			{
				Instantiate(particleHit, transform.position, transform.rotation);
				if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
				SendMessageUpwards("doAnimHit");	
				health += hitPoint - Ixrotra.swordPower;
				beingHit = true;
			}
		
			// Runs for any object that enters while no hit is active, so non-weapon contacts also
			// restart nextTime.
			nextTime = Time.time;
		}
		
		// Checked whatever beingHit is: an object named footstep touching this trigger sends
		// doubleJump to Ixrotra.
		if (other.gameObject.name == "footstep") thePlayer.SendMessage("doubleJump");
	}

	void sendUpdateHealthToHost()
	{
		SendMessageUpwards("UpdateHealthToHost", health, SendMessageOptions.DontRequireReceiver);
		
		isShowScore = true;
	}
	
	void UpdateHealthFromHost(float theData)
	{
		// Overwrites health with the value relayed back by AI_DungeonGuardian.UpdateHealthToHost.
		health = theData;
		isShowScore = false;
	}
}
