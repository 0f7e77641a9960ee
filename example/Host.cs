// Does the host's part of Unity's engine: registers the scenes, loads "menu" and plays frames
// of 1/60 s on typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Reset runs first because all engine state is static. The builders are registered before any
    /// scene is looked up, since Frame runs a pending scene's builder straight from Scenes by name.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.Scenes["menu"] = Scenes.BuildMenu;
        Engine.Scenes["SampleScene"] = Scenes.BuildGame;
        SceneManager.LoadScene("menu");
        Engine.Frame();
    }

    /// <summary>
    /// wait S, hold KEY[+KEY...] S, press KEY, look DX DY, click NAME or show.
    /// </summary>
    public static void Command(string line)
    {
        // Empty entries are dropped so extra spaces don't shift the arguments. A blank line gives
        // an empty array, FirstOrDefault returns null, and the default branch prints the usage.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "wait":
                    Frames(Seconds(words[1]));
                    break;
                case "hold":
                    // All names are parsed before any key is held, so a bad name throws before
                    // Held changes. "hold w+leftshift 2" keeps both keys down for 120 frames.
                    var keys = words[1].Split('+').Select(Key).ToList();
                    keys.ForEach(k => Engine.Held.Add(k));
                    Frames(Seconds(words[2]));
                    keys.ForEach(k => Engine.Held.Remove(k));
                    break;
                case "press":
                    var key = Key(words[1]);
                    Engine.Held.Add(key);
                    Frames(1);
                    Engine.Held.Remove(key);
                    // The extra frame lets the release be seen, so pressing the same key again
                    // straight after still reads as a new key-down.
                    Frames(1);
                    break;
                case "look":
                    Engine.MouseX = Number(words[1]);
                    Engine.MouseY = Number(words[2]);
                    Frames(1);
                    // Mouse deltas last a single frame and are zeroed after, so the view doesn't
                    // keep turning.
                    Engine.MouseX = Engine.MouseY = 0;
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line + " (wait S, hold KEY[+KEY] S, press KEY, look DX DY, click NAME, show)");
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Only missing arguments, bad numbers and unknown key names land here; any other
            // exception still propagates.
            Console.WriteLine("can't read: " + line + " (" + e.Message + ")");
        }
    }

    /// <summary>
    /// Case is ignored, so "space" gives KeyCode.Space; Enum.Parse also accepts a number string as
    /// the raw enum value.
    /// </summary>
    static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Rounds to whole 1/60 s frames: "0.5" gives 30, while "0.005" gives 0.3 and so no frame at
    /// all.
    /// </summary>
    static int Seconds(string text) => (int)Math.Round(Number(text) * 60);

    static void Frames(int count)
    {
        // Stops early once the game sets Quit.
        for (int i = 0; i < count && !Engine.Quit; i++)
        {
            Engine.Frame();
        }
    }

    // The button goes down for one frame; on the next it comes up and the click fires before the
    // updates, as a UI click does on release.
    static void Click(string name)
    {
        // Only active objects count, so a button on a hidden screen isn't found. The first match
        // in Objects wins, and the final test uses Unity's null check to skip objects without a
        // Button.
        var button = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b);
        if (!button)
        {
            Console.WriteLine("button " + name + " isn't on screen");
            return;
        }
        Engine.Held.Add(KeyCode.Mouse0);
        Frames(1);
        Engine.Held.Remove(KeyCode.Mouse0);
        // Passing Invoke as beforeUpdates runs the handler after this frame's input is read, with
        // Mouse0 already up, but before any Start or Update.
        Engine.Frame(button.onClick.Invoke);
    }

    static void Show()
    {
        var player = GameObject.Find("Player");
        if (player)
        {
            Console.WriteLine("player: hp " + player.GetComponent<Player>().hp + ", position " + player.transform.position + ", view " + player.transform.rotation.eulerAngles + ", cursor " + (Screen.lockCursor ? "locked" : "free"));
        }
        Console.WriteLine("saved: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + " " + p.Value)));
        foreach (var screen in Engine.Objects.Where(o => o.tag == "Screen" && o.activeInHierarchy))
        {
            Console.WriteLine("screen " + screen.name + ": " + Texts(screen));
        }
        if (player)
        {
            // Lists root objects within 20 units of the player that carry a box or were cloned,
            // nearest first; child objects are left out.
            var near = Engine.Objects.Where(o => o.transform.parent == null && o.activeInHierarchy && (o.GetComponent<BoxCollider>() != null || o.name.EndsWith("(Clone)")))
                .Select(o => (o, distance: Vector3.Distance(o.transform.position, player.transform.position))).Where(n => n.distance <= 20).OrderBy(n => n.distance);
            foreach (var (o, distance) in near)
            {
                Console.WriteLine("near: " + o.name + " " + o.transform.position + " at " + distance.ToString("F2", CultureInfo.InvariantCulture) + " " + Texts(o));
            }
        }
    }

    // The texts shown on an object and its children.
    static string Texts(GameObject root)
    {
        // Newlines are removed so each object stays on one printed line.
        return string.Join(" | ", Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null && Under(o.transform, root.transform)).Select(o => o.name + " \"" + o.GetComponent<Text>().text.Replace("\n", "") + "\""));
    }

    static bool Under(Transform t, Transform root)
    {
        // Walks up the parent chain; the root itself matches, so its own Text is included.
        return t == root || (t.parent != null && Under(t.parent, root));
    }
}
