/*
 * Fire throw point for the rider dinosaur. The controller's mouth attack calls ThrowTheAxe, and
 * the next Update turns toward the PlayerTarget-tagged object and spawns the weapon prefab once.
 * Contact with Ixrotra sends a level-scaled negative hitPoint to the game manager, plays sound 4
 * and sends BeingHit to the player. Awake must run before any hit so the level offset is applied.
 */
using UnityEngine;

/// <summary>
/// Fire throw point that spawns a projectile when asked and damages Ixrotra on contact.
/// </summary>
[System.Serializable]
public class AI_dynomon_with_rider_throwFireGizmo : MonoBehaviour {
	
	
	public Vector3 cachedPosition;
	public Transform weapon;
	public int hitPoint = -12;
	private GameObject GameManager;
	private GameObject SoundFX;
	private bool noSoundFX=false;//to avoid no SoundFX in the scene
	private bool toggleFire = false;
	private GameObject target;
	private int hitPointPlusPlus;

	public virtual void Awake () {
		
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null)
			Debug.Log("AI_npc1_baker_throwFireGizmo : gameManager not found. could not start");
		else{
			LevelManager script = (LevelManager)GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus = script.ReceiveCurrentLevel(Application.loadedLevelName);
			// Example: a level value of 2 changes -12 to -14.
			hitPoint += (0-hitPointPlusPlus);// hit point have to be + plus for background check
		}
		
	}
	
	public virtual void Start () {
		// Start and OnDrawGizmos both refresh this from the current position, and it is only read
		// for drawing.
		cachedPosition = transform.position;
		target = GameObject.FindWithTag("PlayerTarget");
		
		SoundFX = GameObject.Find("SoundFX");
		if(SoundFX == null){
			Debug.Log("AI_npc1_baker_throwFireGizmo : no SoundFX found!!!");
			noSoundFX = true;
		}
	}
	
	public virtual void Update () {
		
		
		// ThrowTheAxe(true) sets this flag. Clearing it after one spawn means repeated
		// mouth-attack requests each produce one projectile.
		if(toggleFire){ 
			
			transform.LookAt(target.transform);// just to update position

			if(weapon != null){
				Transform axe = (Transform)Instantiate( weapon, transform.position, transform.rotation);
			}
			
			toggleFire = false;
		}


	}

	
	
	public virtual void OnTriggerEnter (Collider collision) {
		
		string getTag = collision.gameObject.name;
		
		if(getTag == "Ixrotra"){
			
			GameManager.SendMessage("HealthControl",hitPoint, SendMessageOptions.DontRequireReceiver);
			
			if(!noSoundFX)
				SoundFX.SendMessage("PlaySoundFX",4, SendMessageOptions.DontRequireReceiver);
			
			collision.gameObject.SendMessage("BeingHit",true, SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	
	/// <summary>
	/// Marks the throw point in the editor with a red sphere of radius 0.4 inside a one-unit wire
	/// cube.
	/// </summary>
	public virtual void OnDrawGizmos () {
		
			cachedPosition = transform.position;
			
			Gizmos.color = Color.red;
			Gizmos.DrawSphere(cachedPosition, 0.4f);
			
			Gizmos.color = Color.red;
			Gizmos.DrawWireCube(cachedPosition, new Vector3(1,1,1));

	}
	
	
	public virtual void ThrowTheAxe (bool theData) {
		toggleFire = theData;
	}

}
