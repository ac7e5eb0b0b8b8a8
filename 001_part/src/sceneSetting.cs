/*
 * Presents two volume sliders whose values persist in PlayerPrefs. Start reads the stored sound
 * effects and background volume, or falls back to defaults, and keeps a copy of each as its
 * starting value. Slider changes only update fields. The values are written back in OnDestroy when
 * the scene is left, and only the ones that differ from their starting copy.
 */
using UnityEngine;

public class sceneSetting : MonoBehaviour
{
	/// <summary>
	/// When true, Start deletes all five stored setting keys and OnDestroy skips saving, so every
	/// visit shows the defaults.
	/// </summary>
	public bool ResetAllSetting = false;

    public UIToolkit theHud;
    public UIToolkit theMenu;
    public UIToolkit theText;

	private float			BgVolumeValue;
	private float			SoundFXValue;
	
	/// <summary>
	/// Snapshots taken in Start; OnDestroy compares against them so unchanged values are not
	/// written.
	/// </summary>
	private float			OldBgVolumeValue;
	private float			OldSoundFXValue;
	private int				OldDisplayResolution;
	private int				OldGraphQuality;
	private int				OldInputAccess;

	// Use this for initialization
	void Start ()
	{
		if (ResetAllSetting)
		{
			PlayerPrefs.DeleteKey("SoundFX");
			PlayerPrefs.DeleteKey("BgVolume");
			PlayerPrefs.DeleteKey("InputAccess");
			PlayerPrefs.DeleteKey("DisplayResolution");
			PlayerPrefs.DeleteKey("GraphQuality");
		}

        UIButton settingButton1 = UIButton.create(theText, "soundFX.png", "soundFX.png", 0, 0);
        settingButton1.positionFromTopLeft(0.1f, 0.2f);
		settingButton1.disabled = true;
		
        if (PlayerPrefs.HasKey("SoundFX"))
		{
			SoundFXValue = OldSoundFXValue = PlayerPrefs.GetFloat("SoundFX");
		}
		else
		{
			// Default when nothing is stored: 0.8 for effects here, 0.3 for background below.
			SoundFXValue = OldSoundFXValue = 0.8f;
		}
		
       	UISlider controlSoundFX = UISlider.create(theMenu, "progressbutton.png", "progressBar.png", 0, 0, UISliderLayout.Horizontal);
        controlSoundFX.positionFromTopLeft(0.1f, 0.35f);
        controlSoundFX.highlightedTouchOffsets = new UIEdgeOffsets(30, 20, 30, 20);
        controlSoundFX.onChange += delegate(UISlider sender, float val) {
			SoundFXValue = val;
        };
        // Assigned after the handler is attached so the slider opens at the stored or default
        // value.
        controlSoundFX.value = SoundFXValue;

        UIButton settingButton2 = UIButton.create(theText, "music.png", "music.png", 0, 0);
        settingButton2.positionFromTopLeft(0.2f, 0.2f);
 		settingButton2.disabled = true;
		
        if (PlayerPrefs.HasKey("BgVolume"))
		{
			BgVolumeValue = OldBgVolumeValue = PlayerPrefs.GetFloat("BgVolume");
		}
		else
		{
			BgVolumeValue = OldBgVolumeValue = 0.3f;
		}
		
        UISlider controlBgVolume = UISlider.create(theMenu, "progressbutton.png", "progressBar.png", 0, 0, UISliderLayout.Horizontal);
        controlBgVolume.positionFromTopLeft(0.20f, 0.35f);
        controlBgVolume.highlightedTouchOffsets = new UIEdgeOffsets(30, 20, 30, 20);
        controlBgVolume.onChange += delegate(UISlider sender, float val) {
			BgVolumeValue = val;
        };
        controlBgVolume.value = BgVolumeValue;

        var back = UIButton.create(theMenu, "back1.png", "back2.png", 0, 0);
        back.positionFromTopLeft(0.75f, 0.10f);
        back.highlightedTouchOffsets = new UIEdgeOffsets(30);
        back.onTouchUpInside += delegate(UIButton sender) {  doLoadingMainScene();  };
    }

	void doLoadingMainScene()
	{
		// Leaves the target scene name under loadScene and opens sceneLoading rather than the menu
		// itself.
		PlayerPrefs.SetString("loadScene", "sceneMenu");
		Application.LoadLevel("sceneLoading");
	}
	
	void OnDestroy()
	{
		if (! ResetAllSetting)
		{
			// Example: moving the music slider from 0.3 to 0.5 writes BgVolume as 0.5 and leaves
			// SoundFX untouched; dragging back to exactly the starting value writes nothing.
			if (OldBgVolumeValue != BgVolumeValue)
			{
				PlayerPrefs.SetFloat("BgVolume", BgVolumeValue);
			}
			
			if (OldSoundFXValue != SoundFXValue)
			{
				PlayerPrefs.SetFloat("SoundFX", SoundFXValue);
			}
		}
	}
}
