// The Unity player's part: builds the scene, runs the frames, types the keys and clicks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds a small game scene and drives it from the console. Main registers build as the scene
/// "Game", loads it, runs one frame and prints the screen. It then passes each input line to
/// command and prints the screen again until input ends, when stored prefs are written to disk.
/// command calls the LogicScript found by its tag and advances frames, and screen joins the texts
/// of the active Text components.
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneManager.register("Game", build);
        SceneManager.LoadScene("Game");
        SceneManager.frame();
        Console.WriteLine(screen());
        for (string line; (line = Console.ReadLine()) != null; Console.WriteLine(screen())) command(line.Trim());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Looked up by tag on every use rather than stored, because loading a scene clears every
    /// object and build makes a new one.
    /// </summary>
    public static LogicScript logic => GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();

    public static void command(string line)
    {
        if (line == "start") logic.startGame();
        if (line == "restart") logic.restartGame();
        if (line == "menu") logic.menu();
        // A number runs that many frames and any other line runs one frame, with Space held only
        // for "flap": "30" runs 30 frames, "start" starts a run and then runs one frame, and "0"
        // runs none.
        for (int i = int.TryParse(line, out int n) ? n : 1; i > 0; i--) SceneManager.frame(line == "flap" ? [KeyCode.Space] : []);
    }

    public static string screen() =>
        string.Join(" | ", GameObject.all.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()?.text).Where(t => t != null));

    static GameObject hidden(GameObject shown)
    {
        shown.SetActive(false);
        return shown;
    }

    static GameObject box(GameObject parent, float y, float width, float height, bool trigger = false)
    {
        var box = new GameObject(parent);
        box.transform.position = new Vector3(0, y, 0);
        var collider = box.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return box;
    }

    static void build()
    {
        var logic = new GameObject { tag = "Logic" }.AddComponent<LogicScript>();
        logic.mainMenuScreen = (logic.highScoreText = new GameObject().AddComponent<Text>()).gameObject;
        logic.scoreBoard = (logic.scoreText = hidden(new GameObject()).AddComponent<Text>()).gameObject;
        logic.gameOverScreen = (logic.gameOverScore = hidden(new GameObject()).AddComponent<Text>()).gameObject;

        logic.birb = hidden(box(null, 0, 1, 1));
        logic.birb.layer = 3;
        logic.birbS = logic.birb.AddComponent<birbScript>();
        logic.birbS.myRigidBody = logic.birb.AddComponent<Rigidbody2D>();
        logic.birbS.logic = logic;
        logic.birbS.flapStrength = 5;

        // The pipe template sits under a hidden parent, so it and its boxes stay out of frames.
        // Instantiate copies it with no parent, so the copies are active.
        var pipe = new GameObject(hidden(new GameObject())).AddComponent<PipeScript>();
        pipe.topPipe = box(pipe.gameObject, 6, 2, 6);
        pipe.bottomPipe = box(pipe.gameObject, -6, 2, 6);
        box(pipe.gameObject, 0, 1, 6, true).AddComponent<PipeMiddleScript>();
        logic.pipeSpawner = hidden(new GameObject());
        logic.pipeSpawner.AddComponent<PipeSpawnScript>().pipe = pipe.gameObject;
    }
}
