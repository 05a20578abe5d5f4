// A plain stand-in for the Unity engine: the members that src/ calls, and Engine, the host's side.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3();
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);
}

public enum ForceMode2D
{
    Impulse
}

public class GameObject
{
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject()
    {
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public bool CompareTag(string tag) => this.tag == tag;

    public void SendMessage(string methodName, object value = null) => components.OfType<MonoBehaviour>().ToList().ForEach(script => Engine.call(script, methodName, value));
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;

    // Around Z only.
    public void Rotate(Vector3 eulers)
    {
        float half = eulers.z * MathF.PI / 360, sin = MathF.Sin(half), cos = MathF.Cos(half);
        var q = rotation;
        rotation = new Quaternion(q.x * cos + q.y * sin, q.y * cos - q.x * sin, q.z * cos + q.w * sin, q.w * cos - q.z * sin);
    }
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));
}

public class Rigidbody2D : Component
{
    /// <summary>
    /// Nothing here moves the body: velocity and gravityScale are only stored, while Unity's
    /// physics step would move the object and apply gravity.
    /// </summary>
    public Vector2 velocity;
    public float angularVelocity;
    public float gravityScale = 1;

    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);

    /// <summary>
    /// Adds the torque straight to angularVelocity, unlike Unity, which divides by the body's
    /// inertia and scales by the time step.
    /// </summary>
    public void AddTorque(float torque) => angularVelocity += torque;
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class Collision2D
{
    public GameObject gameObject;
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    public static bool GetButtonDown(string buttonName) => buttonName == Engine.button;
}

public static class Application
{
    public static void Quit() => Engine.quit = true;
}

public static class Engine
{
    public static Action[] buildSettings;
    public static int scene;
    public static bool quit;
    internal static readonly List<GameObject> objects = new();
    private static readonly HashSet<MonoBehaviour> started = new();
    internal static readonly List<(MonoBehaviour script, string methodName, double at)> invokes = new();
    internal static double now;
    internal static string button;

    /// <summary>
    /// Clears objects and pending invokes and builds the new scene before returning, whereas
    /// Unity's LoadScene takes effect only in the next frame.
    /// </summary>
    internal static void load(int sceneBuildIndex)
    {
        objects.Clear();
        invokes.Clear();
        scene = sceneBuildIndex;
        buildSettings[sceneBuildIndex]();
    }

    public static void frame(float length, string buttonDown = null)
    {
        Time.deltaTime = length;
        now += length;
        button = buttonDown;
        var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (var script in scripts.Where(started.Add))
        {
            call(script, "Start", null);
        }
        foreach (var script in scripts)
        {
            call(script, "Update", null);
        }
        foreach (var invoke in invokes.Where(i => i.at <= now).ToList())
        {
            invokes.Remove(invoke);
            call(invoke.script, invoke.methodName, null);
        }
    }

    public static void contact(GameObject a, GameObject b)
    {
        Collider2D colliderA = a.transform.GetComponent<Collider2D>(), colliderB = b.transform.GetComponent<Collider2D>();
        if (colliderA.isTrigger || colliderB.isTrigger)
        {
            a.SendMessage("OnTriggerEnter2D", colliderB);
            b.SendMessage("OnTriggerEnter2D", colliderA);
        }
        else
        {
            a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
            b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
        }
    }

    internal static void call(MonoBehaviour script, string methodName, object value)
    {
        if (objects.Contains(script.gameObject))
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
