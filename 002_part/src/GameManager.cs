/*
 * Runs one level's countdown, lives, health and gold score, shows them in a GUIText and passes
 * them to the GuiManager on the player object. Awake finds the player, camera and bonus trigger by
 * name. Start restores score, lives and the checkpoint from PlayerPrefs and starts the CheckTime
 * coroutine. Other objects change the values through the Control methods. When time runs out or
 * gameOver is set, EndGame either takes a life and reloads the scene or moves on to a menu or the
 * next scene, storing progress in PlayerPrefs so the next load can read it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class GameManager : MonoBehaviour
{
    public bool displayTimes = true;
    /// <summary>
    /// Seconds left in the level; Start resets it from totalTimesRemain and CheckTime takes one off
    /// per second.
    /// </summary>
    private float currentTimesRemain = 300f;
    public float totalTimesRemain = 300f;
    public AudioClip theTimesUpAudioClip;
    private int currentLives = 5;
    public int totalLives = 5;
    public int currentHealth = 100;
    /// <summary>
    /// Health on a 0 to 22 scale, sent to GuiManager by message code 5.
    /// </summary>
    private int percentHealth;
    public int totalHealth = 100;
    private float currentScore;
    public GUIText guiCurrentScore;
    public GUIText guiCenterText;
    public bool displayGUI = true;
    public bool gameOver;
    public GameObject[] SpawnPoint;
    public bool ResetSpawnPoint;
    private int currentSpawnPoint;
    private string currentScene;
    private GameObject thePlayer;
    private GameObject theCamera;
    public bool displayFPSinfo;
    public GUIText guiFPSinfo;
    private float updateInterval = 0.5f;
    private float accum;
    private int frames;
    private float fpstimeleft;
    private float fps;
    private double lastSample;
    public bool adjustTimescale;
    public float timescale = 1f;
    private GameObject theBonusTrigger;
    /// <summary>
    /// Cleared in Awake when no bonus trigger exists, so CheckTime sends it no messages.
    /// </summary>
    private bool isBonusTrigger = true;

    public virtual void Awake()
    {
        gameOver = false;
        thePlayer = GameObject.Find("Ixrotra");
        // A missing player or camera ends Awake early, skipping the bonus lookup and
        // HealthControl(0), so percentHealth stays 0.
        if (thePlayer == null)
        {
            return;
        }
        theCamera = GameObject.Find("Main Camera");
        if (theCamera == null)
        {
            return;
        }
        theBonusTrigger = GameObject.Find("BonusTrigger");
        if (theBonusTrigger == null)
        {
            isBonusTrigger = false;
        }
        if (!displayGUI)
        {
            guiCurrentScore.enabled = false;
        }
        if (currentLives == 0)
        {
            currentLives = totalLives;
        }
        // A zero change only recomputes percentHealth; for example 100 of 100 gives 22.
        HealthControl(0);
    }

    public virtual void Start()
    {
        var b = this;
        Screen.showCursor = true;
        currentTimesRemain = totalTimesRemain;
        // Started by name so EndGame can stop it with StopCoroutine("CheckTime"), which in Unity
        // only stops coroutines started by string.
        StartCoroutine("CheckTime"); 
        b.ReadPlayerPrefData();
        if (ResetSpawnPoint)
        {
            // Dropping the key leaves the player where the scene places it.
            PlayerPrefs.DeleteKey("currentSpawnPoint");
        }
        if (PlayerPrefs.HasKey("currentScene"))
        {
            currentScene = PlayerPrefs.GetString("currentScene");
            // A checkpoint is restored only for the scene it was saved in; a checkpoint saved for
            // any other scene is deleted.
            if (currentScene == Application.loadedLevelName)
            {
                if (PlayerPrefs.HasKey("currentSpawnPoint"))
                {
                    currentSpawnPoint = PlayerPrefs.GetInt("currentSpawnPoint");
                    Vector3 a = this.SpawnPoint[currentSpawnPoint].transform.position;
                    // The player goes 2 units above the spawn point at depth 0, and the camera
                    // keeps the same x with a fixed height offset and depth.
                    thePlayer.transform.position = new Vector3(a.x, a.y + 2f, 0);
                    theCamera.transform.position = new Vector3(a.x, a.y + 8.825878f, -46.85599f);
                }
            }
            else
            {
                if (PlayerPrefs.HasKey("currentSpawnPoint"))
                {
                    PlayerPrefs.DeleteKey("currentSpawnPoint");
                }
            }
        }
        if (!displayFPSinfo)
        {
            Destroy(GameObject.Find("GuiFpsTx"));
        }
    }

    public virtual void Update()
    {
        if (adjustTimescale)
        {
            // Applied every frame, so any other change to Time.timeScale is overridden while this
            // flag is on.
            Time.timeScale = timescale;
        }
    }

    public virtual void GameOverControl(bool theData)
    {
        gameOver = theData;
    }

    /// <summary>
    /// Must be started as a coroutine. If it is started again within 2 seconds, the earlier run
    /// clears the newer text.
    /// </summary>
    public virtual IEnumerator CenterTextControl(string theData)
    {
        guiCenterText.text = theData;
        yield return new WaitForSeconds(2f);
        guiCenterText.text = string.Empty;
    }

    public virtual void TimeControl(float theData)
    {
        var b = this;
        currentTimesRemain += theData;
        b.UpdateGui();
    }

    public virtual void LivesControl(float theData)
    {
        var b = this;
        // The sum is truncated after adding and capped only above: 4 + 1.7 gives 5, and 4 + 3 with
        // totalLives 5 gives 5.
        currentLives = (int) (currentLives + theData);
        if (currentLives > totalLives)
        {
            currentLives = totalLives;
        }
        b.UpdateGui();
    }

    public virtual void ScoreControl(float theData)
    {
        var b = this;
        currentScore += theData;
        b.UpdateGui();
    }

    public virtual void HealthControl(float theData)
    {
        var b = this;
        // A zero change leaves health alone and skips the GUI refresh.
        if (theData != 0)
        {
            currentHealth = (int)(currentHealth + theData);
        }
        // Rounded to the 0-22 scale, so 45 of 100 gives 9.9, drawn as 10. Negative health gives a
        // negative value.
        percentHealth = (int) Mathf.Round(currentHealth*22f/totalHealth);
        // Health can rise above totalHealth, so 120 of 100 would give 26 before this cap.
        if (percentHealth > 22)
        {
            percentHealth = 22;
        }
        if (theData != 0)
        {
            b.UpdateGui();
        }
        if (currentHealth <= 0)
        {
            // CheckTime notices this on its next tick, leaves its loop and starts EndGame.
            gameOver = true;
        }
    }

    private void UpdateGui()
    {
        if (displayGUI)
        {
            // Clamping happens only while the GUI is shown.
            if (currentHealth < 0)
            {
                currentHealth = 0;
            }
            if (currentTimesRemain < 0)
			{
                currentTimesRemain = 0;
            }
            // Both coroutines wait 0.5 seconds, so GuiManager gets the lives and health values
            // from that later moment.
            StartCoroutine(CommunicateIxrotraLivesWithGuiManager(1));
            StartCoroutine(CommunicateIxrotraLivesWithGuiManager(5));
            // Boo runtime concatenation builds the text "Times : <seconds>" followed by "Gold :
            // <score>" on a new line.
            guiCurrentScore.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Times : ", currentTimesRemain), "\nGold : "), currentScore);
        }
    }

    private IEnumerator CheckTime()
    {
        // With displayTimes off the coroutine ends at once, so running out of time never starts
        // EndGame.
        if (displayTimes)
        {
            while (0 < currentTimesRemain)
            {
                UpdateGui();
                yield return new WaitForSeconds(1f);
                currentTimesRemain += -1;
                // Plays on every tick below 30% of the total; with 300 seconds that is every
                // second under 90.
                if (currentTimesRemain < totalTimesRemain * 0.3f)
                {
                    this.audio.PlayOneShot(theTimesUpAudioClip);
                }
                if (gameOver)
                {
                    break;
                }
                // At most one bonus request is sent per tick. Low time (under 30) comes first,
                // then low health (under 15), then low lives (under 2).
                if (isBonusTrigger)
                {
                    if (currentTimesRemain < 30)
                    {
                        theBonusTrigger.SendMessage("receivedSpawnTimeFrGM", true, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        if (currentHealth < 15)
                        {
                            theBonusTrigger.SendMessage("receivedSpawnHealthFrGM", true, SendMessageOptions.DontRequireReceiver);
                        }
                        else
                        {
                            if (currentLives < 2)
							{
                                theBonusTrigger.SendMessage("receivedSpawnLivesFrGM", true, SendMessageOptions.DontRequireReceiver);
                            }
                        }
                    }
                }
            }
            UpdateGui();
            // gameOver is set before EndGame starts, so an EndGame started here always takes the
            // life-losing branch. The completion branch runs only when EndGame is started while
            // gameOver is false.
            gameOver = true;
            StartCoroutine(EndGame());
        }
    }

    public virtual IEnumerator EndGame()
    {
        // The time check and the health check are separate, so both death messages, each with a
        // 1-second wait, can run.
        if (0 >= currentTimesRemain)
        {
            thePlayer.SendMessage("IxrotraIsAlreadyDead", "TIMESUP", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(1f);
            gameOver = true;
        }
        if (0 >= currentHealth)
        {
            thePlayer.SendMessage("IxrotraIsAlreadyDead", "HITHARD", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(1f);
            gameOver = true;
        }
        if (gameOver)
        {
            currentLives += -1;
            UpdateGui();
            // Last life: show game over, reset the stored score and lives and drop the checkpoint.
            // A SaveCurrentLevel message goes to components on this object, such as LevelManager's
            // method, and then the menu scene loads.
            if (currentLives <= 0)
            {
                StartCoroutine(CommunicateIxrotraLivesWithGuiManager(2));
                yield return new WaitForSeconds(3f);
                PlayerPrefs.SetFloat("currentScore", 0);
                PlayerPrefs.SetInt("currentLives", totalLives);
                PlayerPrefs.DeleteKey("currentSpawnPoint");
                SendMessage("SaveCurrentLevel", Application.loadedLevelName, SendMessageOptions.DontRequireReceiver);
                Application.LoadLevel("sceneMenu");
            }
            else
            {
                // Lives remain: save score and lives and reload the same scene, whose Start reads
                // them back and restores the checkpoint.
                StartCoroutine(CommunicateIxrotraLivesWithGuiManager(3));
                yield return new WaitForSeconds(2f);
                SavePlayerPrefData();
                string oldLevel = Application.loadedLevelName;
                Application.LoadLevel(oldLevel);
            }
        }
        else
        {
            // While time is paused the level-complete steps do not run.
            if (Time.timeScale <= 0)
            {
                yield break;
            }
            // The countdown ends with the level, so the time used leaves out the wait below.
            StopCoroutine("CheckTime");
            UpdateGui();
            PlayerPrefs.DeleteKey("currentSpawnPoint");
            // One named level leads to the finish scene and no progress is saved.
            if ("bos__06" == Application.loadedLevelName)
            {
                StartCoroutine(CommunicateIxrotraLivesWithGuiManager(6));
                yield return new WaitForSeconds(3f);
                Application.LoadLevel("sceneFinish");
            }
            else
            {
                StartCoroutine(CommunicateIxrotraLivesWithGuiManager(4));
                yield return new WaitForSeconds(3f);
                string lvlname = Application.loadedLevelName;
                // Scenes whose name starts with those five characters go to the tutorial submenu
                // without saving score, lives or level progress.
                if ("tutor" == lvlname.Substring(0, 5))
                {
                    Application.LoadLevel("tutorSubMenu");
                }
                else
                {
                    SavePlayerPrefData();
                    SendMessage("SaveLastLevel", Application.loadedLevelName, SendMessageOptions.DontRequireReceiver);
                    // Reads the just-saved values back and refreshes the GUI before leaving.
                    ReadPlayerPrefData();
                    Application.LoadLevel("sceneSubMenu");
                }
            }
            // Seconds spent in the level, for example 300 total with 212 left gives 88. The flag
            // and message are stored for another scene to use.
            float timeUsed = totalTimesRemain - currentTimesRemain;
            PlayerPrefs.SetInt("WantToTweet", 1);
            PlayerPrefs.SetString("MessageToTweet", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("PLZ RT:Wow,I've achieve ", Application.loadedLevelName), " in "), timeUsed), "sec. Awesome!!! #ixrotra #examplestudio #imac #iphone #android http://game.example/"));
        }
    }

    /// <summary>
    /// Only score and lives persist; health and time start fresh on each load.
    /// </summary>
    private void SavePlayerPrefData()
    {
        PlayerPrefs.SetFloat("currentScore", currentScore);
        PlayerPrefs.SetInt("currentLives", currentLives);
    }

    /// <summary>
    /// Any key that is missing leaves its field at its current value.
    /// </summary>
    private void ReadPlayerPrefData()
    {
        var b = this;
        if (PlayerPrefs.HasKey("currentScore"))
        {
            currentScore = PlayerPrefs.GetFloat("currentScore");
        }
        if (PlayerPrefs.HasKey("currentLives"))
        {
            currentLives = PlayerPrefs.GetInt("currentLives");
        }
        if (PlayerPrefs.HasKey("currentScene"))
        {
            currentScene = PlayerPrefs.GetString("currentScene");
        }
        b.UpdateGui();
    }

    /// <summary>
    /// Waits half a second, then sends GuiManager one update by code: 1 lives, 2 game over, 3 lost
    /// life, 4 level done, 5 health on the 0 to 22 scale, 6 final finish. Other codes do nothing.
    /// </summary>
    public virtual IEnumerator CommunicateIxrotraLivesWithGuiManager(int theData)
    {
        yield return new WaitForSeconds(0.5f);
        if (theData == 1)
        {
            GuiManager ixrotra = (GuiManager)thePlayer.gameObject.GetComponent(typeof(GuiManager));
            ixrotra.IxrotraLives(currentLives);
        }
        else
        {
            if (theData == 2)
            {
                GuiManager go = (GuiManager)thePlayer.gameObject.GetComponent(typeof(GuiManager));
                go.GameOver(true);
            }
            else
            {
                if (theData == 3)
                {
                    GuiManager youlose = (GuiManager)thePlayer.gameObject.GetComponent(typeof(GuiManager));
                    youlose.displayYouLose(true);
                }
                else
                {
                    if (theData == 4)
                    {
                        GuiManager great = (GuiManager)thePlayer.gameObject.GetComponent(typeof(GuiManager));
                        great.DisplayGreat(true);
                    }
                    else
                    {
                        if (theData == 5)
                        {
                            GuiManager pHealth = (GuiManager)thePlayer.gameObject.GetComponent(typeof(GuiManager));
                            pHealth.IxrotraHealth(percentHealth);
                        }
                        else
                        {
                            if (theData == 6)
                            {
                                GuiManager finishgreat = (GuiManager)thePlayer.gameObject.GetComponent(typeof(GuiManager));
                                finishgreat.DisplayFinishGreat(true);
                            }
                        }
                    }
                }
            }
        }
    }
}
