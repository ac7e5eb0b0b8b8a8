/// <summary>
/// Shows one of two door objects: Start finds the scene's SoundFX object and, when it exists, shows
/// the closed object. AccessObject(true) shows the open object and hides the closed one, and
/// AccessObject(false) does the reverse. Sound 21 plays only on the first opening.
/// </summary>
public class Arch_Open_Close_Door : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject openTheDoor;
    public UnityEngine.GameObject closeTheDoor;
    private UnityEngine.GameObject soundFX;
    private bool alreadyPlay;

    public void Start()
    {
        if (openTheDoor == null) UnityEngine.Debug.Log("Object OpenDoor not found");
        if (closeTheDoor == null) UnityEngine.Debug.Log("Object CloseDoor not found");
        soundFX = UnityEngine.GameObject.Find("SoundFX");
        if (soundFX == null)
            UnityEngine.Debug.Log("Arch_Open_Close_Door : cannot start, soundFX not found");
        else
            AccessObject(false);
    }

    public void AccessObject(bool theData)
    {
        if (theData)
        {
            // alreadyPlay is set only here and never cleared, so closing and reopening stays
            // silent.
            if (!alreadyPlay)
            {
                if (soundFX != null) soundFX.SendMessage("PlaySoundFX", 21, UnityEngine.SendMessageOptions.DontRequireReceiver);
                alreadyPlay = true;
            }
            openTheDoor.SetActiveRecursively(true);
            closeTheDoor.SetActiveRecursively(false);
        }
        else
        {
            openTheDoor.SetActiveRecursively(false);
            closeTheDoor.SetActiveRecursively(true);
        }
    }

}
