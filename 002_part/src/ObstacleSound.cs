using UnityEngine;

/// <summary>
/// Plays this object's audio clip when doSound arrives; the goblin sends it as it closes in.
/// </summary>
[System.Serializable]
public class ObstacleSound : MonoBehaviour
{
	public void doSound()
	{
		audio.Play();
	}
}
