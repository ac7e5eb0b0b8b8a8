/*
 * Aims at the PlayerTarget object and launches one projectile each time ThrowTheAxe arms it. On
 * trigger contact with Ixrotra it reports damage to the game manager, plays sound 4 and sends
 * BeingHit to the player. The damage value is set in Awake from the level number returned by
 * LevelManager for the loaded level.
 */
using UnityEngine;

public class AI_Goblin2_throwFireGizmo : MonoBehaviour
{
	public Transform weapon;
	private bool toggleFire = false;
	public int hitPoint = -12;
	private GameObject target;
	
	//control the sound effects
	private GameObject GameManager;
	private GameObject SoundFX;
	private bool noSoundFX;
	private int hitPointPlusPlus;
	
	void Awake()
	{
		GameManager = GameObject.Find("_gameManager");
		if (GameManager == null)
		{
			Debug.Log ("AI_Goblin2_throwFireGizmo : gameManager not found. could not start");
			return;
		}
		else
		{
			LevelManager foo = (LevelManager)GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus = foo.ReceiveCurrentLevel(Application.loadedLevelName); 
			// Subtracting the level makes the value more negative; level 2 gives -12 - 2 = -14.
			hitPoint = hitPoint + (0 - hitPointPlusPlus);
		}
		
		
	}
	
	void Start()
	{
		target = GameObject.FindWithTag("PlayerTarget");
		
		//get SoundFX
		SoundFX = GameObject.Find("SoundFX");
		if (SoundFX == null)
		{
			Debug.Log("AI_Goblin2_throwFireGizmo : no SoundFX found!!!");
			noSoundFX = true;
		}
		
	}
	
	void Update()
	{
		if (toggleFire)
		{
			transform.LookAt(target.transform);
			
			if (weapon != null)
			{
				Instantiate(weapon,transform.position, transform.rotation);
			}
			
			// Resetting the flag makes one projectile per arming rather than one per frame.
			toggleFire = false;
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{	
		string gameName = collision.gameObject.name; 
		if (gameName == "Ixrotra")
		{
			GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			
			if (!noSoundFX)
			  this.SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);
			
			collision.gameObject.SendMessage("BeingHit", true, SendMessageOptions.DontRequireReceiver);//reflash for next hit
		}
	}
	
	void ThrowTheAxe(bool theData)
	{
		toggleFire = theData;
	}
	
}
