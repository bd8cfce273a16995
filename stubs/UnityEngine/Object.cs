// Stand-in for the Unity engine, a host program that is not rebuilt here: only the members that the
// menu scripts, the example and the tests call. The stand-in has no hierarchy of objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // Null or destroyed reads as false, as in the engine.
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        // Destroys obj that much game time later; an object already marked keeps its first deadline.
        public static void Destroy(Object obj, float t = 0f) => FrameLoop.MarkForDestroy(obj, t);
    }

    public class GameObject : Object
    {
        public string name;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                FrameLoop.Register(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Without a hierarchy an object has no children: this looks at its own components.
        public T GetComponentInChildren<T>() where T : Component => GetComponent<T>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Animator : Behaviour
    {
    }
}
