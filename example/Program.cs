// The engine's part: builds the scenes in code, calls the scripts as the engine does, runs frames
// on the keys typed on standard input, sends triggers and loads the scenes asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /** Colliders are boxes 0.9 units wide.*/
    private const float reach = 0.9f;

    /** The objects the helicopter overlaps now.*/
    private static readonly HashSet<GameObject> touching = new HashSet<GameObject>();

    public static void Main()
    {
        Load("Start");
        Step("");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Step(line);
            Vector3 at = Find<HelicopterMovement>().transform.position;
            Console.WriteLine($"Helicopter at ({at.x:0.##}, {at.y:0.##}); {Find<Text>().text}");
        }
    }

    /** Runs one line: the keys held, then how many frames to hold them, e.g. "WD 4".*/
    public static void Step(string line)
    {
        Time.deltaTime = 0.1f;
        Input.held = new string(line.Where(char.IsLetter).ToArray()).ToUpper();
        string frames = new string(line.Where(char.IsDigit).ToArray());
        for (int i = frames == "" ? 1 : int.Parse(frames); i > 0; i--)
        {
            Send(Scripts(), "Update");
            HelicopterMovement helicopter = Find<HelicopterMovement>();
            foreach (GameObject other in GameObject.scene.Where(o => helicopter != null && o != helicopter.gameObject).ToArray())
            {
                Collider2D collider = other.components.OfType<Collider2D>().FirstOrDefault();
                Vector3 a = other.transform.position, b = helicopter.transform.position;
                if (collider == null || Math.Abs(a.x - b.x) >= reach || Math.Abs(a.y - b.y) >= reach)
                {
                    touching.Remove(other);
                }
                else if (touching.Add(other))
                {
                    Send(helicopter.gameObject.components, "OnTriggerEnter2D", collider);
                }
            }
            if (SceneManager.requested != null)
            {
                Load(SceneManager.requested);
            }
        }
    }

    /** Builds the named scene anew and starts its scripts.*/
    public static void Load(string name)
    {
        GameObject.scene.Clear();
        touching.Clear();
        SceneManager.active = name;
        SceneManager.requested = null;
        if (name == "Main")
        {
            Place("Player", 0, 0, typeof(HelicopterMovement), typeof(SpriteRenderer), typeof(AudioSource));
            for (int x = 3; x <= 9; x += 2)
            {
                Place("Soldier", x, 0);
            }
            Place("Tree", 0, 3);
            Place("Tent", -3, 0);
            new GameObject("Untagged", typeof(Text), typeof(UICounter));
        }
        else
        {
            new GameObject("Untagged", typeof(RestartGame));
        }
        Send(Scripts(), "Awake");
        Send(Scripts(), "Start");
    }

    public static T Find<T>() => Scripts().OfType<T>().FirstOrDefault();

    private static IEnumerable<Component> Scripts() => GameObject.scene.SelectMany(o => o.components);

    private static void Place(string tag, float x, float y, params Type[] types)
    {
        new GameObject(tag, types.Append(typeof(Collider2D)).ToArray()).transform.position = new Vector3(x, y);
    }

    /** Calls the method by name on each script that has it.*/
    private static void Send(IEnumerable<Component> scripts, string method, params object[] args)
    {
        foreach (Component script in scripts.ToArray())
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }
}
