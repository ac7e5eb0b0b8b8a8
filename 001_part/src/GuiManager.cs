/*
 * Builds and drives an on-screen touch HUD with UIToolkit sprites on three layers: controls, life
 * icons, health frames and weapon toggles on the HUD layer, pause buttons on the menu layer, and
 * banners and titles on the text layer. Start creates every sprite, but only when a GameObject
 * named "Ixrotra" exists. Afterwards Update reads the held state of the touch controls each frame
 * and passes it on by SendMessage to components on this same GameObject. The public methods change
 * which sprites are shown for lives, health, weapons, pause and end-of-level banners. Start must
 * have found the player before any of those methods run, because they use the buttons it creates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps references to every sprite it creates so later calls can show, hide or select them. It
/// holds no game state except the five weapon selection flags.
/// </summary>
public class GuiManager : MonoBehaviour {


	/// <summary>
	/// theHud holds the touch controls, life icons, health frames and weapon toggles, theMenu holds
	/// Continue and Exit, and theText holds the hint, banners and chapter title.
	/// </summary>
	public UIToolkit theHud; // UIToolkit controller
	public UIToolkit theMenu; // UIToolkit controller
	public UIToolkit theText; // UIToolkit controller
	/// <summary>
	/// Set once in Start. While it is null nothing is created, and Update returns at once.
	/// </summary>
	private GameObject thePlayer;
	
	/// <summary>
	/// Five identical life icons in a row. IxrotraLives shows the first n of them and hides the
	/// rest.
	/// </summary>
	private UIButton ixrotraLives1;
	private UIButton ixrotraLives2;
	private UIButton ixrotraLives3;
	private UIButton ixrotraLives4;
	private UIButton ixrotraLives5;
	
	private UIButton theTimes;
	
	private UIButton theGold;
	
	
	/// <summary>
	/// Selection flags for the five weapon toggles. Each toggle handler sets its own flag to true
	/// and clears the other four, so after any handler runs at most one is true.
	/// </summary>
	private bool guiAxeValue;
	private UIToggleButton guiAxeToggle;
	private bool AxeValueReceived;
	private bool guiHammerValue;
	private UIToggleButton guiHammerToggle;
	private bool guiPickValue;
	private UIToggleButton guiPickToggle;
	private bool guiMorningstarValue;
	private UIToggleButton guiMorningstarToggle ;
	private bool guiSwordValue;
	private UIToggleButton guiSwordToggle ;
	
	/// <summary>
	/// Hint sprite shown by tutorON and hidden by tutorOFF.
	/// </summary>
	private  UIButton keySprite; 
	
	
	
	/// <summary>
	/// Shown or hidden by displayYouLose. No coroutine touches it.
	/// </summary>
	private UIButton youlose; 
	
	/// <summary>
	/// Shown by GameOver(true). The two timed coroutines started in Start hide it at 2 and 2.5
	/// seconds.
	/// </summary>
	private  UIButton gameover; 
	/// <summary>
	/// The only banner created visible. doDisable_GoOn hides it one second after Start.
	/// </summary>
	private  UIButton goOn; 
	/// <summary>
	/// Shown by DisplayGreat(true). Nothing here hides it again.
	/// </summary>
	private UIButton great;
	/// <summary>
	/// Title sprite picked from the loaded scene name in Start and hidden two seconds later.
	/// </summary>
	private UIButton chapterLevel;
	
	/// <summary>
	/// Pause menu buttons. goPause shows and enables them together, or hides and disables them
	/// together.
	/// </summary>
	private UIButton guiContinueButton; 
	private UIButton guiExitButton; 
	
	/// <summary>
	/// Shown as a pair by DisplayFinishGreat(true).
	/// </summary>
	private UIButton finishGreating; 
	private UIButton finishSubGreating; 
	
	
	
	/// <summary>
	/// Health bar frames h0 to h22, all drawn at the same spot. IxrotraHealth picks which ones are
	/// visible.
	/// </summary>
	private UIButton h0;
	private UIButton h1;
	private UIButton h2;
	private UIButton h3;
	private UIButton h4;
	private UIButton h5;
	private UIButton h6;
	private UIButton h7;
	
	private UIButton h8;
	private UIButton h9;
	private UIButton h10;
	private UIButton h11;
	
	private UIButton h12;
	private UIButton h13;
	private UIButton h14;
	private UIButton h15;
	
	private UIButton h16;
	private UIButton h17;
	private UIButton h18;
	private UIButton h19;
	
	private UIButton h20;
	private UIButton h21;
	private UIButton h22;
	
	
	
	
	//PORTING iOS
	private UIButton btLeft;
	private UIButton btRight;
	private UIButton btJump;
	private UIButton btDuck;
	private UIButton btAttack1;
	private UIButton btAttack2;
	private UIButton btPause;
	
	bool isJump=false;
	bool isDuck=false;
	 
	public GuiManager ()
	{
	}

	
	

	/// <summary>
	/// Creates all sprites in a fixed order, sets their visibility from PlayerPrefs and the scene
	/// name, then starts the timed coroutines that hide the opening banners.
	/// </summary>
	void Start () {
		
		// The player is looked up by the name "Ixrotra". If it is not found, none of the HUD is
		// created.
		thePlayer = GameObject.Find("Ixrotra");
		if(thePlayer == null)
		{
			return;
		}

		//PORTING iOS
		//AddLeftButton
		btLeft = UIButton.create( theHud, "buttonLeft_off.png", "buttonLeft.png", 0, 0);
		// The two arguments are offsets from the bottom and left edges, given as fractions of the
		// screen size. The other position calls use the same scheme from their own corners.
		btLeft.positionFromBottomLeft(.255f,0.025f);
		
		btRight = UIButton.create( theHud, "buttonRight_off.png", "buttonRight.png", 0, 0);
		btRight.positionFromBottomLeft(.18f,0.155f);
		
		btJump = UIButton.create( theHud, "buttonJump_off.png", "buttonJump.png", 0, 0);
		btJump.positionFromBottomRight(.228f,.08f);

		btDuck = UIButton.create( theHud, "buttonDuck_off.png", "buttonDuck.png", 0, 0);
		btDuck.positionFromBottomRight(.03f,.16f);

		btAttack1 = UIButton.create( theHud, "buttonFight1_off.png", "buttonFight1.png", 0, 0);
		btAttack1.positionFromBottomRight(.03f,.01f);

		btAttack2 = UIButton.create( theHud, "buttonFight2_off.png", "buttonFight2.png", 0, 0);
		btAttack2.positionFromBottomRight(.228f,.225f);
		
		btPause = UIButton.create( theHud, "pause_button_off.png", "pause_button.png", 0, 0);
		btPause.positionFromTopLeft(.02f,.5f);
		
		// Pause is the only control with a touch-up handler. The movement and attack buttons are
		// polled through their highlighted state in Update.
		btPause.onTouchUpInside += (sender) => {
			PauseButtonPressed();
		};
		
		// Each life icon sits 0.03 of the screen width to the right of the previous one.
		ixrotraLives1 = UIButton.create( theHud, "ixrotra_lives_icon_100pixel.png", "ixrotra_lives_icon_100pixel.png", 0, 0);
		ixrotraLives1.positionFromTopLeft(.01f,.02f);
		// Life icons are disabled so touches on them are ignored. They stay visible until
		// IxrotraLives is called.
		ixrotraLives1.disabled = true;
		
		ixrotraLives2 = UIButton.create( theHud, "ixrotra_lives_icon_100pixel.png", "ixrotra_lives_icon_100pixel.png", 0, 0);
		ixrotraLives2.positionFromTopLeft(.01f,.05f);
		ixrotraLives2.disabled = true;
		
		ixrotraLives3 = UIButton.create( theHud, "ixrotra_lives_icon_100pixel.png", "ixrotra_lives_icon_100pixel.png", 0, 0);
		ixrotraLives3.positionFromTopLeft(.01f,.08f);
		ixrotraLives3.disabled = true;
		
		ixrotraLives4 = UIButton.create( theHud, "ixrotra_lives_icon_100pixel.png", "ixrotra_lives_icon_100pixel.png", 0, 0);
		ixrotraLives4.positionFromTopLeft(.01f,.11f);
		ixrotraLives4.disabled = true;
		
		ixrotraLives5 = UIButton.create( theHud, "ixrotra_lives_icon_100pixel.png", "ixrotra_lives_icon_100pixel.png", 0, 0);
		ixrotraLives5.positionFromTopLeft(.01f,.14f);
		ixrotraLives5.disabled = true;
		
		// All 23 health frames share one position and start hidden. Only h22, full health, is
		// visible, until IxrotraHealth is first called.
		h0 = UIButton.create( theHud, "health0.png", "health0.png", 0, 0);
		// Every health frame uses this same position, so showing one frame in place of another
		// swaps the picture without moving it.
		h0.positionFromTopLeft(0.1f,0.01f);
		h0.disabled = true;
		h0.hidden = true;
		h1 = UIButton.create( theHud, "health1.png", "health1.png", 0, 0);
		h1.positionFromTopLeft(0.1f,0.01f);
		h1.disabled = true;
		h1.hidden = true;	
		h2 = UIButton.create( theHud, "health2.png", "health2.png", 0, 0);
		h2.positionFromTopLeft(0.1f,0.01f);
		h2.disabled = true;
		h2.hidden = true;	
		h3 = UIButton.create( theHud, "health3.png", "health3.png", 0, 0);
		h3.positionFromTopLeft(0.1f,0.01f);
		h3.disabled = true;
		h3.hidden = true;
		
		h4 = UIButton.create( theHud, "health4.png", "health4.png", 0, 0);
		h4.positionFromTopLeft(0.1f,0.01f);
		h4.disabled = true;
		h4.hidden = true;
		h5 = UIButton.create( theHud, "health5.png", "health5.png", 0, 0);
		h5.positionFromTopLeft(0.1f,0.01f);
		h5.disabled = true;
		h5.hidden = true;	
		h6 = UIButton.create( theHud, "health6.png", "health6.png", 0, 0);
		h6.positionFromTopLeft(0.1f,0.01f);
		h6.disabled = true;
		h6.hidden = true;	
		h7 = UIButton.create( theHud, "health7.png", "health7.png", 0, 0);
		h7.positionFromTopLeft(0.1f,0.01f);
		h7.disabled = true;
		h7.hidden = true;
		
		h8 = UIButton.create( theHud, "health8.png", "health8.png", 0, 0);
		h8.positionFromTopLeft(0.1f,0.01f);
		h8.disabled = true;
		h8.hidden = true;
		h9 = UIButton.create( theHud, "health9.png", "health9.png", 0, 0);
		h9.positionFromTopLeft(0.1f,0.01f);
		h9.disabled = true;
		h9.hidden = true;	
		h10 = UIButton.create( theHud, "health10.png", "health10.png", 0, 0);
		h10.positionFromTopLeft(0.1f,0.01f);
		h10.disabled = true;
		h10.hidden = true;	
		h11 = UIButton.create( theHud, "health11.png", "health11.png", 0, 0);
		h11.positionFromTopLeft(0.1f,0.01f);
		h11.disabled = true;
		h11.hidden = true;
		
		h12 = UIButton.create( theHud, "health12.png", "health12.png", 0, 0);
		h12.positionFromTopLeft(0.1f,0.01f);
		h12.disabled = true;
		h12.hidden = true;
		h13 = UIButton.create( theHud, "health13.png", "health13.png", 0, 0);
		h13.positionFromTopLeft(0.1f,0.01f);
		h13.disabled = true;
		h13.hidden = true;	
		h14 = UIButton.create( theHud, "health14.png", "health14.png", 0, 0);
		h14.positionFromTopLeft(0.1f,0.01f);
		h14.disabled = true;
		h14.hidden = true;
		h15 = UIButton.create( theHud, "health15.png", "health15.png", 0, 0);
		h15.positionFromTopLeft(0.1f,0.01f);
		h15.disabled = true;
		h15.hidden = true;
		
		h16 = UIButton.create( theHud, "health16.png", "health16.png", 0, 0);
		h16.positionFromTopLeft(0.1f,0.01f);
		h16.disabled = true;
		h16.hidden = true;
		h17 = UIButton.create( theHud, "health17.png", "health17.png", 0, 0);
		h17.positionFromTopLeft(0.1f,0.01f);
		h17.disabled = true;
		h17.hidden = true;	
		h18 = UIButton.create( theHud, "health18.png", "health18.png", 0, 0);
		h18.positionFromTopLeft(0.1f,0.01f);
		h18.disabled = true;
		h18.hidden = true;
		h19 = UIButton.create( theHud, "health19.png", "health19.png", 0, 0);
		h19.positionFromTopLeft(0.1f,0.01f);
		h19.disabled = true;
		h19.hidden = true;
		
		h20 = UIButton.create( theHud, "health20.png", "health20.png", 0, 0);
		h20.positionFromTopLeft(0.1f,0.01f);
		h20.disabled = true;
		h20.hidden = true;
		h21 = UIButton.create( theHud, "health21.png", "health21.png", 0, 0);
		h21.positionFromTopLeft(0.1f,0.01f);
		h21.disabled = true;
		h21.hidden = true;	
		h22 = UIButton.create( theHud, "health22.png", "health22.png", 0, 0);
		h22.positionFromTopLeft(0.1f,0.01f);
		h22.disabled = true;
		// h22 is the only frame left visible, so the bar starts full.
		h22.hidden = false;
		
		
		// The lambda reads the toggle fields when it fires, not when it is built. This is why it
		// sees guiHammerToggle and the other toggles even though they are created later in Start.
		guiAxeToggle = UIToggleButton.create( theHud, "axe_off.png", "axe_on.png", "axe_off.png", 0, 0);
		guiAxeToggle.positionFromBottomLeft(0.01f,0.03f);
		guiAxeToggle.onToggle += (sender, val) => AxeToggle(val,guiAxeToggle,guiHammerToggle,guiPickToggle,guiMorningstarToggle,guiSwordToggle);
		// The selection flags still hold their default false here, so every weapon toggle starts
		// unselected.
		guiAxeToggle.selected = guiAxeValue;
		
		// The toggle is shown only when "weapon1" is stored as 1. A missing key or 0 hides it, and
		// any other stored value matches none of the three tests and leaves the toggle as created.
		if ((!PlayerPrefs.HasKey("weapon1")) )
		{guiAxeToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon1")) && (PlayerPrefs.GetInt("weapon1") == 0) )
		{guiAxeToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon1")) && (PlayerPrefs.GetInt("weapon1") == 1) )
		{guiAxeToggle.hidden = false;}
		
		
		// The hammer follows the same rule using "weapon2".
		guiHammerToggle = UIToggleButton.create( theHud, "hammer_off.png", "hammer_on.png", "hammer_off.png", 0, 0);
		guiHammerToggle.positionFromBottomLeft(0.01f,0.08f);
		guiHammerToggle.onToggle += (sender, val) => HammerToggle(val,guiAxeToggle,guiHammerToggle,guiPickToggle,guiMorningstarToggle,guiSwordToggle);
		guiHammerToggle.selected = guiHammerValue;
		
		if ((!PlayerPrefs.HasKey("weapon2")) )
		{guiHammerToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon2")) && (PlayerPrefs.GetInt("weapon2") == 0) )
		{guiHammerToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon2")) && (PlayerPrefs.GetInt("weapon2") == 1) )
		{guiHammerToggle.hidden = false;}
		
		// The morningstar uses "weapon3".
		guiMorningstarToggle = UIToggleButton.create( theHud, "morningStar_off.png", "morningStar_on.png", "morningStar_off.png", 0, 0);
		guiMorningstarToggle.positionFromBottomLeft(0.01f,0.13f);
		guiMorningstarToggle.onToggle += (sender, val) => MorningstarToggle(val,guiAxeToggle,guiHammerToggle,guiPickToggle,guiMorningstarToggle,guiSwordToggle);
		guiMorningstarToggle.selected = guiMorningstarValue;
		
		if ((!PlayerPrefs.HasKey("weapon3")) )
		{guiMorningstarToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon3")) && (PlayerPrefs.GetInt("weapon3") == 0) )
		{guiMorningstarToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon3")) && (PlayerPrefs.GetInt("weapon3") == 1) )
		{guiMorningstarToggle.hidden = false;}
		
		// The sword uses "weapon5", not "weapon4".
		guiSwordToggle = UIToggleButton.create( theHud, "sword_off.png", "sword_on.png", "sword_off.png", 0, 0);
		guiSwordToggle.positionFromBottomLeft(0.01f,0.18f);
		guiSwordToggle.onToggle += (sender, val) => SwordToggle(val,guiAxeToggle,guiHammerToggle,guiPickToggle,guiMorningstarToggle,guiSwordToggle);
		guiSwordToggle.selected = guiSwordValue;
		
		if ((!PlayerPrefs.HasKey("weapon5")) )
		{guiSwordToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon5")) && (PlayerPrefs.GetInt("weapon5") == 0) )
		{guiSwordToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon5")) && (PlayerPrefs.GetInt("weapon5") == 1) )
		{guiSwordToggle.hidden = false;}
		
		// The pick uses "weapon4" and is created last, even though its key number comes before the
		// sword's.
		guiPickToggle = UIToggleButton.create( theHud, "pick_off.png", "pick_on.png", "pick_off.png", 0, 0);
		guiPickToggle.positionFromBottomLeft(0.01f,0.21f);
		guiPickToggle.onToggle += (sender, val) => PickToggle(val,guiAxeToggle,guiHammerToggle,guiPickToggle,guiMorningstarToggle,guiSwordToggle);
		guiPickToggle.selected = guiPickValue;
		
		if ((!PlayerPrefs.HasKey("weapon4")) )
		{guiPickToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon4")) && (PlayerPrefs.GetInt("weapon4") == 0) )
		{guiPickToggle.hidden = true;}
		
		if ((PlayerPrefs.HasKey("weapon4")) && (PlayerPrefs.GetInt("weapon4") == 1) )
		{guiPickToggle.hidden = false;}
		
		// Created hidden and disabled on the text layer; tutorON shows it and tutorOFF hides it.
		keySprite = UIButton.create( theText, "touch_screen.png", "touch_screen.png", 0, 0);
		keySprite.positionFromBottomRight(0.01f,0.4f);
		keySprite.disabled = true;
		keySprite.hidden = true;
		
		// Created hidden and disabled, so it cannot take touches. It waits for
		// displayYouLose(true).
		youlose = UIButton.create( theText, "youlose.png", "youlose.png", 0, 0);
		youlose.positionFromBottomLeft(0.7f,0.4f);
		youlose.disabled = true;
		youlose.hidden = true;
		
		// Created hidden. It appears only through GameOver(true).
		gameover = UIButton.create( theText, "gameOver.png", "gameOver.png", 0, 0);
		gameover.positionCenter();
		gameover.disabled = true;
		gameover.hidden = true;
		
		goOn = UIButton.create( theText, "go_on.png", "go_on.png", 0, 0);
		goOn.positionFromTopLeft(0.55f,0.41f);
		goOn.disabled = true;
		goOn.hidden = false;
		
		great = UIButton.create( theText, "great.png", "great.png", 0, 0);
		great.positionCenter();
		great.disabled = true;
		great.hidden = true;
		
		finishGreating = UIButton.create( theText, "greating.png", "greating.png", 0, 0);
		finishGreating.positionCenter();
		finishGreating.disabled = true;
		finishGreating.hidden = true;
		
		finishSubGreating = UIButton.create( theText, "you_finish_the_game.png", "you_finish_the_game.png", 0, 0);
		finishSubGreating.positionFromTopLeft(0.6f,0.4f);
		finishSubGreating.disabled = true;
		finishSubGreating.hidden = true;

		
		// Only the first seven characters of the scene name choose the title, and Substring(0,7)
		// throws if the name is shorter than that. For example, a scene named "scene12b" matches
		// "scene12" and gets titleChapter12.png.
		string currLevelName = Application.loadedLevelName;
		if(currLevelName.Substring(0,7) == "bos__01")
			{
				chapterLevel = UIButton.create( theText, "titleBossLevel1.png", "titleBossLevel1.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "bos__02")
			{
				chapterLevel = UIButton.create( theText, "titleBossLevel2.png", "titleBossLevel2.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "bos__03")
			{
				chapterLevel = UIButton.create( theText, "titleBossLevel3.png", "titleBossLevel3.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "bos__04")
			{
				chapterLevel = UIButton.create( theText, "titleBossLevel4.png", "titleBossLevel4.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "bos__05")
			{
				chapterLevel = UIButton.create( theText, "titleBossLevel5.png", "titleBossLevel5.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "bos__06")
			{
				chapterLevel = UIButton.create( theText, "titleBossLevel6.png", "titleBossLevel6.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "tutor01")
			{
				chapterLevel = UIButton.create( theText, "tutorial1.png", "tutorial1.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "tutor02")
			{
				chapterLevel = UIButton.create( theText, "tutorial2.png", "tutorial2.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "tutor03")
			{
				chapterLevel = UIButton.create( theText, "tutorial3.png", "tutorial3.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "tutor04")
			{
				chapterLevel = UIButton.create( theText, "tutorial4.png", "tutorial4.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "tutor05")
			{
				chapterLevel = UIButton.create( theText, "tutorial5.png", "tutorial5.png", 0, 0);
			}
			else if(currLevelName.Substring(0,7) == "scene01")
			{
				chapterLevel = UIButton.create( theText, "titleChapter1.png", "titleChapter1.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene02")
			{
				chapterLevel = UIButton.create( theText, "titleChapter2.png", "titleChapter2.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene03")
			{
				chapterLevel = UIButton.create( theText, "titleChapter3.png", "titleChapter3.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene04")
			{
				chapterLevel = UIButton.create( theText, "titleChapter4.png", "titleChapter4.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene05")
			{
				chapterLevel = UIButton.create( theText, "titleChapter5.png", "titleChapter5.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene06")
			{
				chapterLevel = UIButton.create( theText, "titleChapter6.png", "titleChapter6.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene07")
			{
				chapterLevel = UIButton.create( theText, "titleChapter7.png", "titleChapter7.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene08")
			{
				chapterLevel = UIButton.create( theText, "titleChapter8.png", "titleChapter8.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene09")
			{
				chapterLevel = UIButton.create( theText, "titleChapter9.png", "titleChapter9.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene10")
			{
				chapterLevel = UIButton.create( theText, "titleChapter10.png", "titleChapter10.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene11")
			{
				chapterLevel = UIButton.create( theText, "titleChapter11.png", "titleChapter11.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene12")
			{
				chapterLevel = UIButton.create( theText, "titleChapter12.png", "titleChapter12.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene13")
			{
				chapterLevel = UIButton.create( theText, "titleChapter13.png", "titleChapter13.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene14")
			{
				chapterLevel = UIButton.create( theText, "titleChapter14.png", "titleChapter14.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene15")
			{
				chapterLevel = UIButton.create( theText, "titleChapter15.png", "titleChapter15.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene16")
			{
				chapterLevel = UIButton.create( theText, "titleChapter16.png", "titleChapter16.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene17")
			{
				chapterLevel = UIButton.create( theText, "titleChapter17.png", "titleChapter17.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene18")
			{
				chapterLevel = UIButton.create( theText, "titleChapter18.png", "titleChapter18.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene19")
			{
			chapterLevel = UIButton.create( theText, "titleChapter19.png", "titleChapter19.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene20")
			{
				chapterLevel = UIButton.create( theText, "titleChapter20.png", "titleChapter20.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene21")
			{
				chapterLevel = UIButton.create( theText, "titleChapter21.png", "titleChapter21.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene22")
			{
				chapterLevel = UIButton.create( theText, "titleChapter22.png", "titleChapter22.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene23")
			{
				chapterLevel = UIButton.create( theText, "titleChapter23.png", "titleChapter23.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene24")
			{
				chapterLevel = UIButton.create( theText, "titleChapter24.png", "titleChapter24.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene25")
			{
				chapterLevel = UIButton.create( theText, "titleChapter25.png", "titleChapter25.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene26")
			{
				chapterLevel = UIButton.create( theText, "titleChapter26.png", "titleChapter26.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene27")
			{
				chapterLevel = UIButton.create( theText, "titleChapter27.png", "titleChapter27.png", 0, 0);
			}else if(currLevelName.Substring(0,7) == "scene28")
			{
				chapterLevel = UIButton.create( theText, "titleChapter28.png", "titleChapter28.png", 0, 0);
			}else
			{
				// A name that matches no prefix falls back to a hidden bossLevel.png sprite, so
				// chapterLevel is never null below.
				chapterLevel = UIButton.create( theText, "bossLevel.png", "bossLevel.png", 0, 0);
				chapterLevel.hidden = true;
			}
		
		chapterLevel.positionCenter();
		chapterLevel.disabled = true;
			// Titles for names starting with "bos" or "scene" are shown here. Tutorial titles are
			// left as created. A name like "scene29x" gets the hidden fallback sprite in the else
			// branch, and then this "scene" check makes it visible.
			if(currLevelName.Substring(0,3) == "bos")
		{			
			 chapterLevel.hidden = false;
		}else if(currLevelName.Substring(0,5) == "scene")
		{
			chapterLevel.hidden = false;
		}
		
		
		
		
		// Both menu buttons start hidden and disabled, so they ignore touches until goPause(true)
		// enables them.
		guiContinueButton = UIButton.create( theMenu, "continue1.png","continue2.png",  0, 0);
		guiContinueButton.positionFromTopLeft(.4f,0.45f);
		guiContinueButton.onTouchUpInside += (sender) => {	doContinueButton(); };
		guiContinueButton.disabled = true;
		guiContinueButton.hidden = true;
		
		guiExitButton = UIButton.create( theMenu, "exit1.png", "exit2.png", 0, 0);
		guiExitButton.positionFromTopLeft(.5f,0.45f);
		guiExitButton.onTouchUpInside += (sender) => {	doExitButton(); };
		guiExitButton.disabled = true;
		guiExitButton.hidden = true;
		
		
		// These coroutines run once, from Start only. A banner shown after they finish stays
		// visible until some other call hides it.
		StartCoroutine ( doDisableGui_GoOn ());
		StartCoroutine ( doDisableGui_chapterLevel ());
		
		
		StartCoroutine (doGameOverRoutine ());
		StartCoroutine (doDisplay_YouLose ());
	}
	
	
	
	/// <summary>
	/// Waits two seconds and hides gameover. It never touches youlose.
	/// </summary>
	private IEnumerator doDisplay_YouLose()
	{
		yield return new WaitForSeconds(2f);
		gameover.hidden = true;
	}
	
	
	/// <summary>
	/// Hides gameover again at 2.5 seconds, which covers a GameOver(true) call made between the two
	/// timers.
	/// </summary>
	private IEnumerator doGameOverRoutine()
	{
		yield return new WaitForSeconds(2.5f);
		gameover.hidden = true;
		
	}
	
	/// <summary>
	/// One second after Start, hides the go-on banner that Start created visible.
	/// </summary>
	private IEnumerator doDisableGui_GoOn()
	{
		yield return new WaitForSeconds(1f);
		goOn.hidden = true;
		
	}
	
	/// <summary>
	/// Two seconds after Start, hides whichever title sprite Start chose, including a fallback it
	/// had made visible.
	/// </summary>
	private IEnumerator doDisableGui_chapterLevel()
	{
		yield return new WaitForSeconds(2f);
		chapterLevel.hidden = true;
		
	}
	
	
	
	/// <summary>
	/// Unlike the other four handlers, this one does nothing unless "weapon1" is stored as 1.
	/// Selecting a weapon sends AxeActivate to components on this object, marks the axe as the only
	/// selected weapon, and unselects the other four toggles.
	/// </summary>
	void AxeToggle(bool theData, UIToggleButton Axe, UIToggleButton Hammer, UIToggleButton Pick, UIToggleButton Morningstar, UIToggleButton Sword)
	{
		if ((PlayerPrefs.HasKey("weapon1")) && (PlayerPrefs.GetInt("weapon1") == 1) )
		{
		if (theData == true)
		{
			SendMessage("AxeActivate", theData, SendMessageOptions.DontRequireReceiver);
			guiAxeValue = theData;
			guiHammerValue = guiPickValue = guiMorningstarValue = guiSwordValue = !theData;
			Hammer.selected = Sword.selected = Morningstar.selected = Pick.selected = !theData;
		}
		else if (theData == false)
		{
			guiAxeValue = !theData;
			Axe.selected = !theData;
			
		}
		
		
		}
	}
	
	/// <summary>
	/// Same scheme as AxeToggle, with the message HammerActivate, but without any PlayerPrefs
	/// check.
	/// </summary>
	void HammerToggle(bool theData, UIToggleButton Axe, UIToggleButton Hammer, UIToggleButton Pick, UIToggleButton Morningstar, UIToggleButton Sword)
	{
		if (theData == true)
		{
			SendMessage("HammerActivate", theData, SendMessageOptions.DontRequireReceiver);
			guiHammerValue = theData;
			guiAxeValue = guiPickValue = guiMorningstarValue = guiSwordValue = !theData;
			Sword.selected = Morningstar.selected = Pick.selected = Axe.selected = !theData;
		}
		else if (theData == false)
		{
			guiHammerValue = !theData;
			Hammer.selected = !theData;
		}
	}
	
	/// <summary>
	/// Same scheme as AxeToggle, with the message PickActivate. It reads no PlayerPrefs.
	/// </summary>
	void PickToggle(bool theData, UIToggleButton Axe, UIToggleButton Hammer, UIToggleButton Pick, UIToggleButton Morningstar, UIToggleButton Sword)
	{
		if (theData == true)
		{
			SendMessage("PickActivate", theData, SendMessageOptions.DontRequireReceiver);
			guiPickValue = theData;
			guiAxeValue = guiHammerValue = guiMorningstarValue = guiSwordValue = !theData;
			Sword.selected = Morningstar.selected = Hammer.selected = Axe.selected = !theData;
		}
		else if (theData == false)
		{
			guiPickValue = !theData;
			Pick.selected = !theData;
		}
	}
	
	/// <summary>
	/// Same scheme as AxeToggle. The message is spelled MorningStarActivate with a capital S, and
	/// the receiver must use that exact name.
	/// </summary>
	void MorningstarToggle(bool theData, UIToggleButton Axe, UIToggleButton Hammer, UIToggleButton Pick, UIToggleButton Morningstar, UIToggleButton Sword)
	{
		if (theData == true)
		{
			SendMessage("MorningStarActivate", theData, SendMessageOptions.DontRequireReceiver);
			guiMorningstarValue = theData;
			guiAxeValue = guiHammerValue = guiPickValue = guiSwordValue = !theData;
			Sword.selected = Pick.selected = Hammer.selected = Axe.selected = !theData;
		}
		else if (theData == false)
		{
			guiMorningstarValue = !theData;
			Morningstar.selected = !theData;
		}
	}
	
	/// <summary>
	/// Same scheme as AxeToggle, with the message SwordActivate. A deselect is reverted just as in
	/// the other handlers.
	/// </summary>
	void SwordToggle(bool theData, UIToggleButton Axe, UIToggleButton Hammer, UIToggleButton Pick, UIToggleButton Morningstar, UIToggleButton Sword)
	{
		if (theData == true)
		{
			SendMessage("SwordActivate", theData, SendMessageOptions.DontRequireReceiver);
			guiSwordValue = theData;
			guiAxeValue = guiHammerValue = guiPickValue = guiMorningstarValue = !theData;
			Morningstar.selected = Pick.selected = Hammer.selected = Axe.selected = !theData;
		}
		else if (theData == false)
		{
			guiSwordValue = !theData;
			Sword.selected = !theData;
		}
	}
	
	/// <summary>
	/// Sends doPause with false to components on this object. If none handles it, nothing happens
	/// and no error is raised.
	/// </summary>
	void doContinueButton()
	{
		SendMessage("doPause", false, SendMessageOptions.DontRequireReceiver); // Unpause the Game
	}
	
	/// <summary>
	/// Sends exitFromPauseMenu with true. It does not require a receiver.
	/// </summary>
	void doExitButton()
	{
		SendMessage("exitFromPauseMenu", true, SendMessageOptions.DontRequireReceiver);
		
	}
	

	void Update()
	{
		// Each frame, the held state of every control is sent to components on this same
		// GameObject. With both left and right held, no branch matches, so the last movement
		// message stays in effect. These SendMessage calls require a receiver, so Unity reports an
		// error if nothing on this object handles them. Without the player Start made no buttons.
		if(thePlayer == null) return;
		// The movement flags are cleared only in frames where neither button is held. A right-only
		// frame sends ios_moveRight true and sends nothing for left.
		if(btRight.highlighted && !btLeft.highlighted)
		{
			SendMessage("ios_moveRight", true);	
			
		}else if(!btRight.highlighted && !btLeft.highlighted)
		{
			SendMessage("ios_moveRight", false);
			SendMessage("ios_moveLeft", false);
			
		}else if(btLeft.highlighted && !btRight.highlighted)
			SendMessage("ios_moveLeft", true);
		
		// Jump, both attacks and duck each send exactly one message every frame, true while held
		// and false otherwise, so the receiver sees a release on the frame it happens.
		if( btJump.highlighted)
		{
			SendMessage("ios_jump", true);

		}else if(!btJump.highlighted)
		{
			SendMessage("ios_jump", false);
		}
		
		if(btAttack1.highlighted)
		{
			SendMessage("ios_attack1", true);
		}else if(!btAttack1.highlighted)
		{
			SendMessage("ios_attack1", false);
		}
		
		if(btAttack2.highlighted)
		{
			SendMessage("ios_attack2", true);
		}else if(!btAttack2.highlighted)
		{
			SendMessage("ios_attack2", false);
		}
		
		if( btDuck.highlighted)
		{
		SendMessage("ios_duck", true);
		}else if(!btDuck.highlighted)
		{
		SendMessage("ios_duck", false);
		}
		
		
		
	}
	
	/// <summary>
	/// Forwards ios_zoom with true. Since a receiver is required, Unity reports an error if nothing
	/// on this object handles it.
	/// </summary>
	void ZoomButtonPressed()
	{
		SendMessage("ios_zoom", true);	
	}
	void ZoomButtonReleased()
	{
		SendMessage("ios_zoom", false);	
	}
	
	/// <summary>
	/// Called from the pause button's touch-up handler. doPause with true requires a receiver on
	/// this object.
	/// </summary>
	void PauseButtonPressed()
	{
		SendMessage("doPause", true);	
	}
	
	
	
	
	/// <summary>
	/// Items fuctions.
	/// This options will activate an item and desactivate the others.
	/// </summary>
	public void Axe(bool theData)
	{
		// Sets the HUD picture only. It does not change the selection flags, send AxeActivate or
		// read PlayerPrefs. Axe(true) shows and selects the axe and unselects the rest. Axe(false)
		// hides and unselects the axe and marks the other four selected.
		guiAxeToggle.selected = theData;
		guiAxeToggle.hidden = !theData;
		guiHammerToggle.selected = guiSwordToggle.selected = guiMorningstarToggle.selected  =  guiPickToggle.selected = !theData;
	}
	
	public void Hammer(bool theData)
	{
		guiHammerToggle.selected = theData;
		// Unlike Axe, this also sets the axe to !theData. Hammer(true) unselects the axe, and
		// Hammer(false) selects it and hides the hammer.
		guiAxeToggle.selected = guiHammerToggle.hidden = !theData;
		guiSwordToggle.selected = guiMorningstarToggle.selected = guiPickToggle.selected = !theData;
	}
	
	public void Morningstar(bool theData)
	{
		guiMorningstarToggle.selected = theData;
		// The axe is set along with the morningstar's hidden flag, so Morningstar(false) hides the
		// morningstar and marks the axe and the other three selected.
		guiAxeToggle.selected =  guiMorningstarToggle.hidden = !theData;
		guiSwordToggle.selected = guiPickToggle.selected = guiHammerToggle.selected = !theData;
	}
	
	public void Pick(bool theData)
	{
		// Pick(true) shows and selects the pick and unselects all four others. Pick(false) hides
		// it and marks the other four selected.
		guiPickToggle.selected = theData;
		guiAxeToggle.selected =  guiSwordToggle.selected = guiMorningstarToggle.selected = guiHammerToggle.selected = !theData;
		guiPickToggle.hidden = !theData;
	}
	
	public void Sword(bool theData)
	{
		// Sword(true) shows and selects the sword. Sword(false) hides it and marks the other four
		// selected. Visibility here ignores the PlayerPrefs weapon keys.
		guiSwordToggle.selected = theData;
		guiSwordToggle.hidden = !theData;
		guiAxeToggle.selected = guiPickToggle.selected = guiMorningstarToggle.selected = guiHammerToggle.selected = !theData;
	}
	
	public void goPause(bool togglePause)
	{
		// A single flag drives both hidden and disabled for both buttons, so the menu never shows
		// a button that ignores touches.
		guiContinueButton.hidden = !togglePause;
		guiContinueButton.disabled = !togglePause;
		guiExitButton.hidden = !togglePause;
		guiExitButton.disabled = !togglePause;
	}
	
	public void displayYouLose(bool toggleDisplay)
	{
		// Unlike GameOver, this can hide the banner too: false hides it.
		youlose.hidden = !toggleDisplay;
	}
	
	/// <summary>
	/// Hides all five icons first, then shows the first n. For example, 3 shows icons 1 to 3.
	/// Values outside 1 to 5, such as 0, 6 or -1, leave every icon hidden.
	/// </summary>
	public void IxrotraLives(int theData)
	{

		ixrotraLives5.hidden = ixrotraLives1.hidden = ixrotraLives2.hidden = ixrotraLives3.hidden = ixrotraLives4.hidden = true;
		
		if (theData == 5)
		{
			ixrotraLives5.hidden = ixrotraLives1.hidden = ixrotraLives2.hidden = ixrotraLives3.hidden = ixrotraLives4.hidden = false;
		}
		else if (theData == 4)
		{
			ixrotraLives4.hidden = ixrotraLives1.hidden = ixrotraLives2.hidden = ixrotraLives3.hidden = false;
		}
		else if (theData == 3)
		{
			ixrotraLives3.hidden = ixrotraLives1.hidden = ixrotraLives2.hidden = false;
		}
		else if (theData == 2)
		{
			ixrotraLives2.hidden = ixrotraLives1.hidden = false;
		}
		else if (theData == 1)
		{ixrotraLives1.hidden = false;}
	}
	
	/// <summary>
	/// Hides all 23 frames, then shows the frame matching the value. For 1 to 21 it also shows h0:
	/// He = 7 shows h7 and h0. 22 shows h22 alone, 0 shows h0 alone, and any other value leaves the
	/// bar empty.
	/// </summary>
	public void IxrotraHealth(int He)
	{
		
		h0.hidden = h1.hidden = h2.hidden = h3.hidden = h4.hidden = h5.hidden = h6.hidden = h7.hidden = true;		
		h8.hidden = h9.hidden = h10.hidden = h11.hidden =h12.hidden = h13.hidden = h14.hidden = h15.hidden = true;		
		h16.hidden = h17.hidden =h18.hidden = h19.hidden = h20.hidden = h21.hidden=h22.hidden=  true;
		
		if (He == 22)
		{
			h22.hidden =false;
		}		
		else if (He ==21)
		{
			h21.hidden =h0.hidden= false;
		}		
		else if (He ==20)
		{
			h20.hidden =h0.hidden= false;
		}		
		else if (He ==19)
		{
			h19.hidden =h0.hidden= false;
		}
		
		else if (He ==18)
		{
			h18.hidden =h0.hidden= false;
		}
		
		else if (He ==17)
		{
			h17.hidden =h0.hidden= false;
		}
		
		else if (He ==16)
		{
			h16.hidden =h0.hidden= false;
		}
		
		else if (He ==15)
		{
			h15.hidden =h0.hidden= false;
		}
		
		else if (He ==14)
		{
			h14.hidden =h0.hidden= false;
		}
		
		else if (He ==13)
		{
			h13.hidden =h0.hidden= false;
		}
		
		else if (He ==12)
		{
			h12.hidden =h0.hidden= false;
		}
		
		else if (He ==11)
		{
			h11.hidden =h0.hidden= false;
		}
		
		else if (He ==10)
		{
			h10.hidden =h0.hidden= false;
		}
		
		else if (He ==9)
		{
			h9.hidden =h0.hidden= false;
		}
		
		else if (He ==8)
		{
			h8.hidden =h0.hidden= false;
		}
		
		else if (He ==7)
		{
			h7.hidden =h0.hidden= false;
		}
		
		else if (He ==6)
		{
			h6.hidden =h0.hidden= false;
		}
		
		else if (He ==5)
		{
			h5.hidden =h0.hidden= false;
		}
		
		else if (He ==4)
		{
			h4.hidden =h0.hidden= false;
		}
		
		else if (He ==3)
		{
			h3.hidden =h0.hidden= false;
		}
		
		else if (He ==2)
		{
			h2.hidden =h0.hidden= false;
		}
		
		else if (He ==1)
		{
			h1.hidden =h0.hidden= false;
		}
		
		else if (He ==0)
		{
			
			h0.hidden= false;
		}
	}
	
	/// <summary>
	/// Only true has an effect and shows gameover. False does not hide it, and the Start timers are
	/// the only code here that does.
	/// </summary>
	public void GameOver(bool theData)
	{
		if (theData == true) { gameover.hidden = !theData; }
	}
	
	public void DisplayGreat(bool theData)
	{
		// Only true has an effect. Nothing here ever hides the great banner again.
		if (theData == true) { great.hidden = !theData; }
	}
	
	public void DisplayFinishGreat(bool theData)
	{
		// Only true has an effect, and it shows both finish sprites together. False leaves them as
		// they are.
		if (theData == true)
		{ 
			finishGreating.hidden = !theData; 
			finishSubGreating.hidden = !theData;
		}
	}
	
	/// <summary>
	/// Shows the hint sprite; tutorOFF hides it. The help text number is not used: the HUD has one
	/// hint.
	/// </summary>
	public void tutorON(int theData)
	{
		keySprite.hidden = false;
	}
	public void tutorOFF(int theData)
	{
		keySprite.hidden = true;
	}
	
}
