/*
 * Fires projectiles toward the object tagged PlayerTarget when ThrowTheAxe sets its flag, and
 * damages the player on contact. Awake lowers hitPoint by the level number from LevelManager.
 * Start looks up the target and SoundFX. Update spends each armed flag on one aim-and-spawn.
 * OnTriggerEnter damages, sounds and signals an object named Ixrotra.
 */
using UnityEngine;

[System.Serializable]
public class AI_ogre2_throwFireGizmo : MonoBehaviour {
	
	public Transform weapon;
	
	public int hitPoint = -12;
	
	private bool toggleFire;
		
	private GameObject target;
	private GameObject GameManager;
	private GameObject SoundFX;
	
	private bool noSoundFX = false;
	private int hitPointPlusPlus;
	
	public virtual void Awake () {
		
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null)
			Debug.Log("AI_ogre2_throwFireGizmo : gameManager not found. could not start");
		else
		{
			LevelManager lManager = (LevelManager)GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus = lManager.ReceiveCurrentLevel(Application.loadedLevelName);
			// hitPoint moves further below zero by the level value, so a returned 3 turns -12 into
			// -15.
			hitPoint += 0 - hitPointPlusPlus;
		}
		
	}//Awake


	public virtual void Start () {
		target = GameObject.FindWithTag("PlayerTarget");
		
		SoundFX = GameObject.Find("SoundFX");
		if(SoundFX == null)
		{
			Debug.Log("AI_ogre2_throwFireGizmo : no SoundFX found!!!");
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
			
			// Resetting the flag limits each ThrowTheAxe(true) to a single spawned projectile.
			toggleFire = false;
		}//toggleFire toggle
		
	}//Update


	public virtual void  OnTriggerEnter ( Collider collision  ) {
		
		var   hitObjectName  = collision.gameObject.name;
		
		// Only the exact name Ixrotra triggers the HealthControl damage, sound 4 and the BeingHit
		// message.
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
