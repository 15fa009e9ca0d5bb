// Stands in for the Unity engine: the members that the scripts call, and the engine side that the
// host program and the tests drive (scene objects, SendMessage, the key held down). No physics,
// rendering or sound output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a GameObject from the list at once and does nothing when given a component.
        /// Unity destroys either kind, and does so after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            SceneManager.objects.Remove(obj as GameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal bool keptOnLoad;
        private readonly List<Component> components = new List<Component>();

        // Engine side: a new object stands in the open scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }

        // Engine side: calls the method on every script of this object, whatever its visibility.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (method != null)
                {
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector2 position;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public Vector2 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y);
                return length > 0 ? new Vector2(x / length, y / length) : zero;
            }
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // An impulse on a body of mass 1 adds straight to its velocity.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public enum KeyCode
    {
        Space,
        M,
        V,
        Escape
    }

    public static class Input
    {
        // Engine side: the key pressed down in this frame, if any.
        public static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// Comes from NextDouble, so it never reaches 1. Unity's value range includes 1.
        /// </summary>
        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        // Engine side: the host hears Quit through this.
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class PlayerPrefs
    {
        private static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".topgame-prefs");
        private static Dictionary<string, float> prefs;

        // Engine side: the file that Save writes; setting it reads the values anew, as a new run does.
        public static string path
        {
            get { return file; }
            set { file = value; prefs = null; }
        }

        private static Dictionary<string, float> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, float>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            string[] pair = line.Split('=');
                            prefs[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return prefs;
            }
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Prefs.TryGetValue(key, out float value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public class AudioClip : Object
    {
    }

    // There is no sound device: a play writes a line naming its clip.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip?.name + " at volume " + volume.ToString(CultureInfo.InvariantCulture));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Engine side: the objects of the open scene, and the index that LoadScene last asked for.
        public static List<GameObject> objects = new List<GameObject>();
        public static int? requestedScene;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Drops the unkept objects at once, while the host opens the new scene after the
            // frame's Updates. Unity completes the load in the next frame.
            requestedScene = sceneBuildIndex;
            objects.RemoveAll(o => !o.keptOnLoad);
        }
    }
}
