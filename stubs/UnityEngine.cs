// Stand-in for the Unity engine, which does not run here: only the members that the scripts in src/ call,
// each doing its work, and the scene that the host (example/Scene.cs) builds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public void Set(float newX, float newY)
        {
            x = newX;
            y = newY;
        }

        // The direction mirrored across the surface whose unit normal is given
        public static Vector2 Reflect(Vector2 direction, Vector2 normal)
        {
            float twiceDot = 2 * (direction.x * normal.x + direction.y * normal.y);
            return new Vector2(direction.x - twiceDot * normal.x, direction.y - twiceDot * normal.y);
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float factor) => new Vector3(v.x * factor, v.y * factor, v.z * factor);
    }

    // Transforms carry no rotation, so a Quaternion holds nothing
    public struct Quaternion
    {
    }

    public class GameObject
    {
        // The live objects, in the order they joined
        public static readonly List<GameObject> scene = new List<GameObject>();

        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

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
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public bool CompareTag(string otherTag) => tag == otherTag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 up => new Vector3(0, 1, 0);

        public void Translate(Vector3 translation) => Translate(translation.x, translation.y, translation.z);

        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public class MonoBehaviour : Component
    {
        // A copy of the prefab, its tag and each component's fields, put into the scene
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.components.AddRange(original.components.Select(component => component.CopyTo(copy)));
            return copy;
        }

        public static void Destroy(GameObject target) => GameObject.scene.Remove(target);
    }

    public class ScriptableObject
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    public class Sprite
    {
    }

    public class Collider2D : Component
    {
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

    public static class Time
    {
        // The host's fixed frame time
        public static float deltaTime => 0.02f;
    }

    public static class Input
    {
        // The value the host has set for each axis
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // min inclusive, max exclusive; min when the two are equal
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
