// The start: it does Unity's part and no more. It creates the MarReceive object, loads scene main, then follows
// the commands on standard input, one a line, until the input ends or the game quits (see README.md).
using System;
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Runs the fresh world first, then one command per input line; the quit flag is checked before
    /// each read, so a quit raised by a command ends the loop without consuming more input.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>A fresh world, as when the app is launched: MarReceive, scene main, the SDK initialised.</summary>
    public static void Start()
    {
        // Reset empties the objects, coroutines, labels and saved prefs, but leaves
        // MarReceive.instance and GameManager.isRunning alone, which is why those two statics are
        // cleared by hand below.
        Engine.Reset();
        MarReceive.instance = null;
        GameManager.isRunning = false;
        UnityPlayer.currentActivity = new ChannelActivity();
        // Registers one gift code on the activity, so the gift scene has a code that can succeed.
        UnityPlayer.currentActivity.giftCodes["MAR2026"] = ("banana", 1);
        Scenes.Register();
        // MarReceive is created before any scene, and the frame after it runs its Awake and Start
        // while it is the only object.
        new GameObject("MarReceive").AddComponent<MarReceive>();
        Engine.Frame();
        // Command runs a frame after queuing the load, so scene main is built and its behaviours
        // have run Awake and Start before the activity's onStart fires.
        Command("scene main");
        UnityPlayer.currentActivity.onStart();
    }

    public static void Command(string line)
    {
        // Runs of spaces count as one separator, so a blank line returns here without running a
        // frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "scene":
                    UnityEngine.SceneManagement.SceneManager.LoadScene(words[1]);
                    break;
                case "click":
                    Get<Button>(words[1]).onClick.Invoke();
                    break;
                case "type":
                    // Everything after the field name is joined with single spaces, so "type
                    // UrlField a  b" sets the text to "a b".
                    Get<InputField>(words[1]).text = string.Join(" ", words.Skip(2));
                    break;
                case "key":
                    // The key lasts exactly one frame: the Frame at the end of this method sees
                    // it, and the next line clears it.
                    Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                    break;
                case "wait":
                    // Runs sixty frames per second of the argument, for example "wait 0.5" gives
                    // 30 frames, and stops early on quit; the return skips the extra frame and key
                    // reset at the end.
                    for (var i = 0; i < float.Parse(words[1]) * 60 && !Engine.quit; i++)
                        Engine.Frame();
                    return;
                case "hit":
                    var velocity = new Vector3(0, 0, float.Parse(words[3]));
                    // "hit A B speed" sends OnCollisionEnter to both objects, each given a
                    // Collision built from the other object and a velocity along z.
                    var (hit, hitter) = (Find(words[1]), Find(words[2]));
                    hit.SendMessage("OnCollisionEnter", new Collision(hitter, velocity));
                    hitter.SendMessage("OnCollisionEnter", new Collision(hit, velocity));
                    break;
                case "enter":
                case "leave":
                    var message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                    // The helper gives either object a Collider if it has none, so any active
                    // object can serve as a trigger.
                    var (trigger, other) = (Collider(words[1]), Collider(words[2]));
                    trigger.gameObject.SendMessage(message, other);
                    other.gameObject.SendMessage(message, trigger);
                    break;
                case "move":
                    Find(words[1]).transform.localPosition =
                        new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
                    break;
                case "channel":
                    UnityPlayer.currentActivity.channel = words[1];
                    break;
                case "ads":
                    UnityPlayer.currentActivity.adsReady = words[1] == "on";
                    break;
                case "show":
                    Show();
                    break;
                default:
                    throw new ArgumentException("no such command");
            }
        }
        catch (Exception e)
        {
            // Unwrapped exceptions of these three kinds mean a bad command (unknown name, bad
            // number, missing word), so only the line and the message are printed; anything else
            // prints the whole exception.
            var error = e.GetBaseException();
            var cannotFollow = error is ArgumentException || error is FormatException || error is IndexOutOfRangeException;
            Console.WriteLine(cannotFollow ? line + ": " + error.Message : "Error: " + error);
        }
        // A frame follows every command, failed ones included.
        Engine.Frame();
        Input.keyDown = null;
    }

    private static GameObject Find(string name) =>
        GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    private static T Get<T>(string name) where T : Component =>
        Find(name).GetComponent<T>() ?? throw new ArgumentException(name + " has no " + typeof(T).Name);

    /// <summary>
    /// Adds a Collider when missing, so an object that has none still takes part in enter and
    /// leave.
    /// </summary>
    private static Collider Collider(string name)
    {
        var found = Find(name);
        return found.GetComponent<Collider>() ?? found.AddComponent<Collider>();
    }

    /// <summary>The active objects, indented under their parents, with their texts, then the last GUI labels.</summary>
    private static void Show()
    {
        // Each object is indented two spaces per ancestor; Engine.All lists each object before its
        // children, so the output reads as a tree.
        foreach (var o in Engine.All().Where(o => o.activeInHierarchy))
        {
            var depth = 0;
            for (var t = o.transform.parent; t != null; t = t.parent)
                depth++;
            var text = o.GetComponent<Text>();
            Console.WriteLine(new string(' ', 2 * depth) + o.name + (text == null ? "" : ": " + text.text));
        }
        // These are the labels drawn by OnGUI during the most recent frame.
        foreach (var label in Engine.labels)
            Console.WriteLine("GUI: " + label);
    }
}
