/*
 * Throw point for a goblin that spawns its weapon prefab aimed at the player when ThrowTheAxe asks
 * for it, one per request. It also damages Ixrotra on contact by level-scaled hitPoint.
 */
using UnityEngine;

[System.Serializable]
public class AI_Goblin3_throwFireGizmo : MonoBehaviour {
	
	
	public Transform weapon;
	public int hitPoint = -12;

	private bool toggleFire = false;
	private GameObject target;
	private GameObject GameManager;
	private GameObject SoundFX;
	private bool noSoundFX=false;//to avoid no SoundFX in the scene
	private int hitPointPlusPlus;

	public virtual void Awake () {
		
		GameManager = GameObject.Find("_gameManager");
		if(GameManager == null)
			Debug.Log("AI_Goblin3_throwFireGizmo : gameManager not found. could not start");
		else{
			LevelManager script = (LevelManager)GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus = script.ReceiveCurrentLevel(Application.loadedLevelName);
			// Example: level value 3 turns -12 into -15. Without _gameManager it stays -12.
			hitPoint += (0-hitPointPlusPlus);// hit point have to be + plus for background check
		}
		
	}
	
	public virtual void Start () {
		target = GameObject.FindWithTag("PlayerTarget");
		
		SoundFX = GameObject.Find("SoundFX");
		if(SoundFX == null){
			Debug.Log("AI_Goblin3_throwFireGizmo : no SoundFX found!!!");
			noSoundFX = true;
		}
		
	}
	
	public virtual void Update () {
		
		
		// This flag is raised by ThrowTheAxe and cleared after one spawn, so each request fires
		// exactly once on the next frame.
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
			
			// The game manager receives the negative amount through HealthControl. Sound 4 and
			// BeingHit follow on the player.
			GameManager.SendMessage("HealthControl",hitPoint, SendMessageOptions.DontRequireReceiver);
			
			if(!noSoundFX)
				SoundFX.SendMessage("PlaySoundFX",4, SendMessageOptions.DontRequireReceiver);
			
			collision.gameObject.SendMessage("BeingHit",true, SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	
	public virtual void ThrowTheAxe (bool theData) {
		toggleFire = theData;
	}

}
