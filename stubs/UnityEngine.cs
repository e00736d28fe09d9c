// Stand-in for the Unity engine's core types (UnityEngine): a plain replacement that lets the
// project's code run outside the engine. It is not the engine; only the members that the project
// calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null, as in the engine.
    /// </summary>
    public class Object
    {
        private bool m_destroyed;
        private string m_name;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Destroys the object at once; a GameObject takes its components and children with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                obj.DestroyNow();
            }
        }

        internal virtual void DestroyNow()
        {
            m_destroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = ReferenceEquals(a, null) || a.m_destroyed;
            bool bIsNull = ReferenceEquals(b, null) || b.m_destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// An object of a scene: a RectTransform and the components added to it.
    /// </summary>
    public sealed class GameObject : Object
    {
        private readonly List<Component> m_components = new List<Component>();
        private bool m_activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
        }

        public Transform transform
        {
            get { return (Transform)m_components[0]; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool isStatic { get; set; }

        /// <summary>
        /// Shows or hides the object; hiding calls OnDisable on each enabled behaviour that it hides.
        /// </summary>
        public void SetActive(bool value)
        {
            List<Behaviour> hidden = activeInHierarchy && !value
                ? AllBehaviours().Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList()
                : new List<Behaviour>();
            m_activeSelf = value;
            foreach (Behaviour behaviour in hidden)
            {
                if (behaviour != null)
                {
                    EngineLoop.Call(behaviour, "OnDisable");
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            m_components.Add(component);
            EngineLoop.Register(component as MonoBehaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            return m_components.OfType<T>().FirstOrDefault();
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            foreach (Transform child in transform.Cast<Transform>().ToList())
            {
                child.gameObject.DestroyNow();
            }
            transform.SetParent(null);
            foreach (Component component in m_components)
            {
                component.DestroyNow();
                EngineLoop.Unregister(component as MonoBehaviour);
            }
        }

        private IEnumerable<Behaviour> AllBehaviours()
        {
            return m_components.OfType<Behaviour>()
                .Concat(transform.Cast<Transform>().SelectMany(child => child.gameObject.AllBehaviours()));
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A component that can be enabled and disabled.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// A scripted behaviour: EngineLoop calls its Start, Update and coroutines.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;

        /// <summary>
        /// Runs the routine to its first yield at once, then a step a frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            EngineLoop.Register(coroutine);
            return coroutine;
        }
    }

    /// <summary>
    /// A running routine; a routine that yields one waits until it has finished.
    /// </summary>
    public sealed class Coroutine
    {
        private readonly IEnumerator m_routine;

        internal Coroutine(IEnumerator routine)
        {
            m_routine = routine;
            Step();
        }

        internal bool IsDone { get; private set; }

        internal void Step()
        {
            Coroutine awaited = m_routine.Current as Coroutine;
            if (awaited == null || awaited.IsDone)
            {
                IsDone = !m_routine.MoveNext();
            }
        }
    }

    /// <summary>
    /// An asset that is not a GameObject.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            return (ScriptableObject)Activator.CreateInstance(type, true);
        }
    }

    /// <summary>
    /// Place of an object in the hierarchy. Positions and rotations are kept in world space.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> m_children = new List<Transform>();
        private Transform m_parent;

        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return m_parent; }
        }

        public Transform root
        {
            get { return m_parent == null ? this : m_parent.root; }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        /// <summary>
        /// Moves this transform under a new parent, as its last child, keeping its world position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            m_parent = newParent;
            if (newParent != null)
            {
                newParent.m_children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        public Transform Find(string childName)
        {
            return m_children.FirstOrDefault(child => child.name == childName);
        }

        public int GetSiblingIndex()
        {
            return m_parent.m_children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            m_parent.m_children.Remove(this);
            m_parent.m_children.Insert(index, this);
        }

        public IEnumerator GetEnumerator()
        {
            return m_children.ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// Transform of a UI element, with its size and pivot.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta { get; set; }

        public Rect rect
        {
            get { return new Rect(sizeDelta); }
        }

        public Vector2 offsetMin { get; set; }

        public Vector2 offsetMax { get; set; }
    }

    public struct Rect
    {
        public Rect(Vector2 size)
        {
            this.size = size;
        }

        public Vector2 size { get; set; }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The point a fraction t (clamped to 0..1) of the way from a to b.
        /// </summary>
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            Vector3 point = Vector3.Lerp(a, b, t);
            return point;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        /// <summary>
        /// The point a fraction t (clamped to 0..1) of the way from a to b.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>
        /// Interpolates from a to b by t (clamped to 0..1) and normalizes the result.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    /// <summary>
    /// Time of the current frame, advanced by EngineLoop.RunFrame.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Controls whether a UI element and its children receive pointer events.
    /// </summary>
    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    /// <summary>
    /// Loads the text resources shipped in Resources/ beside the program.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }

    /// <summary>
    /// Player preferences, kept in memory.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return s_ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            s_ints[key] = value;
        }
    }
}
