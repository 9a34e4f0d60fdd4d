using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for the Unity player: builds the game's three scenes from its scripts, wired as the
/// inspector would, runs the frames and turns typed lines into touches, keys and clicks.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 16;

    /// <summary>
    /// The pairs of colliders that touch now; the physics engine's part.
    /// </summary>
    static readonly List<Collider2D[]> contacts = new List<Collider2D[]>();

    public static void Main()
    {
        Start();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            Print();
        }
    }

    /// <summary>
    /// Registers the scenes and loads the splash scene.
    /// </summary>
    public static void Start()
    {
        Host.AddScene("Splash", Splash);
        Host.AddScene("Scena2", Menu);
        Host.AddScene("Scena1", Puzzle);
        contacts.Clear();
        SceneManager.LoadScene("Splash");
    }

    /// <summary>
    /// Carries out one line, then runs one frame, or S seconds of frames for "wait S". A line it
    /// can't read is said so on standard error and skipped.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        float seconds = FrameTime;
        try
        {
            switch (words[0])
            {
                case "wait":
                    seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
                    break;
                case "key":
                    Host.PressKey(Enum.TryParse(words[1], out KeyCode key) ? key : throw new FormatException());
                    break;
                case "click":
                    if (!Host.Send(Find(words[1]), words[2], words.Length > 3 ? words[3] : null))
                        throw new FormatException();
                    break;
                case "drag":
                    Drag(Find(words[1]).GetComponent<Draggable>() ?? throw new FormatException(), Find(words[2]));
                    break;
                case "touch":
                case "part":
                    Contact(words[0] == "touch", Collider(words[1]), Collider(words[2]));
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.Error.WriteLine("can't read: " + line);
            return;
        }
        for (; seconds > 0; seconds -= FrameTime)
        {
            contacts.RemoveAll(pair => !pair[0] || !pair[1]);
            foreach (Collider2D[] pair in contacts)
            {
                Host.Send(pair[0].gameObject, "OnTriggerStay2D", pair[1]);
                Host.Send(pair[1].gameObject, "OnTriggerStay2D", pair[0]);
            }
            Host.Frame(Math.Min(seconds, FrameTime));
        }
    }

    /// <summary>
    /// A live object by name, or the child of one as "PARENT/CHILD".
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject found = Host.objects.FirstOrDefault(go => go.name == names[0]);
        for (int n = 1; n < names.Length && found != null; n++)
            found = Children(found).FirstOrDefault(child => child.name == names[n]);
        return found ?? throw new FormatException();
    }

    static IEnumerable<GameObject> Children(GameObject go)
    {
        return Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject);
    }

    static Collider2D Collider(string path)
    {
        return Find(path).GetComponent<Collider2D>() ?? throw new FormatException();
    }

    /// <summary>
    /// The pointer events of a drag onto zone, in the order Unity sends them. Where zone is no drop
    /// zone, nothing takes the drop.
    /// </summary>
    static void Drag(Draggable tile, GameObject zone)
    {
        PointerEventData pointer = new PointerEventData { pointerDrag = tile.gameObject };
        GameObject left = tile.transform.parent.gameObject;
        tile.OnBeginDrag(pointer);
        left.GetComponent<IPointerExitHandler>()?.OnPointerExit(pointer);
        zone.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(pointer);
        tile.OnDrag(pointer);
        zone.GetComponent<IDropHandler>()?.OnDrop(pointer);
        tile.OnEndDrag(pointer);
    }

    /// <summary>
    /// What the physics engine tells both sides: Enter on a touch, Exit when they part, and Stay
    /// before each frame while they touch.
    /// </summary>
    static void Contact(bool touch, Collider2D a, Collider2D b)
    {
        contacts.RemoveAll(pair => pair.Contains(a) && pair.Contains(b));
        if (touch)
            contacts.Add(new[] { a, b });
        Host.Send(a.gameObject, touch ? "OnTriggerEnter2D" : "OnTriggerExit2D", b);
        Host.Send(b.gameObject, touch ? "OnTriggerEnter2D" : "OnTriggerExit2D", a);
    }

    /// <summary>
    /// The screen as text: the scene, the panels and buttons shown, each text, each zone's tiles
    /// with their angles, and the music.
    /// </summary>
    static void Print()
    {
        GameObject[] shown = Host.objects.Where(go => go.activeInHierarchy).ToArray();
        Console.WriteLine("== " + Host.scene);
        Console.WriteLine("shown: " + string.Join(" ", shown.Where(go => go.name.EndsWith("Screen") || go.name.EndsWith("Button")).Select(go => go.name)));
        foreach (GameObject go in shown)
        {
            if (go.GetComponent<Text>() != null)
                Console.WriteLine(go.name + ": " + go.GetComponent<Text>().text);
            if (go.GetComponent<IDropHandler>() != null)
                Console.WriteLine(go.name + ": " + string.Join(" ", Children(go).Select(tile => tile.name + "@" + tile.transform.eulerAngles.z % 360)));
        }
        GameObject music = GameObject.FindGameObjectWithTag("GameController");
        AudioSource sound = music?.GetComponent<AudioSource>();
        Console.WriteLine("music: " + (sound == null ? "none" : (sound.isPlaying ? "playing" : "stopped") + (sound.mute ? ", muted" : "")));
    }

    /// <summary>
    /// A new object under parent, switched on or off.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The MusicGenerator that each scene holds, with its music prefab, which only Instantiate puts
    /// in the scene.
    /// </summary>
    static void Music()
    {
        GameObject music = Host.Prefab(new GameObject("Music"));
        music.tag = "GameController";
        music.AddComponent<AudioSource>();
        music.AddComponent<BGMusic>();
        Make("MusicGenerator").AddComponent<MusicGenerator>().music = music;
    }

    static void Splash()
    {
        Music();
        Make("SplashScreen").AddComponent<SplashScreen>().MainMenuScene = "Scena2";
    }

    /// <summary>
    /// Scena2, the start menu.
    /// </summary>
    static void Menu()
    {
        Music();
        Home home = Make("Home").AddComponent<Home>();
        home.startScreen = Make("StartScreen");
        home.highscoresScreen = Make("HighscoresScreen", null, false);
        home.highscoresScreen.AddComponent<Highscores>().highscoresText = home.highscoresScreen.AddComponent<Text>();
        home.quitScreen = Make("QuitScreen", null, false);
        home.SoundOnButton = Make("SoundOnButton");
        home.SoundOffButton = Make("SoundOffButton");
    }

    /// <summary>
    /// Scena1, the puzzle. The tiles come before GameManager, so their flags are fresh when it
    /// reads them on the same frame.
    /// </summary>
    static void Puzzle()
    {
        Music();
        GameObject canvas = Make("Canvas");
        GameObject tray = Make("Tray", canvas);
        tray.AddComponent<DropZone>();
        for (int n = 1; n <= 9; n++)
            Tile(n, Make("Tile" + n, tray));
        GameObject board = Make("Board", canvas);
        for (int n = 1; n <= 9; n++)
        {
            GameObject cell = Make("Cell" + n, board);
            if (n % 2 == 1)
                cell.AddComponent<DropZone2>();
            else
                cell.AddComponent<DropZone3>();
        }
        for (int n = 1; n <= 4; n++)
        {
            GameObject border = Make("Border" + n);
            border.tag = "border";
            border.AddComponent<Collider2D>();
        }
        Find("Tile1/GreenTop").AddComponent<Card1Script>();

        GameObject manager = Make("GameManager");
        GameManager game = manager.AddComponent<GameManager>();
        Timer timer = manager.AddComponent<Timer>();
        game.timerScore = timer;
        game.gameManager = manager.AddComponent<PlayAdUnity>();
        game.highscoreObj = manager.AddComponent<Highscores>();
        game.winScreen = Make("WinScreen", null, false);
        game.pauseScreen = Make("PauseScreen", null, false);
        game.pauseButton = Make("PauseButton");
        game.applyButton = Make("ApplyButton", game.winScreen);
        game.applyButton.AddComponent<Button>();
        game.inputField = Make("InputField", game.winScreen);
        game.inputField.AddComponent<InputField>();
        game.SoundOnButton = Make("SoundOnButton");
        game.SoundOffButton = Make("SoundOffButton");
        timer.timerText = Make("TimerText").AddComponent<Text>();
        timer.winTimeText = Make("WinTimeText", game.winScreen).AddComponent<Text>();
        game.highscoreObj.highscoresText = Make("HighscoresText", game.winScreen).AddComponent<Text>();
    }

    /// <summary>
    /// Tile n's scripts and sounds, and the four edge sensors that its CardN reads, each named and
    /// tagged after its type.
    /// </summary>
    static void Tile(int n, GameObject tile)
    {
        Draggable draggable = tile.AddComponent<Draggable>();
        draggable.drag = tile.AddComponent<AudioSource>();
        draggable.drop = tile.AddComponent<AudioSource>();
        tile.AddComponent<Rotate>().rotSound = tile.AddComponent<AudioSource>();
        tile.AddComponent<CanvasGroup>();
        tile.AddComponent<LayoutElement>();
        Component card = tile.AddComponent(typeof(Card1).Assembly.GetType("Card" + n));
        for (int k = 1; k <= 4; k++)
        {
            FieldInfo field = card.GetType().GetField("car" + k);
            GameObject sensor = Make(field.FieldType.Name, tile);
            sensor.tag = sensor.name;
            sensor.AddComponent<Collider2D>();
            field.SetValue(card, sensor.AddComponent(field.FieldType));
        }
    }
}
