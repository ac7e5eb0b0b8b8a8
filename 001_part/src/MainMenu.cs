/*
 * Builds the main menu at startup from UIToolkit buttons and sends each press to a scene load,
 * using PlayerPrefs keys as the saved-progress record. Start can first wipe scene progress, then
 * shows a non-interactive title image and adds continue, new game and credits buttons. The
 * continue button is added only when a currentScene key exists or ResetMenu is set. The new-game
 * handler checks that same key to choose between a confirmation scene and a full reset before
 * loading the first level.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public UIToolkit theHud;
    public UIToolkit theMenu;
    public UIToolkit theText;
	/// <summary>
	/// When set in the inspector, Start deletes the four scene-progress keys before building the
	/// menu, while score, lives and weapon keys stay in place.
	/// </summary>
	public bool  ResetMenu = false;
    void  Start ()
    {
		Screen.showCursor = true;
		if (ResetMenu == true){
			PlayerPrefs.DeleteKey ("currentScene");	
			PlayerPrefs.DeleteKey ("currentSceneNumber");
			PlayerPrefs.DeleteKey ("lastLevel");
			PlayerPrefs.DeleteKey ("lastSceneNumber");
		}
		
		UIButton text = UIButton.create(theText, "ixrotra.png", "ixrotra.png", 0, 0);
		text.positionFromTopLeft(0.2f, 0.6f);
		// Disabled so the title image draws through the button system but does not react to
		// touches.
		text.disabled = true;
		
		if (PlayerPrefs.HasKey ("currentScene") || ResetMenu){
			
 	       UIButton btn = UIButton.create(theMenu, "continue1.png", "continue2.png", 0, 0);
 	       btn.positionFromTopLeft(0.2f, 0.2f);
			
 	       // Enlarges the touch area by 30 on each edge while the button is highlighted.
 	       btn.highlightedTouchOffsets = new UIEdgeOffsets(30);
        	btn.onTouchUpInside += (sender) => {
            	doContinueButton();
        	};
		}


       UIButton newBtn = UIButton.create(theMenu, "newgames1.png", "newgames2.png", 0, 0);
        newBtn.positionFromTopLeft(0.4f, 0.2f);
        newBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
        newBtn.onTouchUpInside += (sender) => {
            doNewButton();
        };

        UIButton creditBtn = UIButton.create(theMenu, "credits1.png", "credits2.png", 0, 0);
        creditBtn.positionFromTopLeft(0.6f, 0.2f);
        creditBtn.highlightedTouchOffsets = new UIEdgeOffsets(30);
        creditBtn.onTouchUpInside += (sender) => {
            doCreditButton();
        };
		
    }
	
	void doTutorialButton(){		
	
        Application.LoadLevel("tutorSubMenu");
	}
	
	void doContinueButton(){		
	       Application.LoadLevel("sceneSubMenu");
	
	}

    /// <summary>
    /// With a saved scene, asks first (sceneConfirm) and keeps everything. Otherwise clears score,
    /// lives, weapons, scene progress and spawn point so nothing from an earlier run carries over.
    /// </summary>
    void doNewButton(){
		//If already have a save, prompt to erase it first!
		if (PlayerPrefs.HasKey ("currentScene")){
			Application.LoadLevel("sceneConfirm");
			return;
		}
		PlayerPrefs.DeleteKey("currentScore");
		PlayerPrefs.DeleteKey("currentLives");
		PlayerPrefs.DeleteKey ("currentWeapon");
		PlayerPrefs.DeleteKey ("weapon1");
		PlayerPrefs.DeleteKey ("weapon2");	
		PlayerPrefs.DeleteKey ("weapon3");
		PlayerPrefs.DeleteKey ("weapon4");	
		PlayerPrefs.DeleteKey ("weapon5");

		PlayerPrefs.DeleteKey ("currentScene");	
		PlayerPrefs.DeleteKey ("currentSceneNumber");
		PlayerPrefs.DeleteKey ("lastLevel");
		PlayerPrefs.DeleteKey ("lastSceneNumber");	
		PlayerPrefs.DeleteKey ("currentSpawnPoint");	
			
       	Application.LoadLevel("scene01");	
	}

    void  doSettingButton ()
    {
        Application.LoadLevel("sceneSetting");
    }
	
    void  doHelpButton ()
    {
        Application.LoadLevel("sceneHelp");
    }
	
    void  doCreditButton ()
    {
        Application.LoadLevel("sceneCredit");
    }
	
    void  doOutfitButton ()
    {
        Application.LoadLevel("editIxrotra");
    }
	
}
