/*
 * Drives an enemy by its distance to the object named "Ixrotra". On each physics step it attacks
 * at close range, taunts and fires the head weapon on a timer at middle range, or sends StartMove
 * once the target goes beyond theFarDistance. Other components set the hit and death flags through
 * doAnimHit, doHitRecovery and doAnimDeath. FixedUpdate relies on Awake having found the target
 * and Start having found the weapons. When dead, it plays the death clip, then spawns a particle
 * and destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class AI_gigon : MonoBehaviour
{
    private Transform player;
    private Transform enemy;
    private GameObject leftHandThrow;
    private GameObject rightHandThrow;
    private GameObject headThrow;
    private GameObject deadPoint;
    private bool flipflop = true;
    public float timeRate = 3f;
    public float mouthTimeRate = 3f;
    public float leftTimeRate = 3f;
    public float rightTimeRate = 3f;
    /// <summary>
    /// Time of the last head throw, or of death once doAnimDeath runs.
    /// </summary>
    private float nextTime;
    /// <summary>
    /// Set after "Stop" is sent, so "StartMove" is sent only once when the target moves beyond
    /// theFarDistance.
    /// </summary>
    private bool stopMoveTrigger;
    public float theCloseDistance = 4f;
    public float theFarDistance = 25f;
    public Transform deathParticle;
    private bool beingHit;
    private bool beingdeath;
    public float enemyAIspeed = 1f;
    public GameObject accessingObject;

    public virtual void Awake() {
        enemy = transform;
        player = GameObject.Find("Ixrotra")?.transform;
        if (player == null) {
            Debug.Log("AI_gigon : ixrotra not found! Cannot start!");
            return;
        }
    }

    public virtual void Start() {
        leftHandThrow = transform.Find("U3DRoot/SceneRoot0/SceneRoot/hip/abdomen/chest/lCollar/lShldr/lForeArm/lHand/leftThrowingFire")?.gameObject;
        if (leftHandThrow == null)
            Debug.Log("AI_Gigon : no left hand throwing weapon");
        rightHandThrow = transform.Find("U3DRoot/SceneRoot0/SceneRoot/hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire")?.gameObject;
        if (rightHandThrow == null)
            Debug.Log("AI_Gigon : no right hand throwing weapon");
        headThrow = transform.Find("U3DRoot/SceneRoot0/SceneRoot/hip/abdomen/chest/neckDummy/neck/head/headThrowingFire")?.gameObject;
        if (headThrow == null)
            Debug.Log("AI_Gigon : no head throwing weapon");
        deadPoint = transform.Find("DeadPoint")?.gameObject;
        if (deadPoint == null) {
            Debug.Log("AI_Gigon : no deadPoint gameobject");
            return;
        }
        // Scales playback by clip length; a 2-second clip with enemyAIspeed 1 gets speed 2 and
        // finishes in about 1 second.
        animation["attack"].speed = animation["attack"].length * this.enemyAIspeed;
        // The same 2-second clip at speed 1 gives 1 second per hand.
        leftTimeRate = animation["attack"].length / this.enemyAIspeed / 2f;
        rightTimeRate = animation["attack"].length / this.enemyAIspeed / 2f;
        // Starts the head-throw timer now, so the first throw waits timeRate (3 seconds by
        // default).
        nextTime = Time.time;
        animation["attack"].wrapMode = WrapMode.Once;
        animation["death"].wrapMode = WrapMode.ClampForever;
        animation["provoke"].wrapMode = WrapMode.Once;
        WeaponState(false);
    }

    public virtual void FixedUpdate() {
        if (!beingdeath) {
            float distance = Vector3.Distance(enemy.position, player.position);
            // With the defaults 4 and 25, a distance of 10 reaches the taunt-and-throw branch, and
            // 30 reaches the far branch.
            if (distance <= theCloseDistance || distance > theFarDistance) {
                if (distance <= theCloseDistance) {
                    // Turns toward the target unless it stands one unit or more above this enemy.
                    if (player.position.y - enemy.position.y < 1f) {
                        transform.LookAt(player);
                    }
                    stopMoveTrigger = true;
                    SendMessage("Stop");
                    if (!beingHit) {
                        WeaponState(true);
                        animation.Play("attack");
                        return;
                    }
                    WeaponState(false);
                    animation.CrossFade("idle");
                    return;
                } else {
                    // In the far branch, anything other than the first step after stopping does
                    // nothing.
                    if (stopMoveTrigger) {
                        stopMoveTrigger = false;
                        SendMessage("StartMove");
                        return;
                    }
                }
            } else {
                if (player.position.y - enemy.position.y < 1f) {
                    transform.LookAt(player);
                }
                stopMoveTrigger = true;
                SendMessage("Stop");
                if (!beingHit) {
                    animation.Play("provoke");
                    // Fires once more than timeRate seconds have passed since nextTime. Later
                    // throws then use mouthTimeRate.
                    if (!(Time.time <= nextTime + timeRate)) {
                        WeaponState(true);
                        headThrow.SendMessage("ThrowTheAxe", true, SendMessageOptions.DontRequireReceiver);
                        timeRate = mouthTimeRate;
                        nextTime = Time.time;
                    }
                    return;
                }
                WeaponState(false);
                animation.CrossFade("idle");
                return;
            }
        } else {
            doAccess();
            // doAnimDeath set nextTime, so a 4-second death clip means removal 2 seconds after
            // death. doAccess runs on every step until then.
            timeRate = animation["death"].length / 2f;
            animation.Play("death");
            if (!(Time.time <= nextTime + timeRate)) {
                Instantiate(deathParticle, deadPoint.transform.position, transform.rotation);
                Destroy(gameObject);
                return;
            }
        }
    }

    public virtual void UpdateHealthToHost(float theData) {
        // Passes the health value to this object and all its children; receivers are optional.
        BroadcastMessage("UpdateHealthFromHost", theData, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void doHitRecovery() {
        beingHit = false;
    }

    public virtual void doAnimHit() {
        beingHit = true;
    }

    public virtual void doAnimDeath() {
        nextTime = Time.time;
        beingdeath = true;
    }

    /// <summary>
    /// Switches all three weapon objects together, using the references Start found.
    /// </summary>
    public virtual void WeaponState(bool theData) {
        rightHandThrow.SetActiveRecursively(theData);
        leftHandThrow.SetActiveRecursively(theData);
        headThrow.SetActiveRecursively(theData);
    }

    public virtual void doAccess() {
        if (accessingObject != null) {
            accessingObject.SendMessage("AccessObject", true, SendMessageOptions.DontRequireReceiver);
        }
    }
}
