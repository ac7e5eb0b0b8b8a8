/*
 * Flying two-handed sword projectile that moves each frame by speed and spins by
 * eulerAngleVelocity through its rigidbody, both set from the Inspector. Unlike the axe, it has no
 * distance check. A collision with a platform-tagged object or DeadPlatform removes it. Hitting
 * Ixrotra sends hitPoint to HealthControl, plays sound 4 and removes it. Leaving every camera's
 * view also destroys it.
 */
using UnityEngine;

[System.Serializable]
public class Sword2H01_SiauLiFeiTau : MonoBehaviour
{
    public int hitPoint = -10;
    public Vector3 speed = new Vector3(0, 0, 0);
    public Vector3 eulerAngleVelocity = new Vector3(0, 0, 0);
    public Transform theParticle;
    private GameObject GameManager;
    
    private GameObject SoundFX;
    private bool noSoundFX;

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
    }

    void Update()
    {

        // Scaling by Time.deltaTime makes speed units per second and eulerAngleVelocity degrees
        // per second, whatever the frame rate.
        Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);            
        rigidbody.MovePosition(rigidbody.position + speed * Time.deltaTime);
        rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);
    
    }


    void OnCollisionEnter(Collision collision)
    { 

        string theTriggerName = collision.gameObject.name;
        
        // The else-if chain means only the first matching case runs for a collision.
        if (collision.gameObject.CompareTag("platform")) Destroy(gameObject);
       
        else if (theTriggerName == "DeadPlatform") Destroy(gameObject);
        
        else if (theTriggerName == "Ixrotra")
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
