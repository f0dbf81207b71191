// Stand-in for the Unity engine (UnityEngine.dll), not rebuilt: its object model, input and
// preferences, with only the members the game's scripts call and the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Takes a GameObject and its children out of the scene.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            GameObject.scene.RemoveAll(o =>
            {
                for (var tr = o.transform; tr != null; tr = tr.parent)
                    if (tr.gameObject == obj) return true;
                return false;
            });
        }

        /// <summary>Puts a copy named "NAME(Clone)" into the scene.</summary>
        public static Object Instantiate(Object original)
        {
            return new GameObject(original.name + "(Clone)");
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>The loaded scene's objects, in the order they joined it.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get; }
        public Renderer renderer { get; } = new Renderer();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method, whatever its access, on each component that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        /// <summary>"A/B" finds an object B whose parent is A, anywhere in the scene.</summary>
        public static GameObject Find(string path)
        {
            var names = path.Split('/');
            return scene.FirstOrDefault(o =>
            {
                var tr = o.transform;
                for (int i = names.Length - 1; i >= 0; i--, tr = tr.parent)
                    if (tr == null || tr.name != names[i]) return false;
                return true;
            });
        }

        /// <summary>The object's path in the scene, e.g. "Board/Panel2".</summary>
        public override string ToString()
        {
            return transform.parent == null ? name : transform.parent.gameObject + "/" + name;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine through at once.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
    }

    public class Renderer
    {
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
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
    }

    /// <summary>A unit orthographic camera: a screen point is the same world point.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        /// <summary>The key held in this frame, set by the example.</summary>
        public static KeyCode keyDown;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public static class Application
    {
        public static string loadedLevelName;
        /// <summary>The level the example builds next; set by LoadLevel.</summary>
        public static string levelToLoad;
        /// <summary>Set by Quit; ends the example's loop.</summary>
        public static bool quitting;

        public static void LoadLevel(string name)
        {
            levelToLoad = name;
        }

        public static void Quit()
        {
            quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Preferences kept as "key=value" lines in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                        foreach (var line in File.ReadAllLines(FileName))
                            prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Prefs.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value.ToString();
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, string>();
        }
    }
}
