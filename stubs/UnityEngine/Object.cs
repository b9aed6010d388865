// Stand-in for the Unity engine: the object model the game's scripts use (objects, components, transforms).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

        /// <summary>
        /// A component passed here fails the cast and throws in this stub, unlike Unity, which
        /// keeps the component's whole GameObject across loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        /// <summary>
        /// Only a GameObject can be destroyed in this stub; a component fails the cast and throws,
        /// unlike Unity, which removes just that component.
        /// </summary>
        public static void Destroy(Object target) { EngineHost.Destroy((GameObject)target); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            EngineHost.Objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) EngineHost.Activated(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy && !EngineHost.building) EngineHost.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public IEnumerable<T> GetComponents<T>() where T : Component { return components.OfType<T>(); }

        public static GameObject Find(string name)
        {
            return EngineHost.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined just gives null in this stub, unlike Unity, which throws.
            return EngineHost.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                if (!was && value && this is MonoBehaviour behaviour && gameObject.activeInHierarchy && !EngineHost.building) EngineHost.Wake(behaviour);
            }
        }
    }

    public class Collider : Behaviour { }

    public class Renderer : Behaviour { }

    public class Animator : Behaviour { }

    public class Sprite : Object { }
}
