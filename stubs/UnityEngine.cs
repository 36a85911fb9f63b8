// Stand-in for the Unity engine: only the members that src/ and example/ call, doing their work in
// plain .NET. Social stands in for the sign-in service: the local player always signs in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Component {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position { get; set; }

        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform FindChild(string name) => children.FirstOrDefault(child => child.name == name);
    }

    public class GameObject {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string name;
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name);

        public static T[] FindObjectsOfType<T>() where T : Component =>
            scene.Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();

        // Calls the parameterless method of that name, private ones too, on each component that has one.
        public void SendMessage(string methodName) {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Component component in components.ToList())
                component.GetType().GetMethod(methodName, flags, null, Type.EmptyTypes, null)
                    ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    // Saved preferences: one store of text, read from playerprefs.txt in the working folder (one
    // key=value a line) when first used and written back by Save.
    public static class PlayerPrefs {
        const string file = "playerprefs.txt";
        static Dictionary<string, string> store;

        static Dictionary<string, string> Store => store ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static void SetString(string key, string value) => Store[key] = value;
        public static string GetString(string key) => Store.TryGetValue(key, out string value) ? value : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
        public static void SetFloat(string key, float value) => SetString(key, value.ToString());
        public static float GetFloat(string key) => float.TryParse(GetString(key), out float value) ? value : 0f;
        public static void Save() => File.WriteAllLines(file, Store.Select(pair => pair.Key + "=" + pair.Value));
        public static void DeleteAll() => Store.Clear();
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Application {
        public static int loadedLevel { get; private set; }

        // Builds the objects of a level; the start hands it in (Unity loads scenes instead).
        public static Action<int> levelBuilder;

        // Destroys the objects of the loaded level (each gets OnDestroy), then builds and starts the new one.
        public static void LoadLevel(int level) {
            foreach (GameObject o in GameObject.scene.ToList())
                o.SendMessage("OnDestroy");
            GameObject.scene.Clear();
            loadedLevel = level;
            levelBuilder?.Invoke(level);
            foreach (GameObject o in GameObject.scene.ToList())
                o.SendMessage("Start");
        }
    }

    public static class Social {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard shown");
    }

    public class LocalUser {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback) {
            Console.WriteLine("local player signed in");
            authenticated = true;
            callback(true);
        }
    }
}
