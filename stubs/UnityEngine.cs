// Stand-in for the Unity engine: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector2 right => new(1, 0);
        /// <summary>
        /// A zero vector gives NaN components here; Unity's normalized returns a zero vector when
        /// the length is too small.
        /// </summary>
        public Vector2 normalized => this * (1 / MathF.Sqrt(x * x + y * y));
        public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
        public static Vector2 operator -(Vector2 v) => new(-v.x, -v.y);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y;
        public Vector3(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector3 up => new(0, 1);
        public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d);
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        /// <summary>
        /// An axis never set reads 0 here; Unity throws an ArgumentException for an axis that is
        /// not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }

    public class GameObject
    {
        public static readonly List<GameObject> scene = new();

        public string name;
        public Transform transform;
        readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public static GameObject Find(string name) => scene.Find(o => o.name == name);
        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the named method on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // A message no component handles is silently ignored here, while Unity by default logs
            // an error.
            foreach (Component c in components)
            {
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position = new(position.x + translation.x, position.y + translation.y);
    }

    public class MonoBehaviour : Component
    {
        // Invoked methods and when they are due, for the host.
        public static readonly List<(MonoBehaviour target, string methodName, float due)> invokes = new();

        public void Invoke(string methodName, float time) => invokes.Add((this, methodName, Time.time + time));
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A box of bounds.size at its object.
    public class Collider2D : Component
    {
        public Bounds bounds;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
