/*
 * Start finds the game manager and SoundFX. FixedUpdate moves and turns the skull each physics
 * step, and OnCollisionEnter decides whether it vanishes or hurts Ixrotra.
 */
using UnityEngine;

/// <summary>
/// A rolling hazard moved through its rigidbody. It damages Ixrotra on contact and is removed by
/// platforms or DeadPlatform.
/// </summary>
[System.Serializable]
public class skull : MonoBehaviour
{
	public int hitPoint = -10;
	public Vector3 speed = new Vector3(0,0,0);
	public Vector3 eulerAngleVelocity = new Vector3(0, 0, 0);
	public Transform theParticle;
	public bool DetectCollideWithPlatform = true;
	
	private GameObject GameManager;
	private GameObject SoundFX;
	private bool noSoundFX;
	
	// Use this for initialization
	void Start()
	{
		GameManager = GameObject.Find("_gameManager");
		if (GameManager == null)
		Debug.Log("skull : Cannot start, GameManager not found");
		else
		{
			// get SoundFX game object
			SoundFX = GameObject.Find("SoundFX");
			if (SoundFX == null)
			{
				Debug.Log("skull : SoundFX not found");
				noSoundFX = true;
			}
		}
	}
	
	void FixedUpdate()
	{
		Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);
		// speed is in units per second: (-2, 0, 0) moves the skull 2 units along negative x each
		// second. eulerAngleVelocity is in degrees per second.
		rigidbody.MovePosition(rigidbody.position + speed * Time.deltaTime);
		rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		string nameTheObject = collision.gameObject.name;
		Transform theSpawnParticle;
		
		// With DetectCollideWithPlatform false, platforms no longer break the skull, so it can
		// roll along them.
		if (DetectCollideWithPlatform && collision.gameObject.tag == "platform")
		{
			Destroy(gameObject);
			// Destroy is deferred to the end of the frame, so transform is still valid here for
			// placing theParticle.
			theSpawnParticle = (Transform) Instantiate(theParticle, transform.position, transform.rotation);
		}
		
		if (nameTheObject == "DeadPlatform")	Destroy(gameObject);
		else if (nameTheObject == "Ixrotra")
		{
			// Ixrotra takes hitPoint, -10 by default, through HealthControl before the skull is
			// removed.
			GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
