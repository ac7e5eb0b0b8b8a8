using UnityEngine;

/// <summary>
/// Platform that Ixrotra sets going when he lands on it (doSomething). From where it stood it then
/// moves up by distance and back down again, speed units per second, for as long as the level runs.
/// </summary>
[System.Serializable]
public class PlatformMoveUpDown : MonoBehaviour
{
	public float distance = 4;
	public float speed = 1;

	private bool isMoving;
	private float startY;
	private float startTime;

	public void doSomething()
	{
		// Landing again while it moves must not restart it from its current height.
		if (isMoving) return;
		isMoving = true;
		startY = transform.position.y;
		startTime = Time.time;
	}

	void FixedUpdate()
	{
		if (!isMoving) return;
		float y = startY + Mathf.PingPong((Time.time - startTime) * speed, distance);
		transform.position = new Vector3(transform.position.x, y, transform.position.z);
	}
}
