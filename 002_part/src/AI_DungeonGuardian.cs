/*
 * Makes a guardian enemy stand, turn and attack once Ixrotra comes within theDistance, and lets it
 * move again once Ixrotra leaves that range. Start finds the equipment by fixed bone paths, shows
 * either the lance or the stick, shows the helmet and shield by their flags, and sets up the
 * attack, death and run clips. FixedUpdate polls every physics step. AI_DungeonGuardian_BeingHit
 * sends doAnimHit, doHitRecovery and doAnimDeath upward to set beingHit and beingdeath, and its
 * health values pass back through UpdateHealthToHost. nextTime times the throws, and doAnimDeath
 * reuses it as the start of the death delay.
 */
using UnityEngine;

[System.Serializable]
public class AI_DungeonGuardian : MonoBehaviour
{
	public float timeRate = 3;
	public float leftTimeRate = 3;
	public float rightTimeRate = 3;
	/// <summary>
	/// Range in world units, compared with the straight-line distance to Ixrotra; with 10, the
	/// guardian attacks when Ixrotra is within 10 units.
	/// </summary>
	public int theDistance = 10;
	public Transform deathParticle;
	public bool activateStickOrLance;
	public bool activateHelmet;
	public bool activateShield;
	public float enemyAIspeed = 1;
	public GameObject accessingObject;
	private Transform player;
	private Transform enemy;

	private GameObject lanceCollider;
	private GameObject lance;

	private GameObject stickCollider;
	private GameObject stick;

	private GameObject helmet;	
	private GameObject shield;

	private GameObject deadPoint;
	
	private float nextTime = 0;
	
	/// <summary>
	/// Set while Ixrotra is in range, so StartMove is sent only once, on the first step after
	/// Ixrotra leaves range.
	/// </summary>
	private bool stopMoveTrigger;
	
	private bool beingHit;
	private bool beingdeath;
	
	void Awake()
	{
		enemy = transform;
		// Ixrotra is found by exact object name, and FixedUpdate reads player.position on every
		// step.
		player = GameObject.Find("Ixrotra")?.transform;
		if (player == null) Debug.Log("AI_DungeonGuardian : ixrotra not found! Cannot start!");
	}
	
	// Use this for initialization
	void Start() 
	{
		helmet = transform.Find("base/ventre/torse/cou/tete/front/helmet")?.gameObject;
		shield = transform.Find("base/ventre/torse/claviculeGauche/brasGauche/avantBrasGauche/poignetGauche/mainGauche/doigtsGauche/shield")?.gameObject;
		lance = transform.Find("base/ventre/torse/claviculeDroite/brasDroite/avantBrasDroite/poignetDroite/mainDroite/doigtsDroite/lance")?.gameObject;
		
		lanceCollider = transform.Find("base/ventre/torse/claviculeDroite/brasDroite/avantBrasDroite/poignetDroite/mainDroite/doigtsDroite/lance/lanceCollider")?.gameObject;
		if (lanceCollider == null) Debug.Log("AI_DungeonGuardian : no lance weapon");
		
		stick = transform.Find("base/ventre/torse/claviculeDroite/brasDroite/avantBrasDroite/poignetDroite/mainDroite/doigtsDroite/stick")?.gameObject;
		stickCollider = transform.Find("base/ventre/torse/claviculeDroite/brasDroite/avantBrasDroite/poignetDroite/mainDroite/doigtsDroite/stick/stickCollider")?.gameObject;
		if (stickCollider == null) Debug.Log("AI_DungeonGuardian : no stick weapon");
		
		lance.SetActiveRecursively(activateStickOrLance);
		stick.SetActiveRecursively(!activateStickOrLance);
		
		helmet.SetActiveRecursively(activateHelmet);
		shield.SetActiveRecursively(activateShield);
		
		deadPoint = transform.Find("DeadPoint")?.gameObject;
		if (deadPoint == null) Debug.Log("AI_DungeonGuardian : no deadPoint gameobject");
		else
		{
			animation["attack"].speed = animation["attack"].length * enemyAIspeed;
			// Half the attack clip length divided by speed: a 2-second clip at enemyAIspeed 1
			// gives 1 second between throws.
			leftTimeRate = animation["attack"].length / enemyAIspeed / 2;
			rightTimeRate = animation["attack"].length / enemyAIspeed / 2;
			
			// Starts the throw timer, so the first throw comes timeRate seconds after Start, and
			// the per-weapon rate applies after that.
			nextTime = Time.time;
			
			animation["attack"].wrapMode = WrapMode.PingPong;
			animation["attack"].speed = animation["attack"].length * 4;
			
			animation["death"].wrapMode = WrapMode.ClampForever;
			
			animation["run"].wrapMode = WrapMode.Loop;
		}
		
	}
	// FixedUpdate is called once per cycle
	void FixedUpdate() 
	{
		if (!beingdeath)
		{
			if (Vector3.Distance(enemy.position, player.position) <= theDistance)
			{
				// Turns to face Ixrotra only while Ixrotra is less than 1 unit higher than the
				// guardian; any amount lower also counts.
				if (player.position.y - enemy.position.y < 1) transform.LookAt(player);
				
				stopMoveTrigger = true;
				SendMessage("Stop");
			
				if (!beingHit)
				{
					animation.Play("attack");
					// Throws once more than timeRate seconds have passed since nextTime; the
					// weapon collider's ThrowTheAxe receiver does the actual throw.
					if (Time.time > nextTime + timeRate)
					{
						if (activateStickOrLance)
						{
							lanceCollider.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
							timeRate = rightTimeRate;
						}
						else if (!activateStickOrLance)
						{
							stickCollider.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
							timeRate = leftTimeRate;
						}
					
						nextTime = Time.time;
					}
				}
				else animation.CrossFade("idle");
			}
			else
			{
				// Without this latch, StartMove would be sent on every physics step while Ixrotra
				// is out of range.
				if (stopMoveTrigger)
				{
					stopMoveTrigger = false;
					SendMessage("StartMove");
				}
			}
		}
		else
		{
			// Destroys the guardian half the death clip's length after doAnimDeath set nextTime: a
			// 3-second clip removes it 1.5 seconds later and leaves deathParticle at DeadPoint.
			timeRate = animation["death"].length / 2;	// death
			animation.Play("death");
			if (Time.time > nextTime + timeRate)
			{
				Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
				Destroy(gameObject);
			}
		}
	}
	
	void UpdateHealthToHost(float theData)
	{
		// Relays the health value from the hit script back down to every child, so each
		// UpdateHealthFromHost receiver gets the same number.
		BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
	}
	
	void doHitRecovery()
	{
		beingHit = false;
	}
	
	void doAnimHit()
	{
		beingHit = true;
	}
	
	void doAnimDeath()
	{
		nextTime = Time.time;
		beingdeath = true;
	}
	
	void OnDestroy()
	{
		// Sends AccessObject with true to accessingObject, if one is set, whenever the guardian is
		// destroyed, including by the death path in FixedUpdate.
		if (accessingObject != null) accessingObject.SendMessage("AccessObject", true, SendMessageOptions.DontRequireReceiver);
	}
}
