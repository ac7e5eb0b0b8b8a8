/*
 * Shows a splash scene that moves on to sceneMenu after any key press, or once five seconds have
 * passed since Start recorded the time.
 */
using UnityEngine;

public class Splashscreen : MonoBehaviour
{
    public UIToolkit theHud;
    public UIToolkit theMenu;
    public UIToolkit theText;
	
	float nextTime;
	
	int GraphQuality;
	int DisplayResolution;

    void  Start ()
    {
		nextTime = Time.time;
    }
	
	void  Update ()
	{
		if (Input.anyKeyDown ) { 
			Application.LoadLevel("sceneMenu"); 
		}
        if (Time.time > nextTime + 5.0f){
            Application.LoadLevel("sceneMenu");
		}
		
	}
}
