// The level's pickups, hazards, tutorial zones and scene utilities, with the prefabs their fields
// name (see README for where each stands).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// A single ScoreEffect prefab is shared by every pickup made here.
    /// </summary>
    static void Pickups()
    {
        GameObject scoreEffect = Host.MakePrefab(new GameObject("ScoreEffect"));
        scoreEffect.AddComponent<ScoreEffect>().theColor = new Color(1, 1, 1, 1);

        // Pickups stand 5 apart from x 150 to 190, with the chest at 200.
        Pickup<goldCoins>("GoldCoin", 150, scoreEffect);
        var host = new GameObject("CoinHost");
        host.AddComponent<goldCoinsUpward>();
        // The second coin is moved under CoinHost, which carries goldCoinsUpward.
        Pickup<goldCoins>("GoldCoinUp", 155, scoreEffect).transform.parent = host.transform;
        Pickup<bag02_goldCoin>("CoinBag", 160, scoreEffect);
        Pickup<powerUp>("PowerUp", 165, scoreEffect);
        Pickup<timeExpand>("TimeExpand", 170, scoreEffect);
        Pickup<health>("Health", 175, scoreEffect);
        Pickup<pot1_Lives>("PotLives", 180, scoreEffect);
        Pickup<pot2_timeExpand>("PotTime", 185, scoreEffect);
        Pickup<pot3_health>("PotHealth", 190, scoreEffect);

        var chest = Pickup<chest>("Chest", 200, scoreEffect);
        chest.gameObject.AddComponent<Animation>();
        // The chest's contents are two more pickups, built at x 0. Each is turned into a prefab
        // through its game object, and the chest holds their transforms.
        chest.theChestContain = new MonoBehaviour[] { Pickup<bag02_goldCoin>("CoinBag", 0, scoreEffect), Pickup<pot3_health>("PotHealth", 0, scoreEffect) }
            .Select(content => Host.MakePrefab(content.gameObject).transform).ToArray();
    }

    /// <summary>A pickup with the particles and the score pop-up that its fields name, where it has them.</summary>
    static T Pickup<T>(string name, float x, GameObject scoreEffect) where T : MonoBehaviour
    {
        var pickup = Trigger(name, x, 1, 1.5f).AddComponent<T>();
        // Both particle prefabs and the score effect are offered to every pickup type. Set leaves
        // out any field that type lacks, though the particle prefabs are made anyway.
        Set(pickup, "theParticle", Particle(name + "Sparks"));
        Set(pickup, "theSpawnParticle", Particle(name + "Spawn"));
        Set(pickup, "theScoreEffect", scoreEffect);
        return pickup;
    }

    static void Hazards()
    {
        // Over a gap in the ground with a tall trigger, so that who stands on it stays inside as it sinks.
        var falling = Box("FallingPlatform", 220, 226, 0);
        // A second collider on the same object. FallingPlatform stands at y -1, so this trigger's
        // centre is at -11 and it reaches from -41 up to 19.
        var zone = falling.AddComponent<BoxCollider>();
        (zone.isTrigger, zone.size, zone.center) = (true, new Vector3(6, 60, 4), new Vector3(0, -10, 0));
        falling.AddComponent<ObjectDestroyAfterCollidePlayer>().explosion = Particle("Dust");
        // Reaches 5 past each side of the 220 to 226 gap, with its top at -40. The trigger above,
        // reaching down to -41, just meets it.
        Box("DeadPlatform", 215, 231, -40);

        var sword = Projectile<Sword2H01_SiauLiFeiTau>("Sword2H01_SiauLiFeiTau");
        // The sword prefab's speed points down and to the left, 5 on each axis. Its gizmo stands
        // at x 270, 6 up.
        sword.speed = new Vector3(-5, -5, 0);
        Put("Sword2H01_SiauLiFeiTau_Gizmo", 270, 6).AddComponent<Sword2H01_SiauLiFeiTau_Gizmo>().theSword2H01 = sword.transform;
        var skull = Projectile<skull>("skull");
        (skull.speed, skull.theParticle) = (new Vector3(0, -4, 0), Particle("Bones"));
        // The skull prefab has a speed of 4 straight down and bone particles. Its gizmo is at x
        // 320, 10 up.
        Put("skull_Instantiate_Gizmo", 320, 10).AddComponent<skull_Instantiate_Gizmo>().theSkull = skull.transform;
        var axe = Projectile<Axe03_SiauLie>("Axe03_SiauLie");
        // The axe prefab has an eulerAngleVelocity of 360 about z. Its gizmo is at x 340, 12 up.
        axe.eulerAngleVelocity = new Vector3(0, 0, 360);
        Put("Axe03_SiauLie_Gizmo", 340, 12).AddComponent<Axe03_SiauLie_Gizmo>().theAxe03 = axe.transform;

        // A meteor in the scene, flying left along the ground from the far side of the hazards.
        var meteor = Trigger("Meteor", 385, 1, 1).AddComponent<Meteor>();
        // A y angle of 270 turns the forward z axis to point along -x.
        meteor.transform.eulerAngles = new Vector3(0, 270, 0);
        meteor.theParticleHit = Particle("MeteorSparks");
    }

    /// <summary>A projectile prefab: a solid box with a rigidbody, which its spawner copies.</summary>
    static T Projectile<T>(string name) where T : MonoBehaviour
    {
        // Unlike Meteor and the pickups, this is a solid box, not a trigger, with a Rigidbody.
        var go = Host.MakePrefab(WithBox(new GameObject(name), 1, 1, false));
        go.AddComponent<Rigidbody>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The hint triggers at 30 and 34 both name help text 1, but only the first sets displayIt and
    /// a display time of 3. The weapon triggers at 88, 92 and 96 set ActivateAllWeapon, then that
    /// plus OnlyOneWeapon, then neither.
    /// </summary>
    static void Tutorials(GameObject player)
    {
        var show = Trigger("TutorialHint", 30, 1, 2).AddComponent<inGameTutor>();
        (show.player, show.displayIt, show.helpText, show.displayTime) = (player, true, 1, 3);
        var hide = Trigger("TutorialHintOff", 34, 1, 2).AddComponent<inGameTutor>();
        (hide.player, hide.helpText) = (player, 1);
        var axe = Trigger("TutorialAxe", 88, 1, 2).AddComponent<inGameTutorActivateWeapon>();
        (axe.player, axe.ActivateAllWeapon) = (player, true);
        var all = Trigger("TutorialWeapons", 92, 1, 2).AddComponent<inGameTutorActivateWeapon>();
        (all.player, all.ActivateAllWeapon, all.OnlyOneWeapon) = (player, true, true);
        Trigger("TutorialNoWeapons", 96, 1, 2).AddComponent<inGameTutorActivateWeapon>().player = player;
    }

    static void Utilities()
    {
        var light = new GameObject("Light");
        light.AddComponent<Light>();
        light.AddComponent<LightSetting>();
        Put("FuelcellGlow", 10, 3).AddComponent<FuelcellGlowLookAt>();
        var click = Host.MakePrefab(new GameObject("ClickEffect"));
        click.AddComponent<ParticleEmitter>();
        // ParticleA is given the ClickEffect prefab, not an object placed in the scene.
        new GameObject("OneShotTester").AddComponent<OneShotTester>().ParticleA = click;
        new GameObject("PrintName").AddComponent<printGameObjectName>();
        Trigger("TestCollision", 62, 1.5f, 1).AddComponent<testCollision>();
        new GameObject("NotForIOS").AddComponent<NotForIOS>();
        new GameObject("NotForOSX").AddComponent<NotForOSX>();
        new GameObject("ScreenOrientation").AddComponent<ScreenOrientation>();
        Put("Gizmo", 5, 5).AddComponent<theGizmo>();
    }
}
