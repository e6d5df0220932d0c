/*
 * Stands in for the engine's player. It builds the scene once, then reads commands from standard
 * input, one per line, until the input ends. Each line is split into words and handled by Run; any
 * exception is printed and the loop goes on. Build first tears down every live behaviour, which
 * lets tests call it again to rebuild the scene. It then creates each object and wires its fields
 * in the scene's order, and finishes with a zero-length frame so that every Start runs. The
 * commands feed touches, joystick drags and 1/60 s frames to the shared engine state, or use
 * reflection to set fields and call methods on a live behaviour or a static class.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Lean.Touch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the scene in code, then takes typed commands, one a line.
/// </summary>
public static class Scene
{
    public static void Main()
    {
        Build();
        string line;
        // ReadLine returns null at the end of input, and that ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries drops the empty words that repeated spaces would give. An
                // empty line gives an empty array, so words[0] throws, and the catch prints the
                // error.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // GetBaseException unwraps the TargetInvocationException that reflection Invoke
                // adds, so the message printed is the script's own.
                Console.WriteLine("Error: " + e.GetBaseException().Message);
            }
        }
    }

    /// <summary>
    /// What the scene file holds, wired as it wires it; the first frame then starts each script.
    /// </summary>
    public static void Build()
    {
        // The list is copied first because Destroy removes behaviours from live while this loop
        // runs.
        foreach (MonoBehaviour behaviour in MonoBehaviour.live.ToArray())
        {
            UnityEngine.Object.Destroy(behaviour.gameObject);
        }
        // The tests touch at x 200 and x 900, which fall on either side of the middle of this
        // width, 540.
        Screen.width = 1080;

        // AddComponent runs Awake and OnEnable at once, so the order of creation here is the order
        // in which the scripts wake.
        new GameObject("GameController").AddComponent<GameController>();
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 1, -10);
        GameObject sound = new GameObject("SoundController");
        AudioSource source = sound.AddComponent<AudioSource>();
        // The set-up lambda runs before Awake, so SoundController already sees the camera, the
        // source and the clips. The clip names are what its log lines show.
        sound.AddComponent<SoundController>(s =>
        {
            s.MainCamera = camera;
            s.this_audioSrc = source;
            s.backgroundSound = Clip("backgroundSound");
            s.stadiumSound = Clip("stadiumSound");
            s.clickSound = Clip("clickSound");
            s.ballKickSound = new[] { Clip("ballKickSound0"), Clip("ballKickSound1"), Clip("ballKickSound2"), Clip("ballKickSound3") };
            s.ballBounceSound = Clip("ballBounceSound");
            s.goalSound = Clip("goalSound");
            s.gameStartSound = Clip("gameStartSound");
            s.gamefailSound = Clip("gamefailSound");
            s.gameoverSound = Clip("gameoverSound");
        });
        new GameObject("UnityAd").AddComponent<UnityAd>(a => a.gameIdAndroid = "1234567");
        Text trophyText = new GameObject("trophyText").AddComponent<Text>();
        Text xpText = new GameObject("xpText").AddComponent<Text>();
        new GameObject("PlayUIController").AddComponent<PlayUIController>(p =>
        {
            p.trophyText = trophyText;
            p.xpText = xpText;
        });

        new GameObject("PlayerOne").AddComponent<PlayerOneController>();
        RectTransform stick = new GameObject("stick").AddComponent<RectTransform>();
        stick.anchoredPosition = new Vector2(0, -50);
        // The stick rests at (0, -50), and the tests expect it to return there when it is
        // recentred.
        EasyJoystick joystick = new GameObject("P2Joystick").AddComponent<EasyJoystick>(j => j.stick = stick);
        GameObject playerTwo = new GameObject("PlayerTwo");
        // Player two is turned 180 degrees about y, which mirrors it: the same turn reads as the
        // opposite z angle.
        playerTwo.transform.rotation = Quaternion.Euler(0, 180, 0);
        playerTwo.AddComponent<PlayerTwoController>(p => p.P2Joystick = joystick);
        new GameObject("PlayerTouch").AddComponent<PlayerTouchController>();

        // A delta of 0 runs every Start, and the first Update moves nothing.
        MonoBehaviour.Frame(0);
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // 60 frames make one second, so "frames 30" steps half a second.
            MonoBehaviour.Frame(1 / 60f);
        }
    }

    /// <summary>
    /// The player's z angle to a tenth of a degree, so that 359.96 reads as 0.
    /// </summary>
    public static float Angle(MonoBehaviour player)
    {
        // eulerAngles gives values in [0, 360). A reading of 359.96 rounds to 360.0, and % 360
        // turns it into 0.
        return MathF.Round(player.transform.eulerAngles.z, 1) % 360;
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "down":
                // float.Parse here uses the current culture, while set and call use the invariant
                // one.
                LeanTouch.Down(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                break;
            case "move":
                LeanTouch.Move(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                break;
            case "up":
                LeanTouch.Up();
                break;
            case "drag":
                // Only delta is filled in. The drag goes straight to the joystick without passing
                // through an event system.
                PlayerTwoController.instance.P2Joystick.OnDrag(new PointerEventData { delta = new Vector2(float.Parse(words[1]), float.Parse(words[2])) });
                break;
            case "frames":
                Frames(int.Parse(words[1]));
                Console.WriteLine("player one z " + Angle(PlayerOneController.instance) + ", player two z " + Angle(PlayerTwoController.instance));
                break;
            case "set":
                Type type = Find(words[1], out object target);
                FieldInfo field = type.GetField(words[2]);
                field.SetValue(target, Convert(words[3], field.FieldType));
                break;
            case "call":
                type = Find(words[1], out target);
                // GetMethods returns public methods, both static and instance. The first one whose
                // name and parameter count match wins.
                MethodInfo method = type.GetMethods().First(m => m.Name == words[2] && m.GetParameters().Length == words.Length - 3);
                // Each argument is converted to its parameter's type. The target is null for a
                // static method.
                object result = method.Invoke(target, method.GetParameters().Select((p, i) => Convert(words[i + 3], p.ParameterType)).ToArray());
                if (method.ReturnType != typeof(void))
                {
                    // A null result prints as an empty line.
                    Console.WriteLine(result);
                }
                break;
            default:
                Console.WriteLine("Commands: down X Y, move X Y, up, drag DX DY, frames N, set CLASS FIELD VALUE, call CLASS METHOD [ARGS]");
                break;
        }
    }

    /// <summary>
    /// The scene's object of the class named, or none for a static member.
    /// </summary>
    static Type Find(string name, out object target)
    {
        // A live behaviour is searched first, so "set GameController gameStart True" changes the
        // scene's instance. Otherwise the game's assembly and then the engine's are searched, so
        // "call PlayerPrefs DeleteAll" finds the static class. If nothing matches, First throws.
        target = MonoBehaviour.live.FirstOrDefault(b => b.GetType().Name == name);
        return target?.GetType() ?? typeof(GameController).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).First(t => t.Name == name);
    }

    static object Convert(string value, Type type)
    {
        // Enums are parsed by member name; other values go through ChangeType, so "0.5" becomes
        // 0.5 and "True" becomes a bool.
        return type.IsEnum ? Enum.Parse(type, value) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
