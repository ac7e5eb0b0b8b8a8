/*
 * Awake spawns theSpawnParticle. When Ixrotra touches the pot, it shows a floating value, plays
 * sound 2, hides and then destroys itself.
 */
using UnityEngine;

/// <summary>
/// A pickup that sends timeAdd to the game manager's TimeControl when Ixrotra touches it.
/// </summary>
[System.Serializable]
public class pot2_timeExpand : MonoBehaviour 
{
	public float timeAdd = 10;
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
		if (GameManager == null) Debug.Log("timeExpand : Cannot Start, GameManager not found");
		else
		{
			// get SoundFX game object
			SoundFX = GameObject.Find("SoundFX");
			if (SoundFX == null)
			{
				Debug.Log("timeExpand : SoundFX not found");
				noSoundFX = true;
			}
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		string nameTheObject = collision.gameObject.name;
		
		if (nameTheObject == "Ixrotra")
		{
			// Runs before deactivation and places the clone at the pot's position, giving it
			// timeAdd, for example 10, through updateScore.
			UpdateScoreEffect();
			
			gameObject.SetActiveRecursively(false);
			
			if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 2, SendMessageOptions.DontRequireReceiver);
			GameManager.SendMessage("TimeControl", timeAdd, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
	void UpdateScoreEffect()
	{
		// The as cast gives null when the clone is not a GameObject, so theScoreEffect must be
		// assigned a GameObject prefab.
		GameObject clonedScoreEffect = Instantiate(theScoreEffect, transform.position, Quaternion.identity) as GameObject;
		
		clonedScoreEffect.SendMessage("updateScore", timeAdd, SendMessageOptions.DontRequireReceiver);
	}
}
