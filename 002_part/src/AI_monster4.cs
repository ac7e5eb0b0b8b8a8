/*
 * Drives a ranged monster that walks until the player found in Awake comes within theDistance,
 * then halts, faces the player and throws from two hand-mounted throw points in turn. A
 * hit-handling child reports hits, recovery and death back through doAnimHit, doHitRecovery and
 * doAnimDeath, and UpdateHealthToHost echoes that child's health back down to every child.
 * FixedUpdate reads player on every step and deadPoint once dying, so both lookups are expected to
 * succeed first.
 */
using UnityEngine;

/// <summary>
/// Stops and throws fire at the player inside theDistance, walks on outside it, and on death
/// unlocks accessingObject and leaves a particle burst at DeadPoint. Needs an object named "Ixrotra"
/// in the scene.
/// </summary>
public class AI_monster4 : MonoBehaviour {
	
	private Transform player;
	private Transform enemy;
	private GameObject leftHandThrow;
	private GameObject rightHandThrow;
	private GameObject deadPoint;

	private bool	flipflop					=	true; //coz there are two throw weapon on the enemy, will use a toggler 
	/// <summary>
	/// Time of the last throw, or of doAnimDeath once dying; the next throw, or the destruction,
	/// waits until timeRate has passed beyond it.
	/// </summary>
	private float	nextTime;
	/// <summary>
	/// Set while halted in range, so StartMove goes out only once, on the step the player leaves
	/// range.
	/// </summary>
	private bool	stopMoveTrigger;
	private bool	beingHit;
	private bool	beingdeath;

	/// <summary>
	/// Only the first throw uses the inspector value; every throw then replaces it with the other
	/// hand's rate.
	/// </summary>
	public float	timeRate					=	3;
	public float	leftTimeRate				=	3;
	public float	rightTimeRate				=	3;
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
			Debug.Log ("AI_monster4 : ixrotra not found! Cannot start!");
		}
	}
	// Use this for initialization
	
	void Start () {
		leftHandThrow	=	transform.Find("U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/lCollar/lShldr/lForeArm/lHand/leftThrowingFire")?.gameObject;
		if (leftHandThrow == null)
		{
			Debug.Log ("AI_monster4 : no left hand throwing weapon");
		}
		rightHandThrow	=	transform.Find("U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
		if (rightHandThrow == null)
		{
			Debug.Log ("AI_monster4 : no right hand throwing weapon");
		}
		deadPoint = transform.Find("DeadPoint")?.gameObject;
		if (deadPoint == null)
		{
			Debug.Log ("AI_monster4 : no deadPoint gameobject");
		}
		else
		{
			// Speed scales with clip length, so one loop lasts 1 / enemyAIspeed seconds: a 2 s
			// clip at enemyAIspeed 1 gets speed 2, loops every second, and each hand's rate
			// becomes 2 / 1 / 2 = 1 s.
			animation["attack"].speed	=	animation["attack"].length	*	enemyAIspeed;
			leftTimeRate				=	(animation["attack"].length / enemyAIspeed / 2);
			rightTimeRate				=	(animation["attack"].length / enemyAIspeed / 2);
			nextTime					=	Time.time;
			animation["attack"].wrapMode = WrapMode.Loop;	
			animation["death"].wrapMode = WrapMode.PingPong;
		}
		
	}
	
	void FixedUpdate () {
		if (beingdeath == false)
		{
			// The middle branch does nothing while the player stands one unit or more above the
			// monster, so it neither halts nor attacks then.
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
				transform.LookAt(player);
				stopMoveTrigger = true;
				// Stop is resent on every step in range; only StartMove is edge-triggered.
				SendMessage("Stop");
				if (beingHit == false)
				{
					animation.Play("attack");	
					// Left throws first because flipflop starts true, and the two hands' rates
					// then alternate as the wait before each next throw.
					if (Time.time > nextTime + timeRate)
					{
						if (flipflop == true)
						{
							leftHandThrow.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
							timeRate = rightTimeRate;	//set others hand...left/right hand somehow has different time rate....
							flipflop = false;
						}
						else
						{
							rightHandThrow.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
							timeRate = leftTimeRate;	//set others hand...left/right hand somehow has different time rate....
							flipflop = true;
						}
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
			// While dying, AccessObject is resent on every step, and the object is destroyed half
			// the death clip's length after doAnimDeath set nextTime.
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
	/// Receives the hit-handling child's health and broadcasts it back to every child through
	/// UpdateHealthFromHost.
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
