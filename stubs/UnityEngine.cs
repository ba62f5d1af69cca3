/*
 * Stand-in of the Unity engine's API, not the engine: the scene's objects and components and the
 * engine's messages, with no rendering and no physics simulation. Engine is the host's side, which
 * Unity has no name for: Clear starts a fresh scene, Load ends its loading and Frame plays a frame.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static bool loading;

        /// <summary>
        /// Starts a fresh scene; its objects get no messages until Load.
        /// </summary>
        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            loading = true;
        }

        /// <summary>
        /// Ends loading: each active object gets Awake and OnEnable.
        /// </summary>
        public static void Load()
        {
            loading = false;
            foreach (var o in objects.ToArray())
            {
                if (o.activeSelf)
                    Live(o, true);
            }
        }

        /// <summary>
        /// Plays one frame: Start, FixedUpdate and Update for enabled behaviours on active objects,
        /// then the coroutines that are due in scaled time.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var message in new[] { null, "FixedUpdate", "Update" })
            {
                foreach (var o in objects.ToArray())
                {
                    foreach (var m in o.components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (!o.live || !m.enabled)
                            continue;
                        if (!m.started)
                        {
                            m.started = true;
                            Call(m, "Start");
                        }
                        if (message != null)
                            Call(m, message);
                    }
                }
            }
            foreach (var r in routines.ToArray())
            {
                if (r.wake <= Time.time && routines.Contains(r))
                    Step(r);
            }
        }

        internal static void Live(GameObject o, bool on)
        {
            if (o.live == on)
                return;
            o.live = on;
            foreach (var m in o.components.OfType<MonoBehaviour>().ToArray())
            {
                if (on)
                    Wake(m);
                else if (m.enabled)
                    Call(m, "OnDisable");
            }
            if (!on)
                routines.RemoveAll(r => r.owner.gameObject == o);
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awake)
            {
                m.awake = true;
                Call(m, "Awake");
            }
            if (m.enabled && m.gameObject.live)
                Call(m, "OnEnable");
        }

        /// <summary>
        /// Calls a message by name, even a private one; a script's exception is logged and play
        /// goes on, as in the engine.
        /// </summary>
        internal static void Call(MonoBehaviour m, string message, object argument = null)
        {
            var method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
                routines.Remove(r);
            else
                r.wake = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public float wake;
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// A copy of a GameObject, with its components and children.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var from = original as GameObject;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag, live = false, activeSelf = from.activeSelf };
            copy.transform.position = from.transform.position;
            copy.transform.eulerAngles = from.transform.eulerAngles;
            foreach (var c in from.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m)
                    m.awake = m.started = false;
                copy.components.Add(k);
            }
            foreach (var child in from.transform.children.ToArray())
                Instantiate(child.gameObject).transform.SetParent(copy.transform);
            if (copy.activeSelf && !Engine.loading)
                Engine.Live(copy, true);
            return copy as T;
        }

        /// <summary>
        /// Removes a GameObject, and its children, from the scene and from its parent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var o = (GameObject)obj;
            foreach (var child in o.transform.children.ToArray())
                Destroy(child.gameObject);
            o.transform.SetParent(null);
            o.live = false;
            Engine.objects.Remove(o);
            Engine.routines.RemoveAll(r => r.owner.gameObject == o);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool live = !Engine.loading;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!Engine.loading)
                Engine.Live(this, value);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (live && c is MonoBehaviour m)
                Engine.Wake(m);
            return c;
        }

        /// <summary>
        /// Finds active objects only.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.activeSelf && o.name == name);
        }

        /// <summary>
        /// Calls the method on every script of this object; the host reports triggers and
        /// collisions this way.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var m in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(m, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                if (gameObject != null && gameObject.live && this is MonoBehaviour m)
                    Engine.Call(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>
        /// Runs at once up to the first yield; WaitForSeconds resumes after that much scaled time.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 position, eulerAngles;
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(float x, float y, float z)
        {
            position += new Vector3(x, y, z);
        }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out var value) && value;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }
}
