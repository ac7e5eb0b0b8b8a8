// The level layout, built for every level name the game loads: the player, the level's managers and
// sounds, the ground, the platforms, the checkpoints and the pickups, spread along x (see README).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The chapters in the order of the chapter menu. LevelManager.theLevel holds them and then
    /// sceneFinish, the scene after the last one, since it reads the entry after a match.</summary>
    public static readonly string[] Chapters =
        Enumerable.Range(0, 6).SelectMany(b => Enumerable.Range(b * 5 + 1, b < 5 ? 5 : 3).Select(n => "scene" + n.ToString("00")).Append("bos__0" + (b + 1))).ToArray();

    /// <summary>
    /// The 34 chapter names are scene01 to scene28, with a bos__ entry after each group. Then come
    /// tutor01 to tutor05, for 39 level names in all.
    /// </summary>
    public static readonly string[] Levels =
        Chapters.Concat(Enumerable.Range(1, 5).Select(n => "tutor0" + n)).ToArray();

    static void RegisterLevels()
    {
        // Every level name gets the same builder, so all levels share this one layout.
        foreach (string level in Levels) Host.RegisterScene(level, Level);
    }

    /// <summary>
    /// The player is made first because Tutorials needs it. The checkpoints are made before the
    /// GameManager that receives them.
    /// </summary>
    static void Level()
    {
        GameObject player = Player();
        var fx = new GameObject("SoundFX");
        fx.AddComponent<AudioSource>();
        // 22 clips, named sfx0 to sfx21.
        fx.AddComponent<SoundFX>().cm = Enumerable.Range(0, 22).Select(i => new AudioClip("sfx" + i)).ToArray();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 8.83f, -46.86f);
        new GameObject("BonusTrigger");

        // Ground with two gaps: the moving platform's and the pit over DeadPlatform.
        Box("Ground", -20, 68, 0).tag = "platform";
        // Fills the first gap, 68 to 78, at ground height. PlatformMoveUpDown lifts it from there
        // once it is set going.
        Box("movingPlatform", 68, 78, 0).AddComponent<PlatformMoveUpDown>().gameObject.tag = "movingPlatform";
        Box("Ground", 78, 115, 0).tag = "platform";
        // Lies 20 below the pit from 115 to 135 and reaches 5 past each side of it. It has no tag.
        Box("DeadPlatform", 110, 140, -20);
        // Ends at 220, leaving the 220 to 226 gap that Hazards fills with the FallingPlatform.
        Box("Ground", 135, 220, 0).tag = "platform";
        Box("Ground", 226, 1100, 0).tag = "platform";
        Box("FinishPlatform", 1100, 1110, 0);
        Box("Ground", 1110, 1130, 0).tag = "platform";

        // Checkpoints at x 20 and 100. Each is a 2-unit trigger centred 1 up, so it spans 0 to 2
        // above the ground.
        GameObject[] checkpoints = { Trigger("CheckPoint0", 20, 1, 2), Trigger("CheckPoint1", 100, 1, 2) };
        for (int i = 0; i < checkpoints.Length; i++)
        {
            var spawn = checkpoints[i].AddComponent<SpawnPoint>();
            // spawnNumber matches the checkpoint's index in the array that GameManager.SpawnPoint
            // receives.
            spawn.spawnNumber = i;
            spawn.particle = Particle("CheckPointSparks");
        }

        // Weapon pickups stand 4 apart, from x 40 to 56.
        Weapon<Axe02>("Axe02", 40);
        Weapon<Hammer01>("Hammer01", 44);
        Weapon<MorningStar01>("MorningStar01", 48);
        Weapon<Pick01>("Pick01", 52);
        Weapon<Sword1H03>("Sword1H03", 56);

        var manager = new GameObject("_gameManager");
        manager.AddComponent<AudioSource>();
        var game = manager.AddComponent<GameManager>();
        game.guiCurrentScore = new GameObject("GuiScore").AddComponent<GUIText>();
        game.guiCenterText = new GameObject("GuiCenterText").AddComponent<GUIText>();
        game.guiFPSinfo = new GameObject("GuiFpsTx").AddComponent<GUIText>();
        game.theTimesUpAudioClip = new AudioClip("timesUp");
        game.SpawnPoint = checkpoints;
        // The tutorial levels are not in this list.
        manager.AddComponent<LevelManager>().theLevel = Chapters.Append("sceneFinish").ToArray();

        Pickups();
        Hazards();
        Enemies();
        Utilities();
        // Only tutor levels get the tutorial triggers. This relies on loadedLevelName already
        // naming the level being built.
        if (Application.loadedLevelName.StartsWith("tutor")) Tutorials(player);
    }

    static GameObject Player()
    {
        var player = new GameObject("Ixrotra") { tag = "Player" };
        player.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
        var clips = player.AddComponent<Animation>();
        clips["1h_attack1"].length = clips["1h_attack2"].length = 0.6f;
        clips["2h_attack2"].length = 0.8f;
        clips["1h_hit"].length = 0.5f;
        player.AddComponent<AudioSource>();
        var ixrotra = player.AddComponent<Ixrotra>();
        ixrotra.showHitEffect = true;
        ixrotra.theHitEffect = Particle("HitEffect");
        // Layers, unlike Set, does not skip a missing field, so GuiManager needs public theHud,
        // theMenu and theText fields.
        Layers(player.AddComponent<GuiManager>());

        GameObject mount = player;
        // Each bone becomes the parent of the next. The chain runs from base, 1 above the player,
        // to mount3, 0.8 forward of right_hand.
        foreach (string bone in new[] { "base", "spine", "spine_up", "right_arm", "right_foret_arm", "right_hand", "mount3" })
            mount = Child(mount, bone, 0, bone == "base" ? 1 : 0, bone == "mount3" ? 0.8f : 0);
        // Each weapon hangs from mount3, with a child collider 0.5 forward: a 1.2 by 1.6 trigger.
        foreach ((string weapon, string collider) in new[] { ("axe02", "AxeCollider"), ("hammer01", "HammerCollider"),
                     ("morningstar01", "MorningstarCollider"), ("pick01", "PickCollider"), ("sword1H03", "SwordCollider") })
            WithBox(Child(Child(mount, weapon), collider, 0, 0, 0.5f), 1.2f, 1.6f, true);

        Child(player, "PlayerTarget", 0, 1).tag = "PlayerTarget";
        var footstep = WithBox(Child(player, "footstep"), 0.8f, 0.4f, true);
        footstep.AddComponent<AudioSource>();
        footstep.AddComponent<IxrotraFootStep>().theAudioClip = new AudioClip("footstep");
        return player;
    }

    /// <summary>
    /// The position is local to the parent; coordinates left out stay 0.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Depth along z is fixed at 4; everything here is placed at z 0. The same object comes back,
    /// for chaining.
    /// </summary>
    static GameObject WithBox(GameObject go, float width, float height, bool trigger)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, 4);
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>A solid slab from x0 to x1 whose top is at y.</summary>
    static GameObject Box(string name, float x0, float x1, float top)
    {
        var go = new GameObject(name);
        // A height of 2, centred 1 below top, puts the upper face at top. Ground from -20 to 68
        // centres at (24, -1) with width 88.
        go.transform.position = new Vector3((x0 + x1) / 2, top - 1, 0);
        return WithBox(go, x1 - x0, 2, false);
    }

    static GameObject Put(string name, float x, float y)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A trigger standing at x on the ground, its center y above it.</summary>
    static GameObject Trigger(string name, float x, float y, float size)
    {
        return WithBox(Put(name, x, y), size, size, true);
    }

    /// <summary>
    /// A weapon pickup is a 1-unit trigger centred 1 above the ground, carrying the weapon's
    /// script.
    /// </summary>
    static void Weapon<T>(string name, float x) where T : MonoBehaviour => Trigger(name, x, 1, 1).AddComponent<T>();

    /// <summary>A particle effect prefab: it stops emitting shortly after it is spawned.</summary>
    static Transform Particle(string name)
    {
        // Each call makes a new prefab. A name used twice, as MeteorSparks is, gives two, and the
        // checkpoint loop makes one per checkpoint.
        var go = Host.MakePrefab(new GameObject(name));
        go.AddComponent<ParticleEmitter>();
        go.AddComponent<StopEmittingAfterDelay>();
        return go.transform;
    }
}
