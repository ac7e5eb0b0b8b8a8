/*
 * Turns the object toward the main camera each frame, only while it is visible.
 */
using UnityEngine;

public class FuelcellGlowLookAt : MonoBehaviour
{
	void Update()
	{
		transform.LookAt(Camera.main.transform);
	}
	
	void OnBecameVisible()
	{
		enabled = true;
	}
	
	void OnBecameInvisible ()
	{
		enabled = false;
	}
}
