/*
 * Loads level and tutorial scenes, moves Ixrotra or other objects to fixed x positions and lets
 * time run, then checks the gold, time, health and lives on the HUD, the sounds printed, which
 * objects were removed and what the prefs hold. The chosen positions put the player on the items
 * that each test is about. Every test opens its scene again, so items picked up in one test are
 * back for the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests : Play
{
    /// <summary>
    /// Splits the printed screen on newlines and counts the lines that contain the text, so a label
    /// printed twice counts as 2.
    /// </summary>
    static int Lines(string screen, string text) => screen.Split('\n').Count(l => l.Contains(text));

    [Fact]
    public void CoinsBagsAndPowerUpsAddTheirGoldOnceWithTheirSound()
    {
        Open("scene01");
        // The first coin at 150 brings gold from 0 to 100 and prints its label on two lines.
        Do("move Ixrotra 150 0 0", "wait 0.2");
        string screen = Screen();
        Assert.Contains("Gold : 100", screen);
        Assert.Contains("sound SoundFX: sfx3", screen);
        Assert.Equal(2, Lines(screen, "gui label: 100"));
        Assert.Null(Named("GoldCoin"));
        // The next two items, at 160 and 165, add 200 between them (100 to 300), and each prints
        // its own sound.
        Do("move Ixrotra 160 0 0", "wait 0.1", "move Ixrotra 165 0 0", "wait 0.1");
        screen = Screen();
        Assert.Contains("Gold : 300", screen);
        Assert.Contains("sound SoundFX: sfx9", screen);
        Assert.Contains("sound SoundFX: sfx1", screen);
        // Two seconds later, none of the floating labels is left.
        Do("wait 2");
        Assert.DoesNotContain("gui label", Screen());
    }

    [Fact]
    public void ACoinTakesTheHostThatHoldsIt()
    {
        Open("scene01");
        // At 155 the coin sits inside CoinHost, and taking the coin removes the host as well.
        Do("move Ixrotra 155 0 0", "wait 0.1");
        Assert.Null(Named("CoinHost"));
        Assert.Contains("Gold : 100", Screen());
    }

    [Fact]
    public void OnlyThePlayerCollects()
    {
        Open("scene01");
        // The Meteor passes over the coin at 150 and the health item at 175, yet both remain and
        // gold stays at 0.
        Do("move Meteor 150 1 0", "wait 0.1", "move Meteor 175 1 0", "wait 0.1");
        Assert.NotNull(Named("GoldCoin"));
        Assert.NotNull(Named("Health"));
        Assert.Contains("Gold : 0", Screen());
    }

    [Fact]
    public void TimePickupsAddSeconds()
    {
        Open("scene01");
        // Starting from 300, the item at 170 adds 30 (330) and the one at 185 adds 10 (340); each
        // shows its amount as a label.
        Do("move Ixrotra 170 0 0", "wait 0.1");
        string screen = Screen();
        Assert.Contains("Times : 330", screen);
        Assert.Contains("gui label: 30", screen);
        Assert.Contains("sound SoundFX: sfx2", screen);
        Do("move Ixrotra 185 0 0", "wait 0.1");
        Assert.Contains("Times : 340", Screen());
        Assert.Contains("gui label: 10", Screen());
    }

    [Fact]
    public void HealthPickupsHealOnTheHudAndALifePotionAddsALifeUpToTheTotal()
    {
        Open("scene01");
        // Health is lowered by 50 and lives by 2 first, so the pickups have room to raise them
        // again.
        Send("_gameManager", "HealthControl", -50);
        Send("_gameManager", "LivesControl", -2);
        Do("move Ixrotra 175 0 0", "wait 0.1", "move Ixrotra 190 0 0", "wait 0.6");
        string screen = Screen();
        Assert.Contains("health15.png", screen);
        Assert.Contains("sound SoundFX: sfx0", screen);
        Assert.Contains("sound SoundFX: sfx11", screen);
        // The potion at 180 adds one life, after which the HUD draws four life icons.
        Do("move Ixrotra 180 0 0", "wait 0.6");
        screen = Screen();
        Assert.Contains("sound SoundFX: sfx1", screen);
        Assert.Equal(4, Lines(screen, "ixrotra_lives_icon"));
    }

    [Fact]
    public void TheChestOpensOnceAndDropsOneOfItsContents()
    {
        Open("scene01");
        // Reaching the chest plays its open clip and sound, and half a second later a single drop,
        // either a coin bag or a health pot, lies at (205, 2, 0).
        Do("move Ixrotra 200 0 0", "wait 0.1");
        Assert.Equal("open", Clip("Chest"));
        Assert.Contains("sound SoundFX: sfx13", Screen());
        Do("wait 0.5");
        GameObject drop = Named("CoinBag(Clone)") ?? Named("PotHealth(Clone)");
        // The positions are compared as their rounded text rather than as exact floats.
        Assert.Equal(new Vector3(205, 2, 0).ToString(), drop.transform.position.ToString());
        // Stepping off and back on must not open the chest again: sfx13 is not printed again and
        // only one drop exists.
        Do("move Ixrotra 190 0 0", "wait 0.1", "move Ixrotra 200 0 0", "wait 1");
        Assert.DoesNotContain("sfx13", Screen());
        Assert.Single(Host.FindAll<Transform>(), t => t.name == "CoinBag(Clone)" || t.name == "PotHealth(Clone)");
    }

    [Fact]
    public void ThrownHazardsHurtThePlayerAndPlatformsStopThem()
    {
        Open("scene01");
        // Five seconds after the player reaches 266 the sword clone is in flight; 1.7 s later it
        // has hit, printed sfx4, left the HUD at health20 and been removed.
        Do("move Ixrotra 266 0 0", "wait 5");
        Assert.Contains("sound SoundFX: sfx19", Screen());
        Assert.NotNull(Named("Sword2H01_SiauLiFeiTau(Clone)"));
        Do("wait 1.7");
        string screen = Screen();
        Assert.Contains("sound SoundFX: sfx4", screen);
        Assert.Contains("health20.png", screen);
        Assert.Null(Named("Sword2H01_SiauLiFeiTau(Clone)"));

        // At 250, three seconds are enough for the skull clone to be gone and a Bones clone to
        // remain.
        Do("move Ixrotra 250 0 0", "wait 3");
        Assert.Null(Named("skull(Clone)"));
        Assert.NotNull(Named("Bones(Clone)"));
    }

    [Fact]
    public void TheAxeIsLobbedAndComesDownOnAPlayerThirtyUnitsAway()
    {
        Open("scene01");
        // Health is read while the axe is still below y 12 on its way down; one second later the
        // axe is gone, having cost exactly 10.
        Do("move Ixrotra 310 0 0", "wait 7.5");
        int health = PlayerHealth;
        Assert.True(At("Axe03_SiauLie(Clone)").y < 12);
        Do("wait 1");
        Assert.Null(Named("Axe03_SiauLie(Clone)"));
        Assert.Equal(health - 10, PlayerHealth);
    }

    [Fact]
    public void AMeteorHurtsThePlayerUnlessAWeaponBreaksIt()
    {
        Open("scene03");
        // In the first run the meteor lands on the player, giving health19 and a hit effect. The
        // second run stops at 40 first and holds the fight button, so the meteor breaks with sfx16
        // and health stays at 22.
        Do("move Ixrotra 350 0 0", "wait 2.5");
        Assert.Null(Named("Meteor"));
        Assert.Contains("health19.png", Screen());
        Assert.NotNull(Named("HitEffect(Clone)"));

        Open("scene03");
        Do("move Ixrotra 40 0 0", "wait 0.1", "move Ixrotra 345 0 0", "hold buttonFight1_off.png", "wait 2.5");
        Assert.Null(Named("Meteor"));
        string screen = Screen();
        Assert.Contains("sound SoundFX: sfx16", screen);
        Assert.Contains("health22.png", screen);
    }

    [Fact]
    public void TheFallingPlatformSinksAndSwitchesOffUnlessThePlayerLeaves()
    {
        Open("scene01");
        // Standing at 223 sinks the platform below -1 within 0.3 s, and stepping off to 210 puts
        // it back at -1. Staying on for 3.2 s lets it drop to -31, checked to one decimal place,
        // and switch off.
        Do("move Ixrotra 223 0 0", "wait 0.3");
        Assert.True(At("FallingPlatform").y < -1);
        Do("move Ixrotra 210 0 0", "wait 0.1");
        Assert.Equal(-1, At("FallingPlatform").y);
        Do("move Ixrotra 223 0 0", "wait 3.2");
        Assert.False(Named("FallingPlatform").activeInHierarchy);
        Assert.Equal(-31, At("FallingPlatform").y, 1);
    }

    [Fact]
    public void TheHintZoneShowsTheHintUntilItsTimeIsUp()
    {
        Open("tutor01");
        // The hint is visible 2.5 s after the player enters the zone and gone by 3.1 s, and the
        // zone object is removed.
        Do("move Ixrotra 30 0 0", "wait 2.5");
        Assert.Contains("touch_screen.png", Screen());
        Do("wait 0.6");
        Assert.DoesNotContain("touch_screen.png", Screen());
        Assert.Null(Named("TutorialHint"));
    }

    [Fact]
    public void LeavingAHintZoneHidesTheHintAndRemovesTheZoneAndTheHideZoneHidesTheHint()
    {
        Open("tutor02");
        Do("move Ixrotra 30 0 0", "wait 0.1");
        Assert.Contains("touch_screen.png", Screen());
        // Leaving to 25 hides the hint and removes the zone; with tutorON sent as 1, walking into
        // the hide zone at 34 keeps the hint hidden.
        Do("move Ixrotra 25 0 0", "wait 0.1");
        Assert.Null(Named("TutorialHint"));
        Assert.DoesNotContain("touch_screen.png", Screen());
        Send("Ixrotra", "tutorON", 1);
        Do("move Ixrotra 34 0 0", "wait 0.1");
        Assert.DoesNotContain("touch_screen.png", Screen());
    }

    [Fact]
    public void WeaponZonesGrantTheAxeOrAllWeaponsOrTakeThemAway()
    {
        Open("tutor03");
        // At 88 only the axe is granted and selected; at 92 all five weapon icons appear and
        // weapon5 is set; at 96 every pref is cleared and axe02, which was active at 40, is
        // switched off.
        Do("move Ixrotra 88 0 0", "wait 0.1");
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("weapon1"), PlayerPrefs.GetInt("currentWeapon")));
        Assert.Contains("axe_off.png at 29,586 48x48 selected", Screen());
        Assert.DoesNotContain("hammer_off.png", Screen());
        Do("move Ixrotra 92 0 0", "wait 0.1");
        Assert.Equal(5, new[] { "axe_off", "hammer_off", "morningStar_off", "pick_off", "sword_off" }.Count(Screen().Contains));
        Assert.Equal(1, PlayerPrefs.GetInt("weapon5"));
        Do("move Ixrotra 40 0 0", "wait 0.1");
        Assert.True(Named("axe02").activeInHierarchy);
        Do("move Ixrotra 96 0 0", "wait 0.1");
        Assert.Empty(PlayerPrefs.Lines());
        Assert.False(Named("axe02").activeInHierarchy);
    }

    [Fact]
    public void SceneUtilitiesDoTheirSmallJobs()
    {
        // A plain load followed by 0.2 s lets each start-up utility run: the name log, light
        // intensity 0.8, removal of NotForIOS, landscape-right-only autorotation and a rotated
        // glow.
        string log = Do("load scene01", "wait 0.2");
        Assert.Contains("log: Activate : PrintName", log);
        Assert.Equal(0.8f, Named("Light").GetComponent<Light>().intensity);
        Assert.Null(Named("NotForIOS"));
        Assert.Equal((false, false, false, true), (UnityEngine.Screen.autorotateToPortrait, UnityEngine.Screen.autorotateToPortraitUpsideDown, UnityEngine.Screen.autorotateToLandscapeLeft, UnityEngine.Screen.autorotateToLandscapeRight));
        Assert.NotEqual(0, Named("FuelcellGlow").transform.eulerAngles.x);

        Assert.Contains("log: Collide With : Ixrotra", Do("move Ixrotra 62 0 0", "wait 0.1"));

        // A click at 480,517 spawns a click effect at (0, -1.02, -2), and it is removed within 0.6
        // s.
        Do("mouse 480 517");
        GameObject effect = Named("ClickEffect(Clone)");
        Assert.Equal("(0.00, -1.02, -2.00)", effect.transform.position.ToString());
        Do("wait 0.6");
        Assert.Null(Named("ClickEffect(Clone)"));
    }

    [Fact]
    public void SpawnedParticlesStopEmittingAfterTheirDelay()
    {
        Open("scene01");
        // The sparks from the first coin are still emitting at 0.04 s and have stopped by 0.14 s.
        Do("move Ixrotra 150 0 0", "wait 0.04");
        var sparks = Named("GoldCoinSparks(Clone)").GetComponent<ParticleEmitter>();
        Assert.True(sparks.emit);
        Do("wait 0.1");
        Assert.False(sparks.emit);
    }
}
