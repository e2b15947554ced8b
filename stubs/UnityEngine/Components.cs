// Stand-in for the Unity engine: the plain built-in components and assets the scripts touch (Animator keeps its
// parameters, Camera projects points, Light, AudioSource, Mesh/MeshFilter, Texture, Sprite) and GUI.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keeps animation parameters by hash; damped SetFloat sets the value at once.</summary>
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> knownNames = new Dictionary<int, string>();
        readonly Dictionary<int, object> values = new Dictionary<int, object>();
        readonly List<int> order = new List<int>();

        /// <summary>A stable 32-bit FNV-1a hash of the name.</summary>
        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name)
            {
                h = (h ^ c) * 16777619;
            }
            int id = (int)h;
            lock (knownNames)
            {
                knownNames[id] = name;
            }
            return id;
        }

        /// <summary>Every parameter set so far, in the order first set, with its name (or its hash when never named).</summary>
        public IEnumerable<(string name, object value)> Parameters
        {
            get
            {
                foreach (int id in order)
                {
                    string name;
                    lock (knownNames)
                    {
                        if (!knownNames.TryGetValue(id, out name))
                        {
                            name = id.ToString();
                        }
                    }
                    yield return (name, values[id]);
                }
            }
        }

        void Set(int id, object value)
        {
            if (!values.ContainsKey(id))
            {
                order.Add(id);
            }
            values[id] = value;
        }

        T Get<T>(int id)
        {
            return values.TryGetValue(id, out object v) && v is T t ? t : default(T);
        }

        public void SetBool(string name, bool value) { Set(StringToHash(name), value); }
        public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
        public void SetFloat(string name, float value) { Set(StringToHash(name), value); }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { Set(StringToHash(name), value); }
        public void SetFloat(int id, float value, float dampTime, float deltaTime) { Set(id, value); }
        public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.liveObjects)
                {
                    if (go.activeInHierarchy && go.CompareTag("MainCamera"))
                    {
                        foreach (Component c in go.components)
                        {
                            if (c is Camera cam && cam.enabled && !cam.destroyed)
                            {
                                return cam;
                            }
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>Perspective projection into pixels (origin bottom left); z is the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float depth = Mathf.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
            float scale = Screen.height / 2f / (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            return new Vector3(Screen.width / 2f + p.x / depth * scale, Screen.height / 2f + p.y / depth * scale, p.z);
        }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        public float pitch { get; set; } = 1f;
    }

    public class Mesh : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public static class GUI
    {
        /// <summary>Records the draw in EngineHost.GuiDraws.</summary>
        public static void DrawTexture(Rect position, Texture image)
        {
            EngineHost.guiDraws.Add((position, image));
        }
    }
}
