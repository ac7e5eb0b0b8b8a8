using UnityEngine;


/// <summary>
/// Hand emitter. On ThrowTheAxe(true) it aims at the PlayerTarget and spawns one weapon. Its own
/// trigger damages the player.
/// </summary>
public class AI_npc1_knight_throwFireGizmo : MonoBehaviour {

	
	public Transform weapon;
	public int hitPoint = -12;
	
	private bool toggleFire;
	
	private GameObject target;
	
	private GameObject GameManager;
	private GameObject SoundFX;
	
	private bool noSoundFX;

	private int hitPointPlusPlus;
	
	// Check current level
	void Awake(){
		GameManager=GameObject.Find("_gameManager");
		if(GameManager ==null) Debug.Log("AI_npc1_baker_throwFireGizmo : gameManager not found. could not start");
		else{
			LevelManager theScript = (LevelManager)GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus=theScript.ReceiveCurrentLevel(Application.loadedLevelName);
			
			// The level value deepens the damage. A value of 3 turns -12 into -15.
			hitPoint=hitPoint+0-hitPointPlusPlus;
		}
	}
	
	// Use this for initialization
	void Start () {
		
		//assigning target transform
		target = GameObject.FindWithTag("PlayerTarget");
		
		SoundFX = GameObject.Find("SoundFX");
		if(SoundFX==null){
			Debug.Log("AI_npc1_baker_throwFireGizmo : no SoundFX found!!!");
			noSoundFX=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		//fires the weapon
		if(toggleFire){
			//look before shoot
			transform.LookAt(target.transform);
			
			//then fire
			if(weapon != null){
				Transform instance = (Transform)Instantiate(weapon, transform.position, transform.rotation);
			}
			// Cleared after one spawn, so each ThrowTheAxe(true) yields one projectile.
			toggleFire = false;
		}
	}
	
	void OnTriggerEnter(Collider collision){
		string hitName=collision.gameObject.name;
		
//		if the wim hit the player
		if(hitName=="Ixrotra"){
			//send message to gameManager, to decrease the health
			this.GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			
			//play sound
			if(!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);
			
			//let say he is being hit
			collision.gameObject.SendMessage("BeingHit", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ThrowTheAxe(bool theData){
		toggleFire = theData;
	}
	
}
