// The scene table: the engine's scenes are not here, so each builder assembles the objects a scene
// needs, with the values the scene would give them in the inspector.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    public const string Splash = "splash";

    public static void Register()
    {
        Host.RegisterScene(Splash, () => Menu<Splashscreen>("Splashscreen"));
        Host.RegisterScene("sceneMenu", () => Menu<MainMenu>("MainMenu"));
        Host.RegisterScene("sceneSubMenu", ChapterMenu);
        Host.RegisterScene("sceneSubMenu1", ChapterMenu);
        Host.RegisterScene("tutorSubMenu", () => Menu<TutorMenu>("TutorMenu"));
        Host.RegisterScene("sceneConfirm", () => Menu<sceneConfirm>("sceneConfirm"));
        Host.RegisterScene("sceneSetting", () => Menu<sceneSetting>("sceneSetting"));
        Host.RegisterScene("sceneHelp", () => Menu<sceneHelp>("sceneHelp"));
        Host.RegisterScene("sceneCredit", Credits);
        Host.RegisterScene("sceneLoading", () => new GameObject("SceneLoading").AddComponent<SceneLoading>());
        Host.RegisterScene("sceneFinish", () =>
        {
            Menu<finishScene>("finishScene");
            new GameObject("GameFinish").AddComponent<GameFinish>();
        });
        Host.RegisterScene("editIxrotra", Outfit);
        RegisterLevels();
    }

    /// <summary>The script on an object of its own, with the three UIToolkit layers it draws on.</summary>
    static T Menu<T>(string name) where T : MonoBehaviour
    {
        T script = new GameObject(name).AddComponent<T>();
        Layers(script);
        return script;
    }

    static void Layers(MonoBehaviour script)
    {
        foreach (string layer in new[] { "theHud", "theMenu", "theText" })
            script.GetType().GetField(layer).SetValue(script, new GameObject(layer).AddComponent<UIToolkit>());
    }

    /// <summary>Both chapter pages: the script finds the Twitter window, which starts hidden.</summary>
    static void ChapterMenu()
    {
        new GameObject("Twitter");
        Menu<SubMenu>("SubMenu");
    }

    static void Credits()
    {
        var credits = Menu<sceneCredit>("sceneCredit");
        credits.theDistribute = new GameObject("Distribute").AddComponent<GUIText>();
        credits.theStore = "App Store";
    }

    /// <summary>The outfit editor with a model whose pieces fill every array.</summary>
    static void Outfit()
    {
        Menu<editIxrotra>("editIxrotra");
        var model = new GameObject("IxrotraModel");
        model.AddComponent<Renderer>();
        var outfit = model.AddComponent<ixrotraCustomOutfit>();
        outfit.outfit = Enumerable.Range(1, 6).Select(i => new Material { name = "outfit" + i }).ToArray();
        GameObject[] Pieces(string kind) => Enumerable.Range(1, 2).Select(i => Child(model, kind + i)).ToArray();
        outfit.hair = Pieces("hair");
        outfit.helmet = Pieces("helmet");
        outfit.backPack = Pieces("backPack");
        outfit.leftShoulder = Pieces("leftShoulder");
        outfit.rightShoulder = Pieces("rightShoulder");
        outfit.shield = Pieces("shield");
    }
}
