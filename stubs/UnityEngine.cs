// Plain stand-in for the Unity engine, which is not rebuilt here: only what the game's scripts call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void DontDestroyOnLoad(Object target)
        {
            // No scenes are loaded here, so there is nothing to keep.
        }
        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }
    }
    public class GameObject : Object
    {
        public string name;
        public string tag;
        private readonly List<Component> components = new List<Component>();
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }
        /// <summary>
        /// Calls the named method, public or not, on each component, as the engine does with Start
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, value == null ? null : new[] { value });
                }
            }
        }
    }
    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }
    public class MonoBehaviour : Component
    {
    }
    public class Collider : Component
    {
    }
    public static class Time
    {
        // Seconds since start; the host advances it.
        public static float time;
    }
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
