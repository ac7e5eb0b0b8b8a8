/*
 * Gold bag pickup that spawns theSpawnParticle as soon as it is created. When Ixrotra enters its
 * trigger, it plays sound 9, sends goldCoin to the game manager's ScoreControl and destroys
 * itself. If _gameManager is not found, Start stops before looking up the sound object.
 */
using UnityEngine;

[System.Serializable]
public class bag02_goldCoin : MonoBehaviour
{
    public float goldCoin = 100;
    
    public Transform theParticle;
    public Transform theSpawnParticle;

    private GameObject GameManager;
    
    private GameObject SoundFX;
    private bool noSoundFX;

    void Awake() 
    {
        // Runs in Awake, before Start, so the effect appears even if the manager lookup later
        // fails.
        Instantiate(theSpawnParticle, transform.position, transform.rotation);    
    }
    
    void Start()
    {
        GameManager = GameObject.Find("_gameManager");
        
        if (GameManager == null)
        {
            Debug.Log("bag02_goldCoin : Cannot start, GameManager not found");
            return;
        }
        
        SoundFX = GameObject.Find("SoundFX");
        
        if (SoundFX == null)
        {
            Debug.Log("bag02_goldCoin : SoundFX not found");
            noSoundFX = true;
        }        
    }

    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;      
        
        if (theTriggerName == "Ixrotra")
        {
            if (!noSoundFX) SoundFX.SendMessage ("PlaySoundFX", 9, SendMessageOptions.DontRequireReceiver);

            GameManager.SendMessage("ScoreControl", goldCoin, SendMessageOptions.DontRequireReceiver);
    
            Destroy(gameObject);
        }           
    }   
}
