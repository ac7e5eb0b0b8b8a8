/*
 * Morning star pickup: on contact with Ixrotra it marks weapon3 in PlayerPrefs, deactivates itself
 * and its children, and plays sound 7. It then has the player drop its current weapon and activate
 * the morning star before the pickup is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class MorningStar01 : MonoBehaviour
{
    public Transform theParticle;
    public Transform theSpawnParticle;
    
    private GameObject SoundFX;
    private bool noSoundFX;
   
    void Awake() 
    {
    }
   
    void Start()
    {
        SoundFX = GameObject.Find("SoundFX");
        
        if (SoundFX == null)
        {
            Debug.Log("MorningStar01 : SoundFX not found");
            noSoundFX = true;
        }        
    }
    
    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;      
        
        if (theTriggerName == "Ixrotra")
        {
            // An existing weapon3 value is left untouched; the key is written as 1 only when
            // missing.
            if(!PlayerPrefs.HasKey("weapon3")) PlayerPrefs.SetInt("weapon3", 1); 

            gameObject.SetActiveRecursively(false);
            
            if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX",7 ,SendMessageOptions.DontRequireReceiver);
        
            // The current weapon is turned off before MorningStarActivate, so the morning star
            // ends up active.
            collision.gameObject.SendMessage("DeactivateWeapon", false,SendMessageOptions.DontRequireReceiver);
            collision.gameObject.SendMessage("MorningStarActivate", true,SendMessageOptions.DontRequireReceiver);
            
            Destroy(gameObject);
            
            Debug.Log("Collide with Ixrotra");
        }           
    }

}
