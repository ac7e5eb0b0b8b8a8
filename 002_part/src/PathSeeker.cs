using UnityEngine;

/// <summary>
/// The pathseeker component the enemy controllers talk to. It walks its enemy to and fro along a
/// short path, from where it stands to distance units along x and back, speed units per second,
/// while it is not stopped. Stop halts it where it is; StartMove sets it walking on from there.
/// </summary>
[System.Serializable]
public class PathSeeker : MonoBehaviour
{
	public float distance = 4;
	public float speed = 1;

	private Vector3 startPosition;
	private float travelled;
	private bool stopped;

	void Start()
	{
		startPosition = transform.position;
	}

	void FixedUpdate()
	{
		if (stopped) return;
		travelled += speed * Time.deltaTime;
		transform.position = startPosition + new Vector3(Mathf.PingPong(travelled, distance), 0, 0);
	}

	public void Stop()
	{
		stopped = true;
	}

	public void StartMove()
	{
		stopped = false;
	}
}
