using UnityEngine;

/// <summary>
/// Trigger zone that shows or hides a help hint on the player when the object named "Ixrotra" enters
/// it.
/// </summary>
public class inGameTutor : MonoBehaviour
{
	public GameObject player;
	public bool displayIt;
	public int helpText;
	public float displayTime;

	bool isTrigger;
	float nextTime;

	void Start ()
	{
		// A missing player is only logged; the trigger handlers below still dereference player.
		if(player == null)
		{
			Debug.Log("inGameTutor.cs : Player not found, cannot continue");
			return;
		}
		
	}
	
	void Update ()
	{
		// A displayTime of zero means the hint is never timed out here and is only cleared when
		// the zone is left.
		if(displayTime != 0)
		{
			if(isTrigger == true)
			{
				// nextTime holds the moment of entry, so the hint is turned off displayTime
				// seconds after entering and the zone is then destroyed.
				if(Time.time > nextTime + displayTime)
				{
					player.SendMessage("tutorOFF", helpText, SendMessageOptions.DontRequireReceiver);			
					Destroy(gameObject);
					
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		// Matches by object name, so a renamed player object no longer fires any tutorial trigger.
		if(collision.gameObject.name == "Ixrotra")
		{
			if(displayIt == true)
			{
				player.SendMessage("tutorON", helpText, SendMessageOptions.DontRequireReceiver);
				isTrigger = true;
				nextTime = Time.time;
			}
			else
			{
				player.SendMessage("tutorOFF", helpText, SendMessageOptions.DontRequireReceiver);
			}
			
		}
		
	}
	
	/// <summary>
	/// Leaving the zone hides the hint and destroys the zone.
	/// </summary>
	void OnTriggerExit(Collider collision)
	{
		if(collision.gameObject.name == "Ixrotra")
		{
			player.SendMessage("tutorOFF", helpText, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
