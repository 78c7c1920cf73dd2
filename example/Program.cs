// Plays the engine's part for the driving scene, scene 2: builds it as Unity loads it, sends the
// controller Awake, Start and Update, and clicks its buttons. Usage: example N, then one line at a
// time on standard input: a number is that many seconds of frames, any other word a button's method.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.FormattableString;

public static class Program
{
    // A power of two, so that frames add up to whole seconds exactly.
    const int FramesPerSecond = 64;

    public static int Main(string[] args)
    {
        if (args.Length != 1 || !int.TryParse(args[0], out int n) || n < 1 || n > 20)
        {
            Console.WriteLine("usage: dotnet run --project example -- N   (N, the level, from 1 to 20)");
            return 1;
        }
        CustomController controller = Play(n);
        Console.WriteLine(State(controller));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "")
                continue;
            controller = Input(controller, line);
            if (controller == null)
            {
                Console.WriteLine("Scene " + Application.loadedLevel + ", the main menu, is not part of this code.");
                return 0;
            }
            Console.WriteLine(State(controller));
        }
        return 0;
    }

    /// <summary>
    /// Loads scene 2 with level n made the current level, as the level menu does, and starts it.
    /// </summary>
    public static CustomController Play(int n)
    {
        Application.LoadLevel(2);
        CustomController controller = BuildScene();
        LevelManager.Instance.currentLevel = GameObject.Find("LevelController").GetComponent<LevelController>().levels[n - 1];
        return Begin(controller);
    }

    /// <summary>
    /// Runs one typed line: seconds of frames, or a button click. Returns the controller of the
    /// scene loaded now, built anew if the line loaded scene 2 again, or null if it left for another.
    /// </summary>
    public static CustomController Input(CustomController controller, string line)
    {
        if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int frame = 0; frame < seconds * FramesPerSecond; frame++)
                Frame(controller, 1f / FramesPerSecond);
        else
            controller.SendMessage(line);
        if (GameObject.Find("LevelController") != null)
            return controller;
        return Application.loadedLevel == 2 ? Begin(BuildScene()) : null;
    }

    // The scene's objects, with the controller's fields set as the Inspector sets them.
    static CustomController BuildScene()
    {
        LevelController levelController = new GameObject("LevelController").AddComponent<LevelController>();
        levelController.levels = Enumerable.Range(0, 20)
            .Select(i => new Level { LevelNumber = i + 1, position = (PlayerPosition)i, Time = 60 + 10 * i })
            .ToArray();
        new GameObject("Truck").tag = "Truck";

        CustomController controller = new GameObject("GameController").AddComponent<CustomController>();
        controller.Paths = Enumerable.Range(1, 20).Select(i => Inactive("Path" + i)).ToArray();
        controller.MainCamera = new GameObject("main camera");
        controller.TopCamera = Inactive("top camera");
        controller.loading = Inactive("loading overlay");
        controller.loseDialog = Inactive("loss dialog");
        controller.pauseDialog = Inactive("pause dialog");
        controller.timeText = new GameObject("Time").AddComponent<Text>();
        controller.audio = new GameObject("Audio").AddComponent<AudioSource>();
        controller.OnButtonClick = new AudioClip { name = "click" };
        return controller;
    }

    static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    // Awake and Start, then the frame that the scene first appears in, which takes no time.
    static CustomController Begin(CustomController controller)
    {
        controller.SendMessage("Awake");
        controller.SendMessage("Start");
        Frame(controller, 0);
        return controller;
    }

    static void Frame(CustomController controller, float seconds)
    {
        Time.unscaledDeltaTime = seconds;
        controller.SendMessage("Update");
    }

    static string State(CustomController controller)
    {
        Transform truck = GameObject.FindGameObjectWithTag("Truck").transform;
        string route = string.Join(", ", controller.Paths.Where(p => p.activeSelf).Select(p => p.name));
        string camera = controller.MainCamera.activeSelf ? "main" : controller.TopCamera.activeSelf ? "top" : "none";
        string open = string.Join(", ", new[] { controller.pauseDialog, controller.loseDialog, controller.loading }
            .Where(o => o.activeSelf).Select(o => o.name));
        return Invariant($"level {LevelManager.Instance.currentLevel.LevelNumber} | time {controller.timeText.text}")
            + (controller.timeText.color == Color.red ? " (red)" : "")
            + Invariant($" | truck at ({truck.position.x}, {truck.position.y}, {truck.position.z}) turned {truck.rotation.eulerAngles.y}")
            + $" | route {route} | {camera} camera | open: {(open == "" ? "none" : open)}"
            + Invariant($" | timeScale {Time.timeScale} | scene {Application.loadedLevel}");
    }
}
