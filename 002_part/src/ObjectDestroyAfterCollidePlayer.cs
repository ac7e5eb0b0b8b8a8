/*
 * Makes an object fall away after the player touches it. Entering the trigger spawns the explosion
 * prefab and starts a per-frame countdown, then Update lowers the object until it has dropped far
 * enough to be deactivated. Leaving the trigger undoes this.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectDestroyAfterCollidePlayer : MonoBehaviour
{
	public Transform explosion;
	public GameObject objectGui;
	/// <summary>
	/// Counted in frames, not seconds: objectUpdateGUI subtracts one per Update, so the default 5
	/// gives five frames before falling starts.
	/// </summary>
	public int timeElapse;
	
	private bool doCountDown;
	private float oldPositionY;
	
	public ObjectDestroyAfterCollidePlayer()
	{
		timeElapse = 5;
	}
	
	public virtual void Start()
	{
		oldPositionY = transform.position.y;
	}
	
	public virtual void Update()
	{
		if( doCountDown == true )
		{
			objectUpdateGUI();
			if( timeElapse <= 0 ) 
			{
				transform.position = new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z); 
				// At 0.2 units per frame, the 30-unit drop below the height saved in Start takes
				// 150 frames.
				if( oldPositionY - transform.position.y >= 30 ) 
				{
					gameObject.SetActiveRecursively(false);
				}
			}
		}
	}
	
	public virtual void objectUpdateGUI()
	{
		timeElapse--; 
		if( timeElapse >= 0 && ((timeElapse % 100) == 0) ) 
		{
		}
	}
	
	public virtual void OnTriggerEnter( Collider otherObject )
	{
		if( otherObject.gameObject.tag == "Player" ) 
		{
			doCountDown = true; 
			Transform it = null; 
			it = UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation) as Transform;
			Debug.Log("ObjectDestroyAfterCollidePlayer.js : collide with Ixrotra");
		}
	}
	
	public virtual void OnTriggerExit( Collider otherObject )
	{
		if( otherObject.gameObject.tag == "Player" ) 
		{
			doCountDown = false; 
			// Restores the height recorded in Start.
			transform.position = new Vector3(transform.position.x, oldPositionY, transform.position.z); 
			Transform it = null; 
			it = UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation) as Transform;
			gameObject.SetActiveRecursively(true);
		}
	}
	
	public virtual void Main()
	{
	}
}
