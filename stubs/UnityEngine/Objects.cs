// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only what the game's scripts call, plus what the host needs to build scenes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object counts as null.
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? (object)a == (object)b : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Copy(original, position, rotation);
        }

        public static void Destroy(Object obj) { Engine.destroying.Add(obj); }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        public readonly List<Component> components = new List<Component>();
        bool self = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
        // Unity 4's obsolete flag.
        public bool active { get { return activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (value == self) return;
            self = value;
            // Unlike Unity, turning an object off sends no OnDisable to its scripts; it only drops
            // the coroutines whose owners are no longer live.
            if (value) Engine.Wake(this);
            else Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(System.Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(System.Type type)
        {
            var c = Attach((Component)System.Activator.CreateInstance(type));
            if (c is Behaviour && activeInHierarchy && !Engine.building) Engine.Send(c, "OnEnable");
            return c;
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Messages reach the scripts of a live object only.
        public void SendMessage(string methodName, object value)
        {
            if (activeInHierarchy) foreach (var c in components.ToList()) Engine.Send(c, methodName, value);
        }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray(); }

        // Unity 4's shortcuts.
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool active { get { return gameObject.active; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(System.Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get { return on; }
            set
            {
                if (value == on) return;
                on = value;
                // Turning a script off sends no OnDisable here, unlike Unity.
                if (value && gameObject.activeInHierarchy && !Engine.building) Engine.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine); }
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Time.now + time }); }
        public static void print(object message) { Debug.Log(message); }
    }

    // Position and rotation relative to the parent; a child's world pose follows its parent.
    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        internal Transform() { }

        public Transform parent
        {
            get { return up; }
            // The local position and rotation are kept, so the world pose moves with the new
            // parent; Unity's parent setter keeps the world pose and recomputes the local one.
            set
            {
                if (up) up.children.Remove(this);
                up = value;
                if (up) up.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return up ? up.position + up.rotation * localPosition : localPosition; }
            set { localPosition = up ? Quaternion.Inverse(up.rotation) * (value - up.position) : value; }
        }

        public Quaternion rotation
        {
            get { return up ? up.rotation * localRotation : localRotation; }
            set { localRotation = (up ? Quaternion.Inverse(up.rotation) * value : value).Normalized(); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
            rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
        }

        public void Translate(Vector3 translation) { position += rotation * translation; }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }
}
