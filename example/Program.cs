// The start: plays the Unity player's part. It builds each scene's objects in code, runs the
// frames, and takes the player's input from standard input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The objects whose positions PrintState prints, in this order, once a level is loaded.
    /// </summary>
    static readonly string[] Watched = { "Arnie", "Camera", "Door1", "Door2", "Log", "LogOpposite" };

    public static void Main()
    {
        Open("MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A line that throws runs no frame, as the frame comes last in Command. Only parse and
            // index failures are caught: "axis Horizontal" lacks its value
            // (IndexOutOfRangeException), "wait x" is no number (FormatException), and "press
            // Spacebar" is no KeyCode (ArgumentException).
            try { Command(line.Trim()); }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("Cannot read \"" + line + "\": " + e.Message);
            }
            PrintState();
        }
    }

    /// <summary>
    /// Runs before the first use of Program, so tests that call Open or Command without Main get
    /// the same build list and scene builder.
    /// </summary>
    static Program()
    {
        // A level's place in this list is its index for loadedLevel and LoadLevel(int).
        Application.levels = new[] { "MainMenu", "IntroStory", "Level1", "StoryAfterLevel1", "Level2", "StoryAfterLevel2" };
        Application.buildScene = Build;
    }

    public static void Open(string level)
    {
        Application.OpenLevel(level);
    }

    /// <summary>
    /// Every scene gets a Screen object, holding the menu's or a story's script. Names starting
    /// with "Level" also get the whole level, with one layout for both levels apart from the seed
    /// pile's tag.
    /// </summary>
    static void Build(string scene)
    {
        GameObject screen = new GameObject("Screen");
        if (scene == "MainMenu") screen.AddComponent<TitleScreen>();
        if (scene == "IntroStory") screen.AddComponent<IntroStoryScreen>();
        if (scene == "StoryAfterLevel1") screen.AddComponent<AfterLevel1Story>();
        if (scene == "StoryAfterLevel2") screen.AddComponent<AfterLevel2Story>();
        if (!scene.StartsWith("Level")) return;

        GameObject arnie = Make("Arnie", "Arnie", 0, 1, 0);
        arnie.AddComponent<Rigidbody>();
        arnie.AddComponent<AudioSource>();
        arnie.AddComponent<ArnieController>().audioclips = Clips("jump", "worm", "boost", "gate", "seed", "droplet", "droplet hit");
        // Starts 4 above and 10 behind Arnie's (0, 1, 0), the offset the tests expect it to settle
        // back at.
        CameraFollow follow = Make("Camera", "MainCamera", 0, 5, -10).AddComponent<CameraFollow>();
        follow.Arnie = arnie;
        follow.damping = 2;
        ActivateScript doorSwitch = Make("Switch", "Untagged", 3, 0, 0).AddComponent<ActivateScript>();
        doorSwitch.Door1 = Door("Door1", 5);
        doorSwitch.Door2 = Door("Door2", 8);
        LogMover log = Make("Log", "Untagged", 10, 0, 0).AddComponent<LogMover>();
        log.startMarker1Log = Make("LogStart", "Untagged", 10, 0, 0).transform;
        log.endMarker1Log = Make("LogEnd", "Untagged", 14, 0, 0).transform;
        LogMoverOpposite logOpposite = Make("LogOpposite", "Untagged", 20, 0, 0).AddComponent<LogMoverOpposite>();
        logOpposite.startMarker1Log = Make("LogOppositeStart", "Untagged", 20, 0, 0).transform;
        logOpposite.endMarker1Log = Make("LogOppositeEnd", "Untagged", 16, 0, 0).transform;
        Make("Ground", "Ground", 0, 0, 0);
        Make("Seed", "Seed", 2, 1, 2).AddComponent<Rotate>();
        Make("Worm", "Worm", 4, 1, 2);
        Make("Droplet", "Droplet", 6, 1, 2);
        Make("Water", "Restart", 12, -1, 0);
        Make("SeedPile", scene == "Level1" ? "Seedpile" : "Seedpile2", 30, 1, 0);
        GameObject timer = new GameObject("Timer");
        timer.AddComponent<UITimer>().timerText = timer.AddComponent<Text>();
    }

    /// <summary>
    /// Every made object gets a Collider, so any of them can be the other side of an "enter"
    /// trigger.
    /// </summary>
    static GameObject Make(string name, string tag, float x, float y, float z)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, y, z);
        thing.AddComponent<Collider>();
        return thing;
    }

    static GameObject Door(string name, float x)
    {
        GameObject door = Make(name, "Gate", x, 0, 0);
        door.AddComponent<AudioSource>();
        Move move = door.AddComponent<Move>();
        // The stub's frame loop skips disabled scripts, so the door stands still until the switch
        // enables its Move.
        move.enabled = false;
        move.startMarker1 = Make(name + "Start", "Untagged", x, 0, 0).transform;
        move.endMarker1 = Make(name + "End", "Untagged", x, 4, 0).transform;
        move.audioclips = Clips("door");
        return door;
    }

    static AudioClip[] Clips(params string[] names)
    {
        return names.Select(n => new AudioClip { name = n }).ToArray();
    }

    // Runs one frame after the command (wait N: N frames)
    public static void Command(string line)
    {
        // Two parts at most, so "click By  Alex Doe, ..." keeps its double space and matches the
        // button text.
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        string[] args = rest.Split(' ');
        Action contacts = null;
        // A click lasts only this command's frame, while an axis value or a pressed key stays
        // until changed. "wait N" runs N − 1 frames in its loop and one more below, so wait 1 and
        // wait 0 both run one frame.
        if (words[0] == "click") GUI.clicked = rest;
        else if (words[0] == "axis") Input.axes[args[0]] = float.Parse(args[1], CultureInfo.InvariantCulture);
        else if (words[0] == "press") Input.keys.Add(Enum.Parse<KeyCode>(rest));
        else if (words[0] == "release") Input.keys.Remove(Enum.Parse<KeyCode>(rest));
        else if (words[0] == "wait") for (int i = 1; i < int.Parse(rest); i++) Application.RunFrame();
        else if (words[0] == "enter" || words[0] == "hit" || words[0] == "leave")
        {
            // Find skips inactive objects, so an object hidden after pickup is reported as not
            // here.
            GameObject arnie = GameObject.Find("Arnie"), other = GameObject.Find(rest);
            if (arnie == null || other == null)
            {
                Console.WriteLine("There is no " + rest + " here.");
                return;
            }
            bool trigger = words[0] == "enter";
            string message = trigger ? "OnTriggerEnter" : words[0] == "hit" ? "OnCollisionEnter" : "OnCollisionExit";
            // each side gets the other as Collider (a trigger) or as Collision
            object Contact(GameObject with) => trigger ? with.GetComponent<Collider>() : new Collision { gameObject = with };
            // The messages wait here until RunFrame calls this, after FixedUpdate and the motion
            // and before Update; Arnie hears first.
            contacts = () =>
            {
                arnie.SendMessage(message, Contact(other));
                other.SendMessage(message, Contact(arnie));
            };
        }
        Application.RunFrame(contacts);
    }

    static void PrintState()
    {
        Console.WriteLine(Application.loadedLevelName + ": " + string.Join(" | ", GUI.labels));
        // Outside a level only the first line is printed; the seed's turn shows empty once it is
        // hidden.
        if (GameObject.Find("Arnie") == null) return;
        Console.WriteLine(string.Join(", ", Watched.Select(n => n + " " + GameObject.Find(n).transform.position))
            + ", Seed " + GameObject.Find("Seed")?.transform.eulerAngles.y.ToString("F0") + ", Timer " + GameObject.Find("Timer").GetComponent<Text>().text);
    }
}
