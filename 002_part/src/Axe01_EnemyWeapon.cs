/*
 * Start records the spawn position, Update uses it as the drift direction, and each collision
 * decides whether the clone is removed.
 */
using UnityEngine;

/// <summary>
/// A thrown enemy weapon. It drifts, spins, shows a hit particle on every collision, and damages
/// Ixrotra.
/// </summary>
[System.Serializable]
public class Axe01_EnemyWeapon : MonoBehaviour
{
	public int hitPoint = -12;
	public Vector3 eulerAngleVelocity = new Vector3(0, 0, 0);
	public Transform theParticleInstantiate;
	public Transform theParticleHit;

	private Vector3 target;

	private GameObject GameManager;
	private GameObject SoundFX;
	private bool noSoundFX;
	
	// Use this for initialization
	void Start()
	{
		GameManager = GameObject.Find("_gameManager");
		if (GameManager == null)
		Debug.Log("Sword2H01_SiauLiFeiTau : Cannot start, GameManager not found");
		else
		{
			// get SoundFX game object
			SoundFX = GameObject.Find("SoundFX");
			if (SoundFX == null)
			{
				Debug.Log("Sword2H01_SiauLiFeiTau : SoundFX not found");
				noSoundFX = true;
			}
			
			// The spawn position doubles as a velocity: a weapon spawned at (10, 2, 0) moves 0.5,
			// 0.1 and 0 units per second. If GameManager is missing, this is skipped, target stays
			// zero and the weapon only spins.
			target = transform.position;
		}
	}

	// Update is called once per frame
	void Update()
	{
		Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);
		rigidbody.MovePosition(rigidbody.position + target * Time.deltaTime * 0.05f);
		// eulerAngleVelocity is in degrees per second, scaled by the frame time.
		rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		string nameTheObject = collision.gameObject.name;

		Transform theCrash;
		theCrash = (Transform) Instantiate(theParticleHit, transform.position, transform.rotation);

		if (collision.gameObject.CompareTag("platform")) Destroy(gameObject);
		else if (nameTheObject == "DeadPlatform")	Destroy(gameObject);
		else if (nameTheObject == "Ixrotra")
		{
			// The negative hitPoint, -12 by default, goes to the game manager's HealthControl
			// before the weapon is removed.
			GameManager.SendMessage("HealthControl", hitPoint, SendMessageOptions.DontRequireReceiver);
			if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 4, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Runs once no camera renders the weapon, so thrown weapons that leave the view are removed.
	/// </summary>
	void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
}
