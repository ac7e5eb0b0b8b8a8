/*
 * One-handed sword pickup: when Ixrotra touches its trigger, it sets weapon5 in PlayerPrefs if
 * missing, hides its object tree and plays sound 5. It then tells the player to drop the current
 * weapon and activate the sword, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Sword1H03 : MonoBehaviour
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
            Debug.Log("Sword1H03 : SoundFX not found");
            noSoundFX = true;
        }        
    }
    
    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;
      
        
        if (theTriggerName == "Ixrotra")
        {
            // Writes 1 only on the first pickup; later pickups keep whatever is stored.
            if(!PlayerPrefs.HasKey("weapon5")) PlayerPrefs.SetInt("weapon5", 1); 
            
            gameObject.SetActiveRecursively(false);
            
            if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX",5 ,SendMessageOptions.DontRequireReceiver);
            
            // Deactivation is sent before SwordActivate so the sword is the weapon left on.
            collision.gameObject.SendMessage("DeactivateWeapon", false,SendMessageOptions.DontRequireReceiver);
            collision.gameObject.SendMessage("SwordActivate", true,SendMessageOptions.DontRequireReceiver);
            
            Destroy(gameObject);
        }           
    }
}
