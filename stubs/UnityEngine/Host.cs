// Stand-in for the Unity player around the scripts: the frame loop, messages, scene loading,
// cloning and destroying objects. The public members are the host's side (not Unity API), for
// example/ and tests/: scenes by name, frames, click, the camera answer, contacts and reset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly MainThread mainThread = new MainThread();
        internal static string sceneName = "", nextScene;
        internal static float time;
        internal static bool mouseDown;
        static bool clickNext, building;
        internal static bool? cameraAnswer;
        internal static int cameraWidth = 640, cameraHeight = 480, cameraAngle;

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene.</summary>
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action builder)) throw new ArgumentException("no scene " + name);
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.keep) Kill(go);
            sceneName = name;
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (var go in objects.ToArray()) Awaken(go);
        }

        /// <summary>Takes the object out of the scene: it is a prefab that only clones of it bring to life.</summary>
        public static GameObject MakePrefab(GameObject root)
        {
            root.asset = true;
            objects.Remove(root);
            foreach (var child in root.transform.children) MakePrefab(child.gameObject);
            return root;
        }

        public static void Click() { clickNext = true; }

        public static void AnswerCamera(bool allow, int width, int height, int angle)
        {
            cameraAnswer = allow;
            cameraWidth = width;
            cameraHeight = height;
            cameraAngle = angle;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame(null);
        }

        /// <summary>One frame; the host's event (a button, face results, a contact) runs before Update.</summary>
        public static void Frame(Action hostEvent)
        {
            var outer = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(mainThread);
            try
            {
                mouseDown = clickNext;
                clickNext = false;
                Time.deltaTime = 0.02f * Time.timeScale;
                time += Time.deltaTime;
                mainThread.Run();
                var behaviours = FindAll<MonoBehaviour>();
                foreach (var b in behaviours.Where(b => !b.started))
                {
                    b.started = true;
                    Call(b, "Start");
                }
                if (Time.timeScale > 0)
                {
                    // FixedUpdate runs exactly once per frame here, with the frame's deltaTime,
                    // while Unity runs it zero or more times per frame at its fixed timestep.
                    foreach (var b in behaviours) Call(b, "FixedUpdate");
                    foreach (var body in FindAll<Rigidbody2D>()) body.Step(Time.deltaTime);
                }
                Guard(hostEvent);
                foreach (var b in behaviours) Call(b, "Update");
                foreach (var b in behaviours) RunTimers(b);
                Sweep();
                if (nextScene != null)
                {
                    string name = nextScene;
                    nextScene = null;
                    Load(name);
                    Sweep();
                }
            }
            finally
            {
                mouseDown = false;
                SynchronizationContext.SetSynchronizationContext(outer);
            }
        }

        public static void Touch(GameObject a, GameObject b) { Contact(a, b, "OnTriggerEnter2D", Collider); }

        public static void Leave(GameObject a, GameObject b) { Contact(a, b, "OnTriggerExit2D", Collider); }

        public static void Bump(GameObject a, GameObject b) { Contact(a, b, "OnCollisionEnter2D", go => new Collision2D(go)); }

        public static List<T> FindAll<T>() where T : Component
        {
            return ActiveObjects.SelectMany(go => go.components.OfType<T>()).ToList();
        }

        public static IEnumerable<GameObject> ActiveObjects { get { return objects.Where(go => go.activeInHierarchy); } }

        public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

        /// <summary>A new launch: no objects, no preferences, no camera answer, time and Random from the start.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) Kill(go);
            doomed.Clear();
            PlayerPrefs.values.Clear();
            mainThread.Clear();
            sceneName = "";
            nextScene = null;
            time = 0;
            Time.timeScale = 1;
            clickNext = false;
            cameraAnswer = null;
            cameraWidth = 640;
            cameraHeight = 480;
            cameraAngle = 0;
            Random.state = new System.Random(0);
        }

        internal static GameObject Find(Func<GameObject, bool> match)
        {
            return ActiveObjects.FirstOrDefault(match);
        }

        /// <summary>Awake for each component not yet awake, in an active object of the scene.</summary>
        internal static void Awaken(GameObject go)
        {
            if (building || go.asset || go.destroyed || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (b.awoken) continue;
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        internal static void DestroyLater(Object obj, float delay)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, float>(obj, time + delay));
        }

        internal static void Send(GameObject go, string message, params object[] args)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) Call(b, message, args);
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            Awaken(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>Public fields, as Unity serializes them; references into the cloned hierarchy point at the copies.</summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Only public fields are copied, not private ones marked [SerializeField] as in Unity;
            // a List or other non-array reference is shared with the original instead of being
            // copied.
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is Array array)
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                        value = copy;
                    }
                    field.SetValue(to, Remap(value, map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            return value is Object obj && map.TryGetValue(obj, out Object copy) ? copy : value;
        }

        static void Sweep()
        {
            foreach (var pair in doomed.ToArray())
            {
                if (pair.Value > time) continue;
                doomed.Remove(pair);
                // A destroyed component stays in its object's list here, so GetComponent can still
                // return it (it then compares equal to null), while Unity removes it.
                if (pair.Key is GameObject go) Kill(go);
                else pair.Key.destroyed = true;
            }
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            // No OnDisable or OnDestroy message is sent here when an object dies, unlike Unity.
            go.destroyed = true;
            foreach (var component in go.components) component.destroyed = true;
            objects.Remove(go);
            foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
        }

        static void RunTimers(MonoBehaviour b)
        {
            foreach (var invoke in b.invokes.ToArray())
            {
                if (invoke.due > time || !b.invokes.Contains(invoke)) continue;
                if (invoke.rate > 0) invoke.due += invoke.rate;
                else b.invokes.Remove(invoke);
                Call(b, invoke.method);
            }
            foreach (var routine in b.coroutines.ToArray())
            {
                // Any yielded value other than an unfinished AsyncOperation resumes on the next
                // frame here, so waits such as WaitForSeconds are not honoured as they are in
                // Unity.
                if (routine.Current is AsyncOperation operation && !operation.isDone) continue;
                if (!Alive(b) || !routine.MoveNext()) b.coroutines.Remove(routine);
            }
        }

        /// <summary>
        /// Touch and Leave give an object a Collider2D if it has none, while Unity sends trigger
        /// messages only between objects that already have colliders.
        /// </summary>
        static Collider2D Collider(GameObject go) { return go.GetComponent<Collider2D>() ?? go.AddComponent<Collider2D>(); }

        static void Contact(GameObject a, GameObject b, string message, Func<GameObject, object> other)
        {
            object ofA = other(a), ofB = other(b);
            Send(a, message, ofB);
            Send(b, message, ofA);
        }

        static bool Alive(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

        /// <summary>Calls a script's message if it has one; as in Unity, an exception is logged and the frame goes on.</summary>
        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            if (!Alive(b)) return;
            var key = (b.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (var type = b.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method != null) Guard(() => method.Invoke(b, args));
        }

        static void Guard(Action action)
        {
            try { action?.Invoke(); }
            catch (Exception e) { Debug.Log("Exception: " + ((e as TargetInvocationException)?.InnerException ?? e)); }
        }

        /// <summary>Runs what async code hands back to the main thread at the start of a frame, as Unity's player loop does.</summary>
        sealed class MainThread : SynchronizationContext
        {
            readonly Queue<Action> queue = new Queue<Action>();

            public override void Post(SendOrPostCallback callback, object state)
            {
                lock (queue) queue.Enqueue(() => callback(state));
            }

            internal void Run()
            {
                Action[] ready;
                lock (queue)
                {
                    ready = queue.ToArray();
                    queue.Clear();
                }
                foreach (var action in ready) Guard(action);
            }

            internal void Clear() { lock (queue) queue.Clear(); }
        }
    }
}
