/*
 * Pick pickup that, when Ixrotra enters its trigger, stores weapon4 in PlayerPrefs if it is not
 * already there, hides itself and plays sound 6. It then sends DeactivateWeapon followed by
 * PickActivate to the player and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Pick01 : MonoBehaviour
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
            Debug.Log("Pick01 : SoundFX not found");
            noSoundFX = true;
        }        
    }
    
    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;      
        
        if (theTriggerName == "Ixrotra")
        {
            // HasKey guards the write, so a value saved earlier is not overwritten.
            if(!PlayerPrefs.HasKey("weapon4")) PlayerPrefs.SetInt("weapon4", 1); 
         
            gameObject.SetActiveRecursively(false);
            
            if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX",6 ,SendMessageOptions.DontRequireReceiver);
      
            // This order switches the old weapon off before the pick is switched on.
            collision.gameObject.SendMessage("DeactivateWeapon", false,SendMessageOptions.DontRequireReceiver);
            collision.gameObject.SendMessage("PickActivate", true,SendMessageOptions.DontRequireReceiver);
            
            Destroy(gameObject);


        }           
    }

}
