/*
 * In Awake, which runs before any Start, turns off every autorotation flag on the legacy
 * iPhoneKeyboard settings and on Screen, except landscape right on Screen.
 */
using System;
using UnityEngine;

/*---------  Rotate  ---------*/
/*----------------------------*/
[Serializable]
public class ScreenOrientation : MonoBehaviour
{
    public virtual void Awake ()
    {
	    iPhoneKeyboard.autorotateToPortrait = false;
	    iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
	    iPhoneKeyboard.autorotateToLandscapeRight = false;
	    iPhoneKeyboard.autorotateToLandscapeLeft = false;
	    Screen.autorotateToPortrait = false;
	    Screen.autorotateToPortraitUpsideDown = false;
	    Screen.autorotateToLandscapeLeft = false;
	    // Landscape right is left as the only orientation Screen may rotate to.
	    Screen.autorotateToLandscapeRight = true;
    }
    public virtual void Main ()
    {
    }
}
