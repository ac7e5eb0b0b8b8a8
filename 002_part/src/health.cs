/*
 * Health pickup that spawns theSpawnParticle when created. On contact with Ixrotra it shows a
 * score effect with healthAdd, hides itself, plays sound 0 and spawns a collect particle. It then
 * sends healthAdd to the game manager's HealthControl and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class health : MonoBehaviour
{
    /// <summary>
    /// Positive amount for HealthControl, the message the flying weapons send their negative
    /// hitPoint to.
    /// </summary>
    public int healthAdd = 10;   
    
    public Transform theParticle;
    public Transform theSpawnParticle;

    private GameObject GameManager;
    
    private GameObject SoundFX;
    private bool noSoundFX;
    
    public GameObject theScoreEffect;
    
    void Awake() 
    {
        Instantiate(theSpawnParticle, transform.position, transform.rotation);    
    }
    
    void Start()
    {
        GameManager = GameObject.Find("_gameManager");
        
        if (GameManager == null)
        {
            Debug.Log("health : cannot start, gamemanager not found");
            return;
        }
        
        SoundFX = GameObject.Find("SoundFX");
        
        if (SoundFX == null)
        {
            Debug.Log("health : soundfx not found");
            noSoundFX = true;
        } 

    }

    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;      
        
        if (theTriggerName == "Ixrotra")
        {
            UpdateScoreEffect();
            // Deactivates the object and its children at once, so it vanishes this frame while the
            // rest of the handler still runs.
            gameObject.SetActiveRecursively(false);                    
            
            if (!noSoundFX) SoundFX.SendMessage ("PlaySoundFX",0,SendMessageOptions.DontRequireReceiver);  
            
            Transform clonedParticle;
            clonedParticle = Instantiate(theParticle, transform.position, transform.rotation) as Transform;
        
            GameManager.SendMessage("HealthControl", healthAdd, SendMessageOptions.DontRequireReceiver);
    
            Destroy(gameObject);           
        }           
    }

    /// <summary>
    /// Instantiates theScoreEffect unrotated here and passes healthAdd to its updateScore.
    /// </summary>
    public void UpdateScoreEffect()
    {
        GameObject clonedScoreEffect = Instantiate(theScoreEffect, transform.position, Quaternion.identity) as GameObject; 
        
        clonedScoreEffect.SendMessage("updateScore", healthAdd, SendMessageOptions.DontRequireReceiver);
    }

}
