using UnityEngine;

/// <summary>
/// A weapon pickup that records the axe as unlocked and equips it on Ixrotra.
/// </summary>
[System.Serializable]
public class Axe02 : MonoBehaviour
{
	public Transform theParticle;
	public Transform theSpawnParticle;
	
	private GameObject SoundFX;
	private bool noSoundFX;
	
	void Awake()
	{
		
	}
	
	// Use this for initialization
	void Start()
	{
		// get SoundFX game object
		SoundFX = GameObject.Find("SoundFX");
		if (SoundFX == null)
		{
			Debug.Log("Axe02 : soundFX not found");
			noSoundFX = true;
		}
	}

	void OnTriggerEnter(Collider collision)
	{
		string nameTheObject = collision.gameObject.name;

		if (nameTheObject == "Ixrotra")
		{
			// The unlock flag persists in PlayerPrefs and is written only if it is absent.
			if (!PlayerPrefs.HasKey("weapon1"))
				PlayerPrefs.SetInt("weapon1", 1);
			
			gameObject.SetActiveRecursively(false);
			
			if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 10, SendMessageOptions.DontRequireReceiver);
			// DeactivateWeapon is sent before AxeActivate. SendMessage runs each receiver at once,
			// in this order.
			collision.gameObject.SendMessage("DeactivateWeapon", false, SendMessageOptions.DontRequireReceiver);
			collision.gameObject.SendMessage("AxeActivate", true, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
