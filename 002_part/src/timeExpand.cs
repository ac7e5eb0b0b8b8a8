/*
 * Time pickup that spawns theSpawnParticle as it is created. When Ixrotra enters its trigger, it
 * shows a score effect with timeAdd, spawns theParticle, hides itself and plays sound 2. It then
 * sends timeAdd to the game manager's TimeControl and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class timeExpand : MonoBehaviour
{
    /// <summary>
    /// Sent to TimeControl and shown through updateScore; defaults to 30.
    /// </summary>
    public float timeAdd = 30;
    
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
            Debug.Log("timeExpand : Cannot Start, GameManager not found");
            return;
        }
        
        SoundFX = GameObject.Find("SoundFX");
        
        if (SoundFX == null)
        {
            Debug.Log("timeExpand : SoundFX not found");
            noSoundFX = true;
        } 

    }

    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;      
        
        if (theTriggerName == "Ixrotra")
        {
            // The effect and particle are instantiated as separate root objects, so they remain
            // after this pickup is destroyed.
            UpdateScoreEffect();
            
            Transform clonedParticle;
            clonedParticle = Instantiate(theParticle, transform.position, transform.rotation) as Transform;
            
            gameObject.SetActiveRecursively(false);           
            
            if (!noSoundFX) SoundFX.SendMessage ("PlaySoundFX",2,SendMessageOptions.DontRequireReceiver);  

            GameManager.SendMessage("TimeControl", timeAdd, SendMessageOptions.DontRequireReceiver);
    
            Destroy(gameObject);
                   
        }           
    }

    /// <summary>
    /// Spawns theScoreEffect with no rotation at the pickup and sends it timeAdd.
    /// </summary>
    public void UpdateScoreEffect()
    {
        GameObject clonedScoreEffect = Instantiate(theScoreEffect, transform.position, Quaternion.identity) as GameObject; 
        
        clonedScoreEffect.SendMessage("updateScore", timeAdd, SendMessageOptions.DontRequireReceiver);
    }

}
