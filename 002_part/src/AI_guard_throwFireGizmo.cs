using System;
using UnityEngine;

/// <summary>
/// Sits at a throwing hand. It spawns the weapon aimed at PlayerTarget when ThrowTheAxe arrives,
/// and reports damage when the player is touched.
/// </summary>
[Serializable]
public class AI_guard_throwFireGizmo : MonoBehaviour
{
    // the axe gameobject
    public Transform weapon;
    public int hitPoint = -12;

    private GameObject GameManager;
    private GameObject SoundFX;
    private bool noSoundFX;

    private bool toggleFire = false;

    private GameObject target;

    private int hitPointPlusPlus;

    void Awake()
    {
        GameManager = GameObject.Find("_gameManager");
        if (GameManager == null)
        {
            //check GameManager is referenced or not
            Debug.Log("AI_npc1_baker_throwFireGizmo : gameManager not found. could not start");
        }
        else
        {
            //we want the attack power always increased with levels
            LevelManager LScript = (LevelManager)GameManager.GetComponent(typeof(LevelManager));
            // Runs once per instance in Awake. Level 3 turns the default -12 into -12 + (0 - 3) =
            // -15.
            hitPointPlusPlus = LScript.ReceiveCurrentLevel(Application.loadedLevelName);
            hitPoint = hitPoint + (0 - hitPointPlusPlus);
        }

    }

    void Start()
    {
        target = GameObject.FindWithTag("PlayerTarget");

        // find our soundFX gameobject parent
        SoundFX = GameObject.Find("SoundFX");
        if (SoundFX == null)
        {
            // if we don't find it just ignore it
            Debug.Log("AI_npc1_baker_throwFireGizmo : no SoundFX found!!!");
            noSoundFX = true;
        }
    }

    void Update()
    {
        if (toggleFire)
        {
            // target comes from the PlayerTarget tag in Start and must exist before a throw.
            transform.LookAt(target.transform);

            // if weapon reference is ok then instantiate the weapon
            if (weapon != null)
            {
                Transform theFire = (Transform)Instantiate(weapon, transform.position, transform.rotation);
            }

            // Cleared after one spawn, so each ThrowTheAxe(true) gives one projectile.
            toggleFire = false;
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        var GO = collision.gameObject.name;

        // Matched by object name. The negative hitPoint goes to HealthControl as the damage.
        if (GO == "Ixrotra")
        {
            // also send message to GameManager to calculate the health
            GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);

            if (noSoundFX == false)
            {
                // play hit fx here 
                SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);  // number 4 is the soundFX id
            }

            collision.gameObject.SendMessage("BeingHit", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// A false value cancels a throw that has not yet spawned.
    /// </summary>
    void ThrowTheAxe(bool theData)
    {
        toggleFire = theData;
    }

    #region INTERNAL

    void Main()
    {
    }

    #endregion
}
