/*
 * Stand-in for the Unity engine (UnityEngine), which can't run here. It holds a scene of
 * GameObjects with their components and calls the scripts' messages by name as Unity does: Awake
 * and OnEnable when an object becomes active, Start before the first Update, Update each frame,
 * OnApplicationQuit at quit. Instantiate copies a whole hierarchy, PlayerPrefs live in a text file,
 * and sounds and URLs are printed. Engine is the host's entry: example/ loads, runs and quits it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Destroys at once and sends no OnDisable or OnDestroy, unlike Unity, which sends both and
        /// finishes destruction after the current frame's updates.
        /// </summary>
        public static void Destroy(Object o)
        {
            GameObject go = o as GameObject;
            if (go == null)
            {
                ((Component)o).destroyed = true;
                ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            Engine.Roots.Remove(go);
            foreach (Component c in go.GetComponentsInChildren<Component>(true))
            {
                c.destroyed = c.gameObject.destroyed = true;
            }
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which keeps the object when another scene
        /// loads; here there is only one scene.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        /// <summary>
        /// Copies the original's whole hierarchy to the scene root. Fields, arrays and button
        /// listeners that point inside the original point at their copies.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            Engine.Roots.Add(copy);
            foreach (Object o in map.Values.ToList())
            {
                if (o is Component c && !(c is Transform))
                {
                    Remap(c, map);
                    Engine.components.Add(c);
                }
            }
            if (Engine.loaded)
            {
                Engine.WakeTree(copy);
            }
            return map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.SetActive(source.activeSelf);
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field as it is, so lists, and arrays of anything
                // but Objects, stay shared with the original. In Unity the copy gets its own
                // serialized arrays and lists.
                Component k = (Component)c.MemberwiseClone();
                k.go = copy;
                k.awoken = k.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform)
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.ContainsKey(o))
                    {
                        f.SetValue(c, map[o]);
                    }
                    else if (value is Object[] array)
                    {
                        array = (Object[])array.Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array[i] != null && map.ContainsKey(array[i]))
                            {
                                array[i] = map[array[i]];
                            }
                        }
                        f.SetValue(c, array);
                    }
                    else if (value is UnityEvent e)
                    {
                        f.SetValue(c, e.Copy(map));
                    }
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            components.Add(transform);
            if (root)
            {
                Engine.Roots.Add(this);
            }
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Engine.components.Add(c);
            if (Engine.loaded)
            {
                Engine.Wake(c);
            }
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// This object's components first, then its descendants' depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Engine.Walk(new[] { this }).Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && Engine.loaded)
            {
                Engine.WakeTree(this);
            }
        }

        public static GameObject Find(string name)
        {
            // Matches the name alone, unlike Unity, where a name containing '/' is a path through
            // the hierarchy.
            return Engine.Walk(Engine.Roots).FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return go.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// worldPositionStays is ignored and position and localScale keep their values. Unity, when
        /// it is true, recomputes the local values to keep the world ones.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            bool was = go.activeInHierarchy;
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            Engine.Roots.Remove(go);
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else
            {
                Engine.Roots.Add(go);
            }
            if (!was && go.activeInHierarchy && Engine.loaded)
            {
                Engine.WakeTree(go);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// The host's side of the engine: Load wakes the built scene, Frame runs one frame, Quit ends.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static bool loaded;
        internal static int frameCount;

        public static void Load()
        {
            loaded = true;
            foreach (GameObject root in Roots.ToArray())
            {
                WakeTree(root);
            }
        }

        public static void Frame()
        {
            frameCount++;
            components.RemoveAll(c => c.destroyed);
            Component[] running = components.Where(Runs).ToArray();
            foreach (Component c in running.Where(c => !c.started))
            {
                c.started = true;
                Send(c, "Start");
            }
            foreach (Component c in running.Where(Runs))
            {
                Send(c, "Update");
            }
        }

        public static void Quit()
        {
            foreach (Component c in components.Where(Runs).ToArray())
            {
                Send(c, "OnApplicationQuit");
            }
        }

        static bool Runs(Component c)
        {
            return c.awoken && !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }

        /// <summary>
        /// The objects in the scene, each followed by its descendants.
        /// </summary>
        internal static IEnumerable<GameObject> Walk(IEnumerable<GameObject> objects)
        {
            foreach (GameObject g in objects.ToArray())
            {
                yield return g;
                foreach (GameObject d in Walk(g.transform.children.Select(t => t.gameObject)))
                {
                    yield return d;
                }
            }
        }

        internal static void WakeTree(GameObject g)
        {
            if (!g.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in g.components.ToArray())
            {
                Wake(c);
            }
            foreach (Transform child in g.transform)
            {
                WakeTree(child.gameObject);
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (!c.destroyed && (!(c is Behaviour b) || b.enabled))
            {
                Send(c, "OnEnable");
            }
        }

        /// <summary>
        /// Calls a message method, public or private, as Unity does: an exception is logged and the
        /// frame goes on.
        /// </summary>
        static void Send(Component c, string message)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(c, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogError(e.InnerException);
                    }
                    return;
                }
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; }
        }

        /// <summary>
        /// One key a line, a tab, then its value; read at first use.
        /// </summary>
        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string[] pair in File.ReadAllLines(FilePath).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2))
                        {
                            values[pair[0]] = pair[1];
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Each Set rewrites the whole file at once, unlike Unity, which keeps changes in memory
        /// until PlayerPrefs.Save or quit.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        static string Get(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : null;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { int v; return int.TryParse(Get(key), out v) ? v : 0; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key) { float v; return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return Get(key) ?? string.Empty; }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 in this stub, unlike Unity, which reports the device's screen.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

        /// <summary>
        /// Ignores the camera's transform and treats it as orthographic at the origin. With the
        /// fixed screen and size 5, the corner (1080, 1920) maps to (2.8125, 5). Unity uses the
        /// camera's position and projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            return new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>
        /// max is never reached here, since NextDouble stays below 1, unlike Unity's float Range,
        /// which can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static int RandomRange(int min, int max) { return Range(min, max); }
    }

    public static class Time
    {
        /// <summary>
        /// Game time in seconds, at 60 frames a second.
        /// </summary>
        public static float time { get { return Engine.frameCount / 60f; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("Opening " + url); }
    }

    public static class Resources
    {
        /// <summary>
        /// There are no assets here.
        /// </summary>
        public static Object Load(string path) { return null; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Texture2D : Object
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine(name + " plays " + (clip ? clip.name : "nothing") + " at volume " + volume);
        }

        public void Stop() { isPlaying = false; }
    }

    public class Canvas : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
