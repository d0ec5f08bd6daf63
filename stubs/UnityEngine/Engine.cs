// A plain stand-in for Unity's engine, not Unity itself: the player loop, time, input, 2D physics,
// Resources and sound. Engine is the host's side, which Unity keeps to itself: the example and the
// tests call it to register scenes, hold input and step frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        // Build order: a scene's index is its place here.
        public static readonly List<(string name, Action build)> Scenes = new List<(string name, Action build)>();
        public static string Scene;
        public static bool Quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int pending = -1;
        static bool loading;
        static float physicsTime;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // A fresh run of the player: the world emptied, time, input, scenes and the scripts' statics
        // as at start.
        public static void Restart(Assembly scripts)
        {
            foreach (var root in objects.Where(o => o.transform.parent == null).ToArray())
            {
                Object.DestroyImmediate(root);
            }
            foreach (var field in scripts.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
            Scenes.Clear();
            Scene = null;
            Quit = false;
            pending = -1;
            physicsTime = 0;
            contacts.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Hold(new string[0], new Dictionary<string, float>());
            Input.before.Clear();
        }

        // Buttons and keys by name, and axis values, held down from the next frame on.
        public static void Hold(IEnumerable<string> names, Dictionary<string, float> axes)
        {
            Input.held = new HashSet<string>(names);
            Input.axes = axes;
        }

        // Invokes the onClick of the active button of that name; false when none shows.
        public static bool Click(string name)
        {
            var button = objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null);
            button?.GetComponent<Button>().onClick.Invoke();
            return button != null;
        }

        // One frame: a pending scene load, Start for new behaviours, the physics steps that the
        // frame's time holds, then Update.
        public static void Step()
        {
            if (pending >= 0)
            {
                Load();
            }
            List<MonoBehaviour> fresh;
            while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (var behaviour in fresh.Where(b => b.live))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            for (physicsTime += Time.deltaTime; physicsTime >= Time.fixedDeltaTime; physicsTime -= Time.fixedDeltaTime)
            {
                Send("FixedUpdate");
                Physics();
            }
            Send("Update");
            Time.time += Time.deltaTime;
            Input.before = Input.held;
        }

        static void Load()
        {
            var scene = Scenes[pending];
            pending = -1;
            foreach (var root in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
            {
                Object.DestroyImmediate(root);
            }
            loading = true;
            scene.build();
            loading = false;
            Scene = scene.name;
            foreach (var root in objects.Where(o => o.transform.parent == null).ToArray())
            {
                Refresh(root);
            }
        }

        // Awake (once) and OnEnable for behaviours that have come to be active, OnDisable for those
        // that have gone; an inactive collider touches nothing.
        internal static void Refresh(GameObject root)
        {
            if (loading)
            {
                return;
            }
            contacts.RemoveWhere(pair => !pair.Item1.gameObject.activeInHierarchy || !pair.Item2.gameObject.activeInHierarchy);
            foreach (var gameObject in root.Subtree())
            {
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (gameObject.activeInHierarchy && !behaviour.live)
                    {
                        if (!behaviour.awake)
                        {
                            behaviour.awake = true;
                            Call(behaviour, "Awake");
                        }
                        behaviour.live = true;
                        Call(behaviour, "OnEnable");
                    }
                    else if (!gameObject.activeInHierarchy && behaviour.live)
                    {
                        behaviour.live = false;
                        Call(behaviour, "OnDisable");
                    }
                }
            }
        }

        static List<T> Active<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        static List<MonoBehaviour> Live()
        {
            return Active<MonoBehaviour>().Where(b => b.live).ToList();
        }

        static void Send(string message)
        {
            foreach (var behaviour in Live().Where(b => b.started))
            {
                if (behaviour.live)
                {
                    Call(behaviour, message);
                }
            }
        }

        internal static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
            {
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Bodies move by their velocity; two active colliders that begin to overlap both get
        // OnTriggerEnter2D with the other.
        static void Physics()
        {
            foreach (var body in Active<Rigidbody2D>())
            {
                body.transform.position += (Vector3)body.velocity * Time.fixedDeltaTime;
            }
            var colliders = Active<CircleCollider2D>();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    var gap = colliders[i].transform.position - colliders[j].transform.position;
                    var reach = colliders[i].radius + colliders[j].radius;
                    if (gap.x * gap.x + gap.y * gap.y <= reach * reach)
                    {
                        touching.Add((colliders[i], colliders[j]));
                    }
                }
            }
            var entered = touching.Where(pair => !contacts.Contains(pair)).ToList();
            contacts = touching;
            foreach (var (a, b) in entered)
            {
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    Trigger(a, b);
                    Trigger(b, a);
                }
            }
        }

        static void Trigger(Collider2D collider, Collider2D other)
        {
            foreach (var behaviour in collider.gameObject.components.OfType<MonoBehaviour>().Where(b => b.live).ToList())
            {
                Call(behaviour, "OnTriggerEnter2D", other);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        public static float fixedDeltaTime = 0.02f;

        // Frames last 1/50 s of game time, scaled by timeScale.
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode
    {
        Space = 32,
    }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> before = new HashSet<string>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;

        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        // Down: held this frame and not the one before.
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !before.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.Quit = true;
    }

    // Reads the Resources folder beside the program: an asset file gives one instance of T, the same
    // on every load; a sound file gives a clip named after it; a missing file gives null.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue(path, out var asset))
            {
                var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
                {
                    return null;
                }
                asset = loaded[path] = Activator.CreateInstance<T>();
                asset.name = Path.GetFileName(path);
            }
            return asset as T;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class AudioClip : Object { }

    // Stands for the speakers: prints what it plays.
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            if (clip)
            {
                Console.WriteLine("♪ " + clip.name);
            }
        }
    }
}
