/*
 * Drives the game's levels through the Play base class and checks how enemies patrol, stop and
 * attack when the player comes near, throw at the player, hurt the player and die, with the death
 * opening the enemy's door. Each test opens a level and runs Do commands such as move, wait, hold,
 * release, touch and show. It then reads positions, animation clips, named objects, the player's
 * health and the text Do returns, whose matching lines Count tallies.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    /// <summary>
    /// One theory row per entry of Scenes.EnemyKinds, passing only its root object name.
    /// </summary>
    public static IEnumerable<object[]> Kinds => Scenes.EnemyKinds.Select(k => new object[] { k.root });

    /// <summary>
    /// Invariant culture keeps the decimal point a dot, so 1054.5 gives "move Ixrotra 1054.5 0 0"
    /// in any locale.
    /// </summary>
    static string Move(float x) => "move Ixrotra " + x.ToString(CultureInfo.InvariantCulture) + " 0 0";
    /// <summary>
    /// Counts lines, not occurrences: a line holding the part twice adds one.
    /// </summary>
    static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));

    /// <summary>Stands the player, sword in hand, just left of the enemy, facing it, once all have had time to wind up.</summary>
    void Face(string root, string weapon = "weapon5", int number = 5, string level = "scene01")
    {
        PlayerPrefs.SetInt(weapon, 1);
        PlayerPrefs.SetInt("currentWeapon", number);
        Open(level);
        Do("wait 3.1");
        // The enemy's x is read after the 3.1 second wait, so the player lands 1.8 units left of
        // where the patrol has taken it, at 18.2 for an enemy at 20.
        Do(Move(At(root).x - 1.8f), "wait 0.1");
    }

    [Theory]
    [MemberData(nameof(Kinds))]
    public void EachKindPatrolsStopsAttacksAndDiesOpeningItsDoor(string root)
    {
        Open("scene01");
        float x = Scenes.EnemyX(root);
        Do("wait 1");
        // In one second the patrol carries the enemy one unit right of its starting x, compared to
        // one decimal place.
        Assert.Equal(x + 1, At(root).x, 1);
        Assert.True(Named(root + "DoorClosed").activeInHierarchy);

        Face(root);
        float stopped = At(root).x;
        Do("wait 0.5");
        Assert.Equal(stopped, At(root).x);
        Assert.Contains(Clip(root), new[] { "attack", "attack1", "foot_attack" });

        string fight = Do("hold buttonFight1_off.png", "wait 2.3", "release buttonFight1_off.png", "show");
        Assert.Equal(5, Count(fight, "sfx15"));
        Assert.Equal("death", Clip(root));
        // fight holds both outputs, so the single sfx21 is counted over the whole fight and the
        // death.
        fight += Do("wait 1.5", "show");
        Assert.Null(Named(root));
        Assert.NotNull(Named(root + "Death(Clone)"));
        Assert.True(Named(root + "DoorOpen").activeInHierarchy);
        Assert.False(Named(root + "DoorClosed").activeInHierarchy);
        Assert.Equal(1, Count(fight, "sfx21"));
    }

    [Theory]
    [InlineData("Goblin2")]
    [InlineData("Monster3")]
    [InlineData("DungeonGuardian")]
    public void ASecondEnemyOfAKindThrowsFromItsOwnHands(string root)
    {
        Open("scene01");
        Object.Instantiate(Named(root), new Vector3(1060, 0, 0), Quaternion.identity);
        // The copy stands at x 1060 and the player six units left of it; only thrown objects or
        // hit effects past x 1000 pass, so they must come from the copy's position.
        Do(Move(1054), "wait 3.5");
        var thrown = new[] { "Meteor(Clone)", "MeteorSparks(Clone)", "Axe01_EnemyWeapon(Clone)", "AxeHit(Clone)" };
        Assert.Contains(Host.FindAll<Transform>(), t => thrown.Contains(t.name) && t.position.x > 1000);
    }

    [Fact]
    public void LeavingTheRangeSetsTheEnemyWalkingAgain()
    {
        Face("Guard");
        float stopped = At("Guard").x;
        Do(Move(300), "wait 0.5");
        Assert.NotEqual(stopped, At("Guard").x);
    }

    [Fact]
    public void ThrowersThrowTowardThePlayerTargetFromHandToHand()
    {
        Open("scene01");
        float x = At("Monster2").x;
        Do(Move(x - 8), "wait 3.2");
        var meteor = Named("Meteor(Clone)");
        Assert.NotNull(meteor);
        // 270 is the yaw the player gets when running left in LevelTests, so the meteor faces left
        // toward the player eight units away.
        Assert.Equal(270, meteor.transform.eulerAngles.y, 0);
        string hits = Do("wait 3", "show");
        Assert.True(Count(hits, "sfx4") >= 2);
        Assert.True(PlayerHealth < 100 - 12);
    }

    [Fact]
    public void GoblinsThrowAxes()
    {
        Open("scene01");
        Do(Move(At("Goblin3").x + 6), "wait 3.5");
        Assert.NotNull(Named("AxeHit(Clone)"));
        Assert.Contains("sound SoundFX: sfx4", Screen());
        Assert.True(PlayerHealth <= 100 - 12);
    }

    [Fact]
    public void TouchingHandsHurtMoreInLaterChapters()
    {
        Face("Guard");
        Assert.Equal(100 - 12, PlayerHealth);
        PlayerPrefs.SetInt("weapon5", 1);
        Open("scene03");
        Do("wait 1.1");
        Do(Move(At("Guard").x - 1.8f), "wait 0.1");
        Assert.Equal(100 - 14, PlayerHealth);
    }

    [Fact]
    public void TheLastBossLevelLoadsWholeAndHitsHarderThanTheChapterBefore()
    {
        Assert.DoesNotContain("Exception", Do("load bos__06"));
        Face("Guard", level: "scene28");
        int before = 100 - PlayerHealth;
        Face("Guard", level: "bos__06");
        Assert.Equal(before + 1, 100 - PlayerHealth);
    }

    [Fact]
    public void AHitIsFollowedByHalfASecondThatIgnoresHitsAndTheAttackComesBack()
    {
        Face("Ogre2", "weapon1", 1);
        // Holding the attack for 0.4 seconds lands only one hit, since hits in the half second
        // after a hit are ignored; the next 0.2 seconds pass that half second and land another.
        string first = Do("hold buttonFight1_off.png", "wait 0.4", "show");
        Assert.Equal(1, Count(first, "sfx15"));
        Assert.Equal(100 - 12 - 2.5f, Named("Ogre2_BeingHit").GetComponent<AI_ogre2_BeingHit>().health);
        Assert.Equal("idle", Clip("Ogre2"));
        Assert.Equal(1, Count(Do("wait 0.2", "show"), "sfx15"));
        Assert.NotNull(Named("Ogre2Hit(Clone)"));
        Do("release buttonFight1_off.png", "wait 2");
        Assert.Equal("attack", Clip("Ogre2"));
    }

    [Theory]
    [InlineData("Ogre2")]
    [InlineData("NPC1_Scholar")]
    public void AnEnemyReachedEarlyAttacksOnceItsIntervalIsUp(string root)
    {
        Open("scene01");
        Do("wait 1");
        Do(Move(At(root).x - 1.8f), "wait 1.5");
        // The enemy does not attack 1.5 seconds after the player arrives but does by 2.1, so its
        // attack interval ends between the two.
        Assert.NotEqual("attack", Clip(root));
        Do("wait 0.6");
        Assert.Equal("attack", Clip(root));
    }

    [Fact]
    public void WithNoWeaponAttacksDoNoHarm()
    {
        Open("scene01");
        Do("wait 1.1");
        Do(Move(At("Monster3").x - 1.8f), "hold buttonFight1_off.png", "wait 1");
        Assert.Equal(100, Named("Monster3_BeingHit").GetComponent<AI_monster3_BeingHit>().health);
    }

    [Fact]
    public void TheDoorOpensOnceWithOneSoundAndDeathIsSentOnce()
    {
        Face("NPC1_Knight");
        string fight = Do("hold buttonFight1_off.png", "wait 2.3", "release buttonFight1_off.png", "wait 3", "show");
        Assert.Equal(1, Count(fight, "sfx21"));
        Assert.Single(Host.FindAll<Transform>(), t => t.name == "NPC1_KnightDeath(Clone)");
        Do("wait 1");
        Assert.True(Named("NPC1_KnightDoorOpen").activeInHierarchy);
    }

    [Fact]
    public void Monster1ThrowsAgainAfterItWasHit()
    {
        Face("Monster1", "weapon1", 1);
        Do("touch buttonFight1_off.png", "wait 0.2");
        // The fire objects are off 0.2 seconds after the hit and back by 0.7, so the throwing
        // resumes within half a second.
        Assert.False(Named("leftThrowingFire").activeInHierarchy);
        Do("wait 0.5");
        Assert.True(Named("leftThrowingFire").activeInHierarchy);
        Assert.True(Named("rightThrowingFire").activeInHierarchy);
        Assert.True(Count(Do(Move(At("Monster1").x - 8), "wait 4", "show"), "sfx4") >= 1);
    }

    [Fact]
    public void Goblin2GrowlsOncePerApproach()
    {
        Open("scene01");
        float x = At("Goblin2").x;
        string first = Do(Move(x - 5), "wait 1", "show");
        Assert.Equal(1, Count(first, "Goblin2: goblinGrowl"));
        // Walking 30 units away and back counts as a new approach, which growls once more.
        string again = Do(Move(x - 30), "wait 0.1", Move(x - 5), "wait 0.1", "show");
        Assert.Equal(1, Count(again, "Goblin2: goblinGrowl"));
    }

    [Theory]
    [InlineData("Gigon", "provoke", "attack")]
    [InlineData("Dynomon_With_Rider", "mouth_attack", "foot_attack")]
    public void BossesThrowFromAfarAndFightUpClose(string root, string far, string close)
    {
        Open("scene01");
        float x = At(root).x;
        Do(Move(x - 15), "wait 3.2");
        Assert.Equal(far, Clip(root));
        Assert.NotNull(Named("Meteor(Clone)"));
        // At three units the boss switches from its far clip to its close one within 0.1 seconds.
        Do(Move(At(root).x - 3), "wait 0.1");
        Assert.Equal(close, Clip(root));
    }
}
