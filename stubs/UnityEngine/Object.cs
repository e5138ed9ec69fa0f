// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms,
// with Unity's semantics kept plain. It is not the engine; the host side is in Host.cs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object obj) { return !IsNull(obj); }

        public override bool Equals(object other) { return other is Object obj ? this == obj : other == null && IsNull(this); }

        public override int GetHashCode() { return base.GetHashCode(); }

        static bool IsNull(Object obj) { return ReferenceEquals(obj, null) || obj.destroyed; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Host.DestroyLater(obj, t); }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Host.Clone(original, position, rotation);
        }

        /// <summary>
        /// Only a GameObject is accepted here; passing a component throws InvalidCastException,
        /// while Unity keeps the component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, asset, keep;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
            // No OnEnable or OnDisable message is sent on a change here, unlike Unity.
            Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Host.Awaken(this);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
                if (component is T found) return found;
            return null;
        }

        /// <summary>
        /// With no receiving method this stub does nothing, while Unity's default SendMessage logs
        /// an error.
        /// </summary>
        public void SendMessage(string methodName) { Host.Send(this, methodName); }

        public static GameObject Find(string name) { return Host.Find(go => go.name == name); }

        public static GameObject FindGameObjectWithTag(string tag) { return Host.Find(go => go.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal sealed class Invocation
        {
            internal string method;
            internal float due, rate;
        }

        internal bool awoken, started;
        internal readonly List<Invocation> invokes = new List<Invocation>();
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { method = methodName, due = Host.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }
    }

    /// <summary>
    /// Position, rotation and scale. A child's position is its parent's position plus its
    /// localPosition; rotation and scale are the object's own.
    /// </summary>
    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 position
        {
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// Only a direct child's exact name matches here; Unity's Transform.Find also follows paths
        /// such as "a/b".
        /// </summary>
        public Transform Find(string name) { return children.Find(child => child.gameObject.name == name); }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }
}
