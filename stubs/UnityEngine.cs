// A plain stand-in for the Unity engine: what this game calls, and the player loop (Engine).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    public string name;
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() => Engine.myScene.SelectMany(g => g.myComponents).OfType<T>().ToArray();
    public static void Destroy(Object obj) => Engine.myDoomed.Add(obj);

    // Copies the prefab into the scene.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        foreach (Component c in original.myComponents)
            copy.Attach((Component)c.MemberwiseClone());
        Engine.Add(copy);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    internal List<Component> myComponents = new();
    /// <summary>
    /// Construction alone does not put an object in the scene here; only Engine.Load or Instantiate
    /// add it, whereas in Unity a new GameObject joins the active scene at once.
    /// </summary>
    public GameObject(string name) { this.name = name; transform = new Transform { gameObject = this }; }
    public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
    internal Component Attach(Component c) { c.gameObject = this; myComponents.Add(c); return c; }
    public T GetComponent<T>() => myComponents.OfType<T>().FirstOrDefault();
    /// <summary>
    /// With no matching component and no parent this throws NullReferenceException, where Unity
    /// returns null.
    /// </summary>
    public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent.gameObject.GetComponentInParent<T>();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
public class Transform : Component { public Vector3 position; public Transform parent; }
public class Sprite : Object { }
public class Material : Object { }
public class SpriteRenderer : Component { public Sprite sprite; public Color color = Color.white; }
public class Collider2D : Component { }
public class CircleCollider2D : Collider2D { public float radius = 0.5f; }

public class Camera : Component
{
    public static Camera main => FindObjectOfType<Camera>();
    /// <summary>
    /// Returns the screen point unchanged, where Unity projects it through the camera, so mouse
    /// pixels equal world units here.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z);
public struct Quaternion { public static Quaternion identity; }

public record struct Color(float r, float g, float b, float a)
{
    public static Color gray => new(0.5f, 0.5f, 0.5f, 1);
    public static Color white => new(1, 1, 1, 1);
}

public enum KeyCode { None, Q, R }

// The host sets the input of the next frame.
public static class Input
{
    public static Vector3 mousePosition;
    public static bool mouseButtonDown;
    public static KeyCode keyDown;
    public static bool GetMouseButtonDown(int button) => mouseButtonDown;
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public static class Time { public static float deltaTime, time; }

public static class Engine
{
    internal static List<GameObject> myScene = new();
    internal static List<Object> myDoomed = new();
    static List<(CircleCollider2D, CircleCollider2D)> myTouching = new();

    public static void Load(params GameObject[] scene)
    {
        myScene.Clear();
        myTouching.Clear();
        Time.time = 0;
        Input.mousePosition = default;
        Add(scene);
    }

    // Awake on each new component, then Start.
    internal static void Add(params GameObject[] objects)
    {
        myScene.AddRange(objects);
        foreach (string message in new[] { "Awake", "Start" })
            foreach (GameObject g in objects)
                Send(g, message);
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        GameObject[] live = myScene.ToArray();
        // Trigger overlaps, as circles.
        var all = Object.FindObjectsOfType<CircleCollider2D>();
        var touching = all.SelectMany(a => all.Where(b => a != b && Overlap(a, b)), (a, b) => (a, b)).ToList();
        foreach (var (a, b) in touching)
            Send(a.gameObject, "OnTriggerStay2D", b);
        foreach (var (a, b) in myTouching.Except(touching))
            Send(a.gameObject, "OnTriggerExit2D", b);
        myTouching = touching;
        foreach (GameObject g in live)
            Send(g, "Update");
        myScene.RemoveAll(myDoomed.Contains);
        myDoomed.Clear();
        Time.time += deltaTime;
        Input.mouseButtonDown = EventSystems.EventSystem.current.pointerOverUI = false;
        Input.keyDown = KeyCode.None;
    }

    static bool Overlap(CircleCollider2D a, CircleCollider2D b)
    {
        float x = a.transform.position.x - b.transform.position.x, y = a.transform.position.y - b.transform.position.y, r = a.radius + b.radius;
        return x * x + y * y < r * r;
    }

    // Calls a message by name, as Unity does.
    internal static void Send(GameObject g, string message, params object[] args)
    {
        foreach (Component c in g.myComponents.ToArray())
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
    }
}
