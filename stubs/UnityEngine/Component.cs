// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines) and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Something attached to a GameObject; the lookups forward to the GameObject.</summary>
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        internal override string GetName()
        {
            return owner == null ? "" : owner.name;
        }

        internal override void SetName(string value)
        {
            if (owner != null)
            {
                owner.name = value;
            }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return owner.GetComponentInParent<T>();
        }
    }

    /// <summary>A component that can be switched on and off; switching calls OnEnable/OnDisable.</summary>
    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (value == enabledFlag)
                {
                    return;
                }
                enabledFlag = value;
                if (this is MonoBehaviour mb && !destroyed)
                {
                    if (value)
                    {
                        if (mb.awoken && !owner.inBuild && owner.activeInHierarchy && !mb.onEnableCalled)
                        {
                            mb.onEnableCalled = true;
                            EngineHost.SendMessage(mb, "OnEnable", null);
                        }
                    }
                    else if (mb.onEnableCalled)
                    {
                        mb.onEnableCalled = false;
                        EngineHost.SendMessage(mb, "OnDisable", null);
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            // Unity's isActiveAndEnabled stays false until OnEnable has run. This stub reads only
            // the enabled flag and the object's activeInHierarchy, so it is already true inside
            // Awake of an enabled behaviour on an active object.
            get { return enabledFlag && owner != null && owner.activeInHierarchy; }
        }
    }

    /// <summary>Base of the game's scripts: message methods are found by name, coroutines run each frame.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool onEnableCalled;
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartRoutine(routine, null);
        }

        /// <summary>Starts the IEnumerator method of that name (any access level, declared here or on a base class).</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                // Only parameterless methods match here. Unity also has StartCoroutine(string,
                // object value) for an IEnumerator method that takes one argument, and this stub
                // lacks it.
                MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null && typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
                {
                    IEnumerator routine;
                    try
                    {
                        routine = (IEnumerator)m.Invoke(this, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException);
                        return null;
                    }
                    return StartRoutine(routine, methodName);
                }
            }
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        Coroutine StartRoutine(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            EngineHost.coroutines.Add(c);
            c.Advance();
            return c;
        }

        /// <summary>Stops every coroutine started by that method name on this behaviour, the running one too.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in EngineHost.coroutines)
            {
                if (c.owner == this && c.methodName == methodName)
                {
                    c.done = true;
                }
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in EngineHost.coroutines)
            {
                if (c.owner == this && c.routine == routine)
                {
                    c.done = true;
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>Suspends a coroutine for the given seconds of game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>A running coroutine: a stack of enumerators (nested IEnumerators run inside it) and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int waitFrame;
        double resumeTime;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready
        {
            get
            {
                return Time.frameCount > waitFrame && EngineHost.time + 1e-4 >= resumeTime && (waitFor == null || waitFor.done);
            }
        }

        /// <summary>Runs the coroutine to its next yield and records what it waits for.</summary>
        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    done = true;
                    Debug.LogException(e);
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        done = true;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator inner)
                {
                    stack.Push(inner);
                    continue;
                }
                // Any other yielded value, null included, waits only until the next frame in this
                // stub. Unity waits on the condition of the instructions it knows, such as an
                // AsyncOperation, which holds the coroutine until it is done.
                waitFrame = Time.frameCount;
                resumeTime = current is WaitForSeconds w ? EngineHost.time + w.seconds : 0;
                waitFor = current as Coroutine;
                return;
            }
        }
    }
}
