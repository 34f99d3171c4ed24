// Stand-in for the Unity engine, which can't run here: its objects, components and frames, written from
// what the game's scripts call, plus what a host (examples/Play, the tests) needs to build a scene and run frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static List<Object> live = new List<Object>();

        public Object()
        {
            Object.live.Add(this);
        }

        public string name { get; set; }

        /// <summary>
        /// Inactive objects are found too, since activeSelf is never checked, unlike Unity, which
        /// skips inactive objects; the first one made comes first.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object => Object.live.OfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => Object.live.OfType<T>().ToArray();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            GameObject copy = new GameObject(original.gameObject.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.gameObject.components)
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                Object.live.Add(clone);
            }
            return copy.GetComponent<T>();
        }

        /// <summary>
        /// Removal is immediate, unlike Unity, which destroys at the end of the frame; a destroyed
        /// component also stays in its GameObject's list for GetComponent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Object.live.Remove(obj);
            if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null);
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Object.Destroy(child.gameObject);
                }
                Object.live.Remove(gameObject.transform);
                Object.live.RemoveAll(gameObject.components.Contains);
            }
        }

        /// <summary>
        /// Passing a component throws on the cast, unlike Unity, which keeps the component's
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static bool operator ==(Object x, Object y) => (x is null || !Object.live.Contains(x)) ? (y is null || !Object.live.Contains(y)) : ReferenceEquals(x, y);

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = new Transform { gameObject = this };
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Inactive behaviours still get Start, Update and OnGUI from RunFrame, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }

        public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            this.components.Add(component);
            return component;
        }

        /// <summary>
        /// A missing receiver is silently ignored, unlike Unity, which reports an error by default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in this.components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => this.gameObject.transform;

        public string tag => this.gameObject.tag;

        public T GetComponent<T>() => this.gameObject.GetComponent<T>();

        internal virtual Component Clone() => (Component)this.MemberwiseClone();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        private bool started;

        /// <summary>
        /// The whole routine runs at once, ignoring what it yields, unlike Unity, which resumes it
        /// frame after frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }

        internal override Component Clone()
        {
            MonoBehaviour clone = (MonoBehaviour)base.Clone();
            clone.started = false;
            return clone;
        }

        internal void Call(string methodName, params object[] args)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            this.GetType().GetMethod(methodName, flags)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // The engine's frame, run by the host: Start on each behaviour not yet started, in the order they were
        // made, then Update, then OnGUI on every one still live.
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && behaviour != null)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (string methodName in new[] { "Update", "OnGUI" })
            {
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    if (behaviour != null)
                    {
                        behaviour.Call(methodName);
                    }
                }
            }
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        private Transform parentTransform;

        /// <summary>
        /// A child's position does not follow its parent here, unlike Unity.
        /// </summary>
        public Vector3 position { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Quaternion rotation { get; set; }

        public Transform parent
        {
            get => this.parentTransform;
            set => this.SetParent(value);
        }

        public int childCount => this.children.Count;

        public Transform GetChild(int index) => this.children[index];

        public void SetParent(Transform parent)
        {
            this.parentTransform?.children.Remove(this);
            this.parentTransform = parent;
            parent?.children.Add(this);
        }
    }
}
