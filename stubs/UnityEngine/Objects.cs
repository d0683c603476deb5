// Plain stand-in for the game engine: scene objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        /// <summary>Every object of the loaded scene.</summary>
        internal static List<GameObject> all = new List<GameObject>();

        internal List<Component> components = new List<Component>();
        bool active_self = true;

        public string name;
        public int layer;
        public Transform transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(t);
        }

        public bool activeSelf { get { return active_self; } }

        public bool activeInHierarchy
        {
            get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag: unlike Unity, no OnEnable or OnDisable runs on the object's
        /// behaviours when it is switched.
        /// </summary>
        public void SetActive(bool value) { active_self = value; }

        public Component AddComponent(Type type)
        {
            // Awake is not called here, as Unity would call it when the component is added.
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        /// <summary>The components of type T on every active object.</summary>
        internal static List<T> Active<T>() { return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList(); }

        /// <summary>
        /// Matches the whole name only, while Unity also takes a slash-separated path through the
        /// hierarchy, which here matches nothing unless an object has that exact name.
        /// </summary>
        public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the named method (public or not) up to its first yield; the player goes on with it.</summary>
        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, Player.Flags, null, Type.EmptyTypes, null);
            Player.StartCoroutine(this, (IEnumerator)method.Invoke(this, null));
        }

        public void StopAllCoroutines() { Player.coroutines.RemoveAll(c => c.owner == this); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: assigning it keeps localPosition, so the world position moves, whereas
        /// Unity's parent setter keeps the world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>Turns by these degrees in local space.</summary>
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float nearClipPlane = 0.3f;

        /// <summary>Orthographic, 100 pixels a unit: from the camera's position along its forward axis.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position + transform.right * (position.x / 100) + transform.up * (position.y / 100), transform.forward);
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material(), new Material() };
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public float volume = 1;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
