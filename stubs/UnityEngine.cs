// A plain stand-in for the Unity engine: what src/ and the example call, and a player loop (Frame).
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public struct Quaternion { }
public enum KeyCode { None, Space, Escape }

public class Object
{
    /// <summary>
    /// Unity defers Destroy to the end of the frame, but this stub removes the object and all its
    /// descendants from the live list at once.
    /// </summary>
    public static void Destroy(Object o) => GameObject.all.RemoveAll(x => x.transform.IsChildOf(((GameObject)o).transform));

    public static GameObject Instantiate(GameObject g, Vector3 p, Quaternion r)
    {
        var c = Copy(g, null);
        (c.transform.position, c.transform.rotation) = (p, r);
        return c;
    }

    static GameObject Copy(GameObject g, Transform parent)
    {
        var c = (GameObject)g.MemberwiseClone();
        c.components = g.components.Select(x => (Component)x.MemberwiseClone()).ToList();
        c.components.ForEach(x => x.gameObject = c);
        c.transform.parent = parent;
        GameObject.all.Add(c);
        foreach (var o in GameObject.all.FindAll(o => o.transform.parent == g.transform)) Copy(o, c.transform);
        return c;
    }
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    public string tag = "";
    public int layer;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject() { AddComponent<Transform>(); all.Add(this); }
    public Transform transform => GetComponent<Transform>();
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// An unknown tag gives null here, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => all.Find(o => o.tag == tag && o.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localScale = new(1, 1, 1);
    public Quaternion rotation;
    Vector3 local;
    public Vector3 position
    {
        get => parent == null ? local : parent.position + local;
        set => local = parent == null ? value : value + parent.position * -1;
    }
    public bool IsChildOf(Transform t) => this == t || parent?.IsChildOf(t) == true;
}

public class MonoBehaviour : Component { }
public class Camera : Component
{
    public float aspect, orthographicSize;
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
}
public class Rigidbody2D : Component { public Vector2 velocity; }
public class Collider2D : Component { }
public class BoxCollider2D : Collider2D { public Vector2 size; }
public class ParticleSystem : Component { public bool isPlaying; public void Play() => isPlaying = true; }
public class AudioSource : Component { public bool loop, isPlaying; public void Play() => isPlaying = true; public void Stop() => isPlaying = false; }
public class Texture2D { public int width; }
public class Sprite { public Texture2D texture; public float pixelsPerUnit = 100; }
public class SpriteRenderer : Component { public Sprite sprite; }
public class ContextMenu : Attribute { public ContextMenu(string name) { } }

public static class Input { internal static KeyCode down; public static bool GetKeyDown(KeyCode key) => key == down; }
/// <summary>
/// Fixed here, unlike Unity, where deltaTime varies from frame to frame.
/// </summary>
public static class Time { public static float deltaTime = 0.1f; }
public static class Mathf { public static float Abs(float f) => Math.Abs(f); }
public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }
public static class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }

public static class Application
{
    public static bool isPlaying = true;
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

    public static void Quit() => isPlaying = false;

    static List<T> Live<T>() => GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

    static void Send(Component c, string message, params object[] args) => c.GetType().GetMethod(message, Instance | Public | NonPublic)?.Invoke(c, args);

    static bool Overlap(BoxCollider2D a, BoxCollider2D b)
    {
        Vector3 p = a.transform.position, q = b.transform.position;
        return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
    }

    // The player loop: one frame with the key pressed in it.
    public static void Frame(KeyCode key = KeyCode.None)
    {
        Input.down = key;
        var scripts = Live<MonoBehaviour>();
        foreach (var s in scripts.Where(started.Add)) Send(s, "Start");
        foreach (var b in Live<Rigidbody2D>())
        {
            b.velocity.y -= 9.81f * Time.deltaTime;
            b.transform.position += new Vector3(b.velocity.x, b.velocity.y, 0) * Time.deltaTime;
        }
        var boxes = Live<BoxCollider2D>();
        var now = boxes.SelectMany(a => boxes.Where(b => a != b && Overlap(a, b)).Select(b => (a, b))).ToHashSet();
        // Enter messages go to any pair of overlapping boxes, whereas Unity also needs a trigger
        // collider and a Rigidbody2D.
        foreach (var (a, b) in now.Except(touching))
            foreach (var s in a.gameObject.components.OfType<MonoBehaviour>()) Send(s, "OnTriggerEnter2D", b);
        touching = now;
        foreach (var s in scripts) Send(s, "Update");
    }
}
