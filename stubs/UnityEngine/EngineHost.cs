// Stand-in for the Unity engine: the part Unity does for itself and the host asks for. Scenes built in code,
// the frame loop (Start, Update, coroutines, LateUpdate, OnGUI, deferred Destroy), the lifecycle messages found by
// reflection, Instantiate's hierarchy copy, and the host's calls to feed input, click UI and report trigger contacts.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Time.deltaTime of every frame.</summary>
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> liveObjects = new List<GameObject>();
        internal static readonly List<GameObject> prefabs = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Rect position, Texture image)> guiDraws = new List<(Rect, Texture)>();
        internal static bool building;
        internal static double time;
        internal static int frameCount;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Fade> fades = new List<Fade>();
        static readonly ConcurrentDictionary<(System.Type, string), MethodInfo> messages = new ConcurrentDictionary<(System.Type, string), MethodInfo>();
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static string pendingScene;

        sealed class Fade
        {
            public CanvasRenderer target;
            public float from, to, duration, elapsed;
        }

        /// <summary>Overrides where PlayerPrefs keeps its file.</summary>
        public static string PlayerPrefsPath { get; set; }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Name of the last loaded scene.</summary>
        public static string LoadedScene { get; private set; } = "";

        /// <summary>All live scene objects (DontDestroyOnLoad ones too, prefabs not), in creation order.</summary>
        public static List<GameObject> Objects
        {
            get { return new List<GameObject>(liveObjects); }
        }

        /// <summary>GUI.DrawTexture calls of the last frame.</summary>
        public static List<(Rect position, Texture image)> GuiDraws
        {
            get { return guiDraws; }
        }

        // ---- scenes ----

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Unloads, builds and activates the scene at once.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            if (CheckScene(name))
            {
                // Unity's SceneManager.LoadScene finishes in the next frame, but this call unloads
                // and builds before it returns. RequestScene keeps the deferred way, since Step
                // loads its pending scene at the start of the next frame.
                PerformLoad(name);
            }
        }

        internal static void RequestScene(string name)
        {
            if (CheckScene(name))
            {
                pendingScene = name;
            }
        }

        static bool CheckScene(string name)
        {
            if (name != null && scenes.ContainsKey(name))
            {
                return true;
            }
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return false;
        }

        // Destroys everything not kept by DontDestroyOnLoad, runs the builder without lifecycle calls, then wakes
        // what it built: object by object in creation order, Awake then OnEnable per component.
        static void PerformLoad(string name)
        {
            foreach (GameObject go in liveObjects.ToArray())
            {
                if (!go.destroyed && go.transform.parentTransform == null && !go.dontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
            LoadedScene = name;
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                building = false;
            }
            List<GameObject> created = liveObjects.FindAll(g => g.inBuild);
            foreach (GameObject go in created)
            {
                go.inBuild = false;
            }
            foreach (GameObject go in created)
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    WakeObject(go);
                }
            }
        }

        // ---- frames ----

        /// <summary>Runs one frame: input, pending scene, time, Start, Update, coroutines, LateUpdate, OnGUI, end of frame.</summary>
        public static void Step()
        {
            Input.Apply();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                PerformLoad(name);
            }
            // Game time moves by a fixed FrameTime of 0.02 s each Step, where Unity advances by
            // the real frame time. So a WaitForSeconds(0.1f) yielded in one Step resumes in the
            // fifth Step after it. No FixedUpdate or physics step runs in the loop.
            time += FrameTime;
            frameCount++;
            RunStarts();
            RunMessage("Update", true);
            ResumeCoroutines();
            RunMessage("LateUpdate", true);
            guiDraws.Clear();
            // OnGUI runs once per Step here, after LateUpdate, and GuiDraws is cleared just before
            // it. Unity calls OnGUI once per GUI event, which is often several times a frame.
            RunMessage("OnGUI", false);
            ProcessDestroys();
            AdvanceFades();
        }

        static void RunStarts()
        {
            foreach (GameObject go in liveObjects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.started && mb.awoken && mb.enabled && !mb.destroyed && go.activeInHierarchy)
                    {
                        mb.started = true;
                        if (SendMessage(mb, "Start", null) is IEnumerator routine)
                        {
                            mb.StartCoroutine(routine);
                        }
                    }
                }
            }
        }

        static void RunMessage(string message, bool needsStart)
        {
            foreach (GameObject go in liveObjects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && (needsStart ? mb.started : mb.awoken) && mb.enabled && !mb.destroyed && !go.destroyed && go.activeInHierarchy)
                    {
                        SendMessage(mb, message, null);
                    }
                }
            }
        }

        static void ResumeCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                }
                else if (c.Ready)
                {
                    c.Advance();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch)
                {
                    DestroyNow(o);
                }
            }
        }

        internal static void StartFade(CanvasRenderer target, float alpha, float duration)
        {
            fades.RemoveAll(f => f.target == target);
            if (duration <= 0)
            {
                target.SetAlpha(alpha);
                return;
            }
            fades.Add(new Fade { target = target, from = target.GetAlpha(), to = alpha, duration = duration });
        }

        static void AdvanceFades()
        {
            foreach (Fade f in fades.ToArray())
            {
                if (f.target == null)
                {
                    fades.Remove(f);
                    continue;
                }
                f.elapsed += FrameTime;
                float t = Math.Min(1f, f.elapsed / f.duration);
                f.target.SetAlpha(f.from + (f.to - f.from) * t);
                if (t >= 1f - 1e-5f)
                {
                    f.target.SetAlpha(f.to);
                    fades.Remove(f);
                }
            }
        }

        // ---- lifecycle ----

        /// <summary>Calls a message method (any access level, declared on the class or a base class) and logs what it throws.</summary>
        internal static object SendMessage(Object target, System.Type stopAt, string name, object arg)
        {
            MethodInfo m = messages.GetOrAdd((target.GetType(), name), key => FindMessage(key.Item1, stopAt, key.Item2));
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static object SendMessage(MonoBehaviour target, string name, object arg)
        {
            return SendMessage(target, typeof(MonoBehaviour), name, arg);
        }

        static MethodInfo FindMessage(System.Type type, System.Type stopAt, string name)
        {
            for (System.Type t = type; t != null && t != stopAt && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Collider))))
                    {
                        return m;
                    }
                }
            }
            return null;
        }

        /// <summary>Awake (once) then OnEnable (when enabled) for a behaviour on an active object.</summary>
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                SendMessage(mb, "Awake", null);
            }
            if (mb.enabled && !mb.onEnableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                SendMessage(mb, "OnEnable", null);
            }
        }

        static void WakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy)
                {
                    Wake(mb);
                }
            }
        }

        /// <summary>The object became active in the hierarchy: wake it and its active children.</summary>
        internal static void Activate(GameObject go)
        {
            if (go.isPrefab || go.inBuild || go.destroyed || !go.activeInHierarchy)
            {
                return;
            }
            WakeObject(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject);
                }
            }
        }

        /// <summary>The object became inactive in the hierarchy: OnDisable and coroutines stopped, children too.</summary>
        internal static void Deactivate(GameObject go)
        {
            if (go.isPrefab || go.inBuild)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.onEnableCalled)
                    {
                        mb.onEnableCalled = false;
                        SendMessage(mb, "OnDisable", null);
                    }
                    StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == mb)
                {
                    c.done = true;
                }
            }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, all);
            }
        }

        /// <summary>Destroys at once: OnDisable, then OnDestroy for woken behaviours, children too.</summary>
        static void DestroyNow(Object o)
        {
            if (o == null)
            {
                return;
            }
            if (o is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                List<GameObject> all = new List<GameObject>();
                Collect(go, all);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb)
                        {
                            if (mb.awoken)
                            {
                                SendMessage(mb, "OnDestroy", null);
                            }
                            StopCoroutines(mb);
                        }
                    }
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                    liveObjects.Remove(g);
                    prefabs.Remove(g);
                }
                Transform parent = go.transform.parentTransform;
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                }
            }
            else if (o is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + o.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.onEnableCalled)
                    {
                        mb.onEnableCalled = false;
                        SendMessage(mb, "OnDisable", null);
                    }
                    if (mb.awoken)
                    {
                        SendMessage(mb, "OnDestroy", null);
                    }
                    StopCoroutines(mb);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                o.destroyed = true;
            }
        }

        // ---- Instantiate ----

        /// <summary>Copies the hierarchy; references inside it are pointed at the copies. Returns the copy of wanted, or the root.</summary>
        internal static Object CloneHierarchy(GameObject original, Component wanted)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> copies = new List<Component>();
            GameObject root = CloneObject(original, null, map, copies);
            root.name = original.name + "(Clone)";
            root.transform.position = original.transform.position;
            root.transform.rotation = original.transform.rotation;
            root.activeSelfFlag = original.activeSelf;
            foreach (Component c in copies)
            {
                // Every instance field of each copy is walked, including private and
                // non-serialized fields, delegates and dictionaries. Unity's Instantiate copies
                // only serialized fields and leaves the rest at what the constructor and field
                // initializers give.
                CopyFields(c, map, 0);
            }
            Activate(root);
            return wanted == null ? root : map[wanted];
        }

        static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.activeSelfFlag = source.activeSelf;
            Transform t = copy.transform;
            map[source] = copy;
            map[source.transform] = t;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = (Component)c.CloneRaw();
                cc.owner = copy;
                if (cc is MonoBehaviour mb)
                {
                    mb.awoken = mb.started = mb.onEnableCalled = false;
                }
                copy.components.Add(cc);
                map[c] = cc;
                copies.Add(cc);
            }
            foreach (Transform child in source.transform.children)
            {
                CloneObject(child.gameObject, t, map, copies);
            }
            return copy;
        }

        // Walks the fields below the engine's base classes and swaps in copies (see CopyValue).
        static void CopyFields(object target, Dictionary<Object, Object> map, int depth)
        {
            for (System.Type t = target.GetType(); t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(MonoBehaviour)
                && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(target);
                    object copy = CopyValue(value, map, depth);
                    if (!ReferenceEquals(value, copy))
                    {
                        f.SetValue(target, copy);
                    }
                }
            }
        }

        // References to objects of the copied hierarchy become their copies; arrays, lists, dictionaries, structs and
        // the game's [Serializable] classes are copied so the clone does not share them; everything else stays.
        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || depth > 10)
            {
                return value;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : value;
            }
            System.Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string)
            {
                return value;
            }
            if (value is Delegate d)
            {
                if (d.GetInvocationList().Length == 1 && d.Target is Object target && map.TryGetValue(target, out Object newTarget))
                {
                    return Delegate.CreateDelegate(t, newTarget, d.Method);
                }
                return value;
            }
            if (value is Array array && array.Rank == 1)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(copy.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                {
                    copy.Add(CopyValue(item, map, depth + 1));
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                return Activator.CreateInstance(t, value);
            }
            if (t.IsValueType)
            {
                if (t.Namespace == "UnityEngine")
                {
                    return value;
                }
                object box = RuntimeHelpers.GetObjectValue(value);
                CopyFields(box, map, depth + 1);
                return box;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                object copy = memberwiseClone.Invoke(value, null);
                CopyFields(copy, map, depth + 1);
                return copy;
            }
            return value;
        }

        // ---- the host's calls ----

        /// <summary>The key goes down at the next frame and up at the frame after.</summary>
        public static void Press(KeyCode key)
        {
            Input.queued.Add((key, true, true));
        }

        /// <summary>The key goes down at the next frame and stays held.</summary>
        public static void Hold(KeyCode key)
        {
            Input.queued.Add((key, true, false));
        }

        public static void Release(KeyCode key)
        {
            Input.queued.Add((key, false, false));
        }

        /// <summary>"Mouse X"/"Mouse Y" for the next frame only.</summary>
        public static void MouseDelta(float dx, float dy)
        {
            Input.queuedMouseX = dx;
            Input.queuedMouseY = dy;
        }

        public static void MouseButton(int button, bool down)
        {
            Input.queued.Add((KeyCode.Mouse0 + button, down, false));
        }

        /// <summary>Fires the Button's onClick if it is interactable and active and enabled; returns whether it fired.</summary>
        public static bool Click(GameObject button)
        {
            Button b = button == null ? null : button.GetComponent<Button>();
            if (b == null || !b.interactable || !b.isActiveAndEnabled)
            {
                return false;
            }
            try
            {
                // This skips Unity's EventSystem path: there is no raycast, so a button behind
                // other UI still fires, and no pointer events reach any other handler.
                b.onClick.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return true;
        }

        /// <summary>Flips the Toggle (firing onValueChanged) if it is interactable and active; returns whether it changed.</summary>
        public static bool Toggle(GameObject toggle)
        {
            UI.Toggle t = toggle == null ? null : toggle.GetComponent<UI.Toggle>();
            if (t == null || !t.interactable || !t.isActiveAndEnabled)
            {
                return false;
            }
            try
            {
                t.isOn = !t.isOn;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return true;
        }

        /// <summary>Sets the InputField's text if it is interactable and active; returns success.</summary>
        public static bool Type(GameObject inputField, string text)
        {
            InputField f = inputField == null ? null : inputField.GetComponent<InputField>();
            if (f == null || !f.interactable || !f.isActiveAndEnabled)
            {
                return false;
            }
            f.text = text;
            return true;
        }

        /// <summary>Physics reports that other's collider entered trigger's trigger collider.</summary>
        public static bool TriggerEnter(GameObject trigger, GameObject other)
        {
            return SendTrigger(trigger, other, "OnTriggerEnter");
        }

        public static bool TriggerExit(GameObject trigger, GameObject other)
        {
            return SendTrigger(trigger, other, "OnTriggerExit");
        }

        // Both active with an enabled collider (the trigger's isTrigger); every behaviour on each side hears of the other.
        static bool SendTrigger(GameObject trigger, GameObject other, string message)
        {
            // No physics runs in this stub, so a contact exists only when the host calls
            // TriggerEnter or TriggerExit. Positions are not checked and no Rigidbody is needed,
            // whereas Unity sends trigger messages only for overlapping colliders with a Rigidbody
            // on at least one side.
            if (trigger == null || other == null || !trigger.activeInHierarchy || !other.activeInHierarchy)
            {
                return false;
            }
            Collider triggerCollider = null, otherCollider = null;
            foreach (Component c in trigger.components)
            {
                if (triggerCollider == null && c is Collider col && col.enabled && col.isTrigger)
                {
                    triggerCollider = col;
                }
            }
            foreach (Component c in other.components)
            {
                if (otherCollider == null && c is Collider col && col.enabled)
                {
                    otherCollider = col;
                }
            }
            if (triggerCollider == null || otherCollider == null)
            {
                return false;
            }
            foreach (Component c in trigger.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    SendMessage(mb, message, otherCollider);
                }
            }
            foreach (Component c in other.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    SendMessage(mb, message, triggerCollider);
                }
            }
            return true;
        }

        /// <summary>The first live object with that name, active or not.</summary>
        public static GameObject Find(string name)
        {
            return liveObjects.Find(g => g.name == name);
        }

        /// <summary>Marks go (and its children) as a prefab asset: no lifecycle calls, not among Objects.</summary>
        public static void Prefab(GameObject go)
        {
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                g.isPrefab = true;
                liveObjects.Remove(g);
            }
            if (!prefabs.Contains(go))
            {
                prefabs.Add(go);
            }
        }

        /// <summary>Destroys every object (prefabs too) and clears input, time, GUI draws, the quit flag and the pending scene.</summary>
        public static void Reset()
        {
            foreach (GameObject go in liveObjects.ToArray())
            {
                if (go.transform.parentTransform == null)
                {
                    DestroyNow(go);
                }
            }
            foreach (GameObject go in prefabs.ToArray())
            {
                DestroyNow(go);
            }
            liveObjects.Clear();
            prefabs.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            fades.Clear();
            guiDraws.Clear();
            Input.Clear();
            time = 0;
            frameCount = 0;
            building = false;
            QuitRequested = false;
            pendingScene = null;
            LoadedScene = "";
            Screen.Reset();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            PlayerPrefs.Unload();
            EventSystems.EventSystem.current = null;
        }
    }
}
