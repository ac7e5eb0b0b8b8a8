/*
 * Plays levels through the Play base class and checks the player's controls and the flow around
 * them: movement and attack buttons, pausing and leaving, the title and HUD, weapons, the time
 * limit, losing lives, finishing a level, checkpoints, falls, the moving platform and sound. A
 * test may seed PlayerPrefs before Open to choose weapons, lives, score or a checkpoint. It then
 * drives the level with Do commands and Send messages to _gameManager, and reads the result from
 * Screen text, clips, positions, the loaded Scene and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void RunButtonsRunAndTurnThePlayer()
    {
        Open("scene01");
        Do("hold buttonRight_off.png", "wait 0.5");
        Assert.Equal("run", Clip("Ixrotra"));
        Assert.True(At("Ixrotra").x > 5);
        Assert.Equal(90, Named("Ixrotra").transform.eulerAngles.y, 1);
        Do("release buttonRight_off.png", "wait 0.1");
        Assert.Equal("idle3", Clip("Ixrotra"));
        float x = At("Ixrotra").x;
        Do("hold buttonLeft_off.png", "wait 0.3", "release buttonLeft_off.png");
        Assert.True(At("Ixrotra").x < x);
        Assert.Equal(270, Named("Ixrotra").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void JumpGoesUpAndLandsAndASecondJumpInTheAirNeedsHalfASecond()
    {
        Open("scene01");
        Do("touch buttonJump_off.png", "wait 0.2");
        Assert.Equal("jump", Clip("Ixrotra"));
        float high = At("Ixrotra").y;
        Assert.True(high > 0.5f);
        // A second touch 0.2 seconds into the jump does nothing: no jump text and no climb of 0.6
        // more. A touch 0.6 seconds after the first one does work, and is logged as a double jump.
        Assert.DoesNotContain("jump", Do("touch buttonJump_off.png", "wait 0.1"));
        Assert.True(At("Ixrotra").y < high + 0.6f);
        Assert.Contains("log: iosJump-double jump", Do("wait 0.3", "touch buttonJump_off.png", "wait 0.02"));
        Do("wait 4");
        Assert.Equal(0, At("Ixrotra").y, 3);
    }

    [Fact]
    public void DuckHoldsThePlayerStill()
    {
        Open("scene01");
        Do("touch buttonJump_off.png", "wait 0.1", "hold buttonDuck_off.png", "wait 0.04");
        // The duck starts 0.14 seconds into the jump while the player is still above 0.3; the
        // whole vector must stay the same over the next half second, so the player does not fall
        // either.
        Vector3 at = At("Ixrotra");
        Assert.True(at.y > 0.3f);
        Do("wait 0.5");
        Assert.Equal(at, At("Ixrotra"));
    }

    [Fact]
    public void AttackButtonsPlayTheirClipsWithTheWeaponsColliderOn()
    {
        PlayerPrefs.SetInt("weapon2", 1);
        PlayerPrefs.SetInt("currentWeapon", 2);
        Open("scene01");
        // The first 1.1 seconds pass before attacking because the saved weapon only appears about
        // one second into the level, as TheSavedWeaponComesBackOneSecondIntoTheLevel checks.
        Do("wait 1.1", "hold buttonFight1_off.png", "wait 0.1");
        Assert.Equal("1h_attack1", Clip("Ixrotra"));
        Assert.True(Named("HammerCollider").activeInHierarchy);
        Do("release buttonFight1_off.png", "wait 0.1");
        // The weapon's collider is on only while an attack plays: release turns it off within 0.1
        // seconds.
        Assert.False(Named("HammerCollider").activeInHierarchy);
        Do("hold buttonFight2_off.png", "wait 0.1");
        Assert.Equal("1h_attack2", Clip("Ixrotra"));
        Assert.True(Named("HammerCollider").activeInHierarchy);
    }

    [Fact]
    public void PauseStopsTimeUntilContinueAndExitSavesTheLevel()
    {
        Open("scene03");
        Do("touch pause_button_off.png");
        Assert.Equal(0, Time.timeScale);
        string paused = Screen();
        Assert.Contains("continue1.png", paused);
        Assert.Contains("exit1.png", paused);
        Do("touch continue1.png");
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("continue1.png", Screen());

        Do("key escape");
        Assert.Equal(0, Time.timeScale);
        Do("touch exit1.png");
        Assert.Equal("sceneMenu", Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("scene03", PlayerPrefs.GetString("currentScene"));
        Assert.Equal(2, PlayerPrefs.GetInt("currentSceneNumber"));
    }

    [Fact]
    public void ExitFromATutorialTakesTheWeaponsAway()
    {
        PlayerPrefs.SetInt("weapon1", 1);
        PlayerPrefs.SetInt("currentWeapon", 1);
        Open("tutor02");
        Do("touch pause_button_off.png", "touch exit1.png");
        Assert.Equal("sceneMenu", Scene);
        // Lines() is empty, so leaving a tutorial removes the weapon keys set above and saves
        // nothing in their place.
        Assert.Empty(PlayerPrefs.Lines());
    }

    [Theory]
    [InlineData("scene07", "titleChapter7.png")]
    [InlineData("bos__02", "titleBossLevel2.png")]
    [InlineData("tutor03", "tutorial3.png")]
    public void TheLevelTitleShowsForTwoSecondsAndGoOnForOne(string level, string title)
    {
        Open(level);
        Assert.Contains(title, Screen());
        Assert.Contains("go_on.png", Screen());
        // After one second only the go-on image has gone; the title needs a second more.
        Do("wait 1");
        Assert.DoesNotContain("go_on.png", Screen());
        Assert.Contains(title, Screen());
        Do("wait 1");
        Assert.DoesNotContain(title, Screen());
    }

    [Fact]
    public void TheHudFollowsLivesAndHealth()
    {
        Open("scene01");
        // Lives start at 5, as LivesAreCappedAtTheTotal shows, so taking 3 leaves two life icons;
        // health of 100 less 55 is drawn with the health10 image.
        Send("_gameManager", "LivesControl", -3);
        Send("_gameManager", "HealthControl", -55);
        Do("wait 0.6");
        string hud = Screen();
        Assert.Equal(2, hud.Split('\n').Count(l => l.Contains("ixrotra_lives_icon_100pixel.png")));
        Assert.Contains("health10.png", hud);
        Assert.Contains("health0.png", hud);
        Assert.DoesNotContain("health22.png", hud);
    }

    [Fact]
    public void LivesAreCappedAtTheTotal()
    {
        Open("scene01");
        Send("_gameManager", "LivesControl", 2);
        Do("wait 0.6");
        Assert.Equal(5, Screen().Split('\n').Count(l => l.Contains("ixrotra_lives_icon_100pixel.png")));
    }

    /// <summary>
    /// From a health of 100, -55 leaves 45 and is drawn as frame 10, -98 leaves 2 and draws frame
    /// 0, and +50 still draws 22, the top of the scale.
    /// </summary>
    [Theory]
    [InlineData(-55, "health10.png")]
    [InlineData(-98, "health0.png")]
    [InlineData(50, "health22.png")]
    public void HealthIsDrawnOnTheZeroToTwentyTwoScale(int change, string frame)
    {
        Open("scene01");
        Send("_gameManager", "HealthControl", change);
        Do("wait 0.6");
        // The frame name is taken as the fourth space-separated word of the last HUD line
        // mentioning health.
        Assert.Equal(frame, Screen().Split('\n').Last(l => l.Contains("health")).Split(' ')[3]);
    }

    [Fact]
    public void AWeaponPickupUnlocksAndEquipsItsWeapon()
    {
        Open("scene01");
        // x 44 in scene01 is where the hammer pickup lies; touching it unlocks weapon 2, equips
        // it, shows hammer01 in hand and removes the Hammer01 pickup.
        Do("move Ixrotra 44 0 0", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("weapon2"));
        Assert.Equal(2, PlayerPrefs.GetInt("currentWeapon"));
        Assert.True(Named("hammer01").activeInHierarchy);
        Assert.Null(Named("Hammer01"));
        string hud = Screen();
        Assert.Contains("hammer_off.png at 77,586 48x48 selected", hud);
        Assert.Contains("sound SoundFX: sfx8", hud);
    }

    [Fact]
    public void TogglesAndNumberKeysSwitchBetweenUnlockedWeapons()
    {
        // Weapon 2 stays locked, and the key 2 step relies on this: that key leaves the axe in
        // hand.
        foreach (int n in new[] { 1, 3, 4, 5 }) PlayerPrefs.SetInt("weapon" + n, 1);
        Open("scene01");
        Do("touch morningStar_off.png");
        Assert.True(Named("morningstar01").activeInHierarchy);
        Assert.Contains("morningStar_off.png at 125,586 48x48 selected", Screen());
        Do("touch pick_off.png");
        Assert.True(Named("pick01").activeInHierarchy);
        Assert.False(Named("morningstar01").activeInHierarchy);
        Do("touch sword_off.png");
        Assert.True(Named("sword1H03").activeInHierarchy);
        Do("key 1");
        Assert.True(Named("axe02").activeInHierarchy);
        Assert.False(Named("sword1H03").activeInHierarchy);
        Do("key 2");
        Assert.True(Named("axe02").activeInHierarchy);
        Do("key 5");
        Assert.True(Named("pick01").activeInHierarchy);
        Assert.Equal(4, PlayerPrefs.GetInt("currentWeapon"));
    }

    [Theory]
    [InlineData("weapon4", "pick_off.png", "sword_off.png")]
    [InlineData("weapon5", "sword_off.png", "pick_off.png")]
    public void OnlyTheUnlockedWeaponsHaveToggles(string key, string shown, string hidden)
    {
        PlayerPrefs.SetInt(key, 1);
        // weapon1 is set to 0 explicitly so that the axe toggle must be hidden as well.
        PlayerPrefs.SetInt("weapon1", 0);
        Open("scene01");
        string hud = Screen();
        Assert.Contains(shown, hud);
        Assert.DoesNotContain(hidden, hud);
        Assert.DoesNotContain("axe_off.png", hud);
    }

    [Fact]
    public void TheSavedWeaponComesBackOneSecondIntoTheLevel()
    {
        PlayerPrefs.SetInt("weapon3", 1);
        PlayerPrefs.SetInt("currentWeapon", 3);
        Open("scene02");
        Do("wait 0.9");
        Assert.False(Named("morningstar01").activeInHierarchy);
        Do("wait 0.2");
        Assert.True(Named("morningstar01").activeInHierarchy);
    }

    [Fact]
    public void TheTimeCountsDownWithAWarningUnderThirtyPercent()
    {
        Open("scene01");
        Send("_gameManager", "ScoreControl", 250);
        Do("wait 2");
        Assert.Contains("text GuiScore: Times : 298 / Gold : 250", Screen());
        // Two seconds in, the clock reads 298, so it starts at 300 and drops one a second; taking
        // 208 leaves about 89 a second later, under 90, which is thirty percent of 300.
        Send("_gameManager", "TimeControl", -208);
        Do("wait 1");
        Assert.Contains("sound _gameManager: timesUp", Screen());
    }

    [Fact]
    public void TimeUpCostsALifeAndTheLevelStartsAgainWithScoreAndLives()
    {
        Open("scene04");
        Send("_gameManager", "ScoreControl", 300);
        // Taking 298 of 300 leaves two seconds, so by 2.1 the player plays the dead1 clip; the
        // restart keeps the 300 gold as score and costs one of the five lives.
        Send("_gameManager", "TimeControl", -298);
        Do("wait 2.1");
        Assert.Equal("dead1", Clip("Ixrotra"));
        Do("wait 1.5");
        Assert.Contains("youlose.png", Screen());
        Do("wait 2");
        Assert.Equal("scene04", Scene);
        Assert.Equal(4, PlayerPrefs.GetInt("currentLives"));
        Assert.Contains("Times : 300 / Gold : 300", Screen());
    }

    [Fact]
    public void WithNoLifeLeftTheGameIsOverAndScoreAndLivesReset()
    {
        PlayerPrefs.SetInt("currentLives", 1);
        PlayerPrefs.SetFloat("currentScore", 700);
        Open("scene02");
        // With one life left, losing all health ends the game instead of restarting the level.
        Send("_gameManager", "HealthControl", -100);
        Do("wait 2.6");
        Assert.Contains("gameOver.png", Screen());
        Do("wait 3");
        Assert.Equal("sceneMenu", Scene);
        Assert.Equal(0, PlayerPrefs.GetFloat("currentScore"));
        Assert.Equal(5, PlayerPrefs.GetInt("currentLives"));
        Assert.Equal("scene02", PlayerPrefs.GetString("currentScene"));
    }

    [Fact]
    public void ReachingTheFinishClearsTheLevelAndOpensTheNextChapter()
    {
        Open("sceneMenu");
        Do("touch newgames1.png");
        Send("_gameManager", "ScoreControl", 120);
        Do("move Ixrotra 1105 0 0", "wait 1");
        Assert.Contains("great.png", Screen());
        Assert.Equal("emote5", Clip("Ixrotra"));
        Do("wait 2.5");
        Assert.Equal("sceneSubMenu", Scene);
        Assert.Equal(120, PlayerPrefs.GetFloat("currentScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("lastSceneNumber"));
        string menu = Screen();
        // The pattern needs the line to end right after 48x48, with nothing such as selected
        // following.
        Assert.Matches(@"chapter2_1.png at \d+,\d+ 48x48\n", menu);
        Assert.DoesNotContain("chapter3_1.png", menu);
        Assert.Contains("newAchievement.png", menu);
        Do("touch newAchievement.png");
        Assert.True(Named("Twitter").activeInHierarchy);
        Do("wait 1");
        Assert.DoesNotContain("newAchievement.png", Screen());
        // The achievement image is shown once: reopening the sub menu after dismissing it does not
        // show it again.
        Open("sceneSubMenu");
        Assert.DoesNotContain("newAchievement.png", Screen());
    }

    [Fact]
    public void TheLastListedLevelIsItsOwnNextWhenProgressIsSaved()
    {
        Open("scene01");
        Send("_gameManager", "SaveNextLevel", "sceneFinish");
        Send("_gameManager", "SaveLastLevel", "sceneFinish");
        // Saving sceneFinish as both next and last level stores it with number 35, while
        // ReceiveCurrentLevel gives 34 for it, one less than the stored number.
        Assert.Equal(("sceneFinish", 35, 35), (PlayerPrefs.GetString("currentScene"), PlayerPrefs.GetInt("currentSceneNumber"), PlayerPrefs.GetInt("lastSceneNumber")));
        Assert.Equal(34, Named("_gameManager").GetComponent<LevelManager>().ReceiveCurrentLevel("sceneFinish"));
    }

    [Theory]
    [InlineData("tutor01", "tutorSubMenu")]
    [InlineData("bos__06", "sceneFinish")]
    public void TutorialsAndTheLastBossEndElsewhere(string level, string next)
    {
        // lastSceneNumber is seeded with 7 so the last assertion can show that neither ending
        // changes it.
        PlayerPrefs.SetInt("lastSceneNumber", 7);
        Open(level);
        Do("move Ixrotra 1105 0 0", "wait 1");
        if (level == "bos__06") Assert.Contains("you_finish_the_game.png", Screen());
        Do("wait 2.5");
        Assert.Equal(next, Scene);
        Assert.Equal(7, PlayerPrefs.GetInt("lastSceneNumber"));
    }

    [Fact]
    public void ACheckpointIsSavedAndTheNextLifeStartsAboveIt()
    {
        Open("scene05");
        // x 100 in scene05 is the checkpoint; 0.04 seconds is enough for it to be saved and
        // announced.
        Do("move Ixrotra 100 0 0", "wait 0.04");
        Assert.Equal("emote4", Clip("Ixrotra"));
        string screen = Screen();
        Assert.Contains("text GuiCenterText: Check Point !!!", screen);
        Assert.Contains("sound SoundFX: sfx14", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("currentSpawnPoint"));
        Assert.Equal("scene05", PlayerPrefs.GetString("currentScene"));
        Do("wait 2");
        Assert.DoesNotContain("Check Point", Screen());

        Send("_gameManager", "HealthControl", -100);
        Do("wait 3.95");
        Assert.Equal("scene05", Scene);
        // The new life starts three units above the checkpoint, compared through ToString so only
        // the printed digits must match.
        Assert.Equal(new Vector3(100, 3, 0).ToString(), At("Ixrotra").ToString());
    }

    [Fact]
    public void ACheckpointOfAnotherSceneIsDropped()
    {
        PlayerPrefs.SetString("currentScene", "scene02");
        PlayerPrefs.SetInt("currentSpawnPoint", 1);
        Open("scene03");
        // A spawn point saved for scene02 is not used in scene03: the player starts at x 0 and the
        // key is deleted.
        Assert.Equal(0, At("Ixrotra").x);
        Assert.False(PlayerPrefs.HasKey("currentSpawnPoint"));
    }

    [Fact]
    public void ALongFallHurtsAndDeadPlatformKills()
    {
        Open("scene01");
        // From x 125 the player falls for at least 1.4 seconds. The landing at 2 seconds plays
        // dead3 and sfx17 and leaves a health frame between 10 and 19. Four seconds later a life
        // is gone.
        Do("move Ixrotra 125 0 0", "wait 1.4");
        Assert.Equal("fall", Clip("Ixrotra"));
        Do("wait 0.6");
        Assert.Equal("dead3", Clip("Ixrotra"));
        string screen = Screen();
        Assert.Contains("sound SoundFX: sfx17", screen);
        Assert.Matches(@"health1\d.png", screen);
        Do("wait 4");
        Assert.Equal(4, PlayerPrefs.GetInt("currentLives"));
    }

    [Fact]
    public void LandingOnTheMovingPlatformSetsItMoving()
    {
        Open("scene01");
        float y = At("movingPlatform").y;
        // The platform stays put for a second on its own and only rises once the player lands on
        // it at x 73, carrying the player up too.
        Do("wait 1");
        Assert.Equal(y, At("movingPlatform").y);
        Do("move Ixrotra 73 0.5 0", "wait 1");
        Assert.True(At("movingPlatform").y > y + 0.5f);
        Assert.True(At("Ixrotra").y > 0.5f);
    }

    [Fact]
    public void SoundsPlayAtTheSavedVolumeAndStepsOnPlatforms()
    {
        PlayerPrefs.SetFloat("SoundFX", 0.4f);
        Open("scene01");
        // The SoundFX volume saved in PlayerPrefs is applied to the SoundFX source as the level
        // opens.
        Assert.Equal(0.4f, Named("SoundFX").GetComponent<AudioSource>().volume);
        Assert.Contains("sound footstep: footstep", Screen());
        // At x 90, y 3 the player stands on a platform, and footsteps still sound there.
        Do("move Ixrotra 90 3 0", "wait 1");
        Assert.Contains("sound footstep: footstep", Screen());
    }
}
