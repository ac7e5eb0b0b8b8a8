/*
 * Coin pickup: on contact with Ixrotra it spawns a score effect showing goldCoin, a collect
 * particle and sound 3, and sends goldCoin to ScoreControl. It then destroys itself and asks any
 * goldCoinsUpward on itself or its parents to destroy the host too. The spawn particle in Awake is
 * off by default.
 */
using UnityEngine;

[System.Serializable]
public class goldCoins : MonoBehaviour
{
    public float goldCoin = 100;
    
    public Transform theParticle;
    public Transform theSpawnParticle;
    /// <summary>
    /// True by default, so Awake spawns no effect unless this is cleared in the Inspector.
    /// </summary>
    public bool disableSpawnParticle = true;

    private GameObject GameManager;
    
    private GameObject SoundFX;
    private bool noSoundFX;
    
    public GameObject theScoreEffect;

    void Awake() 
    {
        if (!disableSpawnParticle)
        {
            Instantiate(theSpawnParticle, transform.position, transform.rotation);            
        }
        
    }
    
    void Start()
    {
        GameManager = GameObject.Find("_gameManager");
        
        if (GameManager == null)
        {
            Debug.Log("goldCoins : Cannot start, GameManager not found");
            return;
        }
        
        SoundFX = GameObject.Find("SoundFX");
        
        if (SoundFX == null)
        {
            Debug.Log("goldCoins : SoundFX not found");
            noSoundFX = true;
        }        
    }

    void OnTriggerEnter(Collider collision)
    {
        string theTriggerName = collision.gameObject.name;      
        
        if (theTriggerName == "Ixrotra")
        {
            UpdateScoreEffect();
            
            Transform clonedParticle;
            clonedParticle = Instantiate(theParticle, transform.position, transform.rotation) as Transform;
            
            gameObject.SetActiveRecursively(false);           
            
            if (!noSoundFX) SoundFX.SendMessage ("PlaySoundFX",3,SendMessageOptions.DontRequireReceiver);  

            GameManager.SendMessage("ScoreControl", goldCoin, SendMessageOptions.DontRequireReceiver);
    
            Destroy(gameObject);
            
            // SendMessageUpwards reaches this object and every ancestor, so a parent holding
            // goldCoinsUpward is removed along with the coin.
            gameObject.SendMessageUpwards("doDestroyHost", true, SendMessageOptions.DontRequireReceiver);
            
            gameObject.SendMessage("doDestroyHost", true, SendMessageOptions.DontRequireReceiver);
        }           
    }

    public void UpdateScoreEffect()
    {
        // Spawns the effect unrotated at the coin and passes goldCoin to its updateScore.
        GameObject clonedScoreEffect = Instantiate(theScoreEffect, transform.position, Quaternion.identity) as GameObject; 
        
        clonedScoreEffect.SendMessage("updateScore", goldCoin, SendMessageOptions.DontRequireReceiver);
    }

}
