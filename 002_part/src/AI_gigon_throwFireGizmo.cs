using UnityEngine;

/// <summary>
/// A throw point on a hand. It spawns the weapon aimed at the player target when told, and damages
/// Ixrotra on contact.
/// </summary>
[System.Serializable]
public class AI_gigon_throwFireGizmo : MonoBehaviour {

	public Vector3 cachedPosition;
	public Transform weapon;
	public int hitPoint = -12;
	// sound files
	private GameObject GameManager;
	private GameObject SoundFX;
	private bool noSoundFX;
	
	private bool toggleFire;
	private	GameObject target;			//ixrotra
	
	private int hitPointPlusPlus;

	public virtual void Awake () {	
		// start from global
		GameManager= GameObject.Find("_gameManager");
		if(GameManager == null) {
			Debug.Log ("AI_npc1_baker_throwFireGizmo : gameManager not found. could not start");
			return;	//not found
		} else {
			LevelManager script = GameManager.GetComponent(typeof(LevelManager)) as LevelManager;
			hitPointPlusPlus = script.ReceiveCurrentLevel(Application.loadedLevelName);
			// This runs in Awake, before any contact. At level 3 the damage goes from -12 to -15.
			hitPoint = hitPoint  + 0 - hitPointPlusPlus;
		}
	}
	// Use this for initialization
	public virtual void Start ()	{
		cachedPosition = transform.position;
		target = GameObject.FindWithTag("PlayerTarget");
		
		// find SoundFX
		SoundFX = GameObject.Find("SoundFX");
		if(SoundFX== null){
			Debug.Log ("AI_npc1_baker_throwFireGizmo : no SoundFX found!!!");
			noSoundFX = true;
		}
	}
	// Update is called once per frame
	public virtual void Update () {
		if(toggleFire == true) {
			// Aim first so the spawned weapon takes the facing rotation.
			transform.LookAt(target.transform);
			
			if(weapon != null){
				Transform throwTransform = Instantiate(weapon, transform.position,transform.rotation) as Transform;
			}
			// Clearing the flag gives one spawn per ThrowTheAxe(true) message.
			toggleFire = false;
		}

	
	}
	public virtual void OnTriggerEnter(Collider collision) {
		string theName;
		theName = collision.gameObject.name;
		if(theName == "Ixrotra"){			//getting hit by body
			// hitPoint is already negative and is sent as is.
			GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			if (noSoundFX ==false) SoundFX.SendMessage("PlaySoundFX",4, SendMessageOptions.DontRequireReceiver);
			collision.gameObject.SendMessage ("BeingHit", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	public virtual void OnDrawGizmos () {
		cachedPosition = transform.position;
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(cachedPosition, 0.4f);
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(cachedPosition, new Vector3(1,1,1));
	}
	
	public virtual void ThrowTheAxe(bool theData){
		toggleFire = theData;
	}
}
