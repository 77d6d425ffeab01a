// Stand-in for the Unity engine (not the engine itself): the object model, with only the members
// that the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything a scene holds; false as a bool once destroyed.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Destruction, with all its callbacks, happens at once here, whereas Unity's Destroy waits
        /// until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.DestroyObject();
            }
            else if (obj is Component component)
            {
                component.gameObject.RemoveComponent(component);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.objects.ToList())
            {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the object with its children and components, and wakes the copy when it is active.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy)
            {
                Host.Enable(copy);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Only RectTransform among the listed types is used, to choose the kind of transform;
            // Unity's constructor also adds every other listed component, which this stub ignores.
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's Find also accepts a path through the hierarchy,
            // separated by slashes.
            return Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>
        /// Awake runs on the first activation, OnEnable on each; deactivating runs OnDisable and stops
        /// the object's coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (Host.building)
            {
                return;
            }
            if (!was && activeInHierarchy)
            {
                Host.Enable(this);
            }
            else if (was && !activeInHierarchy)
            {
                Host.Disable(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (component is Behaviour behaviour && activeInHierarchy && !Host.building)
            {
                Host.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method of that name on each behaviour here, as animation events and physics do.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Behaviour behaviour in components.OfType<Behaviour>().ToList())
            {
                received |= Host.Send(behaviour, methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        internal void RemoveComponent(Component component)
        {
            if (component is Behaviour behaviour && behaviour.awoken)
            {
                if (behaviour.enabled && activeInHierarchy)
                {
                    Host.Send(behaviour, "OnDisable");
                }
                Host.Send(behaviour, "OnDestroy");
            }
            Host.coroutines.RemoveAll(c => c.owner == component);
            components.Remove(component);
            component.destroyed = true;
        }

        internal void DestroyObject()
        {
            if (activeInHierarchy)
            {
                Host.Disable(this);
            }
            destroyed = true;
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.DestroyObject();
            }
            foreach (Behaviour behaviour in components.OfType<Behaviour>().Where(b => b.awoken).ToList())
            {
                Host.Send(behaviour, "OnDestroy");
            }
            components.ForEach(c => c.destroyed = true);
            transform.parent = null;
            Host.objects.Remove(this);
        }

        internal GameObject Copy(Transform parent)
        {
            // Each copied transform starts at the origin with no rotation, and Instantiate moves
            // only the root, so cloned children lose their place, unlike in Unity, which keeps
            // their offsets.
            GameObject copy = new GameObject(name, transform.GetType()) { tag = tag, active = active };
            copy.transform.parent = parent;
            foreach (Component component in components.Skip(1))
            {
                copy.Attach(component.Clone());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object first, then its active children depth first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null && child.gameObject.activeSelf)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        internal Component Clone()
        {
            // Fields are copied as they are, so a cloned script still refers to objects of the
            // original hierarchy, whereas Unity's Instantiate points such references at their
            // copies.
            Component copy = (Component)MemberwiseClone();
            if (copy is Behaviour behaviour)
            {
                behaviour.awoken = false;
                behaviour.started = false;
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
        internal bool awoken;
        internal bool started;
        bool isEnabled = true;

        /// <summary>
        /// Turning it on runs OnEnable, and off OnDisable, on an active object.
        /// </summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value != isEnabled)
                {
                    isEnabled = value;
                    if (awoken && gameObject.activeInHierarchy)
                    {
                        Host.Send(this, value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield now, and on from there in later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double resumeAt;

        internal void Step()
        {
            bool more = false;
            Host.Guard(() => more = routine.MoveNext());
            if (!more)
            {
                Host.coroutines.Remove(this);
                return;
            }
            frame = Host.frame + 1;
            // Only WaitForSeconds sets a delay; any other yielded value, such as a Coroutine that
            // Unity would wait on until it finishes, resumes in the next frame.
            resumeAt = routine.Current is WaitForSeconds wait ? Host.time + wait.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
