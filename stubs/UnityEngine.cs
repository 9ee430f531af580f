// A plain stand-in for the Unity engine: the members the scripts call, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 zero => default;
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -1 * b;
        public static Vector3 operator *(float f, Vector3 a) => new(f * a.x, f * a.y, f * a.z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
        public static Color operator +(Color p, Color q) => new(p.r + q.r, p.g + q.g, p.b + q.b, p.a + q.a);
        public static Color operator -(Color p, Color q) => new(p.r - q.r, p.g - q.g, p.b - q.b, p.a - q.a);
    }

    public class Texture2D
    {
        public string name;
    }

    public class Material
    {
        Dictionary<string, Texture2D> textures = new();
        public void SetTexture(string name, Texture2D value) => textures[name] = value;
        public Texture2D GetTexture(string name) => textures.GetValueOrDefault(name);
    }

    public class GameObject
    {
        public static List<GameObject> all = new();
        public string name;
        public string tag;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new();
        internal IEnumerable<MonoBehaviour> scripts => components.OfType<MonoBehaviour>();
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
        /// <summary>
        /// Unlike Unity, deactivating calls no OnDisable and does not reach children, so scripts of
        /// a child under a hidden parent keep running.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value && !activeSelf)
            {
                activeSelf = true;
                scripts.ToList().ForEach(b => b.Enable());
            }
            activeSelf = value;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent;
        List<Transform> children = new();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Unlike Unity, world position is the parent position plus the local offset, ignoring
        /// parent rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = localEulerAngles };
            set => localEulerAngles = value.eulerAngles;
        }
        /// <summary>
        /// Unlike Unity, forward is built from this transform's own angles only, without the
        /// parent's rotation.
        /// </summary>
        public Vector3 forward => Direction(localEulerAngles.x, localEulerAngles.y);
        public Vector3 right => Direction(0, localEulerAngles.y + 90);
        static Vector3 Direction(float pitch, float yaw)
        {
            double p = pitch * Math.PI / 180, y = yaw * Math.PI / 180;
            return new Vector3((float)(Math.Sin(y) * Math.Cos(p)), (float)-Math.Sin(p), (float)(Math.Cos(y) * Math.Cos(p)));
        }
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        HashSet<string> done = new();
        internal void Send(string message, params object[] args) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        internal void Once(string message)
        {
            if (done.Add(message))
            {
                Send(message);
            }
        }
        internal void Enable()
        {
            Once("Awake");
            Send("OnEnable");
        }
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Camera : Component
    {
        public float farClipPlane;
        public static Camera main => GameObject.all.Find(g => g.activeSelf && g.CompareTag("MainCamera"))?.GetComponent<Camera>();
    }

    public class CharacterController : Component
    {
        public bool enabled = true;
        public float floor;
        public bool isGrounded => transform.position.y <= floor;
        /// <summary>
        /// Unlike Unity, which stops at colliders, the fall here runs at a constant 9.81 units per
        /// second and stops at the floor height.
        /// </summary>
        public void SimpleMove(Vector3 speed)
        {
            var position = transform.position + Time.deltaTime * new Vector3(speed.x, Physics.gravity.y, speed.z);
            position.y = Math.Max(position.y, floor);
            transform.position = position;
        }
    }

    public class Rigidbody : Component
    {
    }

    public class Collider : Component
    {
        public float radius;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class Time
    {
        public static int frameCount;
        public static float deltaTime = 1 / 60f;
        public static float time => frameCount * deltaTime;
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static bool[] buttons = new bool[3];
        internal static bool[] last = new bool[3];
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => Math.Sign(GetAxis(axisName));
        public static bool GetMouseButtonDown(int button) => buttons[button] && !last[button];
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public static class Random
    {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerLoop
    {
        public static Action<string> build;
        public static string scene;
        internal static string next;
        static List<(IEnumerator routine, float due)> routines = new();
        static HashSet<(Collider, Collider)> touching = new();
        static List<MonoBehaviour> Scripts() => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.scripts).ToList();
        public static void Load(string name)
        {
            scene = name;
            next = null;
            GameObject.all.Clear();
            routines.Clear();
            build(name);
            Scripts().ForEach(b => b.Enable());
        }
        /// <summary>
        /// Each frame runs exactly one FixedUpdate, unlike Unity's fixed timestep, which may run
        /// zero or several.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Scripts().ForEach(b => b.Once("Start"));
            Scripts().ForEach(b => b.Send("FixedUpdate"));
            Triggers();
            Scripts().ForEach(b => b.Send("Update"));
            foreach (var entry in routines.Where(r => Time.time >= r.due - 0.0001f).ToList())
            {
                routines.Remove(entry);
                Resume(entry.routine);
            }
            Input.last = (bool[])Input.buttons.Clone();
            if (next != null)
            {
                Load(next);
            }
        }
        /// <summary>
        /// A routine yielding anything but WaitForSeconds is due at once. One started in Update
        /// therefore resumes later in the same frame, unlike Unity, which waits for the next frame.
        /// </summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }
        /// <summary>
        /// Unlike Unity, which needs a Rigidbody and trigger colliders, any two active colliders
        /// touch here when their centres are closer than their radii summed.
        /// </summary>
        static void Triggers()
        {
            var colliders = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).ToList();
            foreach (var a in colliders)
            {
                foreach (var b in colliders.Where(b => b != a))
                {
                    bool inside = (a.transform.position - b.transform.position).magnitude < a.radius + b.radius;
                    if (inside ? touching.Add((a, b)) : touching.Remove((a, b)))
                    {
                        a.gameObject.scripts.ToList().ForEach(s => s.Send(inside ? "OnTriggerEnter" : "OnTriggerExit", b));
                    }
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color;
    }

    public class Image : Graphic
    {
    }

    public class Text : Graphic
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => PlayerLoop.next = sceneName;
    }
}
