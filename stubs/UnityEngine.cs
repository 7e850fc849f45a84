// Stand-in for the Unity engine, not Unity itself: only the members that the game's scripts call,
// and the engine's part (frames, coroutines, level loads) that the console host and the tests
// drive through Engine. Its state is static, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original)
        {
            return Copy((GameObject)original, original.name + "(Clone)");
        }

        static GameObject Copy(GameObject original, string name)
        {
            GameObject copy = new GameObject(name);
            // Component 0 is the transform, which the copy has of its own.
            foreach (Component component in original.components.Skip(1))
            {
                copy.Add((Component)component.MemberwiseClone());
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, child.gameObject.name).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Destroys a GameObject with its children at once; Unity waits for the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T[] FindObjectsOfType<T>()
        {
            return GameObject.live.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // Every object is a UI object here, so its transform is a RectTransform.
            transform = AddComponent<RectTransform>();
            live.Add(this);
        }

        public static GameObject Find(string name)
        {
            return live.FirstOrDefault(o => o.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Runs Awake at once, as Unity does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.started = false;
            }
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the routine up to its first yield; Engine resumes it once its WaitForSeconds is over.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void SetParent(Transform parent)
        {
            if (this.parent != null)
            {
                this.parent.children.Remove(this);
            }
            this.parent = parent;
            parent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
        public Vector2 sizeDelta;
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
    }

    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The last trigger set, for the host's screen and the tests.
        /// </summary>
        public string lastTrigger;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }

        /// <summary>
        /// One clip plays in each state here.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new AnimatorClipInfo[1];
        }
    }

    public struct AnimatorClipInfo
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// The max is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    /// <summary>
    /// The engine's part: frames, coroutines and level loads.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Builds the scene of the level that Application.LoadLevel names; the host sets it.
        /// </summary>
        public static Action<string> levelLoader;
        internal static string pendingLevel;
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float dueTime;
        }

        /// <summary>
        /// Start once before the first Update of each enabled behaviour, Update on the enabled
        /// ones, then the coroutines that are due, then a pending level load.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.enabled && !behaviour.started && GameObject.live.Contains(behaviour.gameObject))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.enabled && behaviour.started && GameObject.live.Contains(behaviour.gameObject))
                {
                    Send(behaviour, "Update");
                }
            }
            // A routine ends with its object, as in Unity.
            foreach (Routine routine in routines.ToArray())
            {
                if (!GameObject.live.Contains(routine.owner.gameObject))
                {
                    routines.Remove(routine);
                }
                else if (routine.dueTime <= Time.time)
                {
                    routines.Remove(routine);
                    Resume(routine.owner, routine.steps);
                }
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                foreach (GameObject gameObject in GameObject.live.ToArray())
                {
                    if (!Kept(gameObject))
                    {
                        Destroy(gameObject);
                    }
                }
                levelLoader(level);
            }
        }

        static bool Kept(GameObject gameObject)
        {
            Transform parent = gameObject.transform.parent;
            return gameObject.kept || (parent != null && Kept(parent.gameObject));
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator steps)
        {
            if (steps.MoveNext())
            {
                WaitForSeconds wait = steps.Current as WaitForSeconds;
                routines.Add(new Routine { owner = owner, steps = steps, dueTime = Time.time + (wait != null ? wait.seconds : 0) });
            }
        }

        internal static void Destroy(GameObject gameObject)
        {
            if (!GameObject.live.Remove(gameObject))
            {
                return;
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            foreach (Component component in gameObject.components)
            {
                Send(component, "OnDestroy");
            }
        }

        /// <summary>
        /// Calls a script's message method if it has one; an exception is logged and play goes
        /// on, as in Unity.
        /// </summary>
        internal static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                if (method != null)
                {
                    method.Invoke(component, null);
                }
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
