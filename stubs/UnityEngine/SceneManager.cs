// Stand-in for the Unity engine: the scenes in the build and the frame step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    internal static List<Action> scenes = new();
    internal static List<GameObject> objects = new();
    internal static List<(float time, MonoBehaviour script, string methodName)> invokes = new();
    static int active;

    public static Scene GetActiveScene() => new() { buildIndex = active };

    public static void LoadScene(int sceneBuildIndex)
    {
        // Out-of-range indices are ignored silently; Unity logs an error.
        if (sceneBuildIndex >= scenes.Count)
        {
            return;
        }
        objects.Clear();
        invokes.Clear();
        active = sceneBuildIndex;
        scenes[sceneBuildIndex]();
        objects.ForEach(o => o.SendMessage("Start"));
    }

    internal static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (var due in invokes.FindAll(i => i.time <= Time.time))
        {
            if (invokes.Remove(due))
            {
                due.script.Call(due.methodName);
            }
        }
        // Bodies move by velocity alone, without Unity's default gravity.
        foreach (var body in objects.SelectMany(o => o.components).OfType<Rigidbody>())
        {
            body.transform.position += body.velocity * deltaTime;
        }
        objects.ForEach(o => o.SendMessage("Update"));
    }
}
