// Stand-in for the Unity engine: its objects, components and the frame loop that drives them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This stub accepts only a GameObject, and anything else throws an invalid cast. It
        /// removes the components from the frame loop at once and calls only OnDisable. Unity also
        /// accepts components, delays destruction until after the current Update loop, and calls
        /// OnDestroy as well.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = (GameObject)obj;
            foreach (var component in gameObject.components)
            {
                EngineLoop.live.Remove(component);
                EngineLoop.Call(component, "OnDisable");
            }
        }

        // Nothing to do without scene loads.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { name = name, gameObject = this };
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { name = name, gameObject = this, transform = transform };
            components.Add(component);
            EngineLoop.live.Add(component);
            EngineLoop.Call(component, "Awake");
            EngineLoop.Call(component, "OnEnable");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform;
    }

    public class Transform : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add((EngineLoop.time + time, this, methodName));
        }
    }

    // The host's side of the engine: runs frames.
    public static class EngineLoop
    {
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        static List<Action> later = new List<Action>();
        internal static float time;

        // Runs an action at the start of the next frame, as a device's answer arrives.
        public static void Later(Action action)
        {
            later.Add(action);
        }

        // Runs one frame of the given length: answers that arrived, Start, Update, then due invokes.
        public static void RunFrame(float seconds)
        {
            time += seconds;
            Input.NextFrame();
            var arrived = later;
            later = new List<Action>();
            arrived.ForEach(action => action());
            foreach (var component in live.ToArray())
            {
                if (!component.started)
                {
                    component.started = true;
                    Call(component, "Start");
                }
            }
            foreach (var component in live.ToArray())
                Call(component, "Update");
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.due <= time)
                {
                    invokes.Remove(invoke);
                    if (live.Contains(invoke.target))
                        Call(invoke.target, invoke.method);
                }
            }
        }

        internal static void Call(MonoBehaviour component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
        }
    }
}
