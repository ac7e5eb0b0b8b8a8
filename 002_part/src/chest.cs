using UnityEngine;
using System.Collections;

/// <summary>
/// Opens once on Ixrotra's touch and, after half a second, drops one random entry of theChestContain.
/// </summary>
[System.Serializable]
public class chest : MonoBehaviour 
{
	public Transform[] theChestContain;
	public Transform theParticle;

	private bool chestOpen;
	
	private float xPos;
	private float yPos;
	private float zPos;
	
	private GameObject SoundFX;
	private bool noSoundFX;
	
	IEnumerator OnTriggerEnter(Collider otherObject)
	{
		if (!chestOpen)
		{
			string gameObjectName = otherObject.gameObject.name;
		
			if (gameObjectName == "Ixrotra")
			{
				if (!noSoundFX) SoundFX.SendMessage("PlaySoundFX", 13, SendMessageOptions.DontRequireReceiver);
				animation.Play("open");
				// This is set before the wait, so touches during the delay cannot open the chest
				// again.
				chestOpen = true;
			
				yield return new WaitForSeconds(0.5f);
			
				// The integer max is exclusive, so the index runs over 0..Length-1. The array
				// needs at least one entry.
				int theRandom = Random.Range(0, theChestContain.Length);
			
				xPos = transform.position.x + 5;
				yPos = transform.position.y + 1;
				// Loot always lands on the z = 0 plane, 5 units right of and 1 above the chest.
				zPos = 0;

				Transform tempTheSpawn = null;
				tempTheSpawn = (Transform)Instantiate(theChestContain[theRandom], new Vector3(xPos, yPos, zPos), Quaternion.identity);
			}
		}
	}
	
	// Use this for initialization
	void Start() 
	{
		// get SoundFX game object
		SoundFX = GameObject.Find("SoundFX");
		if (SoundFX == null)
		{
			Debug.Log("chest : SoundFX not found");
			noSoundFX = true;
		}
	}
}
