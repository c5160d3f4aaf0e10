// A stand-in for the Unity engine, not Unity itself: only the members the game's scripts call, and
// the player loop (Engine) that a host drives frame by frame. Nothing is rendered: what a player
// would see and hear is written to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    // Blank art: a name only.
    public class Texture : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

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

    /// <summary>
    /// Where a GUI element would be drawn; nothing is drawn, so it is not kept.
    /// </summary>
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        /// <summary>
        /// The new object joins the scene the engine loop runs.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));

        public Component GetComponent(Type type)
        {
            return gameObject.components.FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }

    /// <summary>
    /// A box of the given size around its transform's position.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("plays: " + clip.name);
        }
    }

    public class GUIText : Component
    {
        public string text;
        internal string shown;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Start, Update, OnGUI and OnTriggerEnter are found by name, as in Unity.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Runs the routine to its first yield now; the engine loop resumes it when its wait is over.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        /// <summary>
        /// Drops this behaviour's routines that are waiting.
        /// </summary>
        public void StopAllCoroutines()
        {
            Engine.waiting.RemoveAll(w => w.owner == this);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        public static bool GetKey(string name)
        {
            return Engine.keysHeld.Contains(name);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public class GUISkin
    {
        public Font font;
    }

    /// <summary>
    /// Draws nothing: each caption is collected for the frame, and a button reports the host's click.
    /// </summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        public static void Label(Rect position, string text)
        {
            Engine.captions.Add("label: " + text);
        }

        public static void Label(Rect position, Texture image)
        {
            Label(position, image.name);
        }

        public static bool Button(Rect position, string text)
        {
            Engine.captions.Add("button: " + text);
            if (text != Engine.clickCaption)
            {
                return false;
            }
            Engine.clickCaption = null;
            return true;
        }

        public static bool Button(Rect position, Texture image)
        {
            return Button(position, image.name);
        }

        public static void BeginGroup(Rect position) { }

        public static void EndGroup() { }
    }

    public static class Application
    {
        /// <summary>
        /// Takes effect at the start of the next frame; the rest of this frame still runs.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("opens: " + url);
        }

        public static void Quit()
        {
            Engine.ended = true;
        }
    }

    /// <summary>
    /// The player loop. The host sets the scene loader, holds keys, asks for clicks and runs frames.
    /// </summary>
    public static class Engine
    {
        public static Action<string> sceneLoader; // builds the scene of that name
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly HashSet<string> keysHeld = new HashSet<string>();
        public static string clickCaption; // the button to click in the next frame's OnGUI
        public static bool ended; // set by Application.Quit
        public static readonly List<string> captions = new List<string>(); // drawn in the last frame
        internal static string pendingLevel;
        static double time;
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static List<string> shownCaptions = new List<string>();

        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            Time.deltaTime = deltaTime;
            if (pendingLevel != null)
            {
                var level = pendingLevel;
                pendingLevel = null;
                objects.Clear();
                waiting.Clear();
                touching.Clear();
                Console.WriteLine("scene: " + level);
                sceneLoader(level);
            }
            var behaviours = Components<MonoBehaviour>();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            foreach (var due in waiting.Where(w => w.at <= time).ToList())
            {
                waiting.Remove(due);
                Resume(due.owner, due.routine);
            }
            var colliders = Components<Collider>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (!colliders[i].Overlaps(colliders[j]))
                    {
                        touching.Remove(pair);
                    }
                    else if (touching.Add(pair))
                    {
                        Enter(colliders[i], colliders[j]);
                        Enter(colliders[j], colliders[i]);
                    }
                }
            }
            captions.Clear();
            foreach (var behaviour in behaviours)
            {
                Call(behaviour, "OnGUI");
            }
            clickCaption = null;
            if (!captions.SequenceEqual(shownCaptions))
            {
                captions.ForEach(Console.WriteLine);
                shownCaptions = captions.ToList();
            }
            foreach (var text in Components<GUIText>().Where(t => t.text != t.shown))
            {
                text.shown = text.text;
                Console.WriteLine(text.gameObject.name + ": " + text.text);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static List<T> Components<T>()
        {
            return objects.SelectMany(o => o.components).OfType<T>().ToList();
        }

        static void Enter(Collider self, Collider other)
        {
            foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>())
            {
                Call(behaviour, "OnTriggerEnter", other);
            }
        }

        static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
        {
            behaviour.GetType().GetMethod(method)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
