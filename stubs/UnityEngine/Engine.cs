// The engine stand-in's own side, for the host program that plays Unity's part: the objects of
// the running scene, scene builders, the frame (Starts, FixedUpdate, the trigger pass, Update, a
// pending scene load), messages found by name, Instantiate's copy and the keys down this frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly Dictionary<int, Action> s_scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();

        public static int frame;
        public static int scene = -1;
        public static int? pendingLevel;
        public static bool quitting, quit;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        /// <summary>Exceptions that scripts threw; like Unity, the frame logs them and goes on.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        /// <summary>Forgets every object, scene builder and key, and reseeds Random.</summary>
        public static void Reset()
        {
            foreach (GameObject g in s_objects) Destroy(g);
            s_objects.Clear();
            s_scenes.Clear();
            s_touching.Clear();
            keysDown.Clear();
            keysNext.Clear();
            exceptions.Clear();
            frame = 0;
            scene = -1;
            pendingLevel = null;
            quitting = quit = false;
            Random.Reset();
        }

        public static void AddScene(int n, Action build) { s_scenes[n] = build; }

        /// <summary>Marks a GameObject and its children as a prefab: out of the scene, no frames, no collisions.</summary>
        public static void Asset(GameObject g) { g.asset = true; }

        internal static void Register(GameObject g) { s_objects.Add(g); }

        internal static void Keep(Object o)
        {
            GameObject g = o is Component c ? c.gameObject : (GameObject)o;
            g.transform.root.gameObject.kept = true;
        }

        static bool Live(GameObject g) { return !g.destroyed && !g.transform.root.gameObject.asset; }

        /// <summary>The live objects of the running scene, in the order they were made.</summary>
        static List<GameObject> Objects() { return s_objects.FindAll(Live); }

        /// <summary>Every live component of type T.</summary>
        public static List<T> FindAll<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject g in Objects())
            {
                foreach (Component c in g.components)
                {
                    if (c is T t) found.Add(t);
                }
            }
            return found;
        }

        internal static GameObject Find(string name) { return s_objects.Find(g => Live(g) && g.name == name); }

        static void Destroy(GameObject g)
        {
            // Destroying only sets the flags; no OnDisable or OnDestroy message reaches the
            // scripts, unlike Unity, which sends both.
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        /// <summary>Destroys every object that DontDestroyOnLoad did not keep, then builds scene n.</summary>
        public static void LoadLevel(int n)
        {
            foreach (GameObject g in s_objects)
            {
                if (!g.transform.root.gameObject.kept) Destroy(g);
            }
            s_objects.RemoveAll(g => g.destroyed);
            s_touching.Clear();
            scene = n;
            s_scenes[n]();
        }

        /// <summary>One frame of 0.02 s.</summary>
        public static void Frame()
        {
            frame++;
            keysDown.Clear();
            keysDown.UnionWith(keysNext);
            keysNext.Clear();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.enabled && !b.started && !b.destroyed)
                {
                    b.started = true;
                    Invoke(b, "Start", null);
                }
            }
            // FixedUpdate runs exactly once per frame here, while Unity can run it zero or several
            // times per rendered frame.
            Step("FixedUpdate");
            Triggers();
            Step("Update");
            keysDown.Clear();
            if (quitting)
            {
                Quit();
                return;
            }
            if (pendingLevel.HasValue)
            {
                int n = pendingLevel.Value;
                pendingLevel = null;
                LoadLevel(n);
            }
        }

        /// <summary>Ends the application: OnApplicationQuit to every script, then PlayerPrefs are saved.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours()) Invoke(b, "OnApplicationQuit", null);
            PlayerPrefs.Save();
            quit = true;
        }

        static List<MonoBehaviour> Behaviours() { return FindAll<MonoBehaviour>(); }

        static void Step(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.enabled && b.started && !b.destroyed) Invoke(b, message, null);
            }
        }

        /// <summary>
        /// Every two enabled box colliders of live objects whose x-y boxes (world, scaled)
        /// overlap: OnTriggerEnter on the first step, OnTriggerStay on the following ones.
        /// </summary>
        static void Triggers()
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            List<Vector3> centers = new List<Vector3>(), halves = new List<Vector3>();
            foreach (BoxCollider b in FindAll<BoxCollider>())
            {
                if (!b.enabled) continue;
                Vector3 s = b.transform.lossyScale;
                boxes.Add(b);
                centers.Add(b.transform.TransformPoint(b.center));
                halves.Add(new Vector3(Math.Abs(b.size.x * s.x) / 2, Math.Abs(b.size.y * s.y) / 2, 0f));
            }
            List<(Collider, Collider)> pairs = new List<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (boxes[i].gameObject == boxes[j].gameObject) continue;
                    if (Math.Abs(centers[i].x - centers[j].x) < halves[i].x + halves[j].x
                        && Math.Abs(centers[i].y - centers[j].y) < halves[i].y + halves[j].y)
                    {
                        pairs.Add((boxes[i], boxes[j]));
                    }
                }
            }
            // Pairs that no longer overlap are simply dropped from s_touching, so no OnTriggerExit
            // is ever sent, unlike Unity, which sends it when two triggers part.
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(pairs);
            foreach ((Collider a, Collider b) in pairs)
            {
                if (!a.enabled || !b.enabled || a.destroyed || b.destroyed) continue;
                string message = s_touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(a.gameObject, message, b);
                Send(b.gameObject, message, a);
            }
            s_touching = now;
        }

        /// <summary>Calls the named method, private ones too, on every script of the object.</summary>
        public static void Send(GameObject g, string method, object value)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (c is MonoBehaviour b) Invoke(b, method, value);
            }
        }

        static void Invoke(MonoBehaviour b, string name, object value)
        {
            Type type = b.GetType();
            if (!s_methods.TryGetValue((type, name), out MethodInfo m))
            {
                m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                s_methods[(type, name)] = m;
            }
            // A missing method is skipped silently, also for SendMessage, where Unity by default
            // logs an error when no script of the object has that method.
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                while (inner is TargetInvocationException) inner = inner.InnerException;
                exceptions.Add(inner);
                Debug.LogError(inner);
            }
        }

        /// <summary>
        /// Instantiate: copies the object with its children and components; their fields are
        /// copied, and references into the copied hierarchy point at the copies.
        /// </summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, map);
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
            }
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject Clone(GameObject g, Dictionary<Object, Object> map)
        {
            GameObject c = new GameObject(g.name);
            c.layer = g.layer;
            map[g] = c;
            map[g.transform] = c.transform;
            foreach (Component comp in g.components)
            {
                if (comp is Transform) continue;
                Component n = (Component)Activator.CreateInstance(comp.GetType());
                c.Attach(n);
                map[comp] = n;
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                Clone(child.gameObject, map).transform.parent = c.transform;
            }
            return c;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields are copied too unless marked NonSerialized, while Unity
                    // copies only public or SerializeField ones; a List field ends up as the same
                    // list in both objects here, where Unity gives the copy its own.
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly) f.SetValue(to, Map(f.GetValue(from), map));
                }
            }
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array a)
            {
                Array c = (Array)a.Clone();
                if (a.Rank == 1 && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                {
                    for (int i = 0; i < c.Length; i++) c.SetValue(Map(a.GetValue(i), map), i);
                }
                return c;
            }
            return value;
        }
    }
}
