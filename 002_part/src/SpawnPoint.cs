/*
 * Acts as a checkpoint trigger: the first time an object named "Ixrotra" enters, it saves
 * spawnNumber and the loaded scene name to PlayerPrefs, plays sound 14 through the SoundFX object,
 * sends "doAction" with "CHECKPOINT" to the player and asks _gameManager to show centre text.
 * Start must first find _gameManager and SoundFX by name.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnPoint : MonoBehaviour
{
	public int spawnNumber;
	public Transform particle;
	private GameObject SoundFX;
	private bool noSoundFX;
	private bool alreadyDoCollide;
	private GameObject GameManager;
	private GameObject thePlayer;
        public virtual void Start ()
    {
	    GameManager = GameObject.Find("_gameManager");
	    if(GameManager == null) Debug.Log("SpawnPoint : cannot start, GameManager not found");
	    else{
		    SoundFX = GameObject.Find("SoundFX");
		    if(SoundFX == null){
			    Debug.Log("SpawnPoint : soundfx not found");
			    noSoundFX = true;
		    }//-- end if -- //
		    thePlayer = GameObject.Find("Ixrotra"); //-- find player component -- // 			
		    if(thePlayer == null) Debug.Log("SpawnPoint : cannot start, Ixrotra not found");
         }

    }
    public virtual void OnTriggerEnter (Collider collision)
    {
	    String theName = collision.gameObject.name;
	    // alreadyDoCollide makes this fire once per spawn point instance; later entries are
	    // ignored until the scene reloads.
	    if(theName == "Ixrotra" && !alreadyDoCollide){
		    //-- save spawn number --//
		    PlayerPrefs.SetInt("currentSpawnPoint",spawnNumber);
		    //-- save current scene --//
		    PlayerPrefs.SetString("currentScene",Application.loadedLevelName);
		    // 14 is an index into the cm clip array of the SoundFX component.
		    if(!noSoundFX) SoundFX.SendMessage("PlaySoundFX",14,SendMessageOptions.DontRequireReceiver);
		    collision.gameObject.SendMessage("doAction","CHECKPOINT",SendMessageOptions.DontRequireReceiver);
		    //-- centertext -- //
		    GameManager.SendMessage("CenterTextControl","Check Point !!!",SendMessageOptions.DontRequireReceiver);
		    alreadyDoCollide = true;
	    }//-- end if -- //
    }
    public virtual void Main ()
    {
    }


}
