// Stand-in for the Unity engine: UnityEngine.Object (identity, destroyed-equals-null, Destroy, Instantiate,
// DontDestroyOnLoad) and ScriptableObject.
using System;

namespace UnityEngine
{
    /// <summary>Base of everything the engine owns; a destroyed object compares equal to null.</summary>
    public class Object
    {
        static int nextId;

        internal int instanceId = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return objectName;
        }

        internal virtual void SetName(string value)
        {
            objectName = value;
        }

        public int GetInstanceID()
        {
            return instanceId;
        }

        /// <summary>A shallow copy with a fresh identity (used by Instantiate).</summary>
        internal Object CloneRaw()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceId = ++nextId;
            copy.destroyed = false;
            return copy;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return IsNull(this);
            }
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>Destroys the object at the end of the frame (a GameObject with its children, or one component).</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                EngineHost.pendingDestroy.Add(obj);
            }
        }

        /// <summary>Keeps the object's root GameObject alive across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (target is Component c)
            {
                go = c.gameObject;
            }
            if (!IsNull(go))
            {
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject go)
            {
                return EngineHost.CloneHierarchy(go, null);
            }
            if (original is Component c)
            {
                return EngineHost.CloneHierarchy(c.gameObject, c);
            }
            Object copy = original.CloneRaw();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }
    }

    /// <summary>A data asset; CreateInstance calls its OnEnable.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            // Only OnEnable is sent here; Unity also calls Awake on a ScriptableObject made by
            // CreateInstance, before OnEnable.
            EngineHost.SendMessage(so, typeof(ScriptableObject), "OnEnable", null);
            return so;
        }
    }
}
