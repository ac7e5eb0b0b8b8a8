/*
 * Acts as a throw point: ThrowTheAxe raises a flag, and the next Update turns toward the object
 * tagged PlayerTarget and spawns one copy of weapon there. Its own trigger also hurts the player
 * on contact through the game manager, using a hitPoint made more negative by the current level.
 */
using UnityEngine;

public class AI_monster4_throwFireGizmo : MonoBehaviour {
	public	Vector3		cachedPosition;
	public	Transform	weapon;
	
	public	int			hitPoint				=	-12;
	
	private GameObject	GameManager;
	private	GameObject	SoundFX;
	private	bool		noSoundFX;
	private	bool		toggleFire;
	private GameObject	target;
	private	int			hitPointPlusPlus;
	
	void Awake ()
	{
		GameManager	=	GameObject.Find("_gameManager");
		if (GameManager == null)
		{
			Debug.Log ("AI_npc1_baker_throwFireGizmo : gameManager not found. could not start");
		}
		else
		{
			LevelManager	manager	=	(LevelManager)GameManager.GetComponent(typeof(LevelManager));
			hitPointPlusPlus	=	manager.ReceiveCurrentLevel(Application.loadedLevelName);		//get the current level

			// The level value makes damage deeper: if ReceiveCurrentLevel returns 2, -12 becomes
			// -14.
			hitPoint	+=	(0	-	hitPointPlusPlus);
		}
	}
	// Use this for initialization
	void Start () {
		cachedPosition = transform.position;
		target = GameObject.FindWithTag("PlayerTarget");
		
		SoundFX		=	GameObject.Find("SoundFX");
		if (SoundFX == null)
		{
			Debug.Log ("AI_npc1_baker_throwFireGizmo : no SoundFX found!!!");
			noSoundFX	=	true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (toggleFire == true)
		{
			transform.LookAt(target.transform);
			if (weapon != null)
			{
				Transform shootProjectile	=	Instantiate (weapon, transform.position, transform.rotation) as Transform;

			} 
			// Cleared after one spawn, so each ThrowTheAxe call yields at most one projectile.
			toggleFire	=	false;
		}
	}
	void OnTriggerEnter (Collider collision) 
	{
		string theName	=	collision.gameObject.name;
		// Only an object named exactly "Ixrotra" is hurt.
		if (theName == "Ixrotra")
		{
			// Damage goes to the game manager as hitPoint; the player object itself only gets
			// BeingHit.
			GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			if (noSoundFX == false)
				SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);
			collision.gameObject.SendMessage("BeingHit", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Redraws at the current position in the editor, refreshing cachedPosition as Start does.
	/// </summary>
	void OnDrawGizmos ()
	{
		cachedPosition = transform.position;
     	Gizmos.color = Color.red;
     	Gizmos.DrawSphere(cachedPosition,0.4f );
     	Gizmos.color = Color.red;
    	Gizmos.DrawWireCube(cachedPosition, new Vector3(1,1,1));
		
	}
	void ThrowTheAxe (bool theData)
	{
		toggleFire	=	theData;
	}
}
