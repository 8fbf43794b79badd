// Stand-in for the Unity engine: the frame loop that a host (example/) drives, and Time, Input, KeyCode,
// Application, SceneManager and PlayerPrefs, with only the members that Program's code calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        // The host builds each scene that is loaded, by name.
        public static Action<string> BuildScene;
        public static bool Running = true;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static string activeScene, nextScene;

        // A template that stays out of the scene, as a prefab does.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Load(string scene)
        {
            foreach (GameObject obj in objects)
            {
                obj.destroyed = true;
                Send(obj, "OnDestroy");
            }
            objects.Clear();
            behaviours.Clear();
            doomed.Clear();
            activeScene = scene;
            nextScene = null;
            BuildScene(scene);
        }

        // One frame with these keys held: Awake on each new behaviour, then Start, Update on all, then Destroy and LoadScene.
        public static void Frame(params KeyCode[] keys)
        {
            Input.Hold(keys);
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (!behaviours[i].awake)
                {
                    behaviours[i].awake = true;
                    behaviours[i].Call("Awake");
                }
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (!behaviours[i].started)
                {
                    behaviours[i].started = true;
                    behaviours[i].Call("Start");
                }
            }
            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                behaviours[i].Call("Update");
            }
            foreach (GameObject obj in doomed.ToList())
            {
                Remove(obj);
            }
            doomed.Clear();
            behaviours.RemoveAll(script => script.gameObject.destroyed);
            if (nextScene != null)
            {
                Load(nextScene);
            }
        }

        internal static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(message, args);
            }
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            Send(obj, "OnDestroy");
            objects.Remove(obj);
            obj.transform.parent = null;
            foreach (Transform child in obj.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode
    {
        Space, LeftArrow, RightArrow, LeftAlt, B, E, M, Q
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        internal static void Hold(KeyCode[] keys)
        {
            pressed = new HashSet<KeyCode>(keys.Except(held));
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        // True on the first frame a key is held.
        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    public static class Application
    {
        // Ends the host's frame loop.
        public static void Quit()
        {
            Engine.Running = false;
        }
    }

    // Kept in a plain text file in the working directory, read at each get and written at each set, so it outlives the program.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Read().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Write(key, value);
        }

        public static void DeleteAll()
        {
            File.Delete(path);
        }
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
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }

        // Takes effect at the frame's end: every object goes and the host builds the scene.
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
