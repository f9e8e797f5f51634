// A stand-in for the Unity engine: the members that the scripts call, with plain behaviour,
// so that they compile and run. No renderer, physics engine or sound: the start sends the
// collision and trigger messages, and a played clip is only printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
        public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black { get { return new Color { a = 1 }; } }
    }

    public enum KeyCode { Space, E }

    public class GameObject
    {
        internal static List<GameObject> scene = new List<GameObject>();   // the loaded scene's objects
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }
        public static GameObject Find(string name) { return scene.FirstOrDefault(o => o.activeSelf && o.name == name); }
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public bool CompareTag(string tag) { return this.tag == tag; }
        public void SetActive(bool value) { activeSelf = value; }
        // Calls the method on each of the object's scripts, as the physics does with its messages
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        internal void Call(string methodName, params object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
    }

    public class Collider : Component { }

    public class Collision { public GameObject gameObject; }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public void AddForce(Vector3 force) { velocity = velocity + force * (Time.deltaTime / mass); }
    }

    public class AudioClip { public string name; }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// Play only prints the clip's name and sets isPlaying, which never turns false here,
        /// unlike Unity, where it does once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; Console.WriteLine("(sound) " + clip.name); }
    }

    public static class GUI
    {
        public static Color backgroundColor;
        public static List<string> labels = new List<string>();   // the buttons drawn in the last frame
        public static string clicked;                             // the button that the player clicks in this frame
        /// <summary>
        /// The rect is ignored: a button counts as pressed when its text equals the click command's
        /// text, unlike Unity, which checks the mouse within the rect.
        /// </summary>
        public static bool Button(Rect position, string text) { labels.Add(text); return text == clicked; }
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();   // held by the start
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>
        /// Returns the value last set by the start, or 0 if unset, with none of Unity's keyboard
        /// smoothing toward that value.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string[] levels = new string[0];   // the build list, which the start fills
        public static Action<string> buildScene;         // builds a scene's objects, which the start sets
        public static int loadedLevel;
        public static string loadedLevelName { get { return levels[loadedLevel]; } }
        static string nextLevel;

        public static void LoadLevel(string name) { nextLevel = name; }
        public static void LoadLevel(int index) { nextLevel = levels[index]; }

        // Replaces the scene's objects by those of the named scene at once
        public static void OpenLevel(string name)
        {
            nextLevel = null;
            loadedLevel = Array.IndexOf(levels, name);
            GameObject.scene.Clear();
            GUI.labels.Clear();
            buildScene(name);
        }

        // One frame: FixedUpdate, the rigidbodies' motion, then the contacts that the start sends,
        // Update, LateUpdate and OnGUI; each script gets Start once before its first call
        public static void RunFrame(Action contacts = null)
        {
            Time.time += Time.deltaTime;
            GUI.labels.Clear();
            Call("FixedUpdate");
            // Bodies move by velocity alone, once a frame: unlike Unity there is no gravity, drag
            // or collision, so a jump's upward velocity stays.
            foreach (Rigidbody body in GameObject.scene.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            contacts?.Invoke();
            Call("Update");
            Call("LateUpdate");
            Call("OnGUI");
            GUI.clicked = null;
            if (nextLevel != null)
                OpenLevel(nextLevel);
        }

        static List<MonoBehaviour> Scripts()
        {
            return GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
        }

        static void Call(string methodName)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
                script.Call(methodName);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
