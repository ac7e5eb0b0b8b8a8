/*
 * Holds the character's selectable outfit materials and accessory objects and switches them by
 * index. Awake deletes the stored custom* PlayerPrefs keys and resets the selection fields.
 * doUpdateIxrotra reloads those fields from PlayerPrefs, backupVariable copies them into the old*
 * fields, and checkTotalVariable records each array's length in the ttl* fields. Each the* method
 * shows one entry of its array, chosen by index.
 */
using UnityEngine;

public class ixrotraCustomOutfit : MonoBehaviour
{
	public Material[] outfit;
	public GameObject[] hair;
	public GameObject[] helmet;
	public GameObject[] backPack;
	public GameObject[] leftShoulder;
	public GameObject[] rightShoulder;
	public GameObject[] shield;
	
	public int customOutfit;
	public int customHair;
	public int customHelmet;
	public int customBackPack;
	public int customShoulder;
	public int customShield;

	public bool resetCustomSetting;
	bool doOnceOnly;
	GameObject ixrotraOutfit;
	int oldOutfit;
	int oldHair;
	int oldHelmet;
	int oldBackPack;
	int oldShoulder;
	int oldShield;

	int ttlOutfit;
	int ttlHair;
	int ttlHelmet;
	int ttlBackPack;
	int ttlShoulder;
	int ttlShield;
	
	void Awake ()
	{
		// The flag is set just before the test, so the reset below runs on every Awake whatever
		// the Inspector value. customOutfit defaults to 5 and the other fields to 0.
		resetCustomSetting = true;
		if(resetCustomSetting == true)
		{
			PlayerPrefs.DeleteKey("customOutfit");
			PlayerPrefs.DeleteKey("customHelmet");
			PlayerPrefs.DeleteKey("customHair");
			PlayerPrefs.DeleteKey("customBackPack");
			PlayerPrefs.DeleteKey("customShoulder");
			PlayerPrefs.DeleteKey("customShield");
		
			customOutfit = 5;
			customHelmet = 0;
			customHair = 0;
			customBackPack = 0;
			customShoulder = 0;
			customShield = 0;
		}
	}
		
	void Update ()
	{
	}

	void doUpdateIxrotra(bool theData)
	{
		doOnceOnly = theData;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so right after Awake's reset every value
		// read here is 0, including customOutfit. customShield is not reread.
		customOutfit = PlayerPrefs.GetInt("customOutfit");
		customHelmet = PlayerPrefs.GetInt("customHelmet");
		customHair = PlayerPrefs.GetInt("customHair");
		customBackPack = PlayerPrefs.GetInt("customBackPack");
		customShoulder = PlayerPrefs.GetInt("customShoulder");
	}
	
	void backupVariable()
	{
		oldOutfit = customOutfit;
		oldHelmet = customHelmet;
		oldHair = customHair;
		oldBackPack = customBackPack;
		oldShoulder = customShoulder;
		oldShield = customShield;
	}

	void checkTotalVariable()
	{
		ttlOutfit = outfit.Length;
		ttlHelmet = helmet.Length;
		ttlHair = hair.Length;
		ttlBackPack = backPack.Length;
		// The shoulder total is taken from leftShoulder only; rightShoulder's length is not
		// recorded.
		ttlShoulder = leftShoulder.Length;
		ttlShield = shield.Length;
	}
	
	/// <summary>
	/// Expects ixrotraOutfit to be assigned and theData within 0 to outfit.Length-1.
	/// </summary>
	void theOutfit(int theData)
	{
		ixrotraOutfit.gameObject.renderer.material = outfit[theData];
	}
	
	void theHair(int theData)
	{
		// Deactivates every entry and its children first, then activates only the chosen one. An
		// index outside 0 to Length-1, or an empty array, throws after the others are already
		// switched off. The other accessory methods below follow the same pattern.
		foreach (GameObject theGameObject in hair)
		{
			theGameObject.SetActiveRecursively(false);
		}
		hair[theData].SetActiveRecursively(true);
	}

	void theHelmet(int theData)
	{
		foreach (GameObject theGameObject in helmet)
		{
			theGameObject.SetActiveRecursively(false);
		}
		helmet[theData].SetActiveRecursively(true);
	}
	
	void theBackPack(int theData)
	{
		foreach (GameObject theGameObject in backPack)
		{
			theGameObject.SetActiveRecursively(false);
		}
		backPack[theData].SetActiveRecursively(true);
	}
	
	void theLeftShoulder(int theData)
	{
		foreach (GameObject theGameObject in leftShoulder)
		{
			theGameObject.SetActiveRecursively(false);
		}
		leftShoulder[theData].SetActiveRecursively(true);
	}
	
	void theRightShoulder(int theData)
	{
		foreach (GameObject theGameObject in rightShoulder)
		{
			theGameObject.SetActiveRecursively(false);
		}
		rightShoulder[theData].SetActiveRecursively(true);
	}
	
	void theShield(int theData)
	{
		foreach (GameObject theGameObject in shield)
		{
			theGameObject.SetActiveRecursively(false);
		}
		shield[theData].SetActiveRecursively(true);
	}

}
