// The start: builds the scenes, runs frames from typed commands, prints the screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static GameObject Player, Suit, Exit, Generator;
    public static GameObject[] Corridor;
    public static Material Sign, Button;

    public static void Main()
    {
        Load("TitleScene");
        // The first pass runs an empty line, which fails on words[0] in Run and so prints the
        // command list before the first screen. ReadLine returns null at end of input, which ends
        // the loop.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            Run(line);
            Console.WriteLine(Screen());
        }
    }

    public static void Load(string scene)
    {
        // The hook must be set before PlayerLoop.Load, which calls it to build each scene,
        // including scenes reached later through SceneManager.LoadScene.
        PlayerLoop.build = Build;
        PlayerLoop.Load(scene);
    }

    static GameObject Make(string name, Transform parent = null)
    {
        var gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.SetParent(parent);
        }
        return gameObject;
    }

    /// <summary>
    /// Fields come as name/value pairs and are set by reflection, private ones included, right
    /// after AddComponent. The stub runs Awake only when PlayerLoop.Load enables scripts after
    /// Build returns, so the scripts see these values. A misspelt name makes GetField return null,
    /// and SetValue then throws.
    /// </summary>
    static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new()
    {
        var component = gameObject.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
        return component;
    }

    static void Build(string scene)
    {
        // Only TitleScene and GameScene get objects; any other name, such as ClearScene, loads an
        // empty scene.
        if (scene == "TitleScene")
        {
            var image = Make("Image").AddComponent<Image>();
            var texts = Enumerable.Range(1, 5).Select(i => Make("Text" + i).AddComponent<Text>()).ToArray();
            Add<GameStartController>(image.gameObject, "texts", texts, "image", image);
        }
        if (scene != "GameScene")
        {
            return;
        }
        // Nine sign textures and two button textures are made here. The Sign and Button materials
        // are shared between scripts, and Screen reads their _MainTex names.
        var signs = Enumerable.Range(0, 9).Select(i => new Texture2D { name = "sign " + i }).ToArray();
        var buttons = Enumerable.Range(0, 2).Select(i => new Texture2D { name = "button " + i }).ToArray();
        // Player, Suit, Exit, Generator, Corridor, Sign and Button are set only here, so Screen
        // and the tests can reach the GameScene objects. After another scene loads they still
        // point at objects no longer in GameObject.all.
        Sign = new();
        Button = new();
        Corridor = Enumerable.Range(0, 9).Select(i => Make("Corridor" + i)).ToArray();
        Generator = Make("Anomary");
        var generator = Add<AnomaryGenerator>(Generator, "AnomaryObj", Corridor, "ButtonMaterial", Button, "Buttons", buttons);
        Player = Make("Player");
        // The start height equals the CharacterController floor below, so the player begins
        // grounded.
        Player.transform.position = new Vector3(-0.07f, -0.177f, -3.97f);
        Add<PlayerController>(Player, "_moveSpeed", 2f, "_material", Sign, "textures2D", signs[0], "Anomary", Generator, "Button", Button, "ButtonTex", buttons[0]);
        Add<CharacterController>(Player, "floor", -0.177f);
        Add<Rigidbody>(Player);
        var camera = Make("Camera", Player.transform);
        // The tag lets Camera.main find this camera.
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<CameraController>(camera, "cameraRotation", 1f);
        var ui = Make("UI", Player.transform);
        // Each trigger body has radius 0.5, so two of them touch when their centres are less than
        // 1 apart. The chair is 2 units right of the start and the door 2 units ahead, so neither
        // is in reach at the start.
        Add<Collider>(ui, "radius", 0.5f);
        Add<UIController>(ui);
        // Both prompt scripts get the same fields. ExitController is added first so that the
        // SuitController's list can be extended with a reference to it.
        var answer = new object[] { "_material", Sign, "textures2D", signs, "Anomary", Generator, "AnomaryGenerator", generator,
            "BackGround", Make("BackGround").AddComponent<Image>(), "_Text", Make("FadeText").AddComponent<Text>() };
        Suit = Make("ChairPrompt", ui.transform);
        Exit = Make("ExitPrompt", ui.transform);
        Add<SuitController>(Suit, answer.Append("_ExitController").Append(Add<ExitController>(Exit, answer)).ToArray());
        // The prompts are hidden before PlayerLoop.Load enables scripts, so their Awake and
        // OnEnable wait until SetActive(true) shows them.
        Suit.SetActive(false);
        Exit.SetActive(false);
        foreach (var (tag, x, z) in new[] { ("Chair", 1.93f, -3.97f), ("Exitdoor", -0.07f, -1.97f) })
        {
            var prop = Make(tag);
            prop.tag = tag;
            prop.transform.position = new Vector3(x, -0.177f, z);
            Add<Collider>(prop, "radius", 0.5f);
        }
    }

    public static void Run(string line)
    {
        // An empty line gives no words, so words[0] throws and the usage line is printed. A
        // missing argument or an unparsable number ends the same way.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "click":
                case "rclick":
                    // The button is pressed for one frame and released for the next, so
                    // GetMouseButtonDown sees a single press edge and the next click can make
                    // another.
                    int button = words[0] == "click" ? 0 : 1;
                    Input.buttons[button] = true;
                    Frames(0);
                    Input.buttons[button] = false;
                    Frames(0);
                    break;
                case "move":
                case "look":
                    bool move = words[0] == "move";
                    Input.axes[move ? "Horizontal" : "Mouse X"] = float.Parse(words[1]);
                    Input.axes[move ? "Vertical" : "Mouse Y"] = float.Parse(words[2]);
                    // move holds the axes for the given seconds, while look applies for one frame
                    // only.
                    Frames(move ? float.Parse(words[3]) : 0);
                    break;
                case "wait":
                    Frames(float.Parse(words[1]));
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("commands: click | rclick | move H V SECONDS | look X Y | wait SECONDS");
        }
        // Axes are cleared after each command so nothing keeps moving or turning into the next
        // one.
        Input.axes.Clear();
    }

    static void Frames(float seconds)
    {
        // The frame count is seconds / deltaTime rounded, with a minimum of one. For example, wait
        // 1 at 1/60 s runs 60 frames, and wait 0 runs one.
        for (int i = 0; i < Math.Max(1, Math.Round(seconds / Time.deltaTime)); i++)
        {
            PlayerLoop.Frame();
        }
    }

    static string Screen()
    {
        // Each UI graphic is listed with its alpha clamped to 0..1.
        var screen = $"{PlayerLoop.scene} t={Time.time:0.00}" + string.Concat(GameObject.all.SelectMany(g => g.components.OfType<Graphic>())
            .Select(g => $" {g.gameObject.name}={Math.Clamp(g.color.a, 0, 1):0.00}"));
        if (PlayerLoop.scene != "GameScene")
        {
            return screen;
        }
        // Each corridor piece shows on or off, plus turned, stretched or moved when its y
        // rotation, z scale or position differs from the default.
        var corridor = Corridor.Select(g => (g.activeSelf ? "on" : "off") + (g.transform.rotation.eulerAngles.y != 0 ? ",turned" : "")
            + (g.transform.localScale.z != 1 ? ",stretched" : "") + (g.transform.position.magnitude != 0 ? ",moved" : ""));
        return screen + $" count={SuitController.count} loading={ExitController._isLoading} pos={Player.transform.position} camera={Camera.main.transform.localEulerAngles}"
            + $" chair={Suit.activeSelf} door={Exit.activeSelf} sign={Sign.GetTexture("_MainTex")?.name} button={Button.GetTexture("_MainTex")?.name} far={Camera.main.farClipPlane:0.00} corridor={string.Join(" ", corridor)}";
    }
}
