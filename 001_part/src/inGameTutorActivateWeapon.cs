/*
 * Entering with ActivateAllWeapon set stores weapon keys and sends enable messages to the player.
 * Otherwise the same six keys are deleted and DeactivateWeapon is sent.
 */
using UnityEngine;

/// <summary>
/// Trigger that grants or removes weapons by writing PlayerPrefs keys and messaging the player when
/// "Ixrotra" enters.
/// </summary>
public class inGameTutorActivateWeapon : MonoBehaviour
{
	public GameObject player;
	public bool OnlyOneWeapon;
	public bool ActivateAllWeapon;
	
	void Start ()
	{
		if(player == null)
		{
			Debug.Log("inGameTutor.cs : Player not found, cannot continue");
			return;
		}
		
	}
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.name == "Ixrotra")
		{
			if(ActivateAllWeapon == true)
			{
				// currentWeapon and weapon1 are written whenever ActivateAllWeapon is true. The
				// Axe message below is sent in that case too, whether or not OnlyOneWeapon is set.
				PlayerPrefs.SetInt("currentWeapon", 1);
				PlayerPrefs.SetInt("weapon1", 1);
				
				// Weapons 2 to 5 are stored, and Sword, Pick, Morningstar and Hammer enabled, only
				// when OnlyOneWeapon is also true.
				if(OnlyOneWeapon == true)
				{
					PlayerPrefs.SetInt("weapon2", 1);
					PlayerPrefs.SetInt("weapon3", 1);
					PlayerPrefs.SetInt("weapon4", 1);
					PlayerPrefs.SetInt("weapon5", 1);
					// DontRequireReceiver lets the call pass silently if no script on the player
					// has a matching method.
					player.SendMessage("Sword", true, SendMessageOptions.DontRequireReceiver);
					player.SendMessage("Pick", true, SendMessageOptions.DontRequireReceiver);
					player.SendMessage("Morningstar", true, SendMessageOptions.DontRequireReceiver);
					player.SendMessage("Hammer", true, SendMessageOptions.DontRequireReceiver);
				}
				
				player.SendMessage("Axe", true, SendMessageOptions.DontRequireReceiver);
				
			}
			else
			{
				PlayerPrefs.DeleteKey("currentWeapon");
				PlayerPrefs.DeleteKey("weapon1");
				
				PlayerPrefs.DeleteKey("weapon2");
				PlayerPrefs.DeleteKey("weapon3");
				PlayerPrefs.DeleteKey("weapon4");
				PlayerPrefs.DeleteKey("weapon5");
				
				player.SendMessage("DeactivateWeapon", false, SendMessageOptions.DontRequireReceiver);
				  
			}
		}
		
	}
}
