/*
 * Power-up pickup that spawns theSpawnParticle when created. When Ixrotra touches it, it shows a
 * score effect, hides itself, plays sound 1 and spawns theParticle. It then sends goldCoin to the
 * game manager's ScoreControl before destroying itself.
 */
using UnityEngine;

[System.Serializable]
public class powerUp : MonoBehaviour
{
    /// <summary>
    /// Sent to ScoreControl and shown through the score effect's updateScore; defaults to 100.
    /// </summary>
    public float goldCoin = 100;
    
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
        // If _gameManager is missing, Start returns here and the sound object is never looked up.
        GameManager = GameObject.Find("_gameManager");
        
        if (GameManager == null)
        {
            Debug.Log("powerUp : Cannot start, GameManager not found");
            return;
        }
        
        SoundFX = GameObject.Find("SoundFX");
        
        if (SoundFX == null)
        {
            Debug.Log("powerUp : SoundFX not found");
            noSoundFX = true;
        } 

    }

    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;      
        
        if (theTriggerName == "Ixrotra")
        {
            UpdateScoreEffect();
        
            gameObject.SetActiveRecursively(false);            
            
            if (!noSoundFX) SoundFX.SendMessage ("PlaySoundFX",1,SendMessageOptions.DontRequireReceiver);  

            Transform clonedParticle;
            clonedParticle = Instantiate(theParticle, transform.position, transform.rotation) as Transform;

            GameManager.SendMessage("ScoreControl", goldCoin, SendMessageOptions.DontRequireReceiver);
    
            Destroy(gameObject);           
        }           
    }

    /// <summary>
    /// Creates the score effect at the pickup and hands it goldCoin through updateScore.
    /// </summary>
    public void UpdateScoreEffect()
    {
        GameObject clonedScoreEffect = Instantiate(theScoreEffect, transform.position, Quaternion.identity) as GameObject; 
        
        clonedScoreEffect.SendMessage("updateScore", goldCoin, SendMessageOptions.DontRequireReceiver);
    }

}
