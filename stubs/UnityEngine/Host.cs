// Stand-in for the Unity player and editor (not the engine itself): what the scene files, the player
// loop, physics and the event system do for the game's scripts, driven by the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal const float deltaTime = 0.02f;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo[]> messages = new Dictionary<(Type, string), MethodInfo[]>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static AsyncOperation loading;
        internal static bool building;
        internal static int frame;
        internal static double time;

        public static bool HasQuit { get; internal set; }

        /// <summary>
        /// Adds a scene to the build list: its name and the code that builds its objects.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static void LoadScene(string name)
        {
            Load(scenes.FindIndex(scene => scene.Key == name));
        }

        /// <summary>
        /// Destroys the current scene's objects, builds the new ones, then wakes those that are active.
        /// </summary>
        static void Load(int index)
        {
            foreach (GameObject root in Roots().ToList())
            {
                Object.Destroy(root);
            }
            coroutines.Clear();
            loading = null;
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject root in Roots().Where(root => root.activeSelf).ToList())
            {
                Enable(root);
            }
        }

        internal static AsyncOperation BeginLoad(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene " + index + " is not in the build list");
                return null;
            }
            return loading = new AsyncOperation { sceneIndex = index };
        }

        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(go => go.transform.parent == null);
        }

        /// <summary>
        /// Fills fields as a scene file would, private ones included: name, value, name, value, ...
        /// A dotted name reaches into a nested serializable object, made when it is missing.
        /// </summary>
        public static void Set(Component component, params object[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                object target = component;
                string[] path = ((string)namesAndValues[i]).Split('.');
                for (int step = 0; step < path.Length; step++)
                {
                    FieldInfo field = target.GetType().GetField(path[step], Members)
                        ?? throw new ArgumentException(target.GetType().Name + " has no field " + path[step]);
                    object value = step == path.Length - 1 ? namesAndValues[i + 1] : field.GetValue(target) ?? Activator.CreateInstance(field.FieldType, true);
                    field.SetValue(target, value);
                    target = value;
                }
            }
        }

        /// <summary>
        /// One frame: a pending scene load, Start where due, Update, then the coroutines that are due.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += deltaTime;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            if (loading != null)
            {
                if (loading.allowSceneActivation)
                {
                    Load(loading.sceneIndex);
                }
                else
                {
                    loading.progress = Math.Min(loading.progress + 0.25f, 0.9f);
                }
            }
            List<Behaviour> live = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Behaviour>()).ToList();
            foreach (Behaviour behaviour in live.Where(b => !b.started && b.enabled))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (Behaviour behaviour in live.Where(b => b.enabled && b.gameObject.activeInHierarchy))
            {
                Send(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && frame >= coroutine.frame && time + 1e-6 >= coroutine.resumeAt)
                {
                    coroutine.Step();
                }
            }
            keysDown.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / deltaTime); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Clicks as the event system does: only an active, interactable button that no CanvasGroup
        /// above it keeps from raycasts. Returns whether the click reached it.
        /// </summary>
        public static bool Click(Button button)
        {
            bool blocked = !button.gameObject.activeInHierarchy || !button.interactable;
            for (Transform t = button.transform; t != null; t = t.parent)
            {
                blocked |= t.GetComponent<CanvasGroup>()?.blocksRaycasts == false;
            }
            if (!blocked)
            {
                button.onClick.Invoke();
            }
            return !blocked;
        }

        /// <summary>
        /// The key is down during the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            keysPressed.Add(key);
        }

        public static IEnumerable<string> Prefs()
        {
            return PlayerPrefs.values.Select(pair => pair.Key + " = " + pair.Value);
        }

        internal static void Enable(GameObject go)
        {
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToList())
            {
                Wake(behaviour);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Enable(child.gameObject);
                }
            }
        }

        internal static void Wake(Behaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Disable(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Disable(child.gameObject);
                }
            }
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToList())
            {
                if (behaviour.awoken && behaviour.enabled)
                {
                    Send(behaviour, "OnDisable");
                }
            }
            coroutines.RemoveAll(c => c.owner.gameObject == go);
        }

        /// <summary>
        /// Calls a message by name, private ones included, with the value when the method takes one.
        /// Returns whether the behaviour has such a method.
        /// </summary>
        internal static bool Send(Behaviour behaviour, string message, object value = null)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo[] found))
            {
                messages[(type, message)] = found = type.GetMethods(Members).Where(m => m.Name == message).ToArray();
            }
            MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (method != null)
            {
                Guard(() => method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value }));
            }
            return method != null;
        }

        /// <summary>
        /// Logs an exception and goes on, as the player does.
        /// </summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception thrown = e is TargetInvocationException invocation ? invocation.InnerException : e;
                Debug.LogError(thrown.GetType().Name + ": " + thrown.Message);
            }
        }
    }
}
