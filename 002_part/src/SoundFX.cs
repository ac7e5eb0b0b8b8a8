/*
 * Plays clips from cm by index through this object's AudioSource, at a volume taken from the
 * "SoundFX" PlayerPrefs key if present, otherwise 1. PlaySoundFX layers a one-shot; LoopSoundFX
 * replaces the source's clip and starts it.
 */
using System;
using UnityEngine;

/*---------  Play Sound FX  ---------*/
/*-----------------------------------*/
[Serializable]
public class SoundFX : MonoBehaviour
{
	public AudioClip[] cm;
	public float SoundFxVolume;
	public SoundFX ()
	{
		SoundFxVolume = 1f;
	}
    public virtual void Start ()
    {
	    if(cm.Length == 0) Debug.Log("Sound FX not found!!!");
	    else{
      			if(PlayerPrefs.HasKey("SoundFX")) SoundFxVolume = PlayerPrefs.GetFloat("SoundFX");
      			this.audio.volume = SoundFxVolume;
      		}
    }
    public virtual void PlaySoundFX (int theData)
    {
	    // theData must be a valid index into cm; the clip sounds over anything already playing.
	    this.audio.PlayOneShot(cm[theData]);
    }
    public virtual void LoopSoundFX (int theData)
    {
      this.audio.clip = cm[theData];
	    this.audio.Play();
    }
    public virtual void Main ()
    {
    }
}
