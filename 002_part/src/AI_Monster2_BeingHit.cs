/*
 * Keeps an enemy's health on a hit-box object. When a trigger collider named after one of the
 * player's weapons enters, health drops, a hit particle spawns, a sound plays and ancestors are
 * told to play the hit reaction. While beingHit is set, further weapon contacts are ignored. Half
 * of enemyHitRecoveryTimeRate after the hit, health goes up to the host, which broadcasts it back
 * into UpdateHealthFromHost, and ancestors are told to recover. When health reaches zero or below,
 * doAnimDeath is sent upward exactly once.
 */
using System;

[Serializable]
public class AI_monster2_BeingHit : UnityEngine.MonoBehaviour
{
    public int hitPoint = -12;
    public float health = 100f;
    public UnityEngine.Transform particleHit;
    public float enemyHitRecoveryTimeRate = 1f;
    /// <summary>
    /// Time of the last trigger contact or recovery. The recovery delay is counted from it.
    /// </summary>
    private float nextTime;
    private bool beingHit;
    /// <summary>
    /// Latches after the first doAnimDeath, because health stays at or below zero on every later
    /// step.
    /// </summary>
    private bool isSendMessage;
    private UnityEngine.GameObject GameManager;
    private UnityEngine.GameObject SoundFX;
    private UnityEngine.GameObject thePlayer;
    /// <summary>
    /// Set when _gameManager or SoundFX is missing, and then it blocks every PlaySoundFX call.
    /// </summary>
    private bool noSoundFX;
    public UnityEngine.GameObject theScoreEffect;
    private bool isShowScore;

    public virtual void Start()
    {
        GameManager = UnityEngine.GameObject.Find("_gameManager");
        // Returning here skips the SoundFX and player lookups, which leaves thePlayer null and
        // nextTime at 0.
        if (GameManager == null)
        {
            UnityEngine.Debug.Log("AI_monster2_BeingHit : Cannot start, GameManager not found");
            noSoundFX = true;
            return;
        }

        SoundFX = UnityEngine.GameObject.Find("SoundFX");
        if (SoundFX == null)
        {
            UnityEngine.Debug.Log("AI_monster2_BeingHit : SoundFX not found");
            noSoundFX = true;
        }

        thePlayer = UnityEngine.GameObject.Find("Ixrotra");
        // A missing player also returns before nextTime is set.
        if (thePlayer == null)
        {
            UnityEngine.Debug.Log("AI_monster2_BeingHit : Ixrotra not found, cannot start");
            return;
        }

        nextTime = UnityEngine.Time.time;
    }

    public virtual void FixedUpdate()
    {
        // Checked before the recovery logic, so a killing hit sends doAnimDeath on the next step,
        // before the host gets the new health.
        if ((health <= 0) && !isSendMessage)
        {
            SendMessageUpwards("doAnimDeath");
            isSendMessage = true;
        }

        if (beingHit)
        {
            // With the default rate of 1, recovery comes 0.5 s after the last contact.
            if (UnityEngine.Time.time > (nextTime + (enemyHitRecoveryTimeRate / 2)))
            {
                // Pushes health to the host, which broadcasts it back to this component and to any
                // sibling hit components under the same host.
                sendUpdateHealthToHost();

                beingHit = false;
                nextTime = UnityEngine.Time.time;
                SendMessageUpwards("doHitRecovery");
            }
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        // While a hit is in progress, weapon contacts are ignored, so at most one hit counts per
        // recovery window.
        if (!beingHit)
        {
            // Names are compared exactly, so at most one weapon block matches a collider. The
            // blocks differ only in the Ixrotra power field they read.
            if (other.gameObject.name == "AxeCollider")
            {
                UnityEngine.Object.Instantiate(particleHit, transform.position, transform.rotation);

                if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, UnityEngine.SendMessageOptions.DontRequireReceiver);

                SendMessageUpwards("doAnimHit");
                // Example: with health 100, hitPoint -12 and a weapon power of 3, health becomes
                // 100 - 12 - 3 = 85.
                health = health + hitPoint - Ixrotra.axePower;
                beingHit = true;
            }

            if (other.gameObject.name == "HammerCollider")
            {
                UnityEngine.Object.Instantiate(particleHit, transform.position, transform.rotation);

                if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, UnityEngine.SendMessageOptions.DontRequireReceiver);

                SendMessageUpwards("doAnimHit");
                health = health + hitPoint - Ixrotra.hammerPower;
                beingHit = true;
            }

            if (other.gameObject.name == "MorningstarCollider")
            {
                UnityEngine.Object.Instantiate(particleHit, transform.position, transform.rotation);

                if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, UnityEngine.SendMessageOptions.DontRequireReceiver);

                SendMessageUpwards("doAnimHit");
                health = health + hitPoint - Ixrotra.morningstarPower;
                beingHit = true;
            }

            if (other.gameObject.name == "PickCollider")
            {
                UnityEngine.Object.Instantiate(particleHit, transform.position, transform.rotation);

                if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, UnityEngine.SendMessageOptions.DontRequireReceiver);

                SendMessageUpwards("doAnimHit");
                health = health + hitPoint - Ixrotra.pickPower;
                beingHit = true;
            }

            if (other.gameObject.name == "SwordCollider")
            {
                UnityEngine.Object.Instantiate(particleHit, transform.position, transform.rotation);

                if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 15, UnityEngine.SendMessageOptions.DontRequireReceiver);

                SendMessageUpwards("doAnimHit");
                health = health + hitPoint - Ixrotra.swordPower;
                beingHit = true;
            }

            // Runs for any collider that enters while no hit is active, so even non-weapon
            // contacts restart the clock.
            nextTime = UnityEngine.Time.time;
        }//! being hit

        // Checked whether or not a hit is active. It is sent with the default option, so the
        // player object must handle doubleJump, and thePlayer must have been found in Start.
        if (other.gameObject.name == "footstep") thePlayer.SendMessage("doubleJump");
    }

    public virtual void sendUpdateHealthToHost()
    {
        SendMessageUpwards("UpdateHealthToHost", health, UnityEngine.SendMessageOptions.DontRequireReceiver);
        isShowScore = true;
    }

    public virtual void UpdateHealthFromHost(float theData)
    {
        // The host's broadcast value replaces local health.
        health = theData;
        isShowScore = false;
    }
}
