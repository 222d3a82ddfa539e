// The start: does Unity's part for the scripts in Assets, on stubs/UnityEngine.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using static UnityEngine.MonoBehaviour;

public static class Program
{
    /// <summary>
    /// Each Step advances the clock by this, so 50 frames are one second of game time.
    /// </summary>
    const float deltaTime = 0.02f;
    /// <summary>
    /// Index-aligned with particles; Level wires the slots to the thruster, win and crash fields in
    /// this order.
    /// </summary>
    static readonly string[] particleNames = { "L", "R", "win", "crash" };
    static ParticleSystem[] particles;

    public static void Main()
    {
        Load();
        // Ends once Application.Quit has run, or when input runs out and ReadLine gives null.
        while (!Application.hasQuit && Console.ReadLine() is string line)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Load()
    {
        // Indices 0 and 1 build the same level; index 2 holds only a SceneSwitcher, so Status
        // prints just its number.
        SceneManager.scenes = new() { Level, Level, () => new GameObject().AddComponent<SceneSwitcher>() };
        SceneManager.LoadScene(0);
    }

    public static string Run(string line)
    {
        var words = line.Trim().Split(' ');
        // DeclaredOnly keeps inherited members such as Invoke from being taken as buttons.
        var button = typeof(SceneSwitcher).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        // All words stay held for every frame of this line, so "space 30" holds Space for 30
        // frames.
        Input.held = words;
        if (button != null)
        {
            button.Invoke(FindObjectOfType<SceneSwitcher>(), null);
        }
        else if (words[0] == "hit")
        {
            SceneManager.Step(deltaTime);
            var collision = new Collision { gameObject = new GameObject { tag = words.ElementAtOrDefault(1) } };
            // With no Rocket active, only the frame step happens.
            FindObjectOfType<Rocket>()?.gameObject.SendMessage("OnCollisionEnter", collision);
        }
        else
        {
            // An integer last word sets the frame count: "space 30" steps 30 frames, while "a"
            // steps one.
            for (int frames = int.TryParse(words.Last(), out var count) ? count : 1; frames > 0; frames--)
            {
                SceneManager.Step(deltaTime);
            }
        }
        return Status();
    }

    static string Status()
    {
        var scene = $"scene {SceneManager.GetActiveScene().buildIndex}";
        var rocket = FindObjectOfType<Rocket>();
        if (rocket == null)
        {
            return scene;
        }
        var obstacle = FindObjectOfType<Oscillator>().transform;
        var playing = particleNames.Where((name, i) => particles[i].isPlaying);
        // The nose is the rocket's rotated up axis; facing is the obstacle's rotated forward axis.
        return $"{scene} rocket {rocket.transform.position} nose {rocket.transform.localRotation * Vector3.up}"
            + $" sound {rocket.GetComponent<AudioSource>().clip?.name ?? "none"} [{string.Join(" ", playing)}]"
            + $" camera {FindObjectOfType<CameraController>().transform.position}"
            + $" obstacle {obstacle.position} facing {obstacle.localRotation * Vector3.forward}";
    }

    static void Level()
    {
        var rocket = new GameObject();
        rocket.AddComponent<Rigidbody>();
        rocket.AddComponent<AudioSource>();
        var script = rocket.AddComponent<Rocket>();
        particles = particleNames.Select(name => new ParticleSystem()).ToArray();
        Serialize(script, ("thrusterParticlesL", particles[0]), ("thrusterParticlesR", particles[1]), ("winParticles", particles[2]), ("crashParticles", particles[3]));
        foreach (var clip in new[] { "mainEngine", "crash", "levelWin" })
        {
            // Clips are named after their fields, and Status prints that name as the sound.
            Serialize(script, (clip, new AudioClip { name = clip }));
        }
        Serialize(new GameObject().AddComponent<CameraController>(), ("rocket", rocket), ("offsetZ", -20f));
        new GameObject().AddComponent<Oscillator>();
        new GameObject().AddComponent<SceneSwitcher>();
    }

    static void Serialize(MonoBehaviour script, params (string field, object value)[] fields)
    {
        foreach (var (field, value) in fields)
        {
            // A name not declared on the script's type makes GetField return null and this line
            // throw.
            script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);
        }
    }
}
