/*
 * Drives a ranged monster that walks until the player found in Awake comes within theDistance,
 * then halts, faces the player and, unless in its hit state, sends ThrowTheAxe to a single
 * head-mounted throw point at a fixed interval. Hit, recovery and death notices arrive by message
 * from a child; after death it unlocks accessingObject and is destroyed, leaving deathParticle at
 * DeadPoint.
 */
using UnityEngine;

public class AI_monster5 : MonoBehaviour {
	
	private Transform player;
	private Transform enemy;
	private GameObject HeadThrow;
	private GameObject deadPoint;

	private bool	flipflop					=	true;
	private float	nextTime;
	private bool	stopMoveTrigger;
	private bool	beingHit;
	private bool	beingdeath;

	public float	timeRate					=	3;
	public int		theDistance					=	10	;
	public Transform	deathParticle;
	public float	enemyAIspeed				=	1;
	public GameObject	accessingObject;
	
	void Awake ()
	{
		enemy = transform;
		GameObject ixrotra = GameObject.Find("Ixrotra");
		if (ixrotra != null)
			player = ixrotra.transform;
		if (player == null)
		{
			Debug.Log ("AI_monster5 : ixrotra not found! Cannot start!");
		}
	}
	// Use this for initialization
	
	void Start () {
		HeadThrow	=	transform.Find("U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/neckDummy/neck/head/ThrowingFire")?.gameObject;
		if (HeadThrow == null)
		{
			Debug.Log ("AI_monster5 : no Head throwing weapon");
		}	
		deadPoint = transform.Find("DeadPoint")?.gameObject;
		if (deadPoint == null)
		{
			Debug.Log ("AI_monster5 : no deadPoint gameobject");
		}
		else
		{
			animation["attack"].speed	=	animation["attack"].length	*	enemyAIspeed;
			// The throw interval is derived from the clip here rather than kept from the
			// inspector: a 2 s clip at enemyAIspeed 1 gives speed 2 and 1 s between throws, one
			// throw per loop.
			timeRate					=	(animation["attack"].length / enemyAIspeed / 2);
			nextTime					=	Time.time;
			animation["attack"].wrapMode = WrapMode.Loop;	//loop the throw and fire animation
			animation["attack"].weight	=	0.5f;							//for a blend effect of walking and attacking
			animation["death"].wrapMode = WrapMode.PingPong;
		}
		
	}
	
	void FixedUpdate () {
		if (beingdeath == false)
		{
			// StartMove goes out only on the step the player leaves range, guarded by
			// stopMoveTrigger, while Stop is resent on every step in range.
			if (Vector3.Distance(enemy.position, player.position) > theDistance)
			{
				if (stopMoveTrigger == true)
				{
					stopMoveTrigger	=	false;
					SendMessage("StartMove");
				}		
			}	
			else if ((player.position.y - enemy.position.y) >= 1)
			{
			}
			else
			{
				// Reached only within range with the player less than one unit above; higher up,
				// the monster neither halts nor attacks.
				transform.LookAt(player);
				stopMoveTrigger = true;
				SendMessage("Stop");
				if (beingHit == false)
				{
					animation.Play("attack");	
					// nextTime resets at each throw; time spent hit or out of range still counts
					// toward the next one.
					if (Time.time > nextTime + timeRate)
					{
						HeadThrow.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
						nextTime = Time.time;
					}
				}
				else
				{
					animation.CrossFade("idle");
				}
			}
		}
		else
		{
			// Destruction waits half the death clip's length after doAnimDeath set nextTime, and
			// AccessObject is resent on every step until then.
			doAccess();
			timeRate	=	animation["death"].length	/	2;
			animation.Play("death");
			if (Time.time > (nextTime + timeRate))
			{
				Instantiate (deathParticle, deadPoint.transform.position, transform.rotation);
				Destroy (gameObject);
			}
		}		
	}
	/// <summary>
	/// Echoes a child's reported health back down to every child.
	/// </summary>
	void UpdateHealthToHost (float theData)
	{
		BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
	}
	void doHitRecovery ()
	{
		beingHit = false;
	}
	void doAnimHit ()
	{

		beingHit = true;
	}
	void doAnimDeath ()
	{
		nextTime = Time.time;
		beingdeath = true;
	}
	void doAccess ()
	{
		if (accessingObject != null)
			accessingObject.SendMessage("AccessObject", true, SendMessageOptions.DontRequireReceiver);
	}
}
