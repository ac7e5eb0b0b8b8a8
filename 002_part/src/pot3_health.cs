/*
 * A health pickup. Awake spawns theSpawnParticle. When Ixrotra touches the pot, a cloned
 * theScoreEffect shows healthAdd, sound 11 plays, healthAdd goes to the game manager's
 * HealthControl, and the pot removes itself.
 */
using UnityEngine;

[System.Serializable]
public class pot3_health : MonoBehaviour
{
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
	
	// Use this for initialization
	void Start ()
	{
		GameManager = GameObject.Find ("_gameManager");
		if (GameManager == null) Debug.Log("pot3_health : cannot start, gamemanager not found");

		else
		{
			// get SoundFX game object
			SoundFX = GameObject.Find("SoundFX");
			if (SoundFX == null)
			{
				Debug.Log("pot3_health : soundfx not found");
				noSoundFX = true;
			}
		}
	}

	void OnTriggerEnter(Collider otherObject)
	{
		string gameObjectName = otherObject.gameObject.name;
		
		if (gameObjectName == "Ixrotra")
		{
			UpdateScoreEffect();
			
			gameObject.SetActiveRecursively(false);
			
			if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 11, SendMessageOptions.DontRequireReceiver);
			// healthAdd is positive, 10 by default, the opposite sign to the hitPoint values that
			// enemy weapons send to the same HealthControl.
			GameManager.SendMessage("HealthControl", healthAdd, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
	void UpdateScoreEffect()
	{
		// The clone is placed at the pot's position with no rotation, and updateScore passes it
		// healthAdd.
		GameObject clonedScoreEffect = Instantiate(theScoreEffect, transform.position, Quaternion.identity) as GameObject;
		
		clonedScoreEffect.SendMessage("updateScore", healthAdd, SendMessageOptions.DontRequireReceiver);
	}
}
