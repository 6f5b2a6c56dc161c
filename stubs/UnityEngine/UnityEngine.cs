// Stand-in for the Unity engine, not Unity: the plain UnityEngine API that the scripts in src/ call,
// with the frame loop, a 2D box physics step, input and scenes that a host program drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Quaternion { }

    public class Object
    {
        public static GameObject Instantiate(GameObject original) => original.Copy(original.transform.position);
        public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation) => original.Copy(position);
        /// <summary>
        /// Takes only GameObjects here, through a cast that throws for anything else; Unity's
        /// Destroy also takes components and assets.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public bool activeSelf = true;
        internal bool awoken, started;
        internal List<Component> components = new List<Component>();

        /// <summary>A prefab stays out of the scene; other objects join the active one.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Only flips the flag; Unity also sends OnEnable and OnDisable and wakes an object
        /// activated for the first time.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        internal GameObject Copy(Vector2 position)
        {
            GameObject g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            g.components = components.Select(c => c.Clone(g)).ToList();
            g.transform.position = position;
            Engine.Awake(g);
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone(GameObject g)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = g;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector2 position;
        public Quaternion rotation;
    }

    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force) => velocity = velocity + force * Engine.step; // mass 1
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * rng.Next(1000001) / 1000000f;
    }

    public static class Input
    {
        /// <summary>Set by the host for the next frame only.</summary>
        public static string buttonUp, keyDown;
        public static bool GetButtonUp(string name) => name == buttonUp;
        public static bool GetKeyDown(string name) => name == keyDown;
    }

    public static class Application
    {
        public static bool quitRequested;
        /// <summary>
        /// Only sets a flag that the host polls; Unity's Quit shuts the player down.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    /// <summary>The loop: messages by name to active objects, physics, contacts, destruction.</summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static int frameCount;
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Send(GameObject g, string message, params object[] args)
        {
            if (!g.activeSelf) return;
            foreach (Component c in g.components.ToList())
            {
                (Type, string) key = (c.GetType(), message);
                if (!methods.TryGetValue(key, out MethodInfo m))
                    methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // Disabled behaviours get messages too, whereas Unity skips Update on a disabled
                // MonoBehaviour.
                m?.Invoke(c, args);
            }
        }

        static List<GameObject> Active() => objects.Where(g => g.activeSelf).ToList();

        internal static void Awake(GameObject g)
        {
            if (!g.activeSelf || g.awoken) return;
            g.awoken = true;
            Send(g, "Awake");
        }

        static void Start()
        {
            foreach (GameObject g in Active().Where(g => !g.started))
            {
                g.started = true;
                Send(g, "Start");
            }
        }

        /// <summary>Empties the scene, lets the host build the next one, then wakes and starts it.</summary>
        public static void Load(Action build)
        {
            objects.Clear();
            destroyed.Clear();
            touching.Clear();
            frameCount = 0;
            build();
            objects.ToList().ForEach(Awake);
            Start();
        }

        static float Left(BoxCollider2D b) => b.transform.position.x - b.size.x / 2;

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }

        public static void Frame()
        {
            Start();
            foreach (Rigidbody2D rb in Active().Select(g => g.GetComponent<Rigidbody2D>()).Where(rb => rb != null))
                rb.transform.position = rb.transform.position + rb.velocity * step;
            List<BoxCollider2D> boxes = Active().Select(g => g.GetComponent<BoxCollider2D>()).Where(b => b != null).OrderBy(Left).ToList();
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count && Left(boxes[j]) < Left(boxes[i]) + boxes[i].size.x; j++)
                {
                    GameObject a = boxes[i].gameObject, b = boxes[j].gameObject;
                    if (!Overlap(boxes[i], boxes[j])) continue;
                    now.Add((a, b));
                    now.Add((b, a));
                    if (touching.Contains((a, b))) continue;
                    // Any two overlapping boxes count as triggers and pass through each other;
                    // Unity raises OnTriggerEnter2D only when a collider is set as a trigger and
                    // one of the pair has a Rigidbody2D.
                    Send(a, "OnTriggerEnter2D", boxes[j]);
                    Send(b, "OnTriggerEnter2D", boxes[i]);
                }
            touching = now;
            Active().ForEach(g => Send(g, "Update"));
            Active().ForEach(g => Send(g, "LateUpdate"));
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            Input.buttonUp = Input.keyDown = null;
            frameCount++;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { }
    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        static Scene active;

        /// <summary>The host registers each scene in build order with the code that builds it.</summary>
        public static void Register(string name, Action build) => scenes.Add((name, build));
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) => LoadScene(scenes.FindIndex(s => s.name == name));
        public static void LoadScene(int index)
        {
            active = new Scene { name = scenes[index].name, buildIndex = index };
            Engine.Load(scenes[index].build);
        }
    }
}
