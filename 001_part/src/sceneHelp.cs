/*
 * Shows a static help screen: Start places a non-interactive logo and a back button whose release
 * loads the menu scene.
 */
using UnityEngine;

public class sceneHelp : MonoBehaviour
{
    public UIToolkit theHud;
    public UIToolkit theMenu;
    public UIToolkit theText;

    private UIButton help1;
    private UIButton help2;
    private UIButton help3;
    private UIButton help4;
    private UIButton help5;
    private UIButton help6;
    private UIButton help7;
    private UIButton help8;
    private UIButton help9;
    private UIButton help10;
    private UIButton help11;
    private UIButton help12;

    // Use this for initialization
    void Start ()
    {
        var logo01 = UIButton.create(theText, "ixrotra.png", "ixrotra.png", 0, 0);
        logo01.positionFromTopLeft(0.1f, 0.1f);
        logo01.disabled = true;

        var back = UIButton.create(theMenu, "back1.png", "back2.png", 0, 0);
        back.positionFromTopLeft(0.8f, 0.1f);
        back.highlightedTouchOffsets = new UIEdgeOffsets(30);
        back.onTouchUpInside += delegate(UIButton sender) {  doLoadingMainScene();  };
    }


    /// <summary>
    /// Loads sceneMenu directly by name, unlike the settings screen, which passes through
    /// sceneLoading.
    /// </summary>
    void doLoadingMainScene()
    {
        Application.LoadLevel("sceneMenu");
    }
}
