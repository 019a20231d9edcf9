// Stands in for the Unity engine: Object, GameObject, Component, Behaviour and Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags { None = 0, DontSave = 52 }

    public class Object
    {
        internal bool m_destroyed;

        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        // A destroyed object equals null, as in Unity
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.m_destroyed;
            bool bNull = ReferenceEquals(b, null) || b.m_destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.Objects)
            {
                if (go.activeInHierarchy && go.GetComponent<T>() is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public static void Destroy(Object obj)
        {
            obj.m_destroyed = true;
            if (obj is GameObject go)
            {
                Engine.s_objects.Remove(go);
                go.m_components.ForEach(c => c.m_destroyed = true);
            }
        }

        // Only one scene is ever loaded here
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        private bool m_active = true;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.s_objects.Add(this);
        }

        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get { return m_active && !m_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            m_components.Add(component);
            if (component is MonoBehaviour behaviour && Engine.s_loaded && activeInHierarchy)
            {
                behaviour.Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in m_components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            m_active = value;
            // Objects that become active for the first time get their Awake now
            if (value && Engine.s_loaded)
            {
                Engine.WakeAll();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    // Position only: no rotation or scale
    public class Transform : Component
    {
        private List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition;
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // Keeps the world position, as Unity's SetParent does by default
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.m_children.Remove(this);
            parent = newParent;
            newParent?.m_children.Add(this);
            position = world;
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }
    }
}
