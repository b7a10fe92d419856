// Plays the Unity engine's part for the scripts in src/: lays out the scene in code and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public static class Pong
{
    /// <summary>
    /// Seconds per frame: Build makes it Time.deltaTime, and Run adds it to Time.time and moves the
    /// ball by velocity times it, 0.4 a frame at speed 20.
    /// </summary>
    public const float frame = 0.02f;

    // What the ball touched last frame: a collision is entered once.
    static List<GameObject> touching = new();

    // dotnet run -- SECONDS [AXIS=VALUE ...]
    public static void Main(string[] args)
    {
        Build();
        // args[0] is the run length, hence Skip(1); axes are set after Build, which clears them,
        // and an argument without '=' throws on axis[1].
        foreach (string[] axis in args.Skip(1).Select(a => a.Split('=')))
        {
            Input.axes[axis[0]] = float.Parse(axis[1]);
        }
        Send("Start");
        Run(float.Parse(args[0]));

        Vector3 ball = At("Ball");
        Vector2 velocity = GameObject.Find("Ball").GetComponent<Rigidbody2D>().velocity;
        Console.WriteLine($"Ball ({ball.x:0.00}, {ball.y:0.00}) velocity ({velocity.x:0.00}, {velocity.y:0.00})");
        Console.WriteLine($"Paddles at y {At("LeftBumper").y:0.00} and {At("RightBumper").y:0.00}");
        Console.WriteLine($"Score {Label("LeftScore")} : {Label("RightScore")}");
    }

    static Vector3 At(string name) => GameObject.Find(name).transform.position;
    public static string Label(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;

    // A new scene, not yet started.
    public static void Build()
    {
        // Resets every static the frames read, so each Build starts from an empty scene at time 0.
        GameObject.scene.Clear();
        MonoBehaviour.invokes.Clear();
        Input.axes.Clear();
        touching.Clear();
        Time.time = 0;
        Time.deltaTime = frame;

        new GameObject("GameManager").AddComponent<GameController>();
        Box("LeftBumper", -8, 0.5f, 2).AddComponent<BumperController>();
        Box("RightBumper", 8, 0.5f, 2).AddComponent<BumperController>();
        GameObject ball = Box("Ball", 0, 0.5f, 0.5f);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<BallController>();
        foreach (string name in new[] { "LeftScore", "RightScore" })
        {
            GameObject label = new(name);
            // The ScoreCounter's text field points at the same label's TextMeshProUGUI.
            label.AddComponent<ScoreCounter>().text = label.AddComponent<TextMeshProUGUI>();
        }
        Box("LeftWall", -10, 1, 40);
        Box("RightWall", 10, 1, 40);
    }

    static GameObject Box(string name, float x, float width, float height)
    {
        GameObject box = new(name);
        box.transform.position = new(x, 0);
        box.AddComponent<Collider2D>().bounds.size = new(width, height);
        return box;
    }

    public static void Send(string methodName)
    {
        // List.ForEach throws InvalidOperationException if a handler adds or removes a scene
        // object meanwhile.
        GameObject.scene.ForEach(o => o.SendMessage(methodName));
    }

    public static void Run(float seconds)
    {
        // Frames = seconds / frame rounded: 0.04 gives 2, 1.98 gives 99. Each frame fires due
        // invokes, sends Update, moves the ball, then reports new overlaps.
        for (int i = 0; i < Math.Round(seconds / frame); i++)
        {
            Time.time += frame;
            // ToList snapshots the list so entries can be removed here; removing before the call
            // keeps any entry the called method adds.
            foreach (var due in MonoBehaviour.invokes.Where(invoke => invoke.due <= Time.time).ToList())
            {
                MonoBehaviour.invokes.Remove(due);
                due.target.gameObject.SendMessage(due.methodName);
            }
            Send("Update");

            GameObject ball = GameObject.Find("Ball");
            Vector2 velocity = ball.GetComponent<Rigidbody2D>().velocity;
            ball.transform.Translate(new(velocity.x * frame, velocity.y * frame));
            List<GameObject> hits = GameObject.scene.Where(o => o != ball && Overlap(ball, o)).ToList();
            // Only contacts absent last frame fire, so a lingering overlap is entered once.
            foreach (GameObject hit in hits.Except(touching))
            {
                Console.WriteLine($"{Time.time:0.00}s: Ball hit {hit.name}");
                ball.SendMessage("OnCollisionEnter2D", new Collision2D { collider = hit.GetComponent<Collider2D>() });
            }
            touching = hits;
        }
    }

    static bool Overlap(GameObject a, GameObject b)
    {
        Collider2D box = b.GetComponent<Collider2D>();
        // Objects without a collider, such as the labels, are never hit.
        if (box == null)
        {
            return false;
        }
        Vector3 p = a.transform.position, q = b.transform.position, size = a.GetComponent<Collider2D>().bounds.size;
        // Boxes overlap when twice the centre gap is below the summed sizes on both axes: ball at
        // x -7.6 against the paddle at -8 gives 0.8 < 0.5 + 0.5, a hit; equal edges miss.
        return Math.Abs(p.x - q.x) * 2 < size.x + box.bounds.size.x && Math.Abs(p.y - q.y) * 2 < size.y + box.bounds.size.y;
    }
}
