/*
 * A pickup that spawns theSpawnParticle as it wakes. When Ixrotra touches it, it plays sound 1,
 * sends lives to the game manager's LivesControl and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class pot1_Lives : MonoBehaviour
{
	public float lives = 1;
	public Transform theParticle;
	public Transform theSpawnParticle;
	
	private GameObject GameManager;
	private GameObject SoundFX;
	private bool noSoundFX;
	
	void Awake()
	{
		Instantiate(theSpawnParticle, transform.position, transform.rotation);
	}
	
	// Use this for initialization
	void Start () 
	{
		GameManager = GameObject.Find ("_gameManager");
		if (GameManager == null) Debug.Log("lives : Cannot start, GameManager not found");
		else
		{
			// get SoundFX game object
			SoundFX = GameObject.Find("SoundFX");
			if (SoundFX == null)
			{
				Debug.Log("lives : SoundFX not found");
				noSoundFX = true;
			}
		}
	}

	void OnTriggerEnter(Collider collision)
	{
		string nameTheObject = collision.gameObject.name;
		
		if (nameTheObject == "Ixrotra")
		{
			// Hides the pot at once; Destroy below takes effect later in the frame.
			gameObject.SetActiveRecursively(false);
			
			if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 1, SendMessageOptions.DontRequireReceiver);
			// lives is a float, 1 by default, and the game manager's LivesControl receiver gets it
			// unchanged.
			GameManager.SendMessage("LivesControl", lives, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
