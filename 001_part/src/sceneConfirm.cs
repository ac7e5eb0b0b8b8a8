using UnityEngine;

/// <summary>
/// Confirmation screen for New game over a saved scene: OK clears the run and restarts from the
/// first scene, back returns to the main menu with the save kept.
/// </summary>
public class sceneConfirm : MonoBehaviour
{
	public UIToolkit theHud;
	public UIToolkit theMenu;
	public UIToolkit theText;

	void Start ()
	{
		UIButton buttonHeader1 = theText.addButton("ixrotra.png", "ixrotra.png");
		buttonHeader1.positionFromTopLeft(0.2f, 0.6f);
		buttonHeader1.disabled = true;
		
		UIButton buttonHeader2 = theText.addButton("areyousure.png", "areyousure.png");
		buttonHeader2.positionCenter();
		buttonHeader2.disabled = true;

		UIButton buttonOk = theMenu.addButton("ok1.png", "ok2.png");
		buttonOk.positionFromTopLeft(0.55f, 0.3f);
		buttonOk.highlightedTouchOffsets = new UIEdgeOffsets(30);
		buttonOk.onTouchUpInside += sender => 
		{
			doOkButton();
		};

		UIButton buttonExit = theMenu.addButton("back1.png", "back2.png");
		buttonExit.positionFromTopLeft(0.55f, 0.5f);
		buttonExit.highlightedTouchOffsets = new UIEdgeOffsets(30);
		buttonExit.onTouchUpInside += sender => 
		{
			doBackButton();
		};
	}
	
	void doOkButton()
	{
		// Clears what New game clears, so nothing stored can resume the old run.
		PlayerPrefs.DeleteKey("currentScore");
		PlayerPrefs.DeleteKey("currentLives");
		PlayerPrefs.DeleteKey("currentWeapon");
		PlayerPrefs.DeleteKey("weapon1");
		PlayerPrefs.DeleteKey("weapon2");
		PlayerPrefs.DeleteKey("weapon3");
		PlayerPrefs.DeleteKey("weapon4");
		PlayerPrefs.DeleteKey("weapon5");
		PlayerPrefs.DeleteKey("currentScene");
		PlayerPrefs.DeleteKey("currentSceneNumber");
		PlayerPrefs.DeleteKey("lastLevel");
		PlayerPrefs.DeleteKey("lastSceneNumber");
		PlayerPrefs.DeleteKey("currentSpawnPoint");
		Application.LoadLevel("scene01");
	}

	void doBackButton()
	{
		Application.LoadLevel("sceneMenu");
	}
}
