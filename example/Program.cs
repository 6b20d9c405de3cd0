/*
 * Reads commands from standard input, one per line, and drives the stub player with them. Main
 * lets the SPLASH_URL and EXIT_URL environment variables override the Constant values, registers
 * the scenes built in Scenes, loads "Menu" and then hands each line to Run. Run splits the line on
 * spaces and acts on the first word: it advances frames, sends a message, presses a key, taps a
 * popup button, fakes a collision or prints the scene. It then always prints the scene name and
 * Constant.GameScreen. Malformed input prints the usage instead.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: registers the scenes, loads "Menu", then runs the commands read from
/// standard input, one a line.
/// </summary>
public static class Program
{
    const string Usage = "commands: wait SECONDS | click OBJECT METHOD | key KEY | tap LABEL | hit OBJECT TAG | show";

    public static void Main()
    {
        // An unset variable gives null, so the value Constant already holds is kept.
        Constant.SPLASH_URL = Environment.GetEnvironmentVariable("SPLASH_URL") ?? Constant.SPLASH_URL;
        Constant.EXIT_URL = Environment.GetEnvironmentVariable("EXIT_URL") ?? Constant.EXIT_URL;
        Scenes.Register();
        // Outside a frame the stub loads at once, so Player.scene is already set for the line
        // below.
        Application.LoadLevel("Menu");
        Console.WriteLine("scene " + Player.scene + " loaded; " + Usage);
        // ReadLine gives null at end of input, which ends the program.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Runs one command, then prints the scene and screen it leaves.
    /// </summary>
    public static void Run(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word[0])
            {
                case "wait":
                    // Each frame is 0.02 s, so "wait 1" runs 50 frames; "wait 0.01" gives
                    // Math.Round(0.5), which rounds to even, so 0 frames run, and a negative time
                    // runs none.
                    for (int frame = (int)Math.Round(float.Parse(word[1]) / 0.02f); frame > 0; frame--)
                    {
                        Player.Frame(0.02f);
                    }
                    break;
                case "click":
                    // A missing object only prints Find's message; the method is sent with no
                    // argument.
                    Find(word[1])?.SendMessage(word[2]);
                    break;
                case "key":
                    // The key counts as down for this one frame only, since Frame clears it
                    // afterwards.
                    Player.Frame(0.02f, Enum.Parse<KeyCode>(word[1]));
                    break;
                case "tap":
                    // Labels may contain spaces, so the words after "tap" are joined again.
                    if (!MNPopup.Tap(string.Join(" ", word.Skip(1))))
                    {
                        Console.WriteLine("no such button on an open popup");
                    }
                    break;
                case "hit":
                    GameObject target = Find(word[1]);
                    // The other object is kept out of Player.objects, so it never shows up or gets
                    // frames; its tag is the same word, so the receiver can tell what hit it.
                    GameObject other = Scenes.Prefab(word[2]);
                    other.tag = word[2];
                    // With a null target, ?. skips the whole call, including building the
                    // Collision from target.transform.
                    target?.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = target.transform.position } } });
                    break;
                case "show":
                    Show();
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Reached for an unknown verb, an empty line (word[0] is out of range), a missing
            // argument, a bad number or an unknown key name.
            Console.WriteLine(Usage);
        }
        Console.WriteLine("scene " + Player.scene + ", screen " + Constant.GameScreen);
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("no active object " + name);
        }
        return found;
    }

    static void Show()
    {
        // Objects are listed in creation order, skipping any whose own or parent's active flag is
        // off.
        foreach (GameObject shown in Player.objects.Where(o => o.activeInHierarchy))
        {
            string line = "  " + shown.name + " " + shown.transform.position + " rotation " + shown.transform.rotation.eulerAngles;
            foreach (Component component in shown.GetComponents<Component>())
            {
                // Each component appends its own detail; components of other types add nothing.
                line += component switch
                {
                    Text text => " text \"" + text.text + "\"",
                    TextMesh mesh => " text \"" + mesh.text + "\"",
                    Image image => " fill " + image.fillAmount.ToString("F2") + (image.sprite == null ? "" : " sprite " + image.sprite.rect.width + "x" + image.sprite.rect.height),
                    SpriteRenderer sprite => " color " + sprite.color,
                    _ => ""
                };
            }
            Console.WriteLine(line);
        }
        // An open popup stays open until Tap presses one of its buttons.
        if (MNPopup.current != null)
        {
            Console.WriteLine("  popup " + MNPopup.current);
        }
    }
}
