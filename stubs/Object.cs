// Stand-in for the game engine's objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Copies the object with its components and children into the running scene; references
        // inside the copied hierarchy point at the copy, as in the engine.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = original.Copy(map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var b in map.Values.OfType<MonoBehaviour>())
                for (var type = b.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(b) is Object o && map.TryGetValue(o, out var mapped))
                            field.SetValue(b, mapped);
            foreach (var b in map.Values.OfType<MonoBehaviour>())
                Engine.Send(b, "Awake");
            return copy;
        }

        /// <summary>
        /// Only a GameObject can be passed here, while Unity's Destroy takes any Object. The object
        /// is queued and removed by a later Engine.Step once its delay has run down.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            Engine.destroying.Add((obj, t));
        }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new() => Add(new T());
        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            // Awake is sent at once even when the object is inactive, whereas Unity waits until
            // the object first becomes active.
            if (component is MonoBehaviour b) Engine.Send(b, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method, private too, on each of this object's scripts that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script handles is ignored here, while Unity's SendMessage logs an
            // error by default.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
        }

        /// <summary>
        /// An undefined tag gives null or an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            copy.transform.localScale = transform.localScale;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.Clone();
                clone.gameObject = copy;
                clone.destroyed = false;
                if (clone is MonoBehaviour b) b.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in transform.children)
            {
                var childCopy = child.gameObject.Copy(map).transform;
                childCopy.parent = copy.transform;
                childCopy.local = child.local;
                childCopy.localRotation = child.localRotation;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal object Clone() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
    }

    // Position and rotation are kept relative to the parent; the public ones are the world's.
    public class Transform : Component
    {
        internal Vector3 local;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? local : parent.position + parent.rotation * Vector3.Scale(parent.localScale, local);
            set => local = parent == null ? value : Vector3.Unscale(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.localScale);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var (p, r) = (position, rotation);
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                (position, rotation) = (p, r);
            }
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }
}
