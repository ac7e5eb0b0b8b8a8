/*
 * Drives the menu, loading, settings, help, credits, finish and outfit scenes through the command
 * shell inherited from Play, then checks the loaded scene name, the printed screen and the stored
 * PlayerPrefs. Each test gets a new Play, whose constructor detaches PlayerPrefs from any file and
 * starts a fresh shell, so no saved key leaks from one test into the next. Prefs are set before
 * Open so that the scene's first frame already sees them.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashOpensTheMenuAfterFiveSecondsOrAtAnyKey()
    {
        // The two waits bracket the five-second mark: after 4.9 seconds the splash must still be
        // up, and after 0.2 more (5.1 in total) the menu must be loaded.
        Do("wait 4.9");
        Assert.Equal("splash", Scene);
        Do("wait 0.2");
        Assert.Equal("sceneMenu", Scene);

        // Reopening the splash restarts its timer, so the menu that follows the key press comes
        // from the key and not from the clock.
        Open(Scenes.Splash);
        Do("key space");
        Assert.Equal("sceneMenu", Scene);
    }

    [Fact]
    public void MainMenuOffersContinueOnlyWithASavedScene()
    {
        Open("sceneMenu");
        string menu = Screen();
        Assert.Contains("newgames1.png", menu);
        Assert.Contains("credits1.png", menu);
        Assert.DoesNotContain("continue1.png", menu);

        // The saved currentScene is the only change before the menu is reopened, so it alone makes
        // continue1.png appear, and touching it leads to the chapter page.
        PlayerPrefs.SetString("currentScene", "scene03");
        Open("sceneMenu");
        Do("touch continue1.png");
        Assert.Equal("sceneSubMenu", Scene);

        Open("sceneMenu");
        Do("touch credits1.png");
        Assert.Equal("sceneCredit", Scene);
    }

    static void SaveARun()
    {
        // Stores 3 under each run key so that New Game has something to erase; currentScene is
        // left out because whether it is set decides if a confirmation is asked first.
        foreach (string key in new[] { "currentScore", "currentLives", "currentWeapon", "weapon1", "weapon5", "currentSceneNumber", "lastLevel", "lastSceneNumber", "currentSpawnPoint" })
            PlayerPrefs.SetInt(key, 3);
    }

    [Fact]
    public void NewGameForgetsTheRunAndStartsTheFirstScene()
    {
        SaveARun();
        Open("sceneMenu");
        Do("touch newgames1.png");
        // An empty Lines() is taken to mean that no pref at all is left, not only the keys written
        // above.
        Assert.Empty(PlayerPrefs.Lines());
        Assert.Equal("scene01", Scene);
    }

    [Fact]
    public void NewGameOverASavedSceneAsksFirstAndKeepsTheSaveUnlessConfirmed()
    {
        SaveARun();
        PlayerPrefs.SetString("currentScene", "scene04");
        Open("sceneMenu");
        Do("touch newgames1.png");
        Assert.Equal("sceneConfirm", Scene);
        Assert.Contains("areyousure.png", Screen());
        // Backing out of the confirmation must keep the saved scene and the run keys at the values
        // stored before.
        Do("touch back1.png");
        Assert.Equal("sceneMenu", Scene);
        Assert.Equal(("scene04", 3, 3), (PlayerPrefs.GetString("currentScene"), PlayerPrefs.GetInt("weapon1"), PlayerPrefs.GetInt("lastSceneNumber")));

        // Only the confirmed path, through ok1.png, clears the prefs and starts scene01.
        Do("touch newgames1.png", "touch ok1.png");
        Assert.Empty(PlayerPrefs.Lines());
        Assert.Equal("scene01", Scene);
    }

    [Fact]
    public void ChapterSlotsAboveTheProgressShowOnlyTheirBagAndOpenOnesLoadThroughTheLoadingScene()
    {
        // With progress 3, chapter4_1 is drawn at 48,128 with no bag over it, chapter 5 is not
        // drawn at all, and the slots at 384,128 and 720,512 show only bags.
        PlayerPrefs.SetInt("lastSceneNumber", 3);
        Open("sceneSubMenu");
        string page = Screen();
        Assert.Contains("chapter4_1.png at 48,128 48x48\n", page);
        Assert.DoesNotContain("bagpack.png at 48,128", page);
        Assert.DoesNotContain("chapter5_1.png", page);
        Assert.Contains("bagpack.png at 384,128 48x48\n", page);
        Assert.Contains("bagpack.png at 720,512 48x48\n", page);

        // 408,152 is the centre of the bag at 384,128 (384+24, 128+24), so clicking a closed slot
        // must leave the page open.
        Do("mouse 408 152");
        Assert.Equal("sceneSubMenu", Scene);
        Do("touch chapter4_1.png");
        Assert.Equal("sceneLoading", Scene);
        // Open chapters go through sceneLoading, which receives the target scene name in the
        // loadScene pref.
        Assert.Equal("scene04", PlayerPrefs.GetString("loadScene"));
    }

    [Fact]
    public void ChapterPagesLeadToEachOtherAndBackToTheMenu()
    {
        Open("sceneSubMenu");
        Do("touch next1.png");
        Assert.Equal("sceneSubMenu1", Scene);
        Assert.Contains("bagpack.png at 48,512 48x48\n", Screen());
        Do("touch back1.png");
        Assert.Equal("sceneSubMenu", Scene);
        Do("touch exit1.png");
        Assert.Equal("sceneMenu", Scene);
    }

    [Theory]
    [InlineData(0, "chapter1_1.png", "chapter2_1.png")]
    [InlineData(17, "bossLevel3_1.png", "chapter16_1.png")]
    [InlineData(20, "chapter18_1.png", "chapter19_1.png")]
    public void TheChapterAfterTheProgressIsTheLastOpenOne(int progress, string open, string closed)
    {
        PlayerPrefs.SetInt("lastSceneNumber", progress);
        Open("sceneSubMenu");
        // Screen() prints the first page, and the second Do moves to the next page and prints it,
        // so one string covers both pages and the closed name may appear on neither.
        string pages = Screen() + Do("touch next1.png", "show");
        Assert.Matches(open + @" at \d+,\d+ 48x48\n", pages);
        Assert.DoesNotContain(closed, pages);
    }

    [Fact]
    public void LoadingOpensTheStoredSceneAfterOneSecondAndStaysWithoutOne()
    {
        // Without a loadScene pref the loading scene stays put, even after two seconds.
        Open("sceneLoading");
        Do("wait 2");
        Assert.Equal("sceneLoading", Scene);

        PlayerPrefs.SetString("loadScene", "sceneHelp");
        Open("sceneLoading");
        // The waits of 0.9 and then 0.2 seconds bracket the one-second delay.
        Do("wait 0.9");
        Assert.Equal("sceneLoading", Scene);
        Do("wait 0.2");
        Assert.Equal("sceneHelp", Scene);
    }

    [Fact]
    public void TutorialMenuLoadsEachTutorialThroughTheLoadingScene()
    {
        // Buttons tutorial1_1 to tutorial4_1 map to tutor01 to tutor04; the menu is reopened on
        // each pass because every touch leaves it.
        for (int n = 1; n <= 4; n++)
        {
            Open("tutorSubMenu");
            Do("touch tutorial" + n + "_1.png");
            Assert.Equal("sceneLoading", Scene);
            Assert.Equal("tutor0" + n, PlayerPrefs.GetString("loadScene"));
        }
        Open("tutorSubMenu");
        Do("touch exit1.png");
        Assert.Equal("sceneMenu", Scene);
    }

    [Fact]
    public void SettingsSaveOnlyTheSliderThatMovedWhenTheSceneCloses()
    {
        Open("sceneSetting");
        // With empty prefs, the bars at rows 64 and 128 start at 0.80 and 0.30.
        Assert.Contains("progressBar.png at 336,64 48x48 value 0.80", Screen());
        Assert.Contains("progressBar.png at 336,128 48x48 value 0.30", Screen());
        // Sliding alone writes nothing. The value is stored only when back1.png closes the scene,
        // and the key of the untouched bar stays absent.
        Do("slide progressBar.png 0.25");
        Assert.False(PlayerPrefs.HasKey("SoundFX"));
        Do("touch back1.png");
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("SoundFX"));
        Assert.False(PlayerPrefs.HasKey("BgVolume"));
        Assert.Equal("sceneMenu", PlayerPrefs.GetString("loadScene"));
        Assert.Equal("sceneLoading", Scene);

        Open("sceneSetting");
        Assert.Contains("value 0.25", Screen());
        // 360,152 is the centre of the second bar (336+24, 128+24), and the click is expected to
        // store 0.5 there, while SoundFX keeps the 0.25 saved earlier.
        Do("mouse 360 152", "touch back1.png");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("BgVolume"));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("SoundFX"));
    }

    [Fact]
    public void HelpShowsTheLogoAndGoesBack()
    {
        Open("sceneHelp");
        Assert.Contains("ixrotra.png at 96,64 48x48 disabled", Screen());
        Do("touch back1.png");
        Assert.Equal("sceneMenu", Scene);
    }

    [Fact]
    public void CreditGroupsFollowTheirTimersAndTheSceneEndsByItself()
    {
        // The waits add up to a timeline: no credit image at 3.5 s, credit_4 at 4.5 s, credit_13
        // and credit_22 together at 16.5 s, the scene still open at 34.9 s, and back at the menu
        // by 35.1 s.
        Open("sceneCredit");
        Assert.Contains("credit_1.png", Screen());
        Do("wait 3.5");
        Assert.DoesNotContain("credit_", Screen());
        Do("wait 1");
        Assert.Contains("credit_4.png", Screen());
        Do("wait 12");
        string music = Screen();
        Assert.Contains("credit_13.png", music);
        Assert.Contains("credit_22.png", music);
        Do("wait 18.4");
        Assert.Equal("sceneCredit", Scene);
        Do("wait 0.2");
        Assert.Equal("sceneMenu", Scene);
    }

    [Fact]
    public void CreditsGoBackAtAnyTimeAndShowTheStoreAfterPThenSThenI()
    {
        Open("sceneCredit");
        // The i and s typed before any p count for nothing, and the store text is expected only
        // once s and then i have followed the p, even with an i typed in between.
        Do("key i", "key s", "key p", "key i");
        Assert.DoesNotContain("distribute", Screen());
        Do("key s", "key i");
        Assert.Contains("text Distribute: distribute to App Store", Screen());
        // Ten seconds in, back1.png still returns to the menu.
        Do("wait 10", "touch back1.png");
        Assert.Equal("sceneMenu", Scene);
    }

    [Fact]
    public void EndOfGameCreditsOfferToPlayAgainAndReturnByThemselves()
    {
        Open("sceneFinish");
        string first = Screen();
        Assert.Contains("greating.png", first);
        Assert.Contains("you_finish_the_game.png", first);
        Assert.Contains("gui label: You got the treasure!", first);
        Assert.Contains("gui button: Play Again!", first);
        // The finish timeline: credit_4 is shown at 6.1 s, the scene is still open at 48.9 s (6.1
        // + 42.8), and the menu is loaded by 49.1 s.
        Do("wait 6.1");
        Assert.Contains("credit_4.png", Screen());
        Do("wait 42.8");
        Assert.Equal("sceneFinish", Scene);
        Do("wait 0.2");
        Assert.Equal("sceneMenu", Scene);
    }

    [Fact]
    public void PlayAgainStartsTheFirstLevelWithItsWholeHud()
    {
        Open("sceneFinish");
        Do("click Play Again!");
        Assert.Equal("scene01", Scene);
        // After 1.5 s, go_on.png must be gone, and pausing must show both continue1.png and
        // exit1.png.
        Do("wait 1.5");
        Assert.DoesNotContain("go_on.png", Screen());
        Do("touch pause_button_off.png");
        string paused = Screen();
        Assert.Contains("continue1.png", paused);
        Assert.Contains("exit1.png", paused);
    }

    [Fact]
    public void OutfitEditorClearsTheCustomKeysAndTakesTheDefaults()
    {
        // Two custom keys are preset so the test can see that opening the editor deletes them, and
        // that its single outfit component falls back to outfit 5 with every other part at 0.
        PlayerPrefs.SetInt("customOutfit", 2);
        PlayerPrefs.SetInt("customShield", 1);
        Open("editIxrotra");
        var outfit = System.Linq.Enumerable.Single(Host.FindAll<ixrotraCustomOutfit>());
        Assert.Equal((5, 0, 0, 0, 0, 0), (outfit.customOutfit, outfit.customHair, outfit.customHelmet, outfit.customBackPack, outfit.customShoulder, outfit.customShield));
        Assert.False(PlayerPrefs.HasKey("customOutfit"));
        Assert.False(PlayerPrefs.HasKey("customShield"));
    }
}
