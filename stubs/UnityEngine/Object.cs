// A stand-in for the Unity engine, not the engine: objects, components and messages, written from
// how the game's scripts use them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>The object goes at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                Host.destroyQueue.Add(gameObject);
        }

        internal virtual bool IsGone => destroyed;

        static bool Alive(Object obj) => !ReferenceEquals(obj, null) && !obj.IsGone;

        public static implicit operator bool(Object obj) => Alive(obj);

        public static bool operator ==(Object a, Object b) =>
            Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object obj && this == obj;

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (value)
                Host.Awaken(this);
            else
                Host.routines.RemoveAll(routine => routine.owner.gameObject == this);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeSelf && !Host.loading && component is MonoBehaviour)
                Host.Awaken(this);
            return component;
        }

        /// <summary>Calls the one-argument method of that name on each MonoBehaviour of an active object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeSelf)
                return;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour)
                    Host.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool IsGone => destroyed || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public void Translate(Vector3 translation) => position += translation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine to its first yield now; the host resumes it in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeSelf)
            {
                System.Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return;
            }
            Host.Routine running = new Host.Routine { owner = this, body = routine };
            if (Host.Resume(running) && gameObject.activeSelf)
                Host.routines.Add(running);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }
}
