using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as a player would: commands in, what the screen shows out.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();
    readonly Shell shell;

    protected Play()
    {
        PlayerPrefs.UseFile(null);
        shell = new Shell(output);
        shell.Start();
    }

    /// <summary>Loads a scene (with prefs set first) and runs its first frame.</summary>
    protected void Open(string scene) => Do("load " + scene);

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string c in commands) shell.Do(c);
        return output.ToString();
    }

    protected string Screen() => Do("show");
    protected static GameObject Named(string name) => Host.Named(name);
    protected static Vector3 At(string name) => Host.Named(name).transform.position;
    protected static int PlayerHealth => Named("_gameManager").GetComponent<GameManager>().currentHealth;
    protected static string Clip(string name) => Host.Named(name).GetComponent<Animation>().playing;

    /// <summary>Sends a message to an object as the game's own scripts send it.</summary>
    protected static void Send(string name, string message, object value) => Host.Named(name).SendMessage(message, value);
    protected static string Scene => Application.loadedLevelName;
}
