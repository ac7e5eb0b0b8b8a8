/*
 * Stops the particle emitter after delay seconds have passed from Start.
 */
using UnityEngine;
using System.Collections;

public class StopEmittingAfterDelay : MonoBehaviour
{
	public float delay = 0.1f;
	IEnumerator Start()
	{
		yield return new WaitForSeconds(delay);
		particleEmitter.emit = false;
	}
}
