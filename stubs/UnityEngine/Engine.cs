// Stand-in for the Unity engine: objects, components, time and input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class DisallowMultipleComponent : Attribute { }

public enum KeyCode { Space, A, D }

public static class Input
{
    internal static string[] held = { };

    /// <summary>
    /// Unlike Unity, a key counts as held when its lowercase name is among the current line's
    /// words.
    /// </summary>
    public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLower());
}

public static class Time
{
    public static float time;
    public static float deltaTime;
}

public static class Application
{
    public static bool hasQuit { get; private set; }

    public static void Quit() => hasQuit = true;
}

public class GameObject
{
    public Transform transform = new();
    public string tag;
    internal List<Component> components = new();

    public GameObject() => SceneManager.objects.Add(this);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        // Methods a script lacks are skipped silently, while Unity's SendMessage logs an error by
        // default.
        components.OfType<MonoBehaviour>().ToList().ForEach(script => script.Call(methodName, value));
    }
}

public class Transform
{
    public Vector3 position;
    public Quaternion localRotation = Quaternion.Euler(new Vector3());

    public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);
}

public class Component
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component
{
    public static T FindObjectOfType<T>() => SceneManager.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();

    public void Invoke(string methodName, float time) => SceneManager.invokes.Add((Time.time + time, this, methodName));

    internal void Call(string methodName, object value = null) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, value == null ? null : new[] { value });
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool freezeRotation;

    public void AddRelativeForce(Vector3 force) => velocity += transform.localRotation * force * Time.deltaTime;
}

public class AudioClip
{
    public string name;
}

public class AudioSource : Component
{
    public AudioClip clip { get; private set; }
    public bool isPlaying => clip != null;

    /// <summary>
    /// PlayOneShot here replaces clip, which stays playing until Stop; Unity's PlayOneShot leaves
    /// clip unchanged.
    /// </summary>
    public void PlayOneShot(AudioClip clip) => this.clip = clip;
    public void Stop() => clip = null;
}

public class ParticleSystem
{
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Collision
{
    public GameObject gameObject;
}
