/*
 * Flying axe projectile that, on spawn, measures its distance to the object named Ixrotra and
 * removes itself when closer than 10 units; otherwise it drifts up and back at a speed scaled by
 * that distance while spinning. Touching a platform-tagged object or DeadPlatform removes it.
 * Touching Ixrotra sends hitPoint to the game manager's HealthControl, plays sound 4 and removes
 * it. It also destroys itself once no camera sees it.
 */
using UnityEngine;

[System.Serializable]
public class Axe03_SiauLie : MonoBehaviour
{
    /// <summary>
    /// Passed to HealthControl on hitting Ixrotra; health pickups send a positive amount to the
    /// same message.
    /// </summary>
    public int hitPoint = -10;
    public Vector3 speed = new Vector3(0, 0, 0);
    public Vector3 eulerAngleVelocity = new Vector3(0, 0, 0);
    public Transform theParticle;
        
    private GameObject thePlayer;
    private GameObject GameManager;
    private GameObject SoundFX;
    private bool noSoundFX;

    /// <summary>
    /// Set once in Start. Update moves the axe only while this is above 10, and it stays 0 if Start
    /// returns early.
    /// </summary>
    private float theDistance;

    void Start()
    {        
        GameManager = GameObject.Find("_gameManager");
        
        if (GameManager == null)
        {
            Debug.Log("Sword2H01_SiauLiFeiTau : Cannot start, GameManager not found");
            return;
        }
        
        SoundFX = GameObject.Find("SoundFX");
        
        if (SoundFX == null)
        {
            Debug.Log("Sword2H01_SiauLiFeiTau : SoundFX not found");
            noSoundFX = true;
        }
        
        thePlayer = GameObject.Find("Ixrotra");
       
        theDistance = Vector3.Distance(transform.position, thePlayer.transform.position);  
        
        if (theDistance < 10) Destroy(gameObject);
        
        // Both components are a third of the distance: at 30 units the axe moves at (-10, 10, 0)
        // units per second.
        speed = new Vector3(0 - theDistance/3, theDistance/3, 0);

    }

    void Update()
    {
        if (theDistance > 10)
        {
            Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);            
            rigidbody.MovePosition(rigidbody.position + speed * Time.deltaTime);
            rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);
        }
        
    }

    void OnCollisionEnter(Collision collision)
    {      
        string theTriggerName = collision.gameObject.name;
        
        if (collision.gameObject.tag == "platform") Destroy(gameObject);
        
        if (theTriggerName == "DeadPlatform") Destroy(gameObject);
      
        if (theTriggerName == "Ixrotra")
        {
            GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
            
            if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX",4 ,SendMessageOptions.DontRequireReceiver);
            
            Destroy(gameObject);
        }           
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

}
