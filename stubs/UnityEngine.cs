// Stand-in for the Unity engine: the members that src/ calls, and the frame that example/Scene.cs runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public void Set(float newX, float newY) => (x, y) = (newX, newY);

    public static Vector2 Reflect(Vector2 direction, Vector2 normal)
    {
        float twiceDot = 2 * (direction.x * normal.x + direction.y * normal.y);
        return new(direction.x - twiceDot * normal.x, direction.y - twiceDot * normal.y);
    }

    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);

    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator *(Vector3 v, float factor) => new(v.x * factor, v.y * factor, v.z * factor);
}

// Transforms carry no rotation
public struct Quaternion
{
}

public class GameObject
{
    // The live objects
    public static readonly List<GameObject> scene = new();
    static readonly HashSet<MonoBehaviour> started = new();
    static readonly HashSet<(Collider2D, Collider2D)> touching = new();

    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject()
    {
        transform = new Transform { gameObject = this };
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(live => live.tag == tag);

    // Start once, Update while live, then the contacts that begin
    public static void Frame()
    {
        List<MonoBehaviour> behaviours = All<MonoBehaviour>();
        foreach (MonoBehaviour behaviour in behaviours.Where(started.Add))
        {
            behaviour.Send("Start");
        }
        foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => scene.Contains(behaviour.gameObject)))
        {
            behaviour.Send("Update");
        }
        List<Collider2D> boxes = All<Collider2D>();
        // Every pair of boxes gets collision messages here, while Unity sends them only when a
        // Rigidbody2D is involved.
        foreach (Collider2D box in boxes)
        {
            foreach (Collider2D other in boxes.Where(other => other != box))
            {
                Vector3 at = box.transform.position, from = other.transform.position;
                float dx = at.x - from.x, dy = at.y - from.y;
                float overlapX = (box.size.x + other.size.x) / 2 - Math.Abs(dx), overlapY = (box.size.y + other.size.y) / 2 - Math.Abs(dy);
                if (overlapX <= 0 || overlapY <= 0)
                {
                    touching.Remove((box, other));
                }
                else if (touching.Add((box, other)))
                {
                    // From the other box to this one, on the axis of least overlap
                    var contact = new ContactPoint2D { normal = overlapX < overlapY ? new(Math.Sign(dx), 0) : new(0, Math.Sign(dy)) };
                    foreach (MonoBehaviour behaviour in box.gameObject.components.OfType<MonoBehaviour>())
                    {
                        behaviour.Send("OnCollisionEnter2D", new Collision2D { collider = other, contacts = new[] { contact } });
                    }
                }
            }
        }
    }

    static List<T> All<T>() => scene.SelectMany(live => live.components.OfType<T>()).ToList();
}

public class Component
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    public bool CompareTag(string otherTag) => tag == otherTag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Copies the tag and the components' fields into the scene
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (Component component in original.components)
        {
            copy.components.Add((Component)component.MemberwiseClone());
            copy.components[^1].gameObject = copy;
        }
        return copy;
    }

    /// <summary>
    /// Removes the object at once, while Unity's Destroy waits until after the current update loop.
    /// </summary>
    public static void Destroy(GameObject target) => GameObject.scene.Remove(target);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;

    /// <summary>
    /// Always points along y, where Unity's rotates with the transform.
    /// </summary>
    public Vector3 up => new(0, 1, 0);

    public void Translate(Vector3 translation) => Translate(translation.x, translation.y, translation.z);

    public void Translate(float x, float y, float z) => position = new(position.x + x, position.y + y, position.z + z);
}

/// <summary>
/// Send finds only non-public instance methods, so a public Start or Update is never called here,
/// unlike Unity.
/// </summary>
public class MonoBehaviour : Component
{
    // The engine calls the scripts' private messages by name
    internal void Send(string message, params object[] arguments) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, arguments);
}

// A box of this size, centred on the transform
public class Collider2D : Component
{
    public Vector2 size = new(1, 1);
}

public struct ContactPoint2D
{
    public Vector2 normal;
}

public class Collision2D
{
    public Collider2D collider;
    public ContactPoint2D[] contacts;
}

public class ScriptableObject
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class CreateAssetMenuAttribute : Attribute
{
    public string fileName, menuName;
    public int order;
}

public class Sprite
{
}

public static class Time
{
    /// <summary>
    /// Fixed, while Unity's deltaTime follows the real time of each frame.
    /// </summary>
    public const float deltaTime = 0.02f;
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();

    /// <summary>
    /// Returns the stored value as it is, without the smoothing Unity gives keyboard axes.
    /// </summary>
    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
}

public static class Random
{
    static readonly System.Random generator = new();

    public static int Range(int min, int max) => generator.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
