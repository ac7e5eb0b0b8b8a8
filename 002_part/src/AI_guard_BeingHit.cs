using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the guard's health. Weapon colliders take damage off it, further hits are ignored while
/// recovering, and death is reported upward once only.
/// </summary>
[Serializable]
public class AI_guard_BeingHit : MonoBehaviour
{
    // variable hit point (nilai untuk setiap hit/damage, -12 artinya 1x = 12 hit
    public int hitPoint = -12;
    // health number for this gameobject
    public float health = 100;

    public Transform particleHit;
    public float enemyHitRecoveryTimeRate = 1.0f;

    /// <summary>
    /// Starts at 0 and is set again on every trigger entry while the guard is not recovering.
    /// </summary>
    private float nextTime;

    private bool beingHit = false;
    private bool isSendMessage = false;

    private GameObject GameManager;
    private GameObject SoundFX;
    private GameObject thePlayer;
    private bool noSoundFX;

    public GameObject theScoreEffect; // to show the score effect when ixrotra hitting them...cool :)
    private bool isShowScore;

    void Start()
    {
        GameManager = GameObject.Find("_gameManager");
        // SoundFX and thePlayer are only looked up when _gameManager exists. Without it the sound
        // is switched off.
        if (GameManager == null)
        {
            // check whether our GameManager script is referenced correctly or not
            Debug.Log("AI_npc1_scholar_BeingHit : Cannot start, GameManager not found");
            noSoundFX = true;
        }
        else
        {
            // find our soundFX gameobject parent
            SoundFX = GameObject.Find("SoundFX");
            if (SoundFX == null)
            {
                // check whether our soundFX parent script is referenced correctly or not then switch off soundFX
                Debug.Log("AI_npc1_scholar_BeingHit : SoundFX not found");
                noSoundFX = true;
            }

            // find our Ixrotra player gameobject
            thePlayer = GameObject.Find("Ixrotra");
            if (thePlayer == null)
            {
                // check whether our player script is referenced correctly or not
                Debug.Log("AI_npc1_scholar_BeingHit : Ixrotra not found, cannot start");
            }
        }
    }

    void FixedUpdate() // use fixedupdate to check the health
    {
        // check this AI health, if health is 0 or less, player killed this unit, 
        //call 'doAnimDeath' and give trigger 'isSendMessage' to send the message pass only once 
        if (health <= 0 && isSendMessage == false)
        {
            // Any health at or below zero counts. isSendMessage latches so doAnimDeath goes out a
            // single time.
            SendMessageUpwards("doAnimDeath");
            isSendMessage = true;
        }


        // check whether the unit is being hit or not 
        // the same algorithm as before, to count the hit recovery time to make sure we don't take 
        // the hit continously

        if (beingHit)
        {
            // Recovery lasts half of enemyHitRecoveryTimeRate, so 1.0 gives 0.5 s after the hit.
            if (Time.time <= nextTime + enemyHitRecoveryTimeRate / 2)
            {
                // still recovering from the hit
            }
            else
            {
                // Health goes up to the controller, which broadcasts it back through
                // UpdateHealthFromHost, before recovery is released.
                sendUpdateHealthToHost();
                //display health to ixrotra
                beingHit = false;

                // reset the time
                nextTime = Time.time;

                // pass the message to general controler
                SendMessageUpwards("doHitRecovery");
            }
        }
    }

    /// <summary>
    /// Weapons are matched by collider object name only. Any other collider entering still resets
    /// nextTime while the guard is not recovering.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // if AI is getting hit, health will reduce over time.
        if (beingHit == false)
        {
            // Each weapon adds hitPoint minus its power. With hitPoint -12 and a power of 3,
            // health drops by 15, so 100 becomes 85.
            if (other.gameObject.name == "AxeCollider")
            {
                Instantiate(particleHit, transform.position, transform.rotation);

                // hey, play the sound?
                if (noSoundFX == false)
                {
                    // play the sound fx
                    SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
                }

                // pass the message to general controler
                SendMessageUpwards("doAnimHit");

                // call the player
                health += hitPoint - Ixrotra.axePower;
                beingHit = true; // we need health feedback though, this is just a notification; anyway it's pointless need to send hit every single fkin frame right?
            }
            if (other.gameObject.name == "HammerCollider")
            {
                Instantiate(particleHit, transform.position, transform.rotation);

                // hey, play the sound?
                if (noSoundFX == false)
                {
                    // play the sound fx
                    SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
                }

                // pass the message to general controler
                SendMessageUpwards("doAnimHit");

                health += hitPoint - Ixrotra.hammerPower;
                beingHit = true;
            }

            if (other.gameObject.name == "MorningstarCollider")
            {
                Instantiate(particleHit, transform.position, transform.rotation);

                // hey, play the sound?
                if (noSoundFX == false)
                {
                    // play the sound fx
                    SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
                }

                // pass the message to general controler
                SendMessageUpwards("doAnimHit");

                health += hitPoint - Ixrotra.morningstarPower;
                beingHit = true;
            }

            if (other.gameObject.name == "PickCollider")
            {
                Instantiate(particleHit, transform.position, transform.rotation);

                // hey, play the sound?
                if (noSoundFX == false)
                {
                    // play the sound fx
                    SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
                }

                // pass the message to general controler
                SendMessageUpwards("doAnimHit");

                health += hitPoint - Ixrotra.pickPower;
                beingHit = true;
            }

            if (other.gameObject.name == "SwordCollider")
            {
                Instantiate(particleHit, transform.position, transform.rotation);

                // hey, play the sound?
                if (noSoundFX == false)
                {
                    // play the sound fx
                    SoundFX.SendMessage("PlaySoundFX", 15, SendMessageOptions.DontRequireReceiver);
                }

                // pass the message to general controler
                SendMessageUpwards("doAnimHit");

                health += hitPoint - Ixrotra.swordPower;
                beingHit = true;
            }

            // reset the time
            nextTime = Time.time;
        }

        // whenever the unit stepped in the balistic dust, the reset it back with the beam move forward
        // sorry if this is really messy, I don't have much time :)
        if (other.gameObject.name == "footstep")
        {
            // This check runs even during recovery. It needs thePlayer to be found and to have a
            // doubleJump receiver, since this SendMessage requires one.
            thePlayer.SendMessage("doubleJump");
        }
    }

    public void sendUpdateHealthToHost()
    {
        // pass the message to the host (general controler) to update their data (health) to the host
        SendMessageUpwards("UpdateHealthToHost", health, SendMessageOptions.DontRequireReceiver);
        isShowScore = true;

    }

    /// <summary>
    /// Overwrites the local health with the value the controller broadcast.
    /// </summary>
    void UpdateHealthFromHost(float theData)
    {
        health = theData;
        isShowScore = false;
    }

    #region INTERNAL

    void Main()
    {
    }

    #endregion
}
