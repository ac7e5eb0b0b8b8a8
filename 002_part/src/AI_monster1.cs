using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Monster controller. It works like the guard but alternates throws between the left and right
/// hand on a timer, and keeps the attack clip looping.
/// </summary>
[Serializable]
public class AI_monster1 : MonoBehaviour
{
    private Transform player;
    private Transform enemy;

    private GameObject leftHandThrow;
    private GameObject rightHandThrow;

    private GameObject deadPoint;

    /// <summary>
    /// True means the next throw comes from the left hand.
    /// </summary>
    private bool flipflop = true;

    private float nextTime;

    private bool stopMoveTrigger = false;

    private bool beingHit = false;
    private bool beingdeath = false;

    // Public var's
    public float timeRate = 3.0f;      //Different Spawn time, that decided in Inspector
    public float leftTimeRate = 3.0f;
    public float rightTimeRate = 3.0f;
    /// <summary>
    /// An int here, so the range can only be set in whole units.
    /// </summary>
    public int theDistance = 10;

    public Transform deathParticle;
    public float enemyAIspeed = 1.0f;

    public GameObject accessingObject;

    void Awake()
    {
        enemy = transform;
        // find our player
        player = GameObject.Find("Ixrotra")?.transform;
        if (player == null)
        {
            // check the player has loaded correctly or not
            Debug.Log("AI_monster1 : ixrotra not found! Cannot start!");
        }
    }

    void Start()
    {
        // find our left hand throw gameobject
        leftHandThrow = transform.Find("U3DRoot/hip/abdomen/chest/lCollar/lShldr/lForeArm/lHand/leftThrowingFire")?.gameObject;
        if (leftHandThrow == null)
        {
            // check the leftHandThrow gameobject has been set correctly or not
            Debug.Log("AI_monster1 : no left hand throwing weapon");
        }

        // find our right hand throw gameobject
        rightHandThrow = transform.Find("U3DRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
        if (rightHandThrow == null)
        {
            // check the rightHandThrow gameobject has been set correctly or not
            Debug.Log("AI_monster1 : no right hand throwing weapon");
        }
        deadPoint = transform.Find("DeadPoint")?.gameObject;
        // The rates are only set when DeadPoint exists. With a 2 s attack clip and enemyAIspeed 1,
        // each hand's rate is 2 s and the throws alternate every 2 s.
        if (deadPoint == null)
        {
            // check the deadPoint gameobject has been set correctly or not
            Debug.Log("AI_monster1 : no deadPoint gameobject");
        }
        else
        {

            // for some weird reason, need to set animation speed here
            animation["attack"].speed = animation["attack"].length * enemyAIspeed;
            // added something here to account different speed of the attacking rate
            leftTimeRate = animation["attack"].length / enemyAIspeed;
            rightTimeRate = animation["attack"].length / enemyAIspeed;

            // initial value
            nextTime = Time.time;

            // set "attack" animation wrapMode to pingpong
            animation["attack"].wrapMode = WrapMode.PingPong;

            // set "death" animation wrapMode to clampforever
            animation["death"].wrapMode = WrapMode.ClampForever;

        }
    }

    void FixedUpdate()
    {
        if (!beingdeath)
        {
            // Check the possibility any npc/player is dead, else make this unit stop moving
            if (Vector3.Distance(enemy.position, player.position) <= theDistance)
            {
                //Next line is for check about Ixrotra height
                if (player.position.y - enemy.position.y < 1)
                {
                    transform.LookAt(player);
                }

                // lets stop moving
                // set the trigger so we just notice the pathseeker component to stop moving once
                stopMoveTrigger = true;

                // Will stop moving and send the animation
                SendMessage("Stop");

                // The attack clip plays every step. The actual throws are timed separately below.
                if (!beingHit)
                {
                    // we want to turn on the hands again, as the guard does
                    WeaponState(true);

                    // plays attack animation
                    animation.Play("attack");

                    // nextTime is not reset by doAnimHit here. If the window has already passed
                    // during a hit, a throw fires on the first step after recovery.
                    if (Time.time > nextTime + timeRate)
                    {
                        // do left hand and right hand throw
                        if (flipflop)
                        {
                            leftHandThrow.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
                            // After a left throw, the wait before the right throw is
                            // rightTimeRate.
                            timeRate = rightTimeRate;
                            flipflop = false;
                        }
                        else
                        {
                            rightHandThrow.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
                            timeRate = leftTimeRate;
                            flipflop = true;
                        }
                        // Restarts the timer from this throw.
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

            // Half the death clip, counted from doAnimDeath. doAccess is sent on every step until
            // removal.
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
    /// Sends health from the hit script back down to this object and all its children.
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
    /// Unlike the guard, this leaves nextTime alone, so the throw timer keeps running through a
    /// hit.
    /// </summary>
    void doAnimHit()
    {
        beingHit = true; // toggle this to true so the npc will stop throwing and please animate his hit animation
    }

    void doAnimDeath()
    {
        // reset the time
        nextTime = Time.time;

        beingdeath = true; // toggle this to true so the npc will stop throwing and please animate his death animation
    }

    /// <summary>
    /// Both hand objects must have been found. SetActiveRecursively switches their children as
    /// well.
    /// </summary>
    void WeaponState(bool theData)
    {
        leftHandThrow.SetActiveRecursively(theData);
        rightHandThrow.SetActiveRecursively(theData);
    }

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
