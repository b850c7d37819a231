// The launcher: it does the host's part, the part the Unity player does. It registers the scenes in
// build order, loads the first, and turns typed commands into the player's taps and keys, one a
// line on standard input, until quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Program
{
    /// <summary>
    /// The button a hold command pressed, kept across commands so that release can send its onUp;
    /// null when nothing is held. A second hold replaces it without calling the first button's
    /// onUp.
    /// </summary>
    static Button held;

    /// <summary>
    /// The optional argument is the PlayerPrefs file.
    /// </summary>
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // Set before anything reads PlayerPrefs, since its values are loaded from this path on
            // first use and then kept in memory.
            PlayerPrefs.path = args[0];
        }
        Engine.scenes.Add(("Menu", Scenes.Menu));
        Engine.scenes.Add(("Level1", Scenes.Level1));
        Engine.scenes.Add(("FreeMode", Scenes.FreeMode));
        // Scene 0 is Menu, by the order registered above. The frame after it runs every script's
        // Start before the first command is read.
        Engine.LoadScene(0);
        Engine.Frame();
        string line;
        // Quit is checked before each read. Once the quit command, or a script calling
        // Application.Quit, ends the game, no further line is read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // The first word is the command and the rest, trimmed, is its argument. For example,
            // "wait  2" splits into "wait" and " 2", which becomes "2".
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "click":
                    Tap(arg, b => b.onClick);
                    break;
                case "hold":
                    // The assignment sits inside the tapped action, so a hold on a missing or
                    // disabled button leaves held as it was.
                    Tap(arg, b => (held = b).onDown);
                    break;
                case "release":
                    if (held == null)
                    {
                        Console.WriteLine("nothing is held");
                        break;
                    }
                    Console.WriteLine("release " + held.gameObject.name);
                    // The release gets a frame of its own, with onUp called after physics and
                    // before Update, just as a tap is.
                    Engine.Frame(held.onUp);
                    held = null;
                    break;
                // Escape is the only key; any other argument falls to default. The key stays in
                // Input.down for this one frame only, because Frame clears it after LateUpdate.
                case "key" when arg == "escape":
                    Console.WriteLine("key escape");
                    Input.down.Add(KeyCode.Escape);
                    Engine.Frame();
                    break;
                // No frame runs here: the axis keeps this value on every later frame until the
                // next steer. A value outside -1 to 1, or not in invariant form (such as 0,5),
                // fails the guard and is reported as unknown.
                case "steer" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && x >= -1 && x <= 1:
                    Console.WriteLine("steer " + arg);
                    Input.axes["Horizontal"] = x;
                    break;
                case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float s) && s >= 0:
                    // The number of frames is seconds / Step, rounded. So wait 1 runs 30 frames,
                    // and wait 0.01 rounds 0.3 to no frame at all. The loop stops early if the
                    // game quits, but the message still prints.
                    for (int i = (int)Math.Round(s / Engine.Step); i > 0 && !Engine.quit; i--)
                    {
                        Engine.Frame();
                    }
                    Console.WriteLine("waited " + arg + " s");
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    Engine.quit = true;
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + line.Trim());
                    break;
            }
        }
    }

    /// <summary>
    /// Taps, within a frame, the active button of that name while it is interactable.
    /// </summary>
    static void Tap(string name, Func<Button, Action> action)
    {
        Engine.Frame(() =>
        {
            // Live lists only objects active in the hierarchy, in Engine.objects order, so a name
            // used twice picks the first active one.
            Button b = Engine.Live<Button>().FirstOrDefault(x => x.gameObject.name == name);
            if (b == null)
            {
                Console.WriteLine("no active button " + name);
            }
            else if (!b.interactable)
            {
                Console.WriteLine(name + " is not interactable");
            }
            else
            {
                Console.WriteLine("tap " + name);
                // A button whose chosen action is null still prints the tap and does nothing else.
                action(b)?.Invoke();
            }
        });
    }

    /// <summary>
    /// Prints the screen: the scene, the active UI, the rider, the camera, bodies in flight and
    /// the music's volume.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Engine.scenes[Engine.loadedLevel].name);
        // Only roots are walked here; Print recurses into children. Show runs no frame, so it
        // reports the state the last frame left.
        foreach (GameObject g in Engine.objects.Where(o => o.transform.parent == null))
        {
            Print(g, "  ");
        }
        foreach (DolphinRide ride in Engine.Live<DolphinRide>())
        {
            Console.WriteLine("rider " + ride.transform.position + " speed " + ride.GetComponent<ThidPersonExampleController>().MovementSpeed
                + (ride.GetComponent<Animation>().isPlaying ? " attacking" : ""));
        }
        foreach (SmoothFollow cam in Engine.Live<SmoothFollow>())
        {
            Console.WriteLine("camera " + cam.transform.position);
        }
        // Only bodies with isKinematic false are listed. Balloons are built kinematic, so one
        // appears here only after a script clears that flag.
        foreach (Rigidbody rb in Engine.Live<Rigidbody>().Where(r => !r.isKinematic))
        {
            Console.WriteLine(rb.gameObject.name + " flying " + rb.transform.position);
        }
        if (AudioManager._Instance)
        {
            Console.WriteLine("music volume " + AudioManager._Instance.adSource[1].volume.ToString(CultureInfo.InvariantCulture));
        }
    }

    static bool HasUI(GameObject g)
    {
        // True when the object is active in the hierarchy and it, or any descendant, has a Text,
        // Image or Button. So inactive panels and non-UI objects such as the rider print nothing.
        return g.activeInHierarchy && (g.GetComponent<Text>() != null || g.GetComponent<Image>() != null || g.GetComponent<Button>() != null
            || g.transform.children.Any(c => HasUI(c.gameObject)));
    }

    static void Print(GameObject g, string indent)
    {
        if (!HasUI(g))
        {
            return;
        }
        Text text = g.GetComponent<Text>();
        Image image = g.GetComponent<Image>();
        Button button = g.GetComponent<Button>();
        // One line per object. For example, a disabled button prints as its indent, its name and "
        // [button, disabled]". Alpha and fill print with two decimals.
        Console.WriteLine(indent + g.name
            + (text != null ? " \"" + text.text + "\"" : "")
            + (button != null ? (button.interactable ? " [button]" : " [button, disabled]") : "")
            + (image != null ? string.Format(CultureInfo.InvariantCulture, " (alpha {0:F2}, fill {1:F2})", image.color.a, image.fillAmount) : ""));
        foreach (Transform child in g.transform.children)
        {
            Print(child.gameObject, indent + "  ");
        }
    }
}
