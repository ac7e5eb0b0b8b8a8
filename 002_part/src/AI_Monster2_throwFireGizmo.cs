/*
 * Work is split across two calls. ThrowTheAxe only raises a flag, and the next Update consumes it,
 * so several ThrowTheAxe calls in one frame produce one spawn. Awake lowers hitPoint by an amount
 * that LevelManager on _gameManager returns for the loaded scene. Start then finds the aim target
 * and the sound object.
 */
using System;

/// <summary>
/// Sits at a throw point. A ThrowTheAxe message makes the next Update aim at the PlayerTarget
/// object and spawn weapon. A trigger contact with Ixrotra sends hitPoint to the game manager as
/// damage.
/// </summary>
[Serializable]
public class AI_monster2_throwFireGizmo : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 cachedPosition;
    public UnityEngine.Transform weapon;
    public int hitPoint = -12;// ลดลงจสก health 
    private UnityEngine.GameObject GameManager;
    private UnityEngine.GameObject SoundFX;
    private bool noSoundFX;
    private bool toggleFire;
    private UnityEngine.GameObject target;
    /// <summary>
    /// The int that LevelManager.ReceiveCurrentLevel returns for the loaded scene name. It is
    /// subtracted from hitPoint once.
    /// </summary>
    private int hitPointPlusPlus;

    public virtual void Awake()
    {
        GameManager = UnityEngine.GameObject.Find("_gameManager");
        if (GameManager == null) UnityEngine.Debug.Log("AI_npc1_baker_throwFireGizmo : gameManager not found. could not start");
        else
        {
            LevelManager levelManager = (LevelManager)GameManager.GetComponent(typeof(LevelManager));

            hitPointPlusPlus = levelManager.ReceiveCurrentLevel(UnityEngine.Application.loadedLevelName);

            // Example: the default -12 with a returned 2 gives -14, so larger returned values send
            // a larger negative amount to HealthControl.
            hitPoint = hitPoint - 0 - hitPointPlusPlus;
        }
    }

    public virtual void Start()
    {
        cachedPosition = transform.position;
        target = UnityEngine.GameObject.FindWithTag("PlayerTarget");

        SoundFX = UnityEngine.GameObject.Find("SoundFX");
        if (SoundFX == null)
        {
            UnityEngine.Debug.Log("AI_npc1_baker_throwFireGizmo : no SoundFX found!!!");
            noSoundFX = true;
        }
    }

    public virtual void Update()
    {
        if (toggleFire)
        {
            // Aiming before the spawn means the new weapon starts with a rotation facing the
            // target.
            transform.LookAt(target.transform);

            // Without a weapon prefab, the flag is still cleared and only the aim takes effect.
            if (weapon != null)
            {
                UnityEngine.Transform robj = (UnityEngine.Transform)UnityEngine.Object.Instantiate(weapon, transform.position, transform.rotation);
            }

            toggleFire = false;
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider collision)
    {
        string nameString = collision.gameObject.name;
        if (nameString == "Ixrotra")
        {
            // hitPoint, negative by default, is passed unchanged as the HealthControl argument.
            GameManager.SendMessage("HealthControl", hitPoint, UnityEngine.SendMessageOptions.DontRequireReceiver);

            if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 4, UnityEngine.SendMessageOptions.DontRequireReceiver);

            collision.gameObject.SendMessage("BeingHit", true, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void OnDrawGizmos()
    {
        // OnDrawGizmos also runs in the editor, which keeps cachedPosition in step with the
        // transform outside play mode.
        cachedPosition = transform.position;
        UnityEngine.Gizmos.color = UnityEngine.Color.red;
        // Draws a red sphere of radius 0.4 inside a red wire cube of side 1, centred on the throw
        // point.
        UnityEngine.Gizmos.DrawSphere(cachedPosition, 0.4f);
        UnityEngine.Gizmos.color = UnityEngine.Color.red;
        UnityEngine.Gizmos.DrawWireCube(cachedPosition, new UnityEngine.Vector3(1, 1, 1));
    }

    public virtual void ThrowTheAxe(bool theData)
    {
        // Passing false cancels a throw requested earlier in the frame that Update has not yet
        // handled.
        toggleFire = theData;
    }
}
