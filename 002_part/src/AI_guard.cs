using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Guard controller. When the player is within theDistance it stops moving, faces the player and
/// plays the attack on a timer. After doAnimDeath it plays the death clip, signals accessingObject
/// and then removes itself.
/// </summary>
[Serializable]
public class AI_guard : MonoBehaviour
{
    private Transform player;
    private Transform enemy;

    private GameObject leftHandThrow;
    private GameObject rightHandThrow;

    private GameObject deadPoint;

    private float nextTime;

    private bool stopMoveTrigger = false;

    private bool beingHit = false;
    private bool beingdeath = false;

    // Public var's
    public float timeRate = 3.0f;      //Different Spawn time, that decided in Inspector
    public float leftTimeRate = 3.0f;
    public float rightTimeRate = 3.0f;
    public float theDistance = 10.0f;

    public Transform deathParticle;
    public float enemyAIspeed = 1.0f;

    public GameObject accessingObject;

    void Awake()
    {
        // Cached so the distance check in FixedUpdate compares this transform with the player's.
        enemy = transform;
        // find our player
        player = GameObject.Find("Ixrotra")?.transform;
        if (player == null)
        {
            // check the player has loaded correctly or not
            Debug.Log("AI_npc1_knight : ixrotra not found! Cannot start!");
        }
    }

    void Start()
    {
        // find our right hand throw gameobject
        rightHandThrow = transform.Find("U3DRoot/SceneRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
        if (rightHandThrow == null)
        {
            // check the rightHandThrow gameobject has been set correctly or not
            Debug.Log("AI_guard : no right hand throwing weapon");
        }

        // find our deadPoint gameobject
        deadPoint = transform.Find("DeadPoint")?.gameObject;
        // The attack speed, rate and wrap modes are only set up when DeadPoint exists. With a 2 s
        // attack clip and enemyAIspeed 1, the attack speed is 2 and rightTimeRate is 2 / 1 / 2 = 1
        // s.
        if (deadPoint == null)
        {
            // check the deadPoint gameobject has been set correctly or not
            Debug.Log("AI_guard : no deadPoint gameobject");
        }
        else
        {
            // for some weird reason, need to set animation speed here
            animation["attack"].speed = animation["attack"].length * enemyAIspeed;
            // added something here to account different speed of the attacking rate
            rightTimeRate = animation["attack"].length / enemyAIspeed / 2;

            // initial value
            nextTime = Time.time;

            // set "attack" animation wrapMode to playonce
            animation["attack"].wrapMode = WrapMode.Once;

            // set and adjust the animation weight so it will blend well
            animation["attack"].weight = 0.5f;

            // set "death" animation wrapMode to clampforever
            animation["death"].wrapMode = WrapMode.ClampForever;

            // make sure the hand throw is set to false
            WeaponState(false);

        }
    }

    /// <summary>
    /// Runs on the physics step, so all the timing below is checked at the fixed rate.
    /// </summary>
    void FixedUpdate()
    {
        if (!beingdeath)
        {
            // Check the possibility any npc/player is dead, else make this unit stop moving
            if (Vector3.Distance(enemy.position, player.position) <= theDistance)
            {
                //Next line is for check about Ixrotra height
                if (player.position.y - enemy.position.y >= 1)
                {
                    // please don't do this
                }
                else
                {
                    // Only turns when the player is less than one unit above, so the guard is not
                    // pitched up toward higher ground.
                    transform.LookAt(player);
                }

                // lets stop moving
                // set the trigger so we just notice the pathseeker component to stop moving once
                stopMoveTrigger = true;

                // Will stop moving and send the animation
                SendMessage("Stop");

                // Stop is sent every step while in range. stopMoveTrigger only makes sure
                // StartMove goes out once when the player leaves range.
                if (!beingHit)
                {
                    // we want to turn on the right hand
                    WeaponState(true);

                    // The attack keeps playing inside a window of timeRate from nextTime. The
                    // first window uses the Inspector value (3 s by default), later ones use
                    // rightTimeRate.
                    if (Time.time < nextTime + timeRate)
                    {
                        // play the throwing attack
                        animation.Play("attack");

                        timeRate = rightTimeRate;
                    }
                    else
                    {
                        // Restarting the window here means the attack resumes on the next step.
                        nextTime = Time.time;
                    }
                }

                else
                {
                    // lets turn off the hand since our general controler is hit
                    WeaponState(false);

                    // blend to idle while being hit
                    animation.CrossFade("idle");
                }

            }
            else if (stopMoveTrigger == true)
            {
                // set the trigger so we do not notice the pathseeker component to stop, once
                stopMoveTrigger = false;

                // will resume moving
                SendMessage("StartMove");
            }
        }
        else
        {
            // lets play the death animation
            doAccess();

            // Measured from the nextTime set in doAnimDeath. A 2 s death clip removes the guard 1
            // s after death. doAccess fires on every step until then.
            timeRate = animation["death"].length / 2;
            // play the death animation
            animation.Play("death");

            // lets wait animation to complete before deleting this instantiated model from the scene
            if (Time.time > nextTime + timeRate)
            {
                // Needs deadPoint, which is only looked up in Start.
                Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
                Destroy(gameObject);
            }

        }
    }

    /// <summary>
    /// Reached through SendMessageUpwards from the hit script. It pushes the health value back down
    /// to this object and all its children.
    /// </summary>
    void UpdateHealthToHost(float theData)
    {
        BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
    }

    void doHitRecovery()
    {
        beingHit = false;
    }

    /// <summary>
    /// Resetting nextTime here restarts the attack window once the hit recovery ends.
    /// </summary>
    void doAnimHit()
    {
        // set next time to now, unless the death timer runs on it
        if (!beingdeath) nextTime = Time.time;

        beingHit = true; // toggle this to true so the npc will stop throwing and please animate his hit animation
    }

    /// <summary>
    /// nextTime becomes the start of the death timer used in FixedUpdate.
    /// </summary>
    void doAnimDeath()
    {
        // reset the time
        nextTime = Time.time;

        beingdeath = true; // toggle this to true so the npc will stop throwing and please animate his death animation
    }

    void WeaponState(bool theData)
    {
        // rightHandThrow must have been found, or this call fails. Start only calls it when
        // DeadPoint was found.
        rightHandThrow.SetActiveRecursively(theData);
    }

    /// <summary>
    /// SendMessage to accessingObject tolerates a missing AccessObject receiver, and nothing is
    /// sent when no object is linked.
    /// </summary>
    void doAccess()
    {
        if (accessingObject != null)
        {
            accessingObject.SendMessage("AccessObject", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    #region INTERNAL

    void Main()
    {
    }

    #endregion
}
