// Stand-in for the Unity engine: the scene, its loading and its frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene { public string name; }

public static class SceneManager
{
    static Dictionary<string, Action> builders = new();
    static Scene active;
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void register(string name, Action build) => builders[name] = build;
    public static Scene GetActiveScene() => active;

    /// <summary>
    /// LoadScene rebuilds the scene at once in this stub, clearing all objects, while Unity
    /// finishes loading only in the next frame.
    /// </summary>
    public static void LoadScene(string name)
    {
        GameObject.all.Clear();
        started.Clear();
        touching.Clear();
        active.name = name;
        builders[name]();
    }

    public static void frame(params KeyCode[] keys)
    {
        Input.pressed = keys;
        var objects = GameObject.all.ToList();
        var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var script in scripts)
            if (script.gameObject.activeInHierarchy && started.Add(script)) script.call("Start");
        foreach (var body in objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && b.gameObject.activeInHierarchy))
        {
            body.velocity.y -= 9.81f * Time.deltaTime;
            body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
            var box = body.gameObject.GetComponent<Collider2D>();
            foreach (var other in objects.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c != box))
            {
                if (!box.overlaps(other)) touching.Remove((box, other));
                else if (box.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy && touching.Add((box, other)))
                {
                    box.gameObject.touch(other, box.isTrigger || other.isTrigger);
                    other.gameObject.touch(box, box.isTrigger || other.isTrigger);
                }
            }
        }
        foreach (var script in scripts)
            if (script.gameObject.activeInHierarchy) script.call("Update");
    }
}
