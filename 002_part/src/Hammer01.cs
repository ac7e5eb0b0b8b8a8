/*
 * Hammer pickup: when a collider named Ixrotra enters its trigger, it records weapon2 in
 * PlayerPrefs, hides itself and plays sound 8. It then tells the player to drop its current weapon
 * and take the hammer, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Hammer01 : MonoBehaviour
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
            Debug.Log("Hammer01 : soundfx not found");
            noSoundFX = true;
        }
        
    }
    
    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;      
        
        if (theTriggerName == "Ixrotra")
        {
            // Only sets the key when it is absent, so an existing value is kept.
            if(!PlayerPrefs.HasKey("weapon2")) PlayerPrefs.SetInt("weapon2", 1);

            gameObject.SetActiveRecursively(false);
            
            if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX",8 ,SendMessageOptions.DontRequireReceiver);
             
            // DeactivateWeapon goes first, then HammerActivate, so the hammer is the last weapon
            // switched on.
            collision.gameObject.SendMessage("DeactivateWeapon", false,SendMessageOptions.DontRequireReceiver);
            collision.gameObject.SendMessage("HammerActivate", true,SendMessageOptions.DontRequireReceiver);
            
            Destroy(gameObject);
            
            Debug.Log ("Collide with Ixrotra");
        }           
    }

}
