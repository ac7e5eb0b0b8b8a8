using UnityEngine;
using System.Collections;

public class sceneCredit : MonoBehaviour
{
    public UIToolkit theHud;
    public UIToolkit theMenu;
    /// <summary>
    /// Toolkit that draws the logo and every credit image; each of those is created disabled, so it
    /// displays but never reacts to touch.
    /// </summary>
    public UIToolkit theText;
    /// <summary>
    /// Receives the store line once the key sequence in Update completes.
    /// </summary>
    public GUIText theDistribute;
    /// <summary>
    /// Appended after "distribute to " in that line.
    /// </summary>
    public string theStore;

    /// <summary>
    /// Credit images kept as fields so the coroutines can toggle their hidden flag; groups reuse
    /// the same screen positions, so two groups visible at once would overlap.
    /// </summary>
    private UIButton cred1;
    private UIButton cred2;
    private UIButton cred3;
    private UIButton cred4;
    private UIButton cred5;
    private UIButton cred6;
    private UIButton cred7;
    private UIButton cred8;
    private UIButton cred9;
    private UIButton cred10;
    private UIButton cred11;
    private UIButton cred12;
    private UIButton cred13;
    private UIButton cred14;
    private UIButton cred15;
    private UIButton cred16;
    private UIButton cred17;
    private UIButton cred19;
    private UIButton cred20;
    private UIButton cred21;
    private UIButton cred22;
    private UIButton cred23;
    private UIButton cred24;
    private UIButton cred25;
    private UIButton cred26;
	/// <summary>
	/// Latches for the key sequence: each stays true after its key is seen, so the keys need not be
	/// held together, only reached in order.
	/// </summary>
	private bool	pButton = false;
	private bool	sButton = false;
	private bool	iButton = false;
	/// <summary>
	/// Seconds each group stays on screen; every coroutine delay is built from it, so changing it
	/// stretches the whole sequence.
	/// </summary>
	public int		waitTime = 3;
	
	
	// Use this for initialization
	void Start ()
	{
		// Disabled so the logo is only a picture and cannot be pressed.
		var logo01= UIButton.create(theText, "ixrotra.png", "ixrotra.png", 0, 0);
		logo01.positionFromTopLeft(0.1f, 0.1f);
		logo01.disabled = true;
		
		var back = UIButton.create(theMenu, "back1.png", "back2.png", 0, 0);
		back.positionFromTopLeft(0.8f, 0.1f);
		// Widens the touch area by 30 on each edge while highlighted, so a finger drifting
		// slightly off the button still counts as a release inside.
		back.highlightedTouchOffsets = new UIEdgeOffsets(30);
		// Lets the viewer leave before the timed exit in doExit.
		back.onTouchUpInside += delegate(UIButton sender) {  doLoadingMainScene();  };
		if (iButton)
		{
			iButton = false;
		}

		// The first group starts visible; every later image starts hidden and is revealed by its
		// coroutine.
		cred1 = UIButton.create(theText, "credit_1.png", "credit_1.png", 0, 0);
		cred1.positionFromTopLeft(0.3f, 0.4f);
		cred1.disabled = true;

		cred2 = UIButton.create(theText, "credit_2.png", "credit_2.png", 0, 0);
		cred2.positionFromTopLeft(0.38f, 0.5f);
		cred2.disabled = true;

		cred3 = UIButton.create(theText, "credit_3.png", "credit_3.png", 0, 0);
		cred3.positionFromTopLeft(0.46f, 0.5f);
		cred3.disabled = true;

		cred4 = UIButton.create(theText, "credit_4.png", "credit_4.png", 0, 0);
		cred4.positionFromTopLeft(0.3f, 0.4f);
		cred4.disabled = true;
		cred4.hidden = true;

		cred5 = UIButton.create(theText, "credit_5.png", "credit_5.png", 0, 0);
		cred5.positionFromTopLeft(0.38f, 0.5f);
		cred5.disabled = true;
		cred5.hidden = true;

		cred6 = UIButton.create(theText, "credit_6.png", "credit_6.png", 0, 0);
		cred6.positionFromTopLeft(0.46f, 0.5f);
		cred6.disabled = true;
		cred6.hidden = true;
		
		cred7 = UIButton.create(theText, "credit_7.png", "credit_7.png", 0, 0);
		cred7.positionFromTopLeft(0.3f, 0.4f);
		cred7.disabled = true;
		cred7.hidden = true;
		
		cred8 = UIButton.create(theText, "credit_8.png", "credit_8.png", 0, 0);
		cred8.positionFromTopLeft(0.38f, 0.5f);
		cred8.disabled = true;
		cred8.hidden = true;
		
		cred9 = UIButton.create(theText, "credit_9.png", "credit_9.png", 0, 0);
		cred9.positionFromTopLeft(0.46f, 0.5f);
		cred9.disabled = true;
		cred9.hidden = true;

		cred10 = UIButton.create(theText, "credit_10.png", "credit_10.png", 0, 0);
		cred10.positionFromTopLeft(0.3f, 0.4f);
		cred10.disabled = true;
		cred10.hidden = true;

		cred11 = UIButton.create(theText, "credit_11.png", "credit_11.png", 0, 0);
		cred11.positionFromTopLeft(0.38f, 0.5f);
		cred11.disabled = true;
		cred11.hidden = true;

		cred12 = UIButton.create(theText, "credit_12.png", "credit_12.png", 0, 0);
		cred12.positionFromTopLeft(0.46f, 0.5f);
		cred12.disabled = true;
		cred12.hidden = true;
		
		cred13 = UIButton.create(theText, "credit_13.png", "credit_13.png", 0, 0);
		cred13.positionFromTopLeft(0.3f, 0.4f);
		cred13.disabled = true;
		cred13.hidden = true;

		// This group uses a tighter vertical step of 0.05, running from 0.3 to 0.7, so all nine
		// images fit in one column.
		cred14 = UIButton.create(theText, "credit_14.png", "credit_14.png", 0, 0);
		cred14.positionFromTopLeft(0.35f, 0.5f);
		cred14.disabled = true;
		cred14.hidden = true;
		
		cred15 = UIButton.create(theText, "credit_15.png", "credit_15.png", 0, 0);
		cred15.positionFromTopLeft(0.4f, 0.5f);
		cred15.disabled = true;
		cred15.hidden = true;
		
		cred16 = UIButton.create(theText, "credit_16.png", "credit_16.png", 0, 0);
		cred16.positionFromTopLeft(0.45f, 0.5f);
		cred16.disabled = true;
		cred16.hidden = true;

		cred17 = UIButton.create(theText, "credit_17.png", "credit_17.png", 0, 0);
		cred17.positionFromTopLeft(0.5f, 0.5f);
		cred17.disabled = true;
		cred17.hidden = true;

		cred19 = UIButton.create(theText, "credit_19.png", "credit_19.png", 0, 0);
		cred19.positionFromTopLeft(0.55f, 0.5f);
		cred19.disabled = true;
		cred19.hidden = true;
		
		cred20 = UIButton.create(theText, "credit_20.png", "credit_20.png", 0, 0);
		cred20.positionFromTopLeft(0.6f, 0.5f);
		cred20.disabled = true;
		cred20.hidden = true;
		
		cred21 = UIButton.create(theText, "credit_21.png", "credit_21.png", 0, 0);
		cred21.positionFromTopLeft(0.65f, 0.5f);
		cred21.disabled = true;
		cred21.hidden = true;

		cred22 = UIButton.create(theText, "credit_22.png", "credit_22.png", 0, 0);
		cred22.positionFromTopLeft(0.7f, 0.5f);
		cred22.disabled = true;
		cred22.hidden = true;

		cred23 = UIButton.create(theText, "credit_23.png", "credit_23.png", 0, 0);
		cred23.positionFromTopLeft(0.3f, 0.4f);
		cred23.disabled = true;
		cred23.hidden = true;

		cred24 = UIButton.create(theText, "credit_24.png", "credit_24.png", 0, 0);
		cred24.positionFromTopLeft(0.38f, 0.5f);
		cred24.disabled = true;
		cred24.hidden = true;

		cred25 = UIButton.create(theText, "credit_25.png", "credit_25.png", 0, 0);
		cred25.positionFromTopLeft(0.3f, 0.4f);
		cred25.disabled = true;
		cred25.hidden = true;
		
		cred26 = UIButton.create(theText, "credit_26.png", "credit_26.png", 0, 0);
		cred26.positionFromTopLeft(0.38f, 0.5f);
		cred26.disabled = true;
		cred26.hidden = true;
		
		// The coroutines run side by side, each timed from this point rather than from the
		// previous one, so slot n starts at (waitTime+1)*n seconds; the extra second leaves a
		// blank gap between groups.
		StartCoroutine(disp_creativeLead());
		StartCoroutine(disp_3dArtist());
		StartCoroutine(disp_SceneAndLevelDesign());
		StartCoroutine(disp_3dProgrammer());
		StartCoroutine(disp_BgMusic());
		StartCoroutine(disp_SoundFX());
		StartCoroutine(disp_Thanks());
		StartCoroutine(doExit());
	}

	IEnumerator disp_creativeLead()
	{
		// The first group is already visible, so this coroutine only hides it after waitTime.
		yield return new WaitForSeconds(waitTime);
		
		cred1.hidden = cred2.hidden = cred3.hidden = true;
	}
	
	IEnumerator disp_3dArtist()
	{
		// Starts one second after the first group hides; with waitTime 3, the group is shown from
		// 4 to 7 seconds.
		yield return new WaitForSeconds(waitTime+1);
		
		cred4.hidden = cred5.hidden = cred6.hidden = false;
		
		yield return new WaitForSeconds(waitTime);
		
		cred4.hidden = cred5.hidden = cred6.hidden = true;
	}

	IEnumerator disp_SceneAndLevelDesign()
	{
		yield return new WaitForSeconds((waitTime+1)*2);
		
		cred7.hidden = cred8.hidden = cred9.hidden = false;
		
		yield return new WaitForSeconds(waitTime);
		
		cred7.hidden = cred8.hidden = cred9.hidden = true;
	}

	IEnumerator disp_3dProgrammer()
	{	
		yield return new WaitForSeconds((waitTime+1)*3);
		
		cred10.hidden = cred11.hidden = cred12.hidden = false;
		
		yield return new WaitForSeconds(waitTime);
		
		cred10.hidden = cred11.hidden = cred12.hidden = true;
	}
	
	IEnumerator disp_BgMusic()
	{
		yield return new WaitForSeconds((waitTime+1)*4);
		
		// All nine images of this group appear and disappear together.
		cred13.hidden = cred14.hidden = cred15.hidden 
					  = cred16.hidden = cred17.hidden = cred19.hidden
					  = cred20.hidden = cred21.hidden = cred22.hidden = false;
		
		yield return new WaitForSeconds(waitTime);
		
		cred13.hidden = cred14.hidden = cred15.hidden 
					  = cred16.hidden = cred17.hidden = cred19.hidden
					  = cred20.hidden = cred21.hidden = cred22.hidden = true;
	}

	IEnumerator disp_SoundFX()
	{
		yield return new WaitForSeconds((waitTime+1)*5);
		
		cred23.hidden = cred24.hidden = false;
		
		yield return new WaitForSeconds(waitTime);
		
		cred23.hidden = cred24.hidden = true;
	}

	IEnumerator disp_Thanks()
	{
		yield return new WaitForSeconds((waitTime+1)*6);
		
		cred25.hidden = cred26.hidden = false;
		
		yield return new WaitForSeconds(waitTime);
		
		cred25.hidden = cred26.hidden = true;
	}

	IEnumerator doExit()
	{
		// With waitTime w this fires at 7w+14 seconds, always 8 seconds after the last group hides
		// at 7w+6; with waitTime 3 that is 35 against 27.
		yield return new WaitForSeconds((waitTime+2)*7);
		
		doLoadingMainScene();
	}
	
	/// <summary>
	/// Loads the menu by name from both the back button and doExit; coroutines still pending end
	/// when this object is destroyed by the scene change.
	/// </summary>
	void doLoadingMainScene()
	{
		Application.LoadLevel("sceneMenu");
	}
	
	void Update ()
	{
		if (Input.GetKey(KeyCode.P))
		{
			pButton = true;
		}
		if (pButton && Input.GetKey(KeyCode.S))
		{
			sButton = true;
		}
		if (pButton && sButton && Input.GetKey(KeyCode.I))
		{
			// Clearing all three latches means the whole sequence must be entered again to trigger
			// it a second time.
			pButton = sButton = iButton = false;
			distributeToWhichStore();
		}
	}
	
	void distributeToWhichStore()
	{
		theDistribute.text = "distribute to "+ theStore;
	}
}
