using System;
using UnityEngine;

[Serializable]
public class GameFinish : MonoBehaviour
{
    public virtual void OnGUI ()
    {
	    GUI.Label(new Rect((Screen.width/2)-50,(Screen.height)/2,200,25),"You got the treasure!");
	    // Replay always loads "scene01", whatever level or checkpoint was reached last.
	    if (GUI.Button (new Rect ((Screen.width/2)-25,(Screen.height)/2+20,80, 25), "Play Again!")) {
		    Application.LoadLevel("scene01");
	    }
    }
    public virtual void Main ()
    {
    }
}
