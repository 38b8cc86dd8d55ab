// A plain stand-in for the Unity engine's API (2D only): what src/ calls, and what the example needs
// to build a scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, R }

    public class GameObject
    {
        /** The objects of the loaded scene.*/
        public static readonly List<GameObject> scene = new List<GameObject>();

        public string tag;
        public Transform transform = new Transform();
        public readonly List<Component> components = new List<Component>();

        public GameObject(string tag, params Type[] types)
        {
            this.tag = tag;
            foreach (Type type in types)
            {
                Component component = (Component)Activator.CreateInstance(type);
                component.gameObject = this;
                components.Add(component);
            }
            scene.Add(this);
        }

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws for a tag that is
        /// not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag).ToArray();
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Removes the object from the scene list at once, unlike Unity, which defers destruction
        /// until after the current frame's update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
    }

    public class MonoBehaviour : Component { }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Collider2D : Component { }

    /** Stands in for the sound device.*/
    public class AudioSource : Component
    {
        public void Play(ulong delay) => Console.WriteLine("AudioSource: sound plays");
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public struct Vector3
    {
        public float x, y;

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector3 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y);
                return length > 1e-5f ? this * (1f / length) : new Vector3(0f, 0f);
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d);
    }

    public static class Time
    {
        /** The frame time that the host sets.*/
        public static float deltaTime;
    }

    public static class Input
    {
        /** The letters of the keys that the host says are held.*/
        public static string held = "";

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /** The scene last loaded, and the one asked for during this frame.*/
        public static string active, requested;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string name) => requested = name;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
