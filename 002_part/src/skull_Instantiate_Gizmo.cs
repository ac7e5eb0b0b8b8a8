/*
 * Spawns a theSkull clone at this point every timeRate seconds, and marks the spot in the editor
 * with a red sphere and a 4-unit wire cube.
 */
using UnityEngine;

[System.Serializable]
public class skull_Instantiate_Gizmo : MonoBehaviour
{
	public Vector3 cachedPosition;
	public Transform theSkull;
	public Transform theParticle;
	public float timeRate = 5;
	
	private float nextTime;
	
	// Use this for initialization
	void Start()
	{
		cachedPosition = transform.position;
	}

	// Update is called once per frame
	void Update()
	{
		// nextTime starts at 0, so with timeRate 5 the first skull appears just after 5 seconds,
		// then one about every 5 seconds after that.
		if (Time.time > nextTime + timeRate)
		{
			nextTime = Time.time - Time.deltaTime;
		
			Transform skullWeapon;
			skullWeapon = (Transform) Instantiate(theSkull, transform.position, Quaternion.identity);

			nextTime = Time.time;
		}
	}

	void OnDrawGizmos()
	{
		cachedPosition = transform.position;

		Gizmos.color = Color.red;
		Gizmos.DrawSphere(cachedPosition, 0.4f);

		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(cachedPosition, new Vector3(4, 4, 4));
	}
}
