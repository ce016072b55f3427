// Stand-in for the Unity engine (not rebuilt): the members that the scripts call, and a plain player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> scene = new();
    public static List<Action> nextFrame = new();
    internal static List<IEnumerator> coroutines = new();

    /// <summary>
    /// Only objects already in the scene get Awake and Start, and objects created later never do;
    /// Unity also starts objects created later.
    /// </summary>
    public static void Load()
    {
        Behaviours().ForEach(b => Call(b, "Awake"));
        Behaviours().ForEach(b => Call(b, "Start"));
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        List<Action> queued = nextFrame;
        nextFrame = new();
        queued.ForEach(a => a());
        Behaviours().ForEach(b => Call(b, "Update"));
        foreach (IEnumerator routine in coroutines.ToArray())
        {
            if (routine.Current is WaitForSeconds wait && (wait.seconds -= deltaTime) > deltaTime / 2)
                continue;
            if (!routine.MoveNext())
                coroutines.Remove(routine);
        }
        Input.keysDown.Clear();
    }

    internal static object Call(MonoBehaviour b, string method) => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);

    static List<MonoBehaviour> Behaviours() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
}

public class Object
{
    /// <summary>
    /// Removes the object at once and only for a GameObject, so a component passed in is ignored;
    /// Unity also destroys components and defers destruction to the end of the frame.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);

    public static void DontDestroyOnLoad(Object target) { }

    /// <summary>
    /// Copies only the name, position and rotation onto a bare GameObject, while Unity's
    /// Instantiate clones every component and child.
    /// </summary>
    public static Transform Instantiate(Transform original)
    {
        Transform copy = new GameObject(original.gameObject.name + "(Clone)").transform;
        (copy.position, copy.rotation) = (original.position, original.rotation);
        return copy;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string name;
    public bool activeSelf = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Vector3 forward => rotation * new Vector3(0, 0, 1);

    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Debug.Log(message);

    public void StartCoroutine(string methodName)
    {
        IEnumerator routine = (IEnumerator)Engine.Call(this, methodName);
        if (routine.MoveNext())
            Engine.coroutines.Add(routine);
    }
}

public class Camera : Component { public static Camera main; }

public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }

public class WaitForEndOfFrame { }

public static class Time { public static float deltaTime; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application
{
    public static event Action quitting;

    public static void Quit()
    {
        Debug.Log("Application quits");
        quitting?.Invoke();
    }

    public static void OpenURL(string url) => Debug.Log("Opens " + url);
}

public enum KeyCode { Escape = 27 }

public static class Input
{
    public static Vector3 acceleration;
    public static Gyroscope gyro = new();
    internal static HashSet<KeyCode> keysDown = new();

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public class Gyroscope { public bool enabled; public Quaternion attitude = Quaternion.identity; }

public static class SystemInfo { public static bool supportsGyroscope = true; }

/// <summary>
/// Max is excluded here, while Unity's float Range includes it.
/// </summary>
public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

public class Texture { public int width, height; }

public class Material { public Texture mainTexture; }

public struct WebCamDevice { public string name; }

public class WebCamTexture : Texture
{
    public static WebCamDevice[] devices = new WebCamDevice[0];
    public string deviceName;
    public bool isPlaying;

    public WebCamTexture(string deviceName = "") => this.deviceName = deviceName;

    public void Play() => isPlaying = true;

    public void Stop() => isPlaying = false;
}

public class SerializeField : Attribute { }

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
