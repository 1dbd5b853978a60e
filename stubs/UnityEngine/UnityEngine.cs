// A plain stand-in for the Unity engine, written from what the scripts of src/ call, plus the few
// members that the host (the example and the tests) needs to lay out a scene and play frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Destroy only sets a flag that takes effect at once. Unity destroys the object at the end of
    /// the current frame.
    /// </summary>
    public static void Destroy(Object o) => o.destroyed = true;

    public static T FindObjectOfType<T>() => Engine.All<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag;
    public int layer;
    public bool active = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => active && !destroyed;

    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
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
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1);

    public void Translate(Vector3 translation) => position = position + translation;
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.routines.Add((this, routine));
        }
    }

    public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

    IEnumerator Later(string methodName, float time)
    {
        yield return new WaitForSeconds(time);
        Send(methodName);
    }

    internal void Send(string message, params object[] args)
    {
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

public class WaitForSeconds
{
    public float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Collider2D : Component
{
    public Vector2 size = new Vector2(1, 1);
    public bool isTrigger;

    internal bool Overlaps(Collider2D o)
    {
        Vector3 a = transform.position, b = o.transform.position;
        return Math.Abs(a.x - b.x) < (size.x + o.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + o.size.y) / 2;
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class SpriteRenderer : Component
{
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;

    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public struct LayerMask
{
    public int value;
}

public static class Physics2D
{
    public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask)
    {
        foreach (Collider2D c in Engine.All<Collider2D>().Where(c => (layerMask.value & 1 << c.gameObject.layer) != 0))
        {
            float dx = Math.Max(Math.Abs(point.x - c.transform.position.x) - c.size.x / 2, 0);
            float dy = Math.Max(Math.Abs(point.y - c.transform.position.y) - c.size.y / 2, 0);
            if (dx * dx + dy * dy <= radius * radius)
            {
                return c;
            }
        }
        return null;
    }
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3
{
    public float x, y;
    public static Vector3 right => new Vector3(1, 0);

    public Vector3(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d);

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

    public static float Abs(float f) => Math.Abs(f);
}

public enum KeyCode
{
    A, D, Space
}

public static class Input
{
    internal static KeyCode[] held = { }, before = { };

    public static bool GetKey(KeyCode key) => held.Contains(key);

    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
}

public static class Time
{
    public static float timeScale = 1f;
    /// <summary>
    /// Every played frame counts 1/60 of a second at time scale 1, and 0 while paused. Unity
    /// measures the real frame time instead.
    /// </summary>
    public static float deltaTime => timeScale / 60f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    // Host only.
    public static bool quitRequested;

    public static void Quit() => quitRequested = true;
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values;
    static string file = "playerprefs.txt";

    // Host only: the next read loads the file that is set.
    public static string path
    {
        get => file;
        set => (file, values) = (value, null);
    }

    /// <summary>
    /// Only ints are kept, as key=value lines in a text file. Unity's PlayerPrefs also store floats
    /// and strings.
    /// </summary>
    static Dictionary<string, int> Values() => values ??= (File.Exists(file) ? File.ReadAllLines(file) : new string[0])
        .Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));

    public static int GetInt(string key, int defaultValue) => Values().GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value) => Values()[key] = value;

    public static void Save() => File.WriteAllLines(file, Values().Select(p => p.Key + "=" + p.Value));
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header)
    {
    }
}

// Host only: the scene and its frames.
public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static List<(MonoBehaviour owner, IEnumerator steps)> routines = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static List<T> All<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

    internal static void Clear()
    {
        objects.ForEach(Object.Destroy);
        objects.Clear();
        routines.Clear();
    }

    // Plays one frame with these keys held.
    public static void Frame(params KeyCode[] held)
    {
        (Input.before, Input.held) = (Input.held, held);
        foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => !b.started))
        {
            b.started = true;
            b.Send("Start");
        }
        Move();
        Send(All<MonoBehaviour>(), "Update");
        // WaitForSeconds counts scaled time.
        foreach (var r in routines.ToList().Where(r => r.owner.gameObject.activeInHierarchy))
        {
            if (!(r.steps.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0.0001f) && !r.steps.MoveNext())
            {
                routines.Remove(r);
            }
        }
        Send(All<MonoBehaviour>(), "LateUpdate");
    }

    static void Send(IEnumerable<MonoBehaviour> behaviours, string message, params object[] args)
    {
        foreach (MonoBehaviour b in behaviours.ToList().Where(b => b.gameObject.activeInHierarchy))
        {
            b.Send(message, args);
        }
    }

    static void Move()
    {
        float dt = Time.deltaTime;
        List<Collider2D> colliders = All<Collider2D>();
        foreach (Rigidbody2D body in All<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * dt;
            body.transform.position.x += body.velocity.x * dt;
            body.transform.position.y += body.velocity.y * dt;
            Collider2D own = body.GetComponent<Collider2D>();
            foreach (Collider2D c in colliders.Where(c => own != null && c != own && !c.isTrigger && !own.isTrigger && own.Overlaps(c)))
            {
                // Solid contact is settled along y only: the body is set on top of the other box,
                // or under it when rising, and its vertical speed becomes 0. Unity resolves
                // overlaps in every direction.
                body.transform.position.y = c.transform.position.y + (body.velocity.y > 0 ? -1 : 1) * (c.size.y + own.size.y) / 2;
                body.velocity.y = 0;
            }
        }
        HashSet<(Collider2D, Collider2D)> now = new();
        foreach (Collider2D a in colliders)
        {
            foreach (Collider2D b in colliders.Where(b => a != b && (a.isTrigger || b.isTrigger) && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b))))
            {
                Send(a.gameObject.components.OfType<MonoBehaviour>().Where(s => b.gameObject.activeInHierarchy), "OnTriggerEnter2D", b);
            }
        }
        touching = now;
    }
}
