// Stand-in for the Unity engine's object model (Object, GameObject, Component and the behaviours).
// Unity is the host and cannot run here: this keeps the engine's names and meanings so the game's
// scripts run, and the host program sends the lifecycle messages through SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;

        public virtual string name { get { return _name; } set { _name = value; } }
    }

    public class GameObject : Object
    {
        readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)_components[0]; } }

        public bool activeSelf { get; private set; }

        /// <summary>
        /// Only the flag changes here, whereas Unity also sends OnEnable or OnDisable to the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Nothing is called on the new component here, whereas Unity runs its Awake (and OnEnable)
        /// during AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
                if (component is T found)
                    return found;
            return default(T);
        }

        internal List<Component> components { get { return _components; } }

        /// <summary>
        /// Calls the named method, public or not, on each component of this object that has one.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // A name that no component has is skipped silently here, whereas Unity's SendMessage
            // by default logs an error when no component receives the message.
            foreach (Component component in _components.ToArray())
            {
                for (Type type = component.GetType(); type != null; type = type.BaseType)
                {
                    MethodInfo method = type.GetMethod(methodName,
                        BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                    if (method != null)
                    {
                        method.Invoke(component, null);
                        break;
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in gameObject.components)
                if (component is T match)
                    found.Add(match);
            return found.ToArray();
        }

        /// <summary>
        /// This object first, then its children depth first.
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeSelf)
                return default(T);

            T found = GetComponent<T>();
            if (found != null)
                return found;

            for (int i = 0; i < transform.childCount; i++)
            {
                found = transform.GetChild(i).GetComponentInChildren<T>(includeInactive);
                if (found != null)
                    return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }
}
