/*
 * Builds the tutorial selection menu when the scene starts. It adds an exit button that returns to
 * sceneMenu, four tutorial buttons that each pass a scene name to loadingApplication, and four
 * bagpack.png buttons with no touch handler. Choosing a tutorial stores its scene name in
 * PlayerPrefs and then switches to sceneLoading.
 */
using UnityEngine;

public class TutorMenu : MonoBehaviour
{
	public UIToolkit theHud;
	public UIToolkit theMenu;
	public UIToolkit theText;
	public bool ResetChapter;
	
	void Start ()
	{

		// Shows the system cursor so the menu buttons can be pointed at.
		Screen.showCursor = true;
		
		UIButton buttonExit = theMenu.addButton("exit1.png", "exit2.png");
		buttonExit.positionFromTopLeft(0.9f, 0.05f);
		buttonExit.highlightedTouchOffsets = new UIEdgeOffsets(30);
		buttonExit.onTouchUpInside += sender => 
			{
				Application.LoadLevel("sceneMenu");
				
			};
		
		
		UIButton buttonTutorial1 = theMenu.addButton("tutorial1_1.png", "tutorial1_2.png");
		buttonTutorial1.positionFromTopLeft(0.3f, 0.2f);
		buttonTutorial1.highlightedTouchOffsets = new UIEdgeOffsets(30);
		buttonTutorial1.onTouchUpInside += sender => 
			{
				loadingApplication("tutor01");
			};
		
		UIButton buttonTutorial2 = theMenu.addButton("tutorial2_1.png", "tutorial2_2.png");
		buttonTutorial2.positionFromTopLeft(0.4f, 0.2f);
		buttonTutorial2.highlightedTouchOffsets = new UIEdgeOffsets(30);
		buttonTutorial2.onTouchUpInside += sender => 
			{
				loadingApplication("tutor02");
			};
		
		UIButton buttonTutorial3 = theMenu.addButton("tutorial3_1.png", "tutorial3_2.png");
		buttonTutorial3.positionFromTopLeft(0.5f, 0.2f);
		buttonTutorial3.highlightedTouchOffsets = new UIEdgeOffsets(30);
		buttonTutorial3.onTouchUpInside += sender => 
			{
				loadingApplication("tutor03");
			};
		
		UIButton buttonTutorial4 = theMenu.addButton("tutorial4_1.png", "tutorial4_2.png");
		buttonTutorial4.positionFromTopLeft(0.6f, 0.2f);
		buttonTutorial4.highlightedTouchOffsets = new UIEdgeOffsets(30);
		buttonTutorial4.onTouchUpInside += sender => 
			{
				loadingApplication("tutor04");
			};
		
		// These four buttons use bagpack.png for both states and no touch handler is attached to
		// them. Each one sits at exactly the same top-left position as tutorial button 1 to 4
		// above.
		UIButton buttonTutorial1_c = theMenu.addButton("bagpack.png", "bagpack.png");
		buttonTutorial1_c.positionFromTopLeft(0.3f, 0.2f);
		
		UIButton buttonTutorial2_c = theMenu.addButton("bagpack.png", "bagpack.png");
		buttonTutorial2_c.positionFromTopLeft(0.4f, 0.2f);
		
		UIButton buttonTutorial3_c = theMenu.addButton("bagpack.png", "bagpack.png");
		buttonTutorial3_c.positionFromTopLeft(0.5f, 0.2f);
		
		UIButton buttonTutorial4_c = theMenu.addButton("bagpack.png", "bagpack.png");
		buttonTutorial4_c.positionFromTopLeft(0.6f, 0.2f);
			
	}
	
	/// <summary>
	/// Writes the chosen scene into the PlayerPrefs string key loadScene, then loads sceneLoading.
	/// For example, tutorial button 2 stores tutor02 under that key.
	/// </summary>
	void loadingApplication(string theScene)
	{
		PlayerPrefs.SetString("loadScene", theScene);
		Application.LoadLevel("sceneLoading");
	}
}
