/*
 * Spawner that, while Ixrotra is within 200 units, creates a copy of theSword2H01 at its own
 * position and rotation every timeRate seconds and plays sound 19. A red sphere and wire cube mark
 * it in the editor. It disables itself while its renderer is unseen by all cameras, so spawning
 * pauses until it becomes visible again.
 */
using UnityEngine;

[System.Serializable]
public class Sword2H01_SiauLiFeiTau_Gizmo : MonoBehaviour
{
    public Vector3 cachedPosition;
    
    public Transform theSword2H01;
    public Transform theParticle;   
    public float timeRate = 5;

    private float nextTime;   

    private GameObject thePlayer;
    
    private float theDistance = 200;
    private bool toggleFire = true;
    
    private GameObject soundFX;

    void Start()
    {
        cachedPosition = transform.position;

        thePlayer = GameObject.Find("Ixrotra");
        
        soundFX = GameObject.Find("SoundFX");
        
        if (soundFX == null) Debug.Log("Sword2H01_SiauLiFeiTau_Gizmo : cannot start, soundFX not found");

    }

    void Update()
    {
        if (Vector3.Distance(transform.position, thePlayer.transform.position) > theDistance) return;
        
        if (!toggleFire) return;
        
        // With nextTime at 0 the first sword appears once Time.time exceeds timeRate; after a shot
        // at 8.0 s the next needs Time.time above 13.0 s.
        if (Time.time > nextTime + timeRate)
        {       
            nextTime = Time.time - Time.deltaTime;

            Transform clonedBullet = null;
                       
            clonedBullet = Instantiate(theSword2H01, transform.position, transform.rotation) as Transform;          
                  
            if (soundFX != null) soundFX.SendMessage("PlaySoundFX", 19, SendMessageOptions.DontRequireReceiver);
            
            nextTime = Time.time;
        }
    }

    void OnDrawGizmos()
    {
        cachedPosition = transform.position;
        
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(cachedPosition, 0.4f);
        
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(cachedPosition, new Vector3(4, 4, 4));
    }

    void OnBecameInvisible()
    {
        enabled = false;
    }

    void OnBecameVisible()
    {
        enabled = true;
    }

}
