// The example's commands: what a player (and the editor) does to the running game, and what the
// screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Shell
{
    readonly TextWriter output;
    /// <summary>
    /// The last line logged and how many times it has come again since. Together they fold a run of
    /// equal lines into one.
    /// </summary>
    string lastLog;
    int repeats;

    public Shell(TextWriter output)
    {
        this.output = output;
        // From here on, every line sent to Debug.Output goes through Log.
        Debug.Output = Log;
    }

    /// <summary>Builds the scene table and loads the splash scene.</summary>
    public void Start(string scene = Scenes.Splash)
    {
        // The table is filled before Host.Start, so the first scene's builder can be found.
        Scenes.Register();
        Host.Start(scene);
    }

    void Log(string line)
    {
        if (line == lastLog) { repeats++; return; }
        // A new line first reports the repeats of the previous one. A, A, A, B prints A, then that
        // the line came 2 more times, then B.
        FlushLog();
        lastLog = line;
        output.WriteLine("log: " + line);
    }

    void FlushLog()
    {
        if (repeats > 0) output.WriteLine("log: (the line above " + repeats + " more times)");
        repeats = 0;
    }

    public void Do(string line)
    {
        // Words are split on spaces with empty ones dropped, so extra spaces do no harm. arg joins
        // all but the first word with single spaces, so an image or caption can hold spaces.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string arg = string.Join(" ", w.Skip(1));
        // Read now, so that a load made by this command can be spotted afterwards.
        int loads = Host.Loads;
        // Cleared so that each command's first log line prints even if it equals the last line of
        // the command before.
        lastLog = null;
        try
        {
            switch (w[0])
            {
                case "show": Show(); break;
                // touch presses and releases at the sprite's centre, one frame each. hold and
                // release each do one half.
                case "touch": if (Sprite(arg) is UISprite t) { Press(Center(t), true); Press(Center(t), false); } break;
                case "hold": if (Sprite(arg) is UISprite h) Press(Center(h), true); break;
                case "release": if (Sprite(arg) is UISprite r) Press(Center(r), false); break;
                case "slide":
                    // slide takes a one-word image, then how far across to press, in sprite widths
                    // from the sprite's left edge, at mid-height.
                    if (Sprite(w[1]) is UISprite s)
                    {
                        var at = new Vector3(s.x + Number(w[2]) * UISprite.Size, s.y + UISprite.Size / 2, 0);
                        Press(at, true);
                        Press(at, false);
                    }
                    break;
                case "key": Key(Input.Parse(arg), arg); break;
                case "click": Click(arg); break;
                case "mouse": Press(new Vector3(Number(w[1]), Number(w[2]), 0), true); Press(new Vector3(Number(w[1]), Number(w[2]), 0), false); break;
                case "wait": Host.Run(Number(arg)); break;
                case "load": Host.Load(arg); break;
                case "move": Move(w[1], new Vector3(Number(w[2]), Number(w[3]), Number(w[4]))); break;
                case "where": Where(arg); break;
                case "prefs": foreach (string p in PlayerPrefs.Lines()) output.WriteLine(p); break;
                default: output.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            // A number that does not parse, or a missing argument, lands here.
            output.WriteLine("usage: " + w[0] + " takes other arguments");
        }
        // A scene that this command loaded runs its first frame, so that it shows what it starts with.
        if (Host.Loads != loads) Host.Frame();
        // Repeats left over from this command are reported before the next one starts.
        FlushLog();
    }

    /// <summary>
    /// Uses the invariant culture, so 1.5 parses on any machine and 1,5 throws FormatException.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// x and y are the sprite's top left, counted from the top of the screen, as Press expects.
    /// </summary>
    static Vector3 Center(UISprite s) => new Vector3(s.x + UISprite.Size / 2, s.y + UISprite.Size / 2, 0);

    UISprite Sprite(string image)
    {
        // The first match across the visible sprites of all layers, in the order that FindAll
        // gives the layers.
        UISprite found = Host.FindAll<UIToolkit>().SelectMany(l => l.Visible).FirstOrDefault(s => s.image == image);
        if (found == null) output.WriteLine("no visible sprite shows " + image);
        return found;
    }

    /// <summary>Moves the mouse to a point (pixels from the top left), sets its button and runs a frame.</summary>
    static void Press(Vector3 at, bool down)
    {
        // Flips y to count from the bottom: on a screen 640 high, 100 from the top becomes 540.
        Input.SetMouse(new Vector3(at.x, Screen.height - at.y, 0), down);
        Host.Frame();
    }

    void Key(KeyCode key, string name)
    {
        if (key == KeyCode.None) { output.WriteLine("no such key: " + name); return; }
        // The key is down for one frame and up on the next.
        Input.SetKey(key, true);
        Host.Frame();
        Input.SetKey(key, false);
        Host.Frame();
    }

    void Click(string caption)
    {
        // A caption is clicked only if GUI.Shown lists it as a button.
        if (!GUI.Shown.Contains("button: " + caption)) { output.WriteLine("no button " + caption + " on screen"); return; }
        GUI.Click(caption);
        Host.Frame();
    }

    void Move(string name, Vector3 to)
    {
        GameObject go = Host.Named(name);
        if (go == null) output.WriteLine("no object " + name);
        else go.transform.position = to;
    }

    void Where(string name)
    {
        GameObject go = Host.Named(name);
        if (go == null) { output.WriteLine("no object " + name); return; }
        // Null when the object has no Animation, and then the playing part is left off.
        string clip = go.GetComponent<Animation>()?.playing;
        output.WriteLine(name + " at " + go.transform.position + (go.activeInHierarchy ? ", active" : ", inactive") + (clip != null ? ", playing " + clip : ""));
    }

    void Show()
    {
        output.WriteLine("scene: " + Application.loadedLevelName);
        foreach (UIToolkit layer in Host.FindAll<UIToolkit>())
            foreach (UISprite s in layer.Visible)
                output.WriteLine(FormattableString.Invariant($"  {layer.name} {s.image} at {s.x:0},{s.y:0} 48x48")
                    + (s is UITouchableSprite { disabled: true } ? " disabled" : "")
                    + (s is UIToggleButton { selected: true } ? " selected" : "")
                    + (s is UISlider slider ? FormattableString.Invariant($" value {slider.value:0.00}") : ""));
        foreach (string g in GUI.Shown) output.WriteLine("  gui " + g);
        foreach (GUIText t in Host.FindAll<GUIText>().Where(t => t.enabled && t.text != ""))
            output.WriteLine("  text " + t.name + ": " + t.text.Replace("\n", " / "));
        foreach (string sound in AudioSource.played) output.WriteLine("  sound " + sound);
        // Cleared after listing, so each show lists only the sounds played since the one before.
        AudioSource.played.Clear();
    }
}
