/*
 * Turns weapon trigger contacts into damage and reports to the parent AI by message: doAnimHit on
 * each accepted hit, doHitRecovery when the recovery wait passes, doAnimDeath once when health
 * reaches zero, and UpdateHealthToHost with the current health after each recovery. beingHit locks
 * out further hits until FixedUpdate clears it, so one contact counts as one hit. Health sent
 * upward comes back through UpdateHealthFromHost, which overwrites the field.
 */
using UnityEngine;

public class AI_monster4_BeingHit : MonoBehaviour {
	
	/// <summary>
	/// Added to health on each hit together with the weapon's power: with hitPoint -12 and a weapon
	/// power of 3, health goes from 100 to 85.
	/// </summary>
	public	int			hitPoint				=	-12;
	public	float		health					=	100;
	public	Transform	particleHit;
	/// <summary>
	/// Recovery waits half this value; at 1, the lock clears after more than 0.5 s.
	/// </summary>
	public	float		enemyHitRecoveryTimeRate=	1;
	
	private	float		nextTime;
	private	bool		beingHit;	//toggler
	private	bool		isSendMessage;
	
	private GameObject	GameManager;
	private GameObject	SoundFX;
	private GameObject	thePlayer;
	private	bool		noSoundFX;
	
	public	GameObject	theScoreEffect;
	private	bool		isShowScore;

	// Use this for initialization
	void Start () {
		// Without the game manager, neither SoundFX nor the player is looked up, so sound is
		// turned off here.
		GameManager	=	GameObject.Find("_gameManager");
		if (GameManager == null)
		{
			Debug.Log ("AI_monster4_BeingHit : Cannot start, GameManager not found");
			noSoundFX = true;
		}
		else
		{
			SoundFX		=	GameObject.Find("SoundFX");
			if (SoundFX == null)
			{
				Debug.Log ("AI_monster4_BeingHit : SoundFX not found");
				noSoundFX	=	true;
			}
			
			thePlayer	=	GameObject.Find("Ixrotra");
			if (thePlayer == null)
			{
				Debug.Log ("AI_monster1_BeingHit : Ixrotra not found, cannot start");
			}
			else
			{
				nextTime	=	Time.time;		//time rate starting point
				return;
			}
		}
	}
	
	void FixedUpdate () {
	
		// isSendMessage latches, so doAnimDeath goes out only on the first step that health is at
		// or below zero, even if health keeps changing.
		if (health <= 0 && isSendMessage == false)
		{
			SendMessageUpwards("doAnimDeath");
			isSendMessage = true;
		}
		
		if (beingHit == true)
		{
			// Runs once per hit: it reports health, lifts the lock, and doHitRecovery lets the
			// parent AI stop cross-fading to idle.
			if (Time.time > nextTime	+	enemyHitRecoveryTimeRate/2)
			{
				sendUpdateHealthToHost();	//display text above the sprite......
				beingHit	=	false;
				nextTime	=	Time.time;
				SendMessageUpwards("doHitRecovery");
			}
		}
	}
	void OnTriggerEnter ( Collider other ) 
	{
		//this is for when the thing being hit..
		if (beingHit == false)	//so won"t get stuck
		{
			// Each of the five weapon names has its own branch; each one spawns the hit effect,
			// plays sound 15, notifies the parent and adds hitPoint minus that weapon's power to
			// health.
			if (other.gameObject.name == "AxeCollider")
			{
				Instantiate (particleHit, transform.position, transform.rotation);
				if (noSoundFX == false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);		//for hit, is 15 as to value
				SendMessageUpwards("doAnimHit");
				health	+=	(hitPoint	-	Ixrotra.axePower);	//reduce here
				beingHit	=	true;
			}
			if (other.gameObject.name == "HammerCollider")
			{
				Instantiate (particleHit, transform.position, transform.rotation);
				if (noSoundFX == false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);		//for hit, is 15 as to value
				SendMessageUpwards("doAnimHit");
				health	+=	(hitPoint	-	Ixrotra.hammerPower);	//reduce here
				beingHit	=	true;
			}
			if (other.gameObject.name == "MorningstarCollider")
			{
				Instantiate (particleHit, transform.position, transform.rotation);
				if (noSoundFX == false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);		//for hit, is 15 as to value
				SendMessageUpwards("doAnimHit");
				health	+=	(hitPoint	-	Ixrotra.morningstarPower);	//reduce here
				beingHit	=	true;
			}
			if (other.gameObject.name == "PickCollider")
			{
				Instantiate (particleHit, transform.position, transform.rotation);
				if (noSoundFX == false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);		//for hit, is 15 as to value
				SendMessageUpwards("doAnimHit");
				health	+=	(hitPoint	-	Ixrotra.pickPower);	//reduce here
				beingHit	=	true;
			}	
			
			if (other.gameObject.name == "SwordCollider")
			{
				Instantiate (particleHit, transform.position, transform.rotation);
				if (noSoundFX == false)
					SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);		//for hit, is 15 as to value
				SendMessageUpwards("doAnimHit");
				health	+=	(hitPoint	-	Ixrotra.swordPower);	//reduce here
				beingHit	=	true;
			}
			

			
			// Reset for any trigger entered while unlocked, whatever its name, so the recovery
			// wait counts from the latest such contact.
			nextTime	=	Time.time;
		}
		// Checked even while locked: a footstep contact asks the player to double jump.
		if (other.gameObject.name == "footstep")
		{
			thePlayer.SendMessage("doubleJump");
		}
	}
	
	/// <summary>
	/// Health goes up to the parent AI, which broadcasts it back, so UpdateHealthFromHost receives
	/// the same value; isShowScore stays true between the two.
	/// </summary>
	void sendUpdateHealthToHost()
	{
		SendMessageUpwards("UpdateHealthToHost", health, SendMessageOptions.DontRequireReceiver);
		isShowScore	=	true;
	}

	void UpdateHealthFromHost (float theData)
	{
		health	=	theData;
		isShowScore	=	false;
	}
}
