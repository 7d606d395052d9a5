// Stand-in for the Unity engine: only the members that the scripts in src/ call, plus Engine, a
// plain player loop that plays the engine's part (frames, clock, input) so that the scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// As in the engine, an object reference tests true when it is not null.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }
    }

    public class Component : Object
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<KeyValuePair<IEnumerator, float>> coroutines = new List<KeyValuePair<IEnumerator, float>>();

        /// <summary>
        /// Runs the routine up to its first yield at once; Engine.Frame resumes it when its wait is over.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Step(routine);
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        internal void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                coroutines.Add(new KeyValuePair<IEnumerator, float>(routine, Engine.time + (wait != null ? wait.seconds : 0f)));
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        private string _name;

        public GameObject(string name)
        {
            _name = name;
            activeSelf = true;
            all.Add(this);
        }

        public bool activeSelf { get; private set; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            return all.Find(o => o.activeSelf && o._name == name);
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Input
    {
        internal static HashSet<int> down = new HashSet<int>();

        public static bool GetMouseButtonDown(int button)
        {
            return down.Contains(button);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The player loop. Each Frame moves the clock on, then, for the behaviours on active objects:
    /// Start once before the first Update, Update, due coroutines, LateUpdate.
    /// </summary>
    public static class Engine
    {
        internal static float time;
        private static HashSet<int> pressed = new HashSet<int>();

        public static void PressMouseButton(int button)
        {
            pressed.Add(button);
        }

        public static void Frame(float seconds)
        {
            time += seconds;
            Input.down.UnionWith(pressed);
            pressed.Clear();

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject o in GameObject.all.ToArray())
            {
                if (!o.activeSelf) continue;
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
                }
            }

            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started) continue;
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours) Call(b, "Update");
            foreach (MonoBehaviour b in behaviours)
            {
                foreach (KeyValuePair<IEnumerator, float> c in b.coroutines.ToArray())
                {
                    if (c.Value > time) continue;
                    b.coroutines.Remove(c);
                    b.Step(c.Key);
                }
            }
            foreach (MonoBehaviour b in behaviours) Call(b, "LateUpdate");

            Input.down.Clear();
        }

        private static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
