// The host's part, in place of the engine's scene files: lays out the scenes in code with the
// scripts of src/ and plays them from typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each word maps to the keys held on every frame its command plays; "wait" holds none, so
    /// "wait 60" plays 60 idle frames, one second at time scale 1, since the stub's deltaTime is
    /// timeScale / 60.
    /// </summary>
    static Dictionary<string, KeyCode[]> holds = new() { ["a"] = new[] { KeyCode.A }, ["d"] = new[] { KeyCode.D }, ["wait"] = new KeyCode[0] };

    /// <summary>
    /// The loop starts with an empty line, so its first pass only prints the opening scene. It
    /// stops at end of input, when ReadLine gives null, or once Application.Quit has set
    /// quitRequested.
    /// </summary>
    public static void Main()
    {
        Open();
        for (string line = ""; line != null && !Application.quitRequested; line = Console.ReadLine()?.Trim())
        {
            if (line != "" && !Do(line))
            {
                Console.WriteLine("can't do '" + line + "' here");
            }
            Print();
        }
    }

    /// <summary>
    /// Build order sets the indexes: Title is 0, Menu is 1 and Level1 is 2, and index 0 is loaded
    /// first. Each load clears the objects of the scene before and runs the new layout. The tests
    /// call this before each test.
    /// </summary>
    public static void Open()
    {
        SceneManager.scenes = new() { ("Title", Title), ("Menu", Menu), ("Level1", Level1) };
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// A false result makes Main report the command and makes the tests fail. Hold commands are
    /// tried first, then space, then a button name. For example, "d 10" plays 10 frames with D
    /// held, while "d x" fails the number parse and falls through to the button lookup, which finds
    /// no button by that name.
    /// </summary>
    public static bool Do(string command)
    {
        string[] words = command.Split(' ');
        if (words.Length == 2 && holds.TryGetValue(words[0], out KeyCode[] keys) && int.TryParse(words[1], out int frames))
        {
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame(keys);
            }
        }
        else if (command == "space")
        {
            // Space is held for this single frame, so GetKeyDown sees it on this frame unless it
            // was also held on the frame before.
            Engine.Frame(KeyCode.Space);
        }
        else if (Engine.All<Clickable>().Find(b => b.gameObject.name == command) is Clickable button)
        {
            button.click();
            // The extra frame runs Start on any behaviour the click created, for example in a
            // newly loaded scene.
            Engine.Frame();
        }
        else
        {
            return false;
        }
        return true;
    }

    static void Print()
    {
        Console.WriteLine(SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
        // Outside Level1 there is no player, so FindObjectOfType gives null and the bool operator
        // makes the test false.
        player hero = MonoBehaviour.FindObjectOfType<player>();
        if (hero)
        {
            Console.WriteLine($"player {At(hero.transform.position)}, velocity {At(hero.rb.velocity)}, facing " + (hero.transform.localScale.x < 0 ? "left" : "right")
                + $", running {hero.animator.GetBool("isRunning")}; camera {At(MonoBehaviour.FindObjectOfType<CameraFollow>().transform.position)}");
        }
        Engine.All<Text>().ForEach(t => Console.WriteLine(t.gameObject.name + ": " + t.text));
        Console.WriteLine(string.Join(" ", Engine.All<Clickable>().Select(b => "[" + b.gameObject.name + "]")));
    }

    /// <summary>
    /// Prints two decimals. For example, (1.5, -0.333) gives "(1.50, -0.33)". A Vector3 argument
    /// converts to Vector2 implicitly.
    /// </summary>
    static string At(Vector2 v) => $"({v.x:0.00}, {v.y:0.00})";

    static GameObject Button(string name, Action click, bool shown = true)
    {
        // With shown false, the button stays out of Engine.All until something activates it.
        GameObject o = new GameObject(name) { active = shown };
        o.AddComponent<Clickable>().click = click;
        return o;
    }

    static Text Label(string name, string text, bool shown = true)
    {
        Text t = new GameObject(name) { active = shown }.AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The collider is centred on (x, y) with the full width and height given. Trigger boxes, the
    /// default, only raise OnTriggerEnter2D, while solid ones stop rigidbodies in Engine.Move.
    /// </summary>
    static GameObject Box(string name, float x, float y, float width, float height, bool trigger = true)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        Collider2D c = o.AddComponent<Collider2D>();
        c.size = new Vector2(width, height);
        c.isTrigger = trigger;
        return o;
    }

    static void Title()
    {
        Button("play", new GameObject("Scenec").AddComponent<Scenec>().idexScene);
        Button("quit", new GameObject("endgame").AddComponent<endgame>().endgame1);
    }

    static void Menu()
    {
        mangmentSecene menu = new GameObject("mangmentSecene").AddComponent<mangmentSecene>();
        // The label starts hidden, and both fields point at the same label.
        menu.highScoreText = Label("scoreHigh", "", false);
        menu.scoreHigh = menu.highScoreText.gameObject;
        Button("level1", menu.level1);
        Button("highscore", menu.Show);
        Button("home", menu.goHome);
        Button("quit", new GameObject("endgame").AddComponent<endgame>().endgame1);
    }

    static void Level1()
    {
        // The ground spans y 1.0 to 2.0, and the player's box (y 2.0 to 3.0) starts resting on its
        // top.
        Box("Ground", 0, 1.5f, 100, 1, false).layer = 8;
        GameObject body = Box("Player", 0, 2.5f, 1, 1, false);
        body.tag = "Player";
        player hero = body.AddComponent<player>();
        hero.rb = body.AddComponent<Rigidbody2D>();
        body.AddComponent<SpriteRenderer>();
        hero.animator = body.AddComponent<Animator>();
        // The ground check: the player's centre, with a radius reaching just below its feet.
        hero.groundCheck = body.transform;
        // The centre is at 2.5 and the ground's top at 2.0, so OverlapCircle finds dy = |2.5 −
        // 1.5| − 0.5 = 0.5, which is within 0.6.
        hero.groundRadius = 0.6f;
        // Bit 8 (256) matches only the ground's layer. The player's own collider stays on layer 0,
        // so it never counts as ground.
        hero.groundLayer = new LayerMask { value = 1 << 8 };

        CameraFollow view = new GameObject("Camera").AddComponent<CameraFollow>();
        view.player = body.transform;
        view.offset = new Vector3(1, 2);
        view.enableClamp = true;
        // The camera's x is kept within −3 to 12.
        view.minClamp = new Vector2(-3, 0);
        view.maxClamp = new Vector2(12, 6);

        ScoreManager score = new GameObject("ScoreManager").AddComponent<ScoreManager>();
        score.scoreText = Label("score", "Score: 0");
        score.highScoreText = Label("highScore", "");
        // Apples are trigger boxes at x 3, 4 and 5.
        for (int i = 3; i < 6; i++)
        {
            Box("Apple", i, 2.5f, 0.5f, 0.5f).AddComponent<DestroyApple>();
        }
        Box("Sign", 8, 3, 2, 2).AddComponent<RadiusTextTrigger>().messageText = Label("sign", "");

        KillScript hazard = Box("Hazard", -5, 2.5f, 1, 1).AddComponent<KillScript>();
        hazard.playerKilledText = Label("hazard", "You were killed!", false).gameObject;
        // The retry button starts hidden, so only the hazard can reveal it.
        hazard.restartButton = Button("retry", hazard.RestartGame, false);
        Flag flag = Box("Flag", 15, 3, 1, 2).AddComponent<Flag>();
        flag.gameOverLabel = Label("flag", "", false).gameObject;
        flag.restartButton = Button("restart", flag.RestartGame, false);
        // PlayerController sits on the player's own object.
        Button("reset", body.AddComponent<PlayerController>().ResetPosition);
        Button("home", new GameObject("sceneMa").AddComponent<sceneMa>().gohome);
    }
}

// A button, and what a click on it calls.
public class Clickable : Component
{
    public Action click;
}
