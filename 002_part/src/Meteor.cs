/*
 * Moves a projectile straight ahead and resolves what it touches. Awake makes hitPoint more
 * negative by the current level's value from LevelManager, and Update advances the projectile
 * along its forward axis each frame. OnTriggerEnter spawns an impact particle on every contact,
 * damages and signals an object named Ixrotra, and destroys the meteor on contact with the player
 * or any of five weapon colliders. Leaving every camera's view also destroys it.
 */
using UnityEngine;

[System.Serializable]
public class Meteor : MonoBehaviour {
	
	public int hitPoint = -12;
	
	public Transform theParticleHit;
	
	public float speed = 15.0f;
	
	private GameObject target;
	private GameObject GameManager;
	private GameObject SoundFX;
	
	private bool noSoundFX = false;
	private int hitPointPlusPlus;
	
	
	public virtual void Awake () {
		
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null)
			Debug.Log("Meteor : Cannot start, GameManager not found");
		else
		{
			LevelManager lManager = (LevelManager)GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus = lManager.ReceiveCurrentLevel(Application.loadedLevelName);
			// A level value of 2 makes the default -12 into -14.
			hitPoint += 0 - hitPointPlusPlus;
		}

	}//Awake
	
	public virtual void Start () {
		SoundFX = GameObject.Find("SoundFX");
		if(SoundFX == null)
		{
			Debug.Log("Meteor : SoundFX not found");
			noSoundFX = true;
		}			

	}//start

	public virtual void  Update () {
		
		// Scaling by frame time keeps the speed per second fixed: at speed 15 and a 0.02 second
		// frame, it moves 0.3 units along its own forward axis.
		float distance = speed * Time.deltaTime;
		transform.Translate(Vector3.forward * distance);
		
	}//Update
	
	
	public virtual void  OnTriggerEnter ( Collider collision  ) {
			
		var   hitObjectName  = collision.gameObject.name;
		
		// Spawned before any name check, so contacts that match no name still leave a particle
		// while the meteor keeps flying.
		Transform tempParticle = (Transform) Instantiate(theParticleHit, transform.position, transform.rotation);
		
		if(hitObjectName == "Ixrotra")
		{
			GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			if(noSoundFX==false)
				SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);
			
			collision.gameObject.SendMessage("BeingHit", true, SendMessageOptions.DontRequireReceiver);
			
			Destroy (gameObject);
		}//if target
        
		// A meteor blocked by a weapon plays sound 16 instead of 4 and deals no damage.
		if(hitObjectName == "AxeCollider")
		{
			if(noSoundFX==false)
				SoundFX.SendMessage("PlaySoundFX", 16, SendMessageOptions.DontRequireReceiver);
			
			Destroy (gameObject);
			
		}//axeCollider
		
		if(hitObjectName == "HammerCollider")
		{
			if(noSoundFX==false)
				SoundFX.SendMessage("PlaySoundFX", 16, SendMessageOptions.DontRequireReceiver);
			
			Destroy (gameObject);
		}//hammerCollider

		if(hitObjectName == "MorningstarCollider")
		{
			if(noSoundFX==false)
				SoundFX.SendMessage("PlaySoundFX", 16, SendMessageOptions.DontRequireReceiver);
			
			Destroy (gameObject);
		}//morningstarCollider
		
		if(hitObjectName == "PickCollider")
		{
			if(noSoundFX==false)
				SoundFX.SendMessage("PlaySoundFX", 16, SendMessageOptions.DontRequireReceiver);
			
			Destroy (gameObject);
		}//pickaxe

		if(hitObjectName == "SwordCollider")
		{
			if(noSoundFX==false)
				SoundFX.SendMessage("PlaySoundFX", 16, SendMessageOptions.DontRequireReceiver);
			
			Destroy (gameObject);
		}//swordCollider		
		
		
	}

	/// <summary>
	/// Unity calls this once no camera renders the object, which removes meteors that touched
	/// nothing.
	/// </summary>
	public virtual void  OnBecameInvisible () {
		Destroy (gameObject);
	}


	public virtual void  Main () {}
}
