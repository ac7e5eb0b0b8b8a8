/*
 * Runs a two-handed ranged enemy. On each physics step it measures the distance to the object
 * named Ixrotra. Within theDistance, it stops moving, faces the player and sends throw commands to
 * a left-hand and a right-hand child throw point in turn. A hit component lower in the hierarchy
 * sends doAnimHit, doHitRecovery and doAnimDeath up by message, and the flags these set decide
 * whether the enemy attacks, idles or plays the death sequence. Health passes up through
 * UpdateHealthToHost and is broadcast back down to the children. Start only configures the
 * animations when a DeadPoint child exists.
 */
using System;

[Serializable]
public class AI_monster2 : UnityEngine.MonoBehaviour
{
    private UnityEngine.Transform player;
    private UnityEngine.Transform enemy;
    private UnityEngine.GameObject leftHandThrow;
    private UnityEngine.GameObject rightHandThrow;
    private UnityEngine.GameObject deadPoint;
    /// <summary>
    /// Chooses the hand for the next throw: true throws with the left hand. The value flips after
    /// each throw, so the hands alternate.
    /// </summary>
    private bool flipflop = true;
    /// <summary>
    /// Holds Time.time of the last throw, or of the death signal. The throw wait and the destroy
    /// delay are both measured from it.
    /// </summary>
    private float nextTime;
    /// <summary>
    /// Set while the player is in range, so StartMove is sent once when the player leaves rather
    /// than on every step.
    /// </summary>
    private bool stopMoveTrigger;
    private bool beingHit;
    private bool beingdeath;
    public float timeRate = 3f;
    public float leftTimeRate = 3f;
    public float rightTimeRate = 3f;
    public int theDistance = 10;
    public UnityEngine.Transform deathParticle;
    public float enemyAIspeed = 1f;
    public UnityEngine.GameObject accessingObject;

    public virtual void Awake()
    {
        enemy = transform;
        UnityEngine.GameObject playerObject = UnityEngine.GameObject.Find("Ixrotra");
        if (playerObject != null) player = playerObject.transform;
        if (player == null) UnityEngine.Debug.Log("AI_monster2 : ixrotra not found! Cannot start!");
    }

    public virtual void Start()
    {
        leftHandThrow = transform.Find("U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/lCollar/lShldr/lForeArm/lHand/leftThrowingFire")?.gameObject;
        if (leftHandThrow == null) UnityEngine.Debug.Log("AI_monster2 : no left hand throwing weapon");
        rightHandThrow = transform.Find("U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
        if (rightHandThrow == null) UnityEngine.Debug.Log("AI_monster2 : no right hand throwing weapon");
        deadPoint = transform.Find("DeadPoint")?.gameObject;
        if (deadPoint == null) UnityEngine.Debug.Log("AI_monster2 : no deadPoint gameobject");
        else
        {
            // A clip of length L played at speed L times enemyAIspeed finishes in 1/enemyAIspeed
            // seconds. For example, a 2 s clip with enemyAIspeed 1 runs at speed 2 and lasts 1 s.
            animation["attack"].speed = animation["attack"].length * enemyAIspeed;
            // Each hand waits clip length / enemyAIspeed between throws, e.g. 2 / 1 = 2 s.
            // timeRate itself is not set here, so the first throw waits its inspector value (3 s
            // by default), counted from nextTime below.
            leftTimeRate = animation["attack"].length / enemyAIspeed;
            rightTimeRate = animation["attack"].length / enemyAIspeed;
            nextTime = UnityEngine.Time.time;
            animation["attack"].wrapMode = UnityEngine.WrapMode.PingPong;
            // ClampForever keeps the last death frame on screen while the destroy delay runs.
            animation["death"].wrapMode = UnityEngine.WrapMode.ClampForever;
        }
    }

    public virtual void FixedUpdate()
    {
        if (!beingdeath)
        {
            if (UnityEngine.Vector3.Distance(enemy.position, player.position) <= theDistance)
            {
                // The enemy turns only when the player is less than 1 unit higher. A player 1 unit
                // or more above leaves the enemy's facing unchanged.
                if (player.position.y - enemy.position.y < 1) transform.LookAt(player);

                stopMoveTrigger = true;

                // Sent on every in-range step with the default option, so a component on this
                // object must handle Stop.
                SendMessage("Stop");

                if (!beingHit)
                {// if not being hit
                    animation.Play("attack");

                    // Example: the last throw happened at 10.0 and timeRate is 2. The next throw
                    // fires on the first step after 12.0.
                    if (UnityEngine.Time.time > (nextTime + timeRate))
                    {
                        if (flipflop)
                        {
                            leftHandThrow.SendMessage("ThrowTheAxe", true, UnityEngine.SendMessageOptions.DontRequireReceiver);
                            // After a left throw, the wait switches to the right hand's rate, so
                            // each wait belongs to the hand that throws next.
                            timeRate = rightTimeRate;
                            flipflop = false;
                        }
                        else
                        {
                            rightHandThrow.SendMessage("ThrowTheAxe", true, UnityEngine.SendMessageOptions.DontRequireReceiver);
                            timeRate = leftTimeRate;
                            flipflop = true;
                        }

                        nextTime = UnityEngine.Time.time;
                    }
                }
                else
                {
                    animation.CrossFade("idle");
                }
            }
            else
            {
                if (stopMoveTrigger)
                {
                    stopMoveTrigger = false;
                    // The flag is cleared first, so the following out-of-range steps send nothing
                    // more.
                    SendMessage("StartMove");
                }
            }
        }
        else
        {//else being death
            // Called on every step of the death sequence, so AccessObject keeps arriving until the
            // object is destroyed.
            doAccess();
            // Example: a 3 s death clip destroys the enemy 1.5 s after doAnimDeath set nextTime.
            timeRate = animation["death"].length / 2;
            animation.Play("death");

            if (UnityEngine.Time.time > (nextTime + timeRate))
            {
                // The particle spawns at the DeadPoint child found in Start, using this object's
                // rotation.
                UnityEngine.Object.Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void UpdateHealthToHost(float theData)
    {
        // Reached through SendMessageUpwards from the hit component. The broadcast goes to this
        // object and all its children, so every hit component below ends up holding the same
        // health value.
        BroadcastMessage("UpdateHealthFromHost", theData, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }

    public virtual void doHitRecovery()
    {
        // Sent by the hit component once its recovery delay ends, which lets the attack resume.
        beingHit = false;
    }

    public virtual void doAnimHit()
    {
        beingHit = true;
    }

    /// <summary>
    /// Sent once by the hit component when its health drops to zero or below.
    /// </summary>
    public virtual void doAnimDeath()
    {
        nextTime = UnityEngine.Time.time;//this line here is prevent from dead point particle throwing immediatelly. the timeRate from death length make time delay.
        beingdeath = true;
    }

    public virtual void doAccess()
    {
        // An unassigned accessingObject is skipped. Otherwise AccessObject(true) is sent, and a
        // missing receiver is tolerated.
        if (accessingObject != null) accessingObject.SendMessage("AccessObject", true, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }
}
