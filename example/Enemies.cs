// The sixteen kinds of enemies in the level, 40 units apart from x 420 on: each under the root name
// its scripts look up, with the hierarchy paths they find, its hit box, its doors and its prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Left and right hand paths joined by '|', the separator that Prefix and the loop over throw
    /// points split on, so a kind that uses it gets two throw points.
    /// </summary>
    const string Hands = "hip/abdomen/chest/lCollar/lShldr/lForeArm/lHand/leftThrowingFire|hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire";
    const string RightHand = "hip/abdomen/chest/rCollar/rShldr/rForeArm/rHand/rightThrowingFire";
    /// <summary>
    /// Head, Npc and DungeonHand end with a slash because further path parts are joined onto them
    /// by plain concatenation.
    /// </summary>
    const string Head = "hip/abdomen/chest/neckDummy/neck/head/";
    const string Npc = "U3DRoot/SceneRoot00000000/SceneRoot0000000/SceneRoot000000/SceneRoot00000/SceneRoot0000/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/";
    const string DungeonHand = "base/ventre/torse/claviculeDroite/brasDroite/avantBrasDroite/poignetDroite/mainDroite/doigtsDroite/";

    /// <summary>Root name, controller, hit script, throw point script, throw point paths (under the root, | between), thrown prefab.</summary>
    public static readonly (string root, Type ai, Type hit, Type thrower, string points, string projectile)[] EnemyKinds =
    {
        ("Monster1", typeof(AI_monster1), typeof(AI_monster1_BeingHit), typeof(AI_monster1_throwFireGizmo), Prefix("U3DRoot/", Hands), "Meteor"),
        ("Monster2", typeof(AI_monster2), typeof(AI_monster2_BeingHit), typeof(AI_monster2_throwFireGizmo), Prefix("U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/", Hands), "Meteor"),
        ("Monster3", typeof(AI_monster3), typeof(AI_monster3_BeingHit), typeof(AI_monster3_throwFireGizmo), "U3DRoot/SceneRoot0/SceneRoot/" + Head + "ThrowingFire", "Meteor"),
        ("Monster4", typeof(AI_monster4), typeof(AI_monster4_BeingHit), typeof(AI_monster4_throwFireGizmo), Prefix("U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/", Hands), "Meteor"),
        ("Monster5", typeof(AI_monster5), typeof(AI_monster5_BeingHit), typeof(AI_monster5_throwFireGizmo), "U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/" + Head + "ThrowingFire", "Meteor"),
        ("Goblin2", typeof(AI_goblin2), typeof(AI_goblin2_BeingHit), typeof(AI_Goblin2_throwFireGizmo), Prefix("U3DRoot/", Hands), "Axe01_EnemyWeapon"),
        ("Goblin2_santa", typeof(AI_goblin2_santa), typeof(AI_Goblin2_santa_BeingHit), typeof(AI_Goblin2_santa_throwFireGizmo), Prefix("U3DRoot/", Hands), "Axe01_EnemyWeapon"),
        ("Goblin3", typeof(AI_goblin3), typeof(AI_Goblin3_BeingHit), typeof(AI_Goblin3_throwFireGizmo), Prefix("U3DRoot/SceneRoot000000/SceneRoot00000/SceneRoot0000/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/", Hands), "Axe01_EnemyWeapon"),
        ("Ogre2", typeof(AI_ogre2), typeof(AI_ogre2_BeingHit), typeof(AI_ogre2_throwFireGizmo), "U3DRoot/SceneRoot0/SceneRoot/" + RightHand, null),
        ("Gigon", typeof(AI_gigon), typeof(AI_gigon_BeingHit), typeof(AI_gigon_throwFireGizmo), Prefix("U3DRoot/SceneRoot0/SceneRoot/", Hands + "|" + Head + "headThrowingFire"), "Meteor"),
        ("Guard", typeof(AI_guard), typeof(AI_guard_BeingHit), typeof(AI_guard_throwFireGizmo), "U3DRoot/SceneRoot/" + RightHand, null),
        ("DungeonGuardian", typeof(AI_DungeonGuardian), typeof(AI_DungeonGuardian_BeingHit), typeof(AI_DungeonGuardian_throwFireGizmo), Prefix(DungeonHand, "lance/lanceCollider|stick/stickCollider"), "Meteor"),
        ("Dynomon_With_Rider", typeof(AI_dynomon_with_rider), typeof(AI_dynomon_with_rider_BeingHit), typeof(AI_dynomon_with_rider_throwFireGizmo),
            Prefix("U3DRoot/SceneRoot000/SceneRoot00/SceneRoot0/SceneRoot/hip/", "abdomen/chest/Bone/Bone2/Bone3/mouthThrowingFire|rThigh/rShin/rFoot/rightFootThrowingFire"), "Meteor"),
        ("NPC1_Baker", typeof(AI_npc1_baker), typeof(AI_npc1_baker_BeingHit), typeof(AI_npc1_baker_throwFireGizmo), Prefix(Npc, Hands), null),
        ("NPC1_Knight", typeof(AI_npc1_knight), typeof(AI_npc1_knight_BeingHit), typeof(AI_npc1_knight_throwFireGizmo), "U3DRoot/SceneRoot00/SceneRoot0/SceneRoot/" + RightHand, null),
        ("NPC1_Scholar", typeof(AI_npc1_scholar), typeof(AI_npc1_scholar_BeingHit), typeof(AI_npc1_scholar_throwFireGizmo), Prefix(Npc, Hands), null),
    };

    /// <summary>
    /// Puts prefix in front of each '|'-separated path and joins them again: Prefix("U3DRoot/",
    /// "a|b") gives "U3DRoot/a|U3DRoot/b". For Gigon the head path is appended before the split, so
    /// it gets the prefix too and that kind has three points.
    /// </summary>
    static string Prefix(string prefix, string paths) => string.Join("|", paths.Split('|').Select(p => prefix + p));

    /// <summary>
    /// Kinds stand 40 apart in table order. Monster1, at index 0, is at 420, and Goblin2, at index
    /// 5, is at 620. A root not in the table gives index -1, and so 380.
    /// </summary>
    public static float EnemyX(string root) => 420 + 40 * Array.FindIndex(EnemyKinds, k => k.root == root);

    static void Enemies()
    {
        // One prefab per projectile name, shared by every kind that names it. Kinds with a null
        // projectile never look here.
        var projectiles = new Dictionary<string, Transform>
        {
            ["Meteor"] = MeteorPrefab(),
            ["Axe01_EnemyWeapon"] = Projectile<Axe01_EnemyWeapon>("Axe01_EnemyWeapon").transform,
        };
        ((Axe01_EnemyWeapon)projectiles["Axe01_EnemyWeapon"].GetComponent(typeof(Axe01_EnemyWeapon))).theParticleHit = Particle("AxeHit");
        foreach (var kind in EnemyKinds)
        {
            float x = EnemyX(kind.root);
            // The enemy's root object, on the ground at the kind's x. The hit box, throw points
            // and DeadPoint are made under it.
            GameObject root = Put(kind.root, x, 0);
            var clips = root.AddComponent<Animation>();
            clips["attack"].length = clips["death"].length = 2;
            root.AddComponent<PathSeeker>();
            // The controller type is known only at run time, so its fields below are filled by
            // name through Set.
            var ai = root.AddComponent(kind.ai);
            Set(ai, "deathParticle", Particle(kind.root + "Death"));
            // Each kind gets its own door 15 to its right, for example 435 for Monster1, short of
            // the next kind 40 on.
            Set(ai, "accessingObject", Door(kind.root + "Door", x + 15));
            Child(root, "DeadPoint", 0, 1);
            // Only Goblin2 gets the growl. The AudioSource and its clip come first, because
            // ObstacleSound plays the object's audio.
            if (kind.root == "Goblin2")
            {
                root.AddComponent<AudioSource>().clip = new AudioClip("goblinGrowl");
                root.AddComponent<ObstacleSound>();
            }

            // The hit box is a 2 by 3 trigger on a child 1.5 above the root, named after the kind
            // and carrying the kind's hit script.
            var hit = WithBox(Child(root, kind.root + "_BeingHit", 0, 1.5f), 2, 3, true).AddComponent(kind.hit);
            Set(hit, "particleHit", Particle(kind.root + "Hit"));

            // Built bones by path, seeded with "" for the root so that Bone's recursion stops
            // there. It is kept for one kind, so paths that share a start, like the two hands,
            // reuse one chain.
            var bones = new Dictionary<string, GameObject> { [""] = root };
            foreach (string path in kind.points.Split('|'))
            {
                GameObject point = Bone(bones, path);
                // Each throw point sits at this offset from its parent bone, replacing the zero
                // position Child gave it.
                point.transform.localPosition = new Vector3(0, 1.5f, 1.2f);
                // The point gets a 1.2 trigger box and the thrower script. Kinds without a
                // projectile, such as Ogre2 and Guard, get a null weapon.
                Set(WithBox(point, 1.2f, 1.2f, true).AddComponent(kind.thrower), "weapon", kind.projectile == null ? null : projectiles[kind.projectile]);
            }
            // The guardian's helmet and shield bones go through the same dictionary, so they share
            // base/ventre/torse with its lance and stick. Its three activate flags are then turned
            // on.
            if (kind.root == "DungeonGuardian")
            {
                Bone(bones, "base/ventre/torse/cou/tete/front/helmet");
                Bone(bones, "base/ventre/torse/claviculeGauche/brasGauche/avantBrasGauche/poignetGauche/mainGauche/doigtsGauche/shield");
                (((AI_DungeonGuardian)ai).activateStickOrLance, ((AI_DungeonGuardian)ai).activateHelmet, ((AI_DungeonGuardian)ai).activateShield) = (true, true, true);
            }
        }
    }

    /// <summary>The object at a path under the root, made with the bones leading to it.</summary>
    static GameObject Bone(Dictionary<string, GameObject> bones, string path)
    {
        if (bones.TryGetValue(path, out GameObject found)) return found;
        int slash = path.LastIndexOf('/');
        // Builds the parent path first, then a child named by the last part: "a/b/c" builds "a/b",
        // which builds "a", whose parent "" is the root. With no slash, slash is -1, so the parent
        // is the root and the name is the whole path.
        return bones[path] = Child(Bone(bones, slash < 0 ? "" : path.Substring(0, slash)), path.Substring(slash + 1));
    }

    /// <summary>
    /// Sets a public instance field by name. A type without that field is skipped, since GetField
    /// gives null and ?. stops there. A value of the wrong type makes SetValue throw.
    /// </summary>
    static void Set(object script, string field, object value) => script.GetType().GetField(field)?.SetValue(script, value);

    static Transform MeteorPrefab()
    {
        // The meteor prefab is a trigger box with no Rigidbody, unlike the prefabs that Projectile
        // makes.
        var meteor = Host.MakePrefab(WithBox(new GameObject("Meteor"), 1, 1, true)).AddComponent<Meteor>();
        meteor.theParticleHit = Particle("MeteorSparks");
        return meteor.transform;
    }

    /// <summary>A door that the enemy opens by dying: closed at first, open after.</summary>
    static GameObject Door(string name, float x)
    {
        GameObject door = Put(name, x, 0);
        // The open and closed shapes are two children, named after the door with Open and Closed
        // added.
        var arch = door.AddComponent<Arch_Open_Close_Door>();
        (arch.openTheDoor, arch.closeTheDoor) = (Child(door, name + "Open"), Child(door, name + "Closed"));
        return door;
    }
}
