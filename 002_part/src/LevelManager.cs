/*
 * Places scene names within the ordered theLevel list and stores progress in PlayerPrefs as the
 * current scene with its number and the furthest unlocked level with its number. GameManager
 * reaches SaveCurrentLevel and SaveLastLevel by SendMessage on the same object. ResetLevel clears
 * all four keys at Start.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelManager : MonoBehaviour
{
    public string[] theLevel;
    public bool ResetLevel;
    public Transform[] backgroundScene;
    public Transform[] pointLight;
    private string currentLevel;
    private int currentSceneNumber;
    private string nextLevel;
    private int nextSceneNumber;
    private string lastLevel;
    private int lastSceneNumber;

    public virtual void Start()
    {
        if (ResetLevel)
        {
            PlayerPrefs.DeleteKey("currentScene");
            PlayerPrefs.DeleteKey("currentSceneNumber");
            PlayerPrefs.DeleteKey("lastLevel");
            PlayerPrefs.DeleteKey("lastSceneNumber");
        }
    }

    public virtual int ReceiveCurrentLevel(string theData)
    {
        int index = 0;
        // Returns the match's index, or theLevel.Length when absent. The last entry is its own next.
        for (; index < theLevel.Length; ++index)
        {
            if (theLevel[index] == theData)
            {
                currentLevel = theLevel[index];
                nextLevel = theLevel[Math.Min(index + 1, theLevel.Length - 1)];
                // For the last entry the number still goes one past it: with 4 entries, index 3
                // gives nextLevel theLevel[3] and number 4.
                nextSceneNumber = index + 1;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// With no match, nextLevel and nextSceneNumber keep their earlier values, null and 0 at first,
    /// and those values are saved.
    /// </summary>
    public virtual void SaveNextLevel(string theData)
    {
        for (int index = 0; index < theLevel.Length; ++index)
        {
            if (theLevel[index] == theData)
            {
                currentLevel = theLevel[index];
                nextLevel = theLevel[Math.Min(index + 1, theLevel.Length - 1)];
                nextSceneNumber = index + 1;
                break;
            }
        }
        PlayerPrefs.SetString("currentScene", nextLevel);
        PlayerPrefs.SetInt("currentSceneNumber", nextSceneNumber);
    }

    /// <summary>
    /// Stores the matching index itself. An absent name saves whatever currentLevel and number were
    /// held before.
    /// </summary>
    public virtual int SaveCurrentLevel(string theData)
    {
        int index = 0;
        for (; index < theLevel.Length; ++index)
        {
            if (theLevel[index] == theData)
            {
                currentLevel = theLevel[index];
                currentSceneNumber = index;
                break;
            }
        }
        PlayerPrefs.SetString("currentScene", currentLevel);
        PlayerPrefs.SetInt("currentSceneNumber", currentSceneNumber);
        return index;
    }

    /// <summary>
    /// Records the level after the one given. For example, finishing index 2 stores theLevel[3] and
    /// 3.
    /// </summary>
    public virtual int SaveLastLevel(string theData)
    {
        int index = 0;
        for (; index < theLevel.Length; ++index)
        {
            if (theLevel[index] == theData)
            {
                lastLevel = theLevel[Math.Min(index + 1, theLevel.Length - 1)];
                lastSceneNumber = index + 1;
                break;
            }
        }
        // The stored value only ever rises; a missing key counts as 0.
        if (lastSceneNumber >= PlayerPrefs.GetInt("lastSceneNumber"))
        {
            PlayerPrefs.SetString("lastLevel", lastLevel);
            PlayerPrefs.SetInt("lastSceneNumber", lastSceneNumber);
        }
        return index;
    }
}
