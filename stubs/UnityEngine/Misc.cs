// Stand-in for the Unity engine: Application, Debug (to standard output), PlayerPrefs (a JSON file),
// JsonUtility.ToJson and the Inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Asks the host to stop (EngineHost.QuitRequested).</summary>
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }
    }

    /// <summary>Writes one line per message to standard output; errors are prefixed "Error: ".</summary>
    public static class Debug
    {
        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        public static void Log(object message)
        {
            Console.Out.WriteLine(Text(message));
        }

        public static void LogError(object message)
        {
            Console.Out.WriteLine("Error: " + Text(message));
        }

        public static void LogException(Exception exception)
        {
            // Prints only the exception's type and message, with line breaks turned into spaces;
            // Unity's console entry also carries the stack trace.
            Console.Out.WriteLine("Error: " + exception.GetType().FullName + ": " + exception.Message.Replace('\n', ' '));
        }

        /// <summary>
        /// The empty body draws nothing, unlike Unity, which draws the line in the Scene view. The
        /// default colour here is transparent black, where Unity's default is white, though the
        /// colour is ignored anyway.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color))
        {
        }
    }

    /// <summary>Player preferences kept in a JSON file (EngineHost.PlayerPrefsPath, else NR_PLAYERPREFS, else the temp folder).</summary>
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string loadedPath;

        static string FilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(EngineHost.PlayerPrefsPath))
                {
                    return EngineHost.PlayerPrefsPath;
                }
                string env = Environment.GetEnvironmentVariable("NR_PLAYERPREFS");
                return string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "nr_playerprefs.json") : env;
            }
        }

        static Store Data
        {
            get
            {
                string path = FilePath;
                if (store == null || loadedPath != path)
                {
                    loadedPath = path;
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
                }
                return store;
            }
        }

        /// <summary>Forgets the cached values; the file is read again on next use.</summary>
        internal static void Unload()
        {
            store = null;
        }

        public static void Save()
        {
            Store s = Data;
            string dir = Path.GetDirectoryName(Path.GetFullPath(loadedPath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(loadedPath, JsonSerializer.Serialize(s));
        }

        public static bool HasKey(string key)
        {
            Store s = Data;
            return s.strings.ContainsKey(key);
        }

        public static void SetString(string key, string value)
        {
            Store s = Data;
            s.strings[key] = value;
            // Every SetString writes the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save or quitting.
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        }
    }

    /// <summary>Unity's JSON of an object: public fields and [SerializeField] private ones, nested [Serializable] types as objects.</summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                {
                    WriteObject(writer, obj, obj.GetType(), 0);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static void WriteObject(Utf8JsonWriter w, object obj, Type type, int depth)
        {
            w.WriteStartObject();
            if (obj is Object unityObject && depth > 0)
            {
                w.WriteNumber("instanceID", unityObject.GetInstanceID());
                w.WriteEndObject();
                return;
            }
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(f) && CanWrite(f.FieldType))
                    {
                        w.WritePropertyName(f.Name);
                        WriteValue(w, f.GetValue(obj), f.FieldType, depth + 1);
                    }
                }
            }
            w.WriteEndObject();
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray)
            {
                return t.GetElementType();
            }
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        static bool CanWrite(Type t)
        {
            Type element = ElementType(t);
            if (element != null)
            {
                return ElementType(element) == null && CanWrite(element);
            }
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.Namespace == "UnityEngine" && t.IsValueType)
                || (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t));
        }

        static void WriteValue(Utf8JsonWriter w, object value, Type type, int depth)
        {
            Type element = ElementType(type);
            if (element != null)
            {
                w.WriteStartArray();
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        WriteValue(w, item, element, depth);
                    }
                }
                w.WriteEndArray();
                return;
            }
            if (type == typeof(string))
            {
                w.WriteStringValue((string)value ?? "");
            }
            else if (type == typeof(bool))
            {
                w.WriteBooleanValue((bool)value);
            }
            else if (type.IsEnum)
            {
                w.WriteNumberValue(Convert.ToInt64(value));
            }
            else if (type == typeof(float))
            {
                w.WriteNumberValue((float)value);
            }
            else if (type == typeof(double))
            {
                w.WriteNumberValue((double)value);
            }
            else if (type.IsPrimitive)
            {
                w.WriteNumberValue(Convert.ToDecimal(value));
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                w.WriteStartObject();
                w.WriteNumber("instanceID", value is Object o && o ? o.GetInstanceID() : 0);
                w.WriteEndObject();
            }
            else if (depth > 10)
            {
                w.WriteStartObject();
                w.WriteEndObject();
            }
            else
            {
                WriteObject(w, value ?? Activator.CreateInstance(type, true), type, depth);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is discarded; Unity keeps it in a header field and shows it above the
        /// field in the Inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        /// <summary>
        /// The height is discarded; Unity stores it and leaves that much space in the Inspector.
        /// </summary>
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    /// <summary>AddComponent adds the named components first when they are missing.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
