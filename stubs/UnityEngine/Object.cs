// A plain stand-in for Unity's engine, not Unity itself: objects, components and the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // `if (!obj)` is true for null and for destroyed objects.
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, null);
        }

        // Copies the whole hierarchy; component fields that point inside the original point into
        // the copy.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = original.Copy(parent, copies);
            foreach (var component in copies.Values.OfType<Component>())
            {
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && copies.TryGetValue(value, out var inCopy))
                        {
                            field.SetValue(component, inCopy);
                        }
                    }
                }
            }
            Engine.Refresh(copy);
            return copy;
        }

        /// <summary>
        /// Only OnDisable runs here; Unity also calls OnDestroy on each destroyed behaviour.
        /// </summary>
        public static void DestroyImmediate(GameObject obj)
        {
            obj.transform.SetParent(null, false);
            foreach (var gameObject in obj.Subtree())
            {
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => b.live))
                {
                    behaviour.live = false;
                    Engine.Call(behaviour, "OnDisable");
                }
                gameObject.components.ForEach(c => c.destroyed = true);
                gameObject.destroyed = true;
                Engine.objects.Remove(gameObject);
            }
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        internal Object Clone()
        {
            // Every field is copied, private unserialized ones included, whereas Unity's
            // Instantiate copies only serialized fields and leaves the rest at their defaults.
            var clone = (Object)MemberwiseClone();
            if (clone is MonoBehaviour behaviour)
            {
                behaviour.awake = behaviour.live = behaviour.started = false;
            }
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public bool activeSelf => active;

        // An inactive parent hides its children.
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            Engine.Refresh(this);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }

        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject> { this };
            foreach (var child in transform.children.ToArray())
            {
                list.AddRange(child.gameObject.Subtree());
            }
            return list;
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            // The copy keeps the original's name, whereas Unity appends "(Clone)" to the name of
            // the copied root.
            var copy = new GameObject(name) { tag = tag, active = active };
            copies[this] = copy;
            copy.components.Clear();
            foreach (var component in components)
            {
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            copy.transform = (Transform)copies[transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parent = null;
            copy.transform.SetParent(parent, false);
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(copy.transform, copies);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    // Unity calls its messages (Awake, OnEnable, Start, Update...) by name, whatever their access.
    public class MonoBehaviour : Component
    {
        internal bool awake;
        internal bool live;
        internal bool started;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // No Awake or OnEnable runs on the new instance here, unlike Unity's CreateInstance.
            return Activator.CreateInstance<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent { get; internal set; }
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

        public Vector3 right => rotation * new Vector3(1, 0, 0);

        // Degrees in 0..360, read back in the order that Quaternion.Euler turns them.
        public Vector3 localEulerAngles
        {
            get
            {
                var q = localRotation;
                float Degrees(float radians) => (radians * 180f / System.MathF.PI + 360f) % 360f;
                return new Vector3(Degrees(System.MathF.Asin(Mathf.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
                    Degrees(System.MathF.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
                    Degrees(System.MathF.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform value, bool worldPositionStays)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = value;
            value?.children.Add(this);
            // Only the world position is kept; Unity also keeps the world rotation.
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class CreateAssetMenu : Attribute { }

    public class ExecuteInEditMode : Attribute { }
}
