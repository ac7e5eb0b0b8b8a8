/*
 * Runs the end-of-game credits. Start places two fixed headers, a back button and seven groups of
 * credit images, then starts seven credit coroutines and an exit timer that all count from the
 * same moment. Only the first group begins visible. Each later group k (1 to 6) appears at
 * (waitTime+1)*k seconds and hides waitTime seconds later, so groups that reuse the same screen
 * rows never overlap. After (waitTime+2)*7 seconds, or when back is pressed, the scene switches to
 * sceneMenu.
 */
using UnityEngine;
using System.Collections;

public class finishScene : MonoBehaviour
{
	public UIToolkit theHud;
	public UIToolkit theMenu;
	public UIToolkit theText;
	/// <summary>
	/// Sets how many seconds each credit group stays on screen, and through it the whole schedule,
	/// with one extra second between groups. With the default 5, the last group hides at 41 s and
	/// the scene exits at 49 s.
	/// </summary>
	public int waitTime = 5;
	/// <summary>
	/// Credit images are assigned only in Start and then toggled by the coroutines. StartCoroutine
	/// is called at the end of Start, so every field is set before any coroutine reads it.
	/// </summary>
	UIButton cred1, cred2, cred3;
	UIButton cred4, cred5, cred6;
	UIButton cred7, cred8, cred9;
	UIButton cred10, cred11, cred12;
	UIButton cred13, cred14, cred15, cred16, cred17, cred19, cred20, cred21, cred22;
	UIButton cred23, cred24;
	UIButton cred25, cred26;
	
	void Start ()
	{
		UIButton buttonHeader1 = theText.addButton("greating.png", "greating.png");
		buttonHeader1.positionFromTopLeft(0.1f, 0.1f);
		// Disabled, so the header acts as a static image; every credit image below is disabled the
		// same way.
		buttonHeader1.disabled = true;
		
		UIButton buttonHeader2 = theText.addButton("you_finish_the_game.png", "you_finish_the_game.png");
		buttonHeader2.positionFromTopLeft(0.2f, 0.1f);
		buttonHeader2.disabled = true;
		
		UIButton buttonExit = theMenu.addButton("back1.png", "back2.png");
		buttonExit.positionFromTopLeft(0.8f, 0.1f);
		buttonExit.highlightedTouchOffsets = new UIEdgeOffsets(30);
		buttonExit.onTouchUpInside += sender => 
		{
			doLoadingMainScene();
		};

		// The first group (cred1 to cred3) is left visible from the start. Every later group is
		// created hidden on rows starting at 0.3 and is shown only by its coroutine.
		cred1 = theText.addButton("credit_1.png", "credit_1.png");
		cred1.positionFromTopLeft(0.3f, 0.5f);
		cred1.disabled = true;
		cred2 = theText.addButton("credit_2.png", "credit_2.png");
		cred2.positionFromTopLeft(0.38f, 0.6f);
		cred2.disabled = true;
		cred3 = theText.addButton("credit_3.png", "credit_3.png");
		cred3.positionFromTopLeft(0.46f, 0.6f);
		cred3.disabled = true;
		
		cred4 = theText.addButton("credit_4.png", "credit_4.png");
		cred4.positionFromTopLeft(0.3f, 0.5f);
		cred4.disabled = true;
		cred4.hidden = true;
		cred5 = theText.addButton("credit_5.png", "credit_5.png");
		cred5.positionFromTopLeft(0.38f, 0.6f);
		cred5.disabled = true;
		cred5.hidden = true;
		cred6 = theText.addButton("credit_6.png", "credit_6.png");
		cred6.positionFromTopLeft(0.46f, 0.6f);
		cred6.disabled = true;
		cred6.hidden = true;
		
		cred7 = theText.addButton("credit_7.png", "credit_7.png");
		cred7.positionFromTopLeft(0.3f, 0.5f);
		cred7.disabled = true;
		cred7.hidden = true;
		cred8 = theText.addButton("credit_8.png", "credit_8.png");
		cred8.positionFromTopLeft(0.38f, 0.6f);
		cred8.disabled = true;
		cred8.hidden = true;
		cred9 = theText.addButton("credit_9.png", "credit_9.png");
		cred9.positionFromTopLeft(0.46f, 0.6f);
		cred9.disabled = true;
		cred9.hidden = true;
		
		cred10 = theText.addButton("credit_10.png", "credit_10.png");
		cred10.positionFromTopLeft(0.3f, 0.5f);
		cred10.disabled = true;
		cred10.hidden = true;
		cred11 = theText.addButton("credit_11.png", "credit_11.png");
		cred11.positionFromTopLeft(0.38f, 0.6f);
		cred11.disabled = true;
		cred11.hidden = true;
		cred12 = theText.addButton("credit_12.png", "credit_12.png");
		cred12.positionFromTopLeft(0.46f, 0.6f);
		cred12.disabled = true;
		cred12.hidden = true;

		// The music group has nine images spaced 0.05 apart, from 0.3 down to 0.7, so it takes
		// more rows than the three-image groups.
		cred13 = theText.addButton("credit_13.png", "credit_13.png");
		cred13.positionFromTopLeft(0.3f, 0.5f);
		cred13.disabled = true;
		cred13.hidden = true;
		cred14 = theText.addButton("credit_14.png", "credit_14.png");
		cred14.positionFromTopLeft(0.35f, 0.6f);
		cred14.disabled = true;
		cred14.hidden = true;
		cred15 = theText.addButton("credit_15.png", "credit_15.png");
		cred15.positionFromTopLeft(0.4f, 0.6f);
		cred15.disabled = true;
		cred15.hidden = true;
		cred16 = theText.addButton("credit_16.png", "credit_16.png");
		cred16.positionFromTopLeft(0.45f, 0.6f);
		cred16.disabled = true;
		cred16.hidden = true;
		cred17 = theText.addButton("credit_17.png", "credit_17.png");
		cred17.positionFromTopLeft(0.5f, 0.6f);
		cred17.disabled = true;
		cred17.hidden = true;
		cred19 = theText.addButton("credit_19.png", "credit_19.png");
		cred19.positionFromTopLeft(0.55f, 0.6f);
		cred19.disabled = true;
		cred19.hidden = true;
		cred20 = theText.addButton("credit_20.png", "credit_20.png");
		cred20.positionFromTopLeft(0.6f, 0.6f);
		cred20.disabled = true;
		cred20.hidden = true;
		cred21 = theText.addButton("credit_21.png", "credit_21.png");
		cred21.positionFromTopLeft(0.65f, 0.6f);
		cred21.disabled = true;
		cred21.hidden = true;
		cred22 = theText.addButton("credit_22.png", "credit_22.png");
		cred22.positionFromTopLeft(0.7f, 0.6f);
		cred22.disabled = true;
		cred22.hidden = true;

		cred23 = theText.addButton("credit_23.png", "credit_23.png");
		cred23.positionFromTopLeft(0.3f, 0.5f);
		cred23.disabled = true;
		cred23.hidden = true;
		cred24 = theText.addButton("credit_24.png", "credit_24.png");
		cred24.positionFromTopLeft(0.38f, 0.6f);
		cred24.disabled = true;
		cred24.hidden = true;
		
		cred25 = theText.addButton("credit_25.png", "credit_25.png");
		cred25.positionFromTopLeft(0.3f, 0.6f);
		cred25.disabled = true;
		cred25.hidden = true;
		cred26 = theText.addButton("credit_26.png", "credit_26.png");
		cred26.positionFromTopLeft(0.38f, 0.6f);
		cred26.disabled = true;
		cred26.hidden = true;

		// All timers start together here, so each delay below is measured from this call, not from
		// the end of the previous group.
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
		// Hides the first group after waitTime seconds, one second before the next group appears
		// at waitTime+1.
		yield return new WaitForSeconds(waitTime);
		cred1.hidden = cred2.hidden = cred3.hidden = true;
	}
	
	IEnumerator disp_3dArtist()
	{
		yield return new WaitForSeconds(waitTime+1);
		cred4.hidden = cred5.hidden = cred6.hidden = false;

		yield return new WaitForSeconds(waitTime);
		cred4.hidden = cred5.hidden = cred6.hidden = true;
	}

	IEnumerator disp_SceneAndLevelDesign()
	{
		// Group k (here k=2) appears at (waitTime+1)*k. With waitTime 5 that is 12 s, and it hides
		// at 17 s, one second before the next group at 18 s. Because waitTime is less than
		// waitTime+1, a group always hides before the next one shows.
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
		// With waitTime 5 this group shows at 24 s and hides at 29 s.
		yield return new WaitForSeconds((waitTime+1)*4);
		cred13.hidden = cred14.hidden = cred15.hidden = cred16.hidden = cred17.hidden =
		cred19.hidden = cred20.hidden = cred21.hidden = cred22.hidden = false;
		
		yield return new WaitForSeconds(waitTime);
		cred13.hidden = cred14.hidden = cred15.hidden = cred16.hidden = cred17.hidden =
		cred19.hidden = cred20.hidden = cred21.hidden = cred22.hidden = true;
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
		// The last group: with waitTime 5 it shows at 36 s and hides at 41 s.
		yield return new WaitForSeconds((waitTime+1)*6);
		cred25.hidden = cred26.hidden = false;

		yield return new WaitForSeconds(waitTime);
		cred25.hidden = cred26.hidden = true;
	}

	IEnumerator doExit()
	{
		// The exit uses its own formula. The last group hides at 6(w+1)+w = 7w+6, and the exit
		// fires at 7(w+2) = 7w+14. That leaves an 8 s gap whatever waitTime is, for example 49 s
		// with waitTime 5.
		yield return new WaitForSeconds((waitTime+2)*7);
		doLoadingMainScene();
	}

	/// <summary>
	/// Shared by the back button and the exit timer, so both leave for sceneMenu the same way.
	/// </summary>
	void doLoadingMainScene()
	{
		Application.LoadLevel("sceneMenu");
	}
}
