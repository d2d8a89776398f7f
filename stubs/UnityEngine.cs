// Stand-in for the Unity engine (a host program, not rebuilt): the members the project calls, with
// Unity's scene, lifecycle, prefab copying, coroutine clock and PlayerPrefs kept in a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<GameObject> s_scene = new List<GameObject>();
        public string name { get; set; }

        /// <summary>
        /// Copies only a GameObject, since any other type fails the cast, while Unity also copies a
        /// lone component; fields are cloned shallowly, so a list is shared with the original where
        /// Unity gives the copy its own.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)(Object)original, null, map);
            copy.name += "(Clone)";
            foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
                for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(b) is Object o && map.TryGetValue(o, out Object inCopy)) f.SetValue(b, inCopy);
            if (!SceneManager.s_loading) Wake(copy.Tree());
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { m_active = source.m_active };
            go.transform.parent = parent;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.m_components.Skip(1))
            {
                var copy = (Component)c.MemberwiseClone();
                copy.m_gameObject = go;
                if (copy is MonoBehaviour b) b.m_awake = b.m_started = false;
                go.m_components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.m_children.ToArray()) Copy(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Removes at once, where Unity waits for the end of the frame, and calls no OnDisable or
        /// OnDestroy; a component passed here fails the cast, while Unity would remove just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            go.transform.parent = null;
            foreach (GameObject g in go.Tree())
            {
                g.m_destroyed = true;
                s_scene.Remove(g);
            }
        }

        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).m_kept = true; }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return s_scene.Where(g => g.activeInHierarchy).SelectMany(g => g.m_components).OfType<T>().ToArray();
        }

        // Awake and OnEnable on each active behaviour (Awake once), then Start once, as Unity does.
        internal static void Wake(List<GameObject> objects)
        {
            foreach (GameObject go in objects)
                foreach (MonoBehaviour b in go.m_components.OfType<MonoBehaviour>().ToArray()) b.Enable();
            foreach (GameObject go in objects)
                foreach (MonoBehaviour b in go.m_components.OfType<MonoBehaviour>().ToArray())
                    if (b.m_awake && !b.m_started && go.activeInHierarchy)
                    {
                        b.m_started = true;
                        // Start runs inside this call, whereas Unity runs it later, before the
                        // object's first Update.
                        b.Call("Start");
                    }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active = true, m_kept, m_destroyed;

        public GameObject(string name)
        {
            this.name = name;
            m_components.Add(new Transform { m_gameObject = this });
            s_scene.Add(this);
        }

        public Transform transform { get { return (Transform)m_components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Turning an object off calls no OnDisable, and its coroutines keep running, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            m_active = value;
            if (!was && activeInHierarchy && !SceneManager.s_loading) Wake(Tree());
        }

        internal List<GameObject> Tree()
        {
            var list = new List<GameObject> { this };
            foreach (Transform child in transform.m_children) list.AddRange(child.gameObject.Tree());
            return list;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            c.m_gameObject = this;
            m_components.Add(c);
            if (!SceneManager.s_loading && activeInHierarchy) Wake(new List<GameObject> { this });
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return m_components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return m_components.OfType<T>().ToArray(); }

        public static GameObject Find(string name) { return s_scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting it calls neither OnEnable nor OnDisable, as Unity would.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake, m_started;

        internal void Enable()
        {
            if (!gameObject.activeInHierarchy) return;
            if (!m_awake)
            {
                m_awake = true;
                Call("Awake");
            }
            if (enabled && gameObject.activeInHierarchy) Call("OnEnable");
        }

        // Runs a message such as Awake or a PUN callback when this behaviour has it.
        internal void Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.GetParameters().Length == args.Length) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { m_owner = this, m_routine = routine };
            c.Step();
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal static readonly List<Coroutine> s_waiting = new List<Coroutine>();
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal float m_at;

        internal void Step()
        {
            if (m_owner.gameObject.m_destroyed || !m_routine.MoveNext()) return;
            // Any yield other than WaitForSeconds, null included, resumes on the next Advance,
            // even of zero seconds; Unity waits a frame for null and runs a yielded routine to its
            // end first.
            m_at = Time.time + (m_routine.Current is WaitForSeconds w ? w.m_seconds : 0f);
            s_waiting.Add(this);
        }
    }

    public static class Time
    {
        public static float time { get; private set; }

        // Stand-in: the host moves the clock on; coroutines whose wait has passed resume in order.
        public static void Advance(float seconds)
        {
            float end = time + seconds;
            Coroutine next;
            while ((next = Coroutine.s_waiting.Where(c => c.m_at <= end).OrderBy(c => c.m_at).FirstOrDefault()) != null)
            {
                Coroutine.s_waiting.Remove(next);
                time = next.m_at;
                next.Step();
            }
            time = end;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent != null) m_parent.m_children.Remove(this);
                m_parent = value;
                if (value != null) value.m_children.Add(this);
            }
        }

        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }
    }

    public static class Resources
    {
        // Stand-in: every object of the scene, inactive ones too (GameObjects only).
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Object.s_scene.OfType<T>().ToArray(); }
    }

    public static class PlayerPrefs
    {
        static string s_file = "playerprefs.txt";
        static Dictionary<string, object> s_values;

        // Stand-in: the file the prefs are kept in; setting it reads that file on the next access.
        public static string FilePath
        {
            get { return s_file; }
            set { s_file = value; s_values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, object>();
                if (File.Exists(s_file))
                    foreach (string[] p in File.ReadAllLines(s_file).Select(l => l.Split('\t')))
                    {
                        if (p[1] == "i") s_values[p[0]] = int.Parse(p[2]);
                        else if (p[1] == "f") s_values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
                        else s_values[p[0]] = p[2];
                    }
                return s_values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void Save()
        {
            File.WriteAllLines(s_file, Values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Random
    {
        static readonly System.Random s_random = new System.Random();
        public static int Range(int min, int max) { return s_random.Next(min, max); }
        /// <summary>
        /// Never returns max, while Unity's float Range can.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 one { get { return new Vector3 { x = 1f, y = 1f, z = 1f }; } }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        // Stand-in: no sound device here, so it prints what it plays.
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("[audio] plays " + clip.name); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static bool s_loading;

        // Stand-in: what each scene file holds, registered by the host under the scene's name.
        public static readonly Dictionary<string, Action> m_builders = new Dictionary<string, Action>();

        /// <summary>
        /// Loads inline, before this call returns; Unity's LoadScene finishes the load on the next
        /// frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in Object.s_scene.Where(g => g.transform.parent == null && !g.m_kept).ToArray()) Object.Destroy(go);
            int first = Object.s_scene.Count;
            s_loading = true;
            try { m_builders[sceneName](); }
            finally { s_loading = false; }
            Object.Wake(Object.s_scene.Skip(first).ToList());
        }
    }
}
