/*
 * Aims and spawns thrown projectiles on command, and damages the player when its own trigger
 * touches them. Awake makes hitPoint more negative by the number LevelManager returns for the
 * loaded scene. Start finds the PlayerTarget-tagged object and SoundFX. ThrowTheAxe arms a flag
 * that the next Update consumes by turning toward the target and instantiating one weapon copy.
 */
using UnityEngine;

[System.Serializable]
public class AI_npc1_scholar_throwFireGizmo : MonoBehaviour {
	
	public Transform weapon;
	
	public int hitPoint = -12;
	
	private bool toggleFire;
		
	private GameObject target;
	private GameObject GameManager;
	private GameObject SoundFX;
	
	private bool noSoundFX = false;
	private int hitPointPlusPlus;
	
	public virtual void  Awake () {
		
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null)
			Debug.Log("AI_npc1_baker_throwFireGizmo : gameManager not found. could not start");
		else
		{
			LevelManager lManager = (LevelManager)GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus = lManager.ReceiveCurrentLevel(Application.loadedLevelName);
			// The level value is subtracted: if ReceiveCurrentLevel returns 2, the default -12
			// becomes -14.
			hitPoint += 0 - hitPointPlusPlus;
		}
		
	}//Awake


	public virtual void  Start () {
		target = GameObject.FindWithTag("PlayerTarget");
		
		SoundFX = GameObject.Find("SoundFX");
		if(SoundFX == null)
		{
			Debug.Log("AI_npc1_baker_throwFireGizmo : no SoundFX found!!!");
			noSoundFX = true;
		}
		
		
	}//Start


	public virtual void  Update () {
		
		if(toggleFire)
		{
			// Look At Target (Ixrotra)
			transform.LookAt(target.transform);
			
			if(weapon != null)
			{
				Transform Shot = (Transform) Instantiate(weapon, transform.position, transform.rotation);
			}//end if weapon exist
			
			// Clearing the flag makes each ThrowTheAxe(true) produce at most one projectile.
			toggleFire = false;
		}//toggleFire toggle
		
	}//Update


	public virtual void  OnTriggerEnter ( Collider collision  ) {
		
		var   hitObjectName  = collision.gameObject.name;
		
		// The match is by object name, so only an object named exactly Ixrotra receives the
		// hitPoint damage, sound 4 and the BeingHit message.
		if(hitObjectName == "Ixrotra")
		{
			GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			if(noSoundFX==false)
				SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);
			
			collision.gameObject.SendMessage("BeingHit", true, SendMessageOptions.DontRequireReceiver);
		}
		
	}//OnTriggerEnter


	public virtual void  ThrowTheAxe ( bool theData  ) {
		toggleFire = theData;
		
	}//catch command to attack


	public virtual void  Main () {}
}
