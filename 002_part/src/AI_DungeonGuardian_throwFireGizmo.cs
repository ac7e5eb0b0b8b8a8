/*
 * AI_DungeonGuardian sends ThrowTheAxe to set toggleFire. On the next Update the gizmo aims at the
 * object tagged PlayerTarget, clones weapon from this point and clears the flag, so each message
 * gives one throw. Contact damage grows with the level number that LevelManager reports.
 */
using UnityEngine;

/// <summary>
/// Spawns the guardian's thrown weapon when told to, and damages Ixrotra on contact with this
/// trigger.
/// </summary>
[System.Serializable]
public class AI_DungeonGuardian_throwFireGizmo : MonoBehaviour 
{
	public Transform weapon;
	public int hitPoint = -12;
	
	private bool toggleFire;
	
	private GameObject target;
	
	private GameObject GameManager;
	private GameObject SoundFX;
	private bool noSoundFX;
	
	private int hitPointPlusPlus = 0;
	
	void Awake()
	{
		GameManager = GameObject.Find("_gameManager");
		if (GameManager == null)
		Debug.Log("AI_DungeonGuardian_throwFireGizmo : gameManager not found. could not start");
		else
		{
			LevelManager LM =(LevelManager) GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus = LM.ReceiveCurrentLevel(Application.loadedLevelName);
			// Makes hits harsher per level: if ReceiveCurrentLevel returns 3, hitPoint -12 becomes
			// -15.
			hitPoint += 0 - hitPointPlusPlus;
		}
	}
	
	// Use this for initialization
	void Start() 
	{
		target = GameObject.FindWithTag("PlayerTarget");
		SoundFX = GameObject.Find("SoundFX");
		if (SoundFX == null)
		{
			Debug.Log("AI_DungeonGuardian_throwFireGizmo : no SoundFX found!!!");
			noSoundFX = true;
		}
	}
	
	// Update is called once per frame
	void Update() 
	{
		if (toggleFire)
		{
			// The rotation is set before Instantiate, so the clone starts out facing the target.
			transform.LookAt(target.transform);
			if (weapon != null)
			{
				Transform axeWeapon = (Transform) Instantiate(weapon, transform.position, transform.rotation);
			}
			
			toggleFire = false;
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		string nameTheObject = collision.gameObject.name;
		
		if (nameTheObject == "Ixrotra")
		{
			// Sends the level-adjusted negative hitPoint to the game manager's HealthControl.
			GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);
			collision.gameObject.SendMessage("BeingHit", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ThrowTheAxe(bool theData)
	{
		toggleFire = theData;
	}
}
