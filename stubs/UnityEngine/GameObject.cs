// Stand-in for the Unity engine: GameObject (components, activation, tags, finding objects).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isPrefab;
        internal bool dontDestroyOnLoad;
        internal bool inBuild;          // created by a running scene builder: woken after the builder returns
        Transform ownTransform;

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            inBuild = EngineHost.building;
            EngineHost.liveObjects.Add(this);
        }

        /// <summary>
        /// Any string can be set as the tag in this stub, unlike Unity, which throws a
        /// UnityException when the tag is not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = ownTransform.parentTransform;
                return activeSelfFlag && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// This stub only compares strings, unlike Unity, which logs an error when the given tag is
        /// not defined in the project.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfFlag)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            bool now = activeInHierarchy;
            if (!was && now)
            {
                EngineHost.Activate(this);
            }
            else if (was && !now)
            {
                EngineHost.Deactivate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds a component, adding the ones its [RequireComponent] attributes name first.</summary>
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return ownTransform;
            }
            for (Type t = componentType; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (RequireComponent req in t.GetCustomAttributes(typeof(RequireComponent), false))
                {
                    // Only the first type of each [RequireComponent] is added here, unlike Unity,
                    // which also adds the second and third types the attribute can name.
                    Type needed = req.m_Type0;
                    if (needed != null && !needed.IsAbstract && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(componentType) != null)
            {
                Debug.LogError("The component " + componentType.Name + " can't be added because " + name + " already contains the same component.");
                return null;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && !inBuild && !isPrefab && activeInHierarchy)
            {
                EngineHost.Wake(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        /// <summary>Self first, then the children depth first; only active objects unless includeInactive.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return default(T);
            }
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in ownTransform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>Self first, then each parent up to the root.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = ownTransform; t != null; t = t.parentTransform)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }
    }
}
