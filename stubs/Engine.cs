// Stand-in for the Unity engine's objects and life cycle (UnityEngine): these machines have no Unity.
// It keeps the objects of one scene, sends Awake, OnEnable and OnDisable as Unity does, and runs a
// frame (Update, then coroutines) each time Engine.RunFrame is called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // There is one scene, so nothing is destroyed on a load.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string name;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool running;

        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Engine.Coroutine { owner = this, steps = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
        }

        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        // Keeps the world position, as Unity's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
            Engine.Refresh(gameObject);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class CanvasRenderer : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The engine's own loop: not part of Unity's API, it is what the host calls.
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wakeTime;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static float time { get; private set; }

        // Advances the time by deltaTime, calls Update on each active behaviour and resumes the
        // coroutines whose wait is over.
        public static void RunFrame(float deltaTime)
        {
            time += deltaTime;
            foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.running)
                {
                    behaviour.Send("Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.Where(c => c.wakeTime <= time).ToList())
            {
                if (coroutines.Contains(coroutine))
                {
                    Step(coroutine);
                }
            }
        }

        // Starts a new scene: every object and coroutine is dropped and the time starts again.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            time = 0;
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.steps.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wakeTime = time + ((coroutine.steps.Current as WaitForSeconds)?.seconds ?? 0);
        }

        // Sends Awake and OnEnable to the behaviours of root and its children that have become
        // active in the hierarchy, and OnDisable to those that no longer are, stopping their coroutines.
        // Each is checked again before its message, so a message may itself deactivate objects.
        internal static void Refresh(GameObject root)
        {
            foreach (MonoBehaviour behaviour in root.components.OfType<MonoBehaviour>().ToList())
            {
                if (root.activeInHierarchy && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Send("Awake");
                }
                if (root.activeInHierarchy && behaviour.enabled && !behaviour.running)
                {
                    behaviour.running = true;
                    behaviour.Send("OnEnable");
                }
                else if (!root.activeInHierarchy && behaviour.running)
                {
                    behaviour.running = false;
                    coroutines.RemoveAll(c => c.owner == behaviour);
                    behaviour.Send("OnDisable");
                }
            }
            for (int i = 0; i < root.transform.childCount; i++)
            {
                Refresh(root.transform.GetChild(i).gameObject);
            }
        }
    }
}
