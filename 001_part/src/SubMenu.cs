/*
 * Builds the chapter-select page for the sceneSubMenu and sceneSubMenu1 levels out of UIToolkit
 * buttons, choosing which page to build by the loaded level's name. Progress saved in PlayerPrefs
 * decides which of 34 numbered slots are open: an open slot shows a chapter button, and a locked
 * slot shows an inert bag picture placed on the same spot. Tapping a chapter stores the scene to
 * play and switches to a shared loading level. When a saved flag asks for it, Start also creates a
 * tweet button; pressing it turns on a hidden Twitter window and asks that window to begin
 * authorizing. Start does all the building, and the handlers only react to taps.
 */
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 414
using UnityEngine;
using MiniJSON;
using System.Diagnostics;

/// <summary>
/// Every button is created in Start. The ch and bag fields keep them so the unlock loop can show or
/// hide them once all are built. Slots 1 to 18 exist only on sceneSubMenu and slots 19 to 34 only
/// on sceneSubMenu1, so on either page half of these fields stay null.
/// </summary>
public class SubMenu : MonoBehaviour {
	/// <summary>
	/// Set in the Inspector. When true, every run of Start wipes the saved progress keys before
	/// they are read, so only slot 1 shows as open.
	/// </summary>
	public bool ResetChapter = false;
	/// <summary>
	/// The number after ch is a slot number, not a chapter number. Slots count boss levels too, so
	/// ch6 opens the first boss level and ch7 opens scene06.
	/// </summary>
	private UIButton ch1,ch2,ch3,ch4,ch5,ch6,ch7,ch8,ch9,ch10,ch11,ch12,ch13,ch14,ch15,ch16,ch17,ch18,ch19,ch20,ch21,ch22,ch23,ch24,ch25,ch26,ch27,ch28,ch29,ch30,ch31,ch32,ch33,ch34;
	/// <summary>
	/// Each bag button is placed exactly where the ch button with the same number sits. It has no
	/// tap handler, so it only marks a locked slot.
	/// </summary>
	private UIButton bag1,bag2,bag3,bag4,bag5,bag6,bag7,bag8,bag9,bag10,bag11,bag12,bag13,bag14,bag15,bag16,bag17,bag18,bag19,bag20,bag21,bag22,bag23,bag24,bag25,bag26,bag27,bag28,bag29,bag30,bag31,bag32,bag33,bag34;
	private UIButton next,back,twitToPost;
	/// <summary>
	/// theMenu holds the page, navigation and chapter buttons, and theHud holds the tweet button.
	/// </summary>
	public UIToolkit theHud, theMenu, theText; 
	/// <summary>
	/// Found by name in Start and kept inactive until the tweet button is pressed.
	/// </summary>
	private GameObject theTwitter;
	/// <summary>
	/// Progress value compared against slot numbers by the unlock loops. After Start it holds the
	/// saved lastSceneNumber, or 0 if none was saved.
	/// </summary>
	private int currentSceneNumber;
	public bool MustHaveSeNumber = false;

	/// <summary>
	/// Builds the navigation buttons, then every chapter and bag button for the loaded page. It
	/// then runs a loop over the slots that shows each open chapter or each locked one's bag.
	/// </summary>
	void Start (){
		
		Screen.showCursor = true;

		//Resets chapter count in here
		if (ResetChapter) {
			// Deleting these keys makes the HasKey checks below fail, so both progress values
			// restart at 0 and are written back as 0.
			PlayerPrefs.DeleteKey ("currentScene");
			PlayerPrefs.DeleteKey ("currentSceneNumber");
			PlayerPrefs.DeleteKey ("lastLevel");
			PlayerPrefs.DeleteKey ("lastSceneNumber");
		}
		
		// GameObject.Find matches only active objects, so the window must be active in this level
		// and named exactly Twitter.
		theTwitter = GameObject.Find("Twitter");
		// Returning here skips the rest of Start, so without a Twitter object the page gets no
		// navigation or chapter buttons at all.
		if(theTwitter==null) { UnityEngine.Debug.Log("Twitter Windows not found"); return; }
		// Deactivates the window and all of its children; doAuthorizeRoutine is what turns them
		// back on.
		theTwitter.SetActiveRecursively(false);
		
		// The tweet button is created once for each level cleared: the flag is read, then reset.
		if(PlayerPrefs.GetInt("WantToTweet")==1){
			PlayerPrefs.SetInt("WantToTweet", 0);
			UnityEngine.Debug.Log("Do Tweeting");
			// Created on theHud, unlike every other button, which goes on theMenu.
			twitToPost = UIButton.create(theHud, "newAchievement.png", "newAchievement.png", 0,0);
			twitToPost.positionFromTopLeft(0.7f,0.05f);
			twitToPost.centerize();
			// Enlarges the area that still counts as touching the button by 30 on each side once
			// it is highlighted.
			twitToPost.highlightedTouchOffsets = new UIEdgeOffsets(30);
			twitToPost.onTouchUpInside += onTouchUpInsideTwitterButton;
			// Touch-down opens the Twitter window at once, while touch-up-inside only pulses and
			// hides the button. Authorizing therefore starts even if the finger is lifted outside
			// the button.
			twitToPost.onTouchDown += delegate(UIButton sender) {
				doAuthorizeRoutine();
			};
			// Made visible and enabled explicitly, since nothing else on this page sets the state
			// of this button.
			twitToPost.hidden = false;
			twitToPost.disabled = false;
		}
		
		// set scene number
		if(PlayerPrefs.HasKey("currentSceneNumber")){
			// The assignment in the next block replaces this value, so this step only matters for
			// creating the currentSceneNumber key when it is missing.
			currentSceneNumber = PlayerPrefs.GetInt("currentSceneNumber");
		}else{  
			currentSceneNumber = 0; 
			// The first visit stores 0 so later HasKey checks find the key.
			PlayerPrefs.SetInt("currentSceneNumber",currentSceneNumber); 
		}
		if(PlayerPrefs.HasKey("lastSceneNumber")){
			// This is the value the unlock loops compare against. With a saved 3, slots 1 to 4 are
			// open.
			currentSceneNumber = PlayerPrefs.GetInt("lastSceneNumber");
		}else{  
			currentSceneNumber = 0; 
			PlayerPrefs.SetInt("lastSceneNumber",currentSceneNumber); 
		}
		
		// sceneSubMenu1 gets a back button to sceneSubMenu. Any other level gets an exit to
		// sceneMenu plus a next button to sceneSubMenu1.
		if(Application.loadedLevelName == "sceneSubMenu1"){
			UnityEngine.Debug.Log("Detected : sceneSubMenu1");	
			UIButton back = UIButton.create(theMenu, "back1.png", "back2.png", 0, 0);
			back.positionFromTopLeft(0.9f,0.05f);
			back.highlightedTouchOffsets = new UIEdgeOffsets(30);
			back.onTouchUpInside += delegate(UIButton sender) {         
				Application.LoadLevel("sceneSubMenu");
			};
		}else{
			UIButton exit = UIButton.create(theMenu, "exit1.png", "exit2.png", 0, 0);
			exit.positionFromTopLeft(0.9f,0.05f);
			exit.highlightedTouchOffsets = new UIEdgeOffsets(30);
			exit.onTouchUpInside += delegate(UIButton sender) {         
				// Navigation buttons load their level directly. Chapter buttons instead go through
				// loadingApplication and the sceneLoading level.
				Application.LoadLevel("sceneMenu");
			};	
			UIButton next = UIButton.create(theMenu, "next1.png", "next2.png", 0, 0);
			next.positionFromTopLeft(0.9f,0.75f);
			next.highlightedTouchOffsets = new UIEdgeOffsets(30);
			next.onTouchUpInside += delegate(UIButton sender) {         
				Application.LoadLevel("sceneSubMenu1");
			};
		}
		
		// Only these two level names get chapter slots. Any other name ends Start with just the
		// exit and next buttons.
		if(Application.loadedLevelName =="sceneSubMenu"){				
	 
			// Co-ordinates for first port scene
			ch1 = UIButton.create(theMenu, "chapter1_1.png", "chapter1_2.png", 0, 0);
			// Slots fill a three-column grid at 0.05, 0.4 and 0.75 across, with rows 0.15 apart
			// starting at 0.05 down. Each group of six fills two rows and ends with a boss level.
			ch1.positionFromTopLeft(0.05f,0.05f);
			ch1.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch1.onTouchUpInside += delegate(UIButton sender) {         
				// The handler passes its scene name to loadingApplication rather than loading the
				// scene itself.
				loadingApplication("scene01");
			};
			ch2 = UIButton.create(theMenu, "chapter2_1.png", "chapter2_2.png", 0, 0);
			ch2.positionFromTopLeft(0.05f,0.4f);
			ch2.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch2.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene02");
			};
			ch3 = UIButton.create(theMenu, "chapter3_1.png", "chapter3_2.png", 0, 0);
			ch3.positionFromTopLeft(0.05f,0.75f);
			ch3.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch3.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene03");
			};
			ch4 = UIButton.create(theMenu, "chapter4_1.png", "chapter4_2.png", 0, 0);
			ch4.positionFromTopLeft(0.2f,0.05f);
			ch4.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch4.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene04");
			};
			ch5= UIButton.create(theMenu, "chapter5_1.png", "chapter5_2.png", 0, 0);
			ch5.positionFromTopLeft(0.2f,0.4f);
			ch5.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch5.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene05");
			};
			ch6 = UIButton.create(theMenu, "bossLevel1_1.png", "bossLevel1_2.png", 0, 0);
			ch6.positionFromTopLeft(0.2f,0.75f);
			ch6.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch6.onTouchUpInside += delegate(UIButton sender) {         
				// Boss scenes are named bos__ followed by the group number, so this sixth slot
				// loads bos__01 and slot 12 loads bos__02.
				loadingApplication("bos__01");
			};
			
			// Co-ordinates for first port scene BAGS
			bag1 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			// Each bag is placed on its chapter's exact position. The unlock loop decides which of
			// the pair is visible.
			bag1.positionFromTopLeft(0.05f,0.05f);
			bag2 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag2.positionFromTopLeft(0.05f,0.4f);
			bag3 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag3.positionFromTopLeft(0.05f,0.75f);
			bag4 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag4.positionFromTopLeft(0.2f,0.05f);
			bag5 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag5.positionFromTopLeft(0.2f,0.4f);
			bag6 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag6.positionFromTopLeft(0.2f,0.75f);
					
			// Co-ordinates for second port scene
			ch7 = UIButton.create(theMenu, "chapter6_1.png", "chapter6_2.png", 0, 0);
			ch7.positionFromTopLeft(0.35f,0.05f);
			ch7.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch7.onTouchUpInside += delegate(UIButton sender) {         
				// Because of the boss in slot 6, slot 7 loads scene06. From slot 13 on, the scene
				// number trails the slot number by two.
				loadingApplication("scene06");
			};
			ch8 = UIButton.create(theMenu, "chapter7_1.png", "chapter7_2.png", 0, 0);
			ch8.positionFromTopLeft(0.35f,0.4f);
			ch8.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch8.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene07");
			};
			ch9 = UIButton.create(theMenu, "chapter8_1.png", "chapter8_2.png", 0, 0);
			ch9.positionFromTopLeft(0.35f,0.75f);
			ch9.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch9.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene08");
			};
			ch10= UIButton.create(theMenu, "chapter9_1.png", "chapter9_2.png", 0, 0);
			ch10.positionFromTopLeft(0.5f,0.05f);
			ch10.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch10.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene09");
			};
			ch11 = UIButton.create(theMenu, "chapter10_1.png", "chapter10_2.png", 0, 0);
			ch11.positionFromTopLeft(0.5f,0.4f);
			ch11.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch11.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene10");
			};
			ch12 = UIButton.create(theMenu, "bossLevel2_1.png", "bossLevel2_2.png", 0, 0);
			ch12.positionFromTopLeft(0.5f,0.75f);
			ch12.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch12.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("bos__02");
			};
			
			// Co-ordinates for second port scene BAGS
			bag7 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag7.positionFromTopLeft(0.35f,0.05f);
			bag8 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag8.positionFromTopLeft(0.35f,0.4f);
			bag9 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag9.positionFromTopLeft(0.35f,0.75f);
			bag10 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag10.positionFromTopLeft(0.5f,0.05f);
			bag11 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag11.positionFromTopLeft(0.5f,0.4f);
			bag12 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag12.positionFromTopLeft(0.5f,0.75f);
			
			// Co-ordinates for third port scene
			ch13 = UIButton.create(theMenu, "chapter11_1.png", "chapter11_2.png", 0, 0);
			ch13.positionFromTopLeft(0.65f,0.05f);
			ch13.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch13.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene11");
			};
			ch14 = UIButton.create(theMenu, "chapter12_1.png", "chapter12_2.png", 0, 0);
			ch14.positionFromTopLeft(0.65f,0.4f);
			ch14.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch14.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene12");
			};
			ch15 = UIButton.create(theMenu, "chapter13_1.png", "chapter13_2.png", 0, 0);
			ch15.positionFromTopLeft(0.65f,0.75f);
			ch15.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch15.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene13");
			};
			ch16= UIButton.create(theMenu, "chapter14_1.png", "chapter14_2.png", 0, 0);
			ch16.positionFromTopLeft(0.8f,0.05f);
			ch16.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch16.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene14");
			};
			ch17 = UIButton.create(theMenu, "chapter15_1.png", "chapter15_2.png", 0, 0);
			ch17.positionFromTopLeft(0.8f,0.4f);
			ch17.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch17.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("scene15");
			};
			ch18 = UIButton.create(theMenu, "bossLevel3_1.png", "bossLevel3_2.png", 0, 0);
			ch18.positionFromTopLeft(0.8f,0.75f);
			ch18.highlightedTouchOffsets = new UIEdgeOffsets(30);
			ch18.onTouchUpInside += delegate(UIButton sender) {         
				loadingApplication("bos__03");
			};
			
			// Co-ordinates for third port scene BAGS
			bag13 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag13.positionFromTopLeft(0.65f,0.05f);
			bag14 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag14.positionFromTopLeft(0.65f,0.4f);
			bag15 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag15.positionFromTopLeft(0.65f,0.75f);
			bag16 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag16.positionFromTopLeft(0.8f,0.05f);
			bag17 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag17.positionFromTopLeft(0.8f,0.4f);
			bag18 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
			bag18.positionFromTopLeft(0.8f,0.75f);
			
			// loop to sort the 
			for(int scnn = 35; scnn >= 1; scnn--){
				// Chapters up to one past the progress are open; the later ones show their bag.
				bool locked = scnn > currentSceneNumber + 1;
				// Each case touches only its own slot, so counting down from 35 gives the same
				// result as counting up. Slot 35 has no case and reaches default.
				switch(scnn){							
					case 1:
						ch1.hidden = locked;
						// An open slot shows its chapter and hides the bag drawn at the same spot;
						// a locked one shows only the bag.
						ch1.disabled = locked;
						bag1.hidden = !locked;
					break;
					// With progress 0, slot 2 is locked because 2 > 0 + 1. So ch2 is hidden and
					// disabled, and bag2 is shown in its place.
					case 2:
						ch2.hidden = locked;
						ch2.disabled = locked;
						bag2.hidden = !locked;
					break;
					case 3:
						ch3.hidden = locked;
						ch3.disabled = locked;
						bag3.hidden = !locked;
					break;
					case 4:
						ch4.hidden = locked;
						ch4.disabled = locked;
						bag4.hidden = !locked;
					break;
					case 5:
						ch5.hidden = locked;
						ch5.disabled = locked;
						bag5.hidden = !locked;
					break;
					case 6:
						// Boss slots unlock by the same rule. With progress 5, 6 > 6 is false, so
						// the first boss opens once five chapters are done.
						ch6.hidden = locked;
						ch6.disabled = locked;
						bag6.hidden = !locked;
					break;
					case 7:
						ch7.hidden = locked;
						ch7.disabled = locked;
						bag7.hidden = !locked;
					break;
					case 8:
						ch8.hidden = locked;
						ch8.disabled = locked;
						bag8.hidden = !locked;
					break;
					case 9:
						ch9.hidden = locked;
						ch9.disabled = locked;
						bag9.hidden = !locked;
					break;
					case 10:
						ch10.hidden = locked;
						ch10.disabled = locked;
						bag10.hidden = !locked;
					break;
					case 11:
						ch11.hidden = locked;
						ch11.disabled = locked;
						bag11.hidden = !locked;
					break;
					case 12:
						ch12.hidden = locked;
						ch12.disabled = locked;
						bag12.hidden = !locked;
					break;
					case 13:
						ch13.hidden = locked;
						ch13.disabled = locked;
						bag13.hidden = !locked;
					break;
					case 14:
						ch14.hidden = locked;
						ch14.disabled = locked;
						bag14.hidden = !locked;
					break;
					case 15:
						ch15.hidden = locked;
						ch15.disabled = locked;
						bag15.hidden = !locked;
					break;case 16:
						ch16.hidden = locked;
						ch16.disabled = locked;
						bag16.hidden = !locked;
					break;case 17:
						ch17.hidden = locked;
						ch17.disabled = locked;
						bag17.hidden = !locked;
					break;case 18:
						ch18.hidden = locked;
						ch18.disabled = locked;
						bag18.hidden = !locked;
					// Slots 19 to 34 have buttons only on sceneSubMenu1. Touching their null
					// fields here would throw, so these cases stay empty.
					break;case 19:
					break;case 20:
					break;case 21:
					break;case 22:
					break;case 23:
					break;case 24:
					break;case 25:
					break;case 26:
					break;case 27:
					break;case 28:
					break;case 29:
					break;case 30:
					break;case 31:
					break;case 32:
					break;case 33:
					break;case 34:
					break;default:

					break;
				}
			}

			}else if(Application.loadedLevelName =="sceneSubMenu1"){	

				// The second page continues the slot numbering at 19. So ch19 loads scene16 and
				// opens only once progress reaches 18.
				ch19 = UIButton.create(theMenu, "chapter16_1.png", "chapter16_2.png", 0, 0);
				ch19.positionFromTopLeft(0.05f,0.05f);
				ch19.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch19.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene16");
				};
				ch20 = UIButton.create(theMenu, "chapter17_1.png", "chapter17_2.png", 0, 0);
				ch20.positionFromTopLeft(0.05f,0.4f);
				ch20.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch20.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene17");
				};
				ch21 = UIButton.create(theMenu, "chapter18_1.png", "chapter18_2.png", 0, 0);
				ch21.positionFromTopLeft(0.05f,0.75f);
				ch21.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch21.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene18");
				};
				ch22 = UIButton.create(theMenu, "chapter19_1.png", "chapter19_2.png", 0, 0);
				ch22.positionFromTopLeft(0.2f,0.05f);
				ch22.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch22.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene19");
				};
				ch23= UIButton.create(theMenu, "chapter20_1.png", "chapter20_2.png", 0, 0);
				ch23.positionFromTopLeft(0.2f,0.4f);
				ch23.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch23.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene20");
				};
				ch24 = UIButton.create(theMenu, "bossLevel4_1.png", "bossLevel4_2.png", 0, 0);
				ch24.positionFromTopLeft(0.2f,0.75f);
				ch24.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch24.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("bos__04");
				};

				// Co-ordinates for first port scene BAGS
				bag19 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				// Same grid spots as ch19 to ch24, so each bag again covers its chapter exactly.
				bag19.positionFromTopLeft(0.05f,0.05f);
				bag20 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag20.positionFromTopLeft(0.05f,0.4f);
				bag21 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag21.positionFromTopLeft(0.05f,0.75f);
				bag22 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag22.positionFromTopLeft(0.2f,0.05f);
				bag23 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag23.positionFromTopLeft(0.2f,0.4f);
				bag24 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag24.positionFromTopLeft(0.2f,0.75f);
						
				// Co-ordinates for second port scene
				ch25 = UIButton.create(theMenu, "chapter21_1.png", "chapter21_2.png", 0, 0);
				ch25.positionFromTopLeft(0.35f,0.05f);
				ch25.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch25.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene21");
				};
				ch26 = UIButton.create(theMenu, "chapter22_1.png", "chapter22_2.png", 0, 0);
				ch26.positionFromTopLeft(0.35f,0.4f);
				ch26.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch26.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene22");
				};
				ch27 = UIButton.create(theMenu, "chapter23_1.png", "chapter23_2.png", 0, 0);
				ch27.positionFromTopLeft(0.35f,0.75f);
				ch27.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch27.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene23");
				};
				ch28= UIButton.create(theMenu, "chapter24_1.png", "chapter24_2.png", 0, 0);
				ch28.positionFromTopLeft(0.5f,0.05f);
				ch28.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch28.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene24");
				};
				ch29 = UIButton.create(theMenu, "chapter25_1.png", "chapter25_2.png", 0, 0);
				ch29.positionFromTopLeft(0.5f,0.4f);
				ch29.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch29.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene25");
				};
				ch30 = UIButton.create(theMenu, "bossLevel5_1.png", "bossLevel5_2.png", 0, 0);
				ch30.positionFromTopLeft(0.5f,0.75f);
				ch30.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch30.onTouchUpInside += delegate(UIButton sender) {          
						loadingApplication("bos__05");
				};

				// Co-ordinates for second port scene BAGS
				bag25 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag25.positionFromTopLeft(0.35f,0.05f);
				bag26 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag26.positionFromTopLeft(0.35f,0.4f);
				bag27 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag27.positionFromTopLeft(0.35f,0.75f);
				bag28 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag28.positionFromTopLeft(0.5f,0.05f);
				bag29 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag29.positionFromTopLeft(0.5f,0.4f);
				bag30 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag30.positionFromTopLeft(0.5f,0.75f);
						
				// Co-ordinates for third port scene
				ch31 = UIButton.create(theMenu, "chapter26_1.png", "chapter26_2.png", 0, 0);
				ch31.positionFromTopLeft(0.65f,0.05f);
				ch31.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch31.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene26");
				};
				ch32 = UIButton.create(theMenu, "chapter27_1.png", "chapter27_2.png", 0, 0);
				ch32.positionFromTopLeft(0.65f,0.4f);
				ch32.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch32.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene27");
				};
				ch33 = UIButton.create(theMenu, "chapter28_1.png", "chapter28_2.png", 0, 0);
				ch33.positionFromTopLeft(0.65f,0.75f);
				ch33.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch33.onTouchUpInside += delegate(UIButton sender) {         
						loadingApplication("scene28");
				};
				ch34= UIButton.create(theMenu, "bossLevel6_1.png", "bossLevel6_2.png", 0, 0);
				// ch34 alone fills the last row, in the left column, and bag34 below is placed to
				// match it.
				ch34.positionFromTopLeft(0.8f,0.05f);
				ch34.highlightedTouchOffsets = new UIEdgeOffsets(30);
				ch34.onTouchUpInside += delegate(UIButton sender) {          
						loadingApplication("bos__06");
				};
	
				// Co-ordinates for third port scene BAGS
				bag31 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag31.positionFromTopLeft(0.65f,0.05f);
				bag32 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag32.positionFromTopLeft(0.65f,0.4f);
				bag33 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag33.positionFromTopLeft(0.65f,0.75f);
				bag34 = UIButton.create(theMenu, "bagpack.png", "bagpack.png", 0, 0);
				bag34.positionFromTopLeft(0.8f,0.05f);
			
				// loop to sort the 
				for(int scnn = 35; scnn >= 1; scnn--){
				// The rule is the same as on the first page and uses the same global slot numbers.
				// Progress 20 gives locked as scnn > 21, so slots 19 to 21 open and slots 22 to 34
				// show bags.
				bool locked = scnn > currentSceneNumber + 1;
				// Cases 1 to 18 are empty because those buttons were never created on this page.
				// Slot 35 matches no case, and this switch has no default, so it does nothing.
				switch(scnn){							
					case 1:
					break;
					case 2:
					break;
					case 3:
					break;
					case 4:
					break;
					case 5:
					break;
					case 6:
					break;
					case 7:
					break;
					case 8:
					break;
					case 9:
					break;
					case 10:
					break;
					case 11:
					break;
					case 12:
					break;
					case 13:
					break;
					case 14:
					break;
					case 15:
					break;
					case 16:
					break;
					case 17:
					break;
					case 18:
					break;
					case 19:
						ch19.hidden = locked;
						ch19.disabled = locked;
						bag19.hidden = !locked;
					break;
					case 20:
						ch20.hidden = locked;
						ch20.disabled = locked;
						bag20.hidden = !locked;
					break;
					case 21:
						ch21.hidden = locked;
						ch21.disabled = locked;
						bag21.hidden = !locked;
					break;
					case 22:
						ch22.hidden = locked; 
						ch22.disabled = locked;
						bag22.hidden = !locked;
					break;
					case 23:
						ch23.hidden = locked;
						ch23.disabled = locked;
						bag23.hidden = !locked;
					break;
					case 24:
						ch24.hidden = locked;
						ch24.disabled = locked;
						bag24.hidden = !locked;
					break;
					case 25:
						ch25.hidden = locked;
						ch25.disabled = locked;
						bag25.hidden = !locked;
					break;
					case 26:
						ch26.hidden = locked;
						ch26.disabled = locked;
						bag26.hidden = !locked;
					break;
					case 27:
						ch27.hidden = locked;
						ch27.disabled = locked;
						bag27.hidden = !locked;
					break;
					case 28:
						ch28.hidden = locked;
						ch28.disabled = locked;
						bag28.hidden = !locked;
					break;
					case 29:
						ch29.hidden = locked;
						ch29.disabled = locked;
						bag29.hidden = !locked;
					break;
					case 30:
						ch30.hidden = locked;
						ch30.disabled = locked;
						bag30.hidden = !locked;
					break;
					case 31:
						ch31.hidden = locked;
						ch31.disabled = locked;
						bag31.hidden = !locked;
					break;
					case 32:
						ch32.hidden = locked;
						ch32.disabled = locked;
						bag32.hidden = !locked;
					break;
					case 33:
						ch33.hidden = locked;
						ch33.disabled = locked;
						bag33.hidden = !locked;
					break;
					case 34:
						ch34.hidden = locked;
						ch34.disabled = locked;
						bag34.hidden = !locked;
					break;
				}
			}	


		}// end of first if statement
	}// end of start function

	/// <summary>
	/// The scene name is stored under loadScene in PlayerPrefs because LoadLevel replaces the
	/// current level, and this component and its fields go with it.
	/// </summary>
	void loadingApplication(string theScene){
		PlayerPrefs.SetString("loadScene", theScene);
		Application.LoadLevel("sceneLoading");		
	}

	void OnGUI () {

	}

	void SaveSchnauzer () {

	}
	
	void AdjustSchnauzer () {

	}

	/* twitter stuff */
	public void onTouchUpInsideTwitterButton(UIButton sender) {
		// Grows the button from normal size to 1.3 times in x and y over 0.3 seconds with a
		// sinusoidal ease-out; z stays at 1.
		UIAnimation a = sender.scaleFromTo(0.3f, new Vector3(1, 1, 1), new Vector3(1.3f, 1.3f, 1.0f), Easing.Sinusoidal.easeOut);
		// Autoreverse plays the scale back down, so the pulse ends at the button's normal size.
		a.autoreverse = true;
		// The button hides itself when the animation completes, which limits the tweet offer to
		// one press on this visit.
		a.onComplete = delegate {
			sender.hidden= true;
		};
	}

	// TOUCH DOWN handler
	private void doAuthorizeRoutine() {
		// Start left the window inactive, so it and all its children are switched on before the
		// message is sent. SendMessage then calls activate_btAuthorize with true on the scripts of
		// the Twitter object itself. DontRequireReceiver stops Unity from reporting an error if
		// none of them defines that method.
		theTwitter.SetActiveRecursively(true);
		
		// Call authorize when you are ready to go through the process
		theTwitter.SendMessage("activate_btAuthorize", true, SendMessageOptions.DontRequireReceiver);
	}
	
	void doTwit() {
	}
	
}
//END
