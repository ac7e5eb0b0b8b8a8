/*
 * Runs a ranged enemy with a single throw point on its head. Each physics step compares the
 * distance to the object named Ixrotra with theDistance. In range, the enemy stops, faces the
 * player, plays its attack and sends ThrowTheAxe to the head point once every timeRate seconds.
 * Out of range, it sends StartMove once. A hit component below it reports hits, recovery and death
 * upward, which switches it between attack, idle and a timed death that ends in a particle and
 * destruction.
 */
using System;

[Serializable]
public class AI_monster3 : UnityEngine.MonoBehaviour
{
    private UnityEngine.Transform player;
    private UnityEngine.Transform enemy;
    private UnityEngine.GameObject HeadThrow;// หัวขว้างไฟ monster3
    private UnityEngine.GameObject deadPoint;
    private bool flipflop = true;
    /// <summary>
    /// Time of the last throw or of the death signal, and the base for both waits.
    /// </summary>
    private float nextTime;
    private bool stopMoveTrigger;
    private bool beingHit;
    private bool beingdeath;
    public float timeRate = 3f;
    public int theDistance = 10;
    public UnityEngine.Transform deathParticle;
    public float enemyAIspeed = 1f;
    public UnityEngine.GameObject accessingObject;

    public virtual void Awake()
    {
        enemy = transform;
        UnityEngine.GameObject playerObject = UnityEngine.GameObject.Find("Ixrotra");
        if (playerObject != null) player = playerObject.transform;
        if (player == null) UnityEngine.Debug.Log("AI_monster3 : ixrotra not found! Cannot start!");
    }

    public virtual void Start()
    {
        HeadThrow = transform.Find("U3DRoot/SceneRoot0/SceneRoot/hip/abdomen/chest/neckDummy/neck/head/ThrowingFire")?.gameObject;
        if (HeadThrow == null) UnityEngine.Debug.Log("AI_monster3 : no Head throwing weapon");
        deadPoint = transform.Find("DeadPoint")?.gameObject;
        if (deadPoint == null) UnityEngine.Debug.Log("AI_monster3 : no deadPoint gameobject");
        else
        {
            // The attack finishes in 1/enemyAIspeed seconds whatever its length. For example, a
            // 1.5 s clip at enemyAIspeed 0.5 runs at speed 0.75 for 2 s.
            animation["attack"].speed = animation["attack"].length * enemyAIspeed;
            // The inspector timeRate is replaced here. With that same clip, 1.5 / 0.5 gives 3 s
            // between throws.
            timeRate = animation["attack"].length / enemyAIspeed;
            nextTime = UnityEngine.Time.time;
            animation["attack"].wrapMode = UnityEngine.WrapMode.PingPong;
            // Halves the attack state's blend weight, which affects how it mixes with other
            // playing states.
            animation["attack"].weight = 0.5f;
            // Holds the final death frame while the destroy delay runs.
            animation["death"].wrapMode = UnityEngine.WrapMode.ClampForever;
        }
    }

    public virtual void FixedUpdate()
    {
        if (!beingdeath)
        {
            if (UnityEngine.Vector3.Distance(enemy.position, player.position) <= theDistance)
            {
                // A player 1 unit or more above is not faced, so the current facing stays.
                if (player.position.y - enemy.position.y < 1) transform.LookAt(player);

                stopMoveTrigger = true;

                // Sent on every in-range step with the default option, so this object needs a Stop
                // receiver.
                SendMessage("Stop");

                if (!beingHit)
                {// if not being hit
                    animation.Play("attack");

                    // Example: the previous throw was at 20.0 with timeRate 3, so the next fires
                    // on the first step after 23.0.
                    if (UnityEngine.Time.time > (nextTime + timeRate))
                    {
                        HeadThrow.SendMessage("ThrowTheAxe", true, UnityEngine.SendMessageOptions.DontRequireReceiver);// สั่งให้ Monster3 head ปล่อยไฟ
                        // Restarting the clock at the throw spaces throws evenly while the player
                        // stays in range.
                        nextTime = UnityEngine.Time.time;
                    }
                }
                else
                {
                    // While a hit is active, the enemy fades to idle instead of attacking and
                    // throws nothing.
                    animation.CrossFade("idle");
                }
            }
            else
            {
                if (stopMoveTrigger)
                {
                    // Cleared first, so StartMove goes out once per exit from range.
                    stopMoveTrigger = false;
                    SendMessage("StartMove");
                }
            }
        }
        else
        {//else being death
            // Called on every death step, so AccessObject is sent repeatedly until destruction.
            doAccess();
            // Half the death clip: a 2 s clip destroys the enemy 1 s after doAnimDeath.
            timeRate = animation["death"].length / 2;
            animation.Play("death");

            if (UnityEngine.Time.time > (nextTime + timeRate))
            {
                // Positioned at the DeadPoint child found in Start.
                UnityEngine.Object.Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void UpdateHealthToHost(float theData)
    {
        // The hit component's upward health report comes back down to this object and every child,
        // so all hit components below share one value.
        BroadcastMessage("UpdateHealthFromHost", theData, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }

    public virtual void doHitRecovery()
    {
        // Called when the hit component's recovery delay ends.
        beingHit = false;
    }

    public virtual void doAnimHit()
    {
        beingHit = true;
    }

    /// <summary>
    /// Sent once when the hit component's health falls to zero or below.
    /// </summary>
    public virtual void doAnimDeath()
    {
        nextTime = UnityEngine.Time.time;//this line here is prevent from dead point particle throwing immediatelly. the timeRate from death length make time delay.
        beingdeath = true;
    }

    public virtual void doAccess()
    {
        // Skipped when nothing is assigned. A missing AccessObject receiver is allowed.
        if (accessingObject != null) accessingObject.SendMessage("AccessObject", true, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }
}
