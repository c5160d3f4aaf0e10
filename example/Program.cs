// The example that does the Unity player's part: in place of Unity's scenes it lays out in code
// each scene the scripts load by name, starts the game at MainMenu and runs frames on the engine
// stand-in (stubs/UnityEngine) from commands typed one a line.
using System;
using System.Globalization;
using UnityEngine;

Host.Start();
string line;
while (!Engine.ended && (line = Console.ReadLine()) != null)
{
    Host.Command(line);
}

public static class Host
{
    const float FrameTime = 0.02f;

    public static void Start()
    {
        Engine.sceneLoader = Load;
        Application.LoadLevel("MainMenu");
        Engine.Frame(FrameTime);
    }

    public static void Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                if (!Engine.captions.Contains("button: " + argument))
                {
                    Console.WriteLine("no button: " + argument);
                    return;
                }
                // One frame for the button to act, one for the level it loads.
                Engine.clickCaption = argument;
                Engine.Frame(FrameTime);
                Engine.Frame(FrameTime);
                break;
            case "hold":
                Engine.keysHeld.Add(argument);
                break;
            case "release":
                Engine.keysHeld.Remove(argument);
                break;
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                for (var frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
                {
                    Engine.Frame(FrameTime);
                }
                foreach (var o in Engine.objects.FindAll(o => o.name == "Ball" || o.name.StartsWith("Paddle")))
                {
                    Console.WriteLine(FormattableString.Invariant($"{o.name} at {o.transform.position.x:0.00}, {o.transform.position.y:0.00}"));
                }
                break;
            default:
                Console.WriteLine("commands: click CAPTION, hold KEY, release KEY, wait SECONDS (keys: up, down, w, s, f, g, j, k)");
                break;
        }
    }

    /// <summary>
    /// Builds the scene of that name, as Unity would load it with its objects and their fields.
    /// </summary>
    public static void Load(string scene)
    {
        var screen = Place(scene, 0, 0, 0, 0, "Untagged");
        screen.AddComponent<AudioSource>();
        switch (scene)
        {
            case "MainMenu": Attach<sceneMainMenu>(screen); break;
            case "Controls": Attach<controlsScene>(screen); break;
            case "Credits": Attach<creditsScene>(screen); break;
            case "1WinScreen": Attach<Player1WinScreen>(screen); break;
            case "2WinScreen": Attach<Player2WinScreen>(screen); break;
            case "3WinScreen": Attach<Player3WinScreen>(screen); break;
            case "4WinScreen": Attach<Player4WinScreen>(screen); break;
            default:
                Attach<sceneManager>(screen);
                Match(scene[0] - '0');
                break;
        }
    }

    /// <summary>
    /// Paddles 1 and 2 at the left and right, 3 and 4 at the top and bottom where the game has
    /// them, else a wall there; a kill zone behind each paddle and a resetBox past each wall.
    /// </summary>
    static void Match(int players)
    {
        var ball = Place("Ball", 0, 0, 0.5f, 0.5f, "ball");
        ball.AddComponent<AudioSource>();
        Attach<ballControls>(ball).startPos = Place("StartPos", 0, 0, 0, 0, "Untagged").transform;
        Attach<BallSpeedController>(ball);
        Attach<Player1PaddleControls>(Place("Paddle1", -5, 0, 0.5f, 2, "paddle1"));
        var paddle2 = Place("Paddle2", 5, 0, 0.5f, 2, "paddle2");
        if (players == 1)
        {
            Attach<CPUControls>(paddle2).ball = ball.transform;
        }
        else
        {
            Attach<Player2PaddleControls>(paddle2);
        }
        Place("killZone_L", -6, 0, 1, 11, "killZone_L");
        Place("killZone_R", 6, 0, 1, 11, "killZone_R");
        if (players >= 3)
        {
            Attach<Player3PaddleControls>(Place("Paddle3", 0, 5, 2, 0.5f, "paddle3"));
            Place("killZone_T", 0, 6, 11, 1, "killZone_T");
        }
        else
        {
            Wall(1);
        }
        if (players == 4)
        {
            Attach<Player4PaddleControls>(Place("Paddle4", 0, -5, 2, 0.5f, "paddle4"));
            Place("killZone_B", 0, -6, 11, 1, "killZone_B");
        }
        else
        {
            Wall(-1);
        }
        Display<Player1Score>();
        Display<Player2Score>();
        if (players >= 3)
        {
            Display<Player3Score>();
        }
        if (players == 4)
        {
            Display<Player4Score>();
        }
    }

    static void Wall(int side)
    {
        Place("Wall", 0, 5.5f * side, 12, 1, "outer_collisionBox");
        Place("resetBox", 0, 6.5f * side, 14, 1, "resetBox");
    }

    static void Display<T>() where T : Component, new()
    {
        var display = Place(typeof(T).Name, 0, 0, 0, 0, "Untagged");
        display.AddComponent<GUIText>();
        display.AddComponent<T>();
    }

    /// <summary>
    /// A new object at x, y; with a box collider of that width and height unless they are 0.
    /// </summary>
    static GameObject Place(string name, float x, float y, float width, float height, string tag)
    {
        var placed = new GameObject(name) { tag = tag };
        placed.transform.position = new Vector3(x, y, 0);
        if (width > 0)
        {
            placed.AddComponent<Collider>().size = new Vector3(width, height, 1);
        }
        return placed;
    }

    /// <summary>
    /// Adds the script and fills its art fields with blank placeholders named after the fields.
    /// </summary>
    static T Attach<T>(GameObject target) where T : Component, new()
    {
        var script = target.AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Texture) || field.FieldType == typeof(Font))
            {
                var art = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                art.name = field.Name;
                field.SetValue(script, art);
            }
        }
        return script;
    }
}
