// Stand-in for the Unity engine, written for this project so that the game's scripts build and run
// without Unity: game objects, components and the transform hierarchy. Not Unity's own code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object counts as false.
        public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;

        // As in Unity, the object goes at the end of the frame.
        public static void Destroy(Object obj) => Host.doomed.Add(obj);

        internal static void DestroyNow(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            Transform transform = ((GameObject)obj).transform;
            Host.objects.Remove(transform.gameObject);
            transform.parent = null;
            transform.gameObject.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
        }

        public static T FindAnyObjectByType<T>() where T : Object => Host.Live<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only sets the flag: no OnEnable or OnDisable is sent, unlike Unity.
            active = value;
        }

        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);

        // Sends Reset, as the editor does when a component is added to a scene object.
        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next Host.Frame, where Unity runs it inside AddComponent on an
            // active object; Reset is also sent here outside the editor, where Unity's player does
            // not send it.
            T component = new T { gameObject = this };
            components.Add(component);
            Host.Send(component, "Reset");
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name => gameObject.name;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Keeps the local position, so the world position moves; Unity's parent setter
                // keeps the world position.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
    }

    public class SerializeField : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class ExecuteInEditMode : Attribute { }
}
