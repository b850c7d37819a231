// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with only the members that the game's scripts and the launcher call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; a destroyed object equals null and converts to false.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Equality here is by reference only, so a destroyed object's Equals(null) is false,
        /// whereas Unity's Equals, like its ==, treats a destroyed object as equal to null.
        /// </summary>
        public override bool Equals(object o)
        {
            return ReferenceEquals(this, o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Removes obj after t scaled seconds, at the end of that frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.destroys.Add((obj, Time.time + t));
        }

        /// <summary>
        /// Copies a GameObject with its children and components.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The cast makes this stub accept only GameObjects and throw InvalidCastException for
            // a component, which Unity clones along with its GameObject.
            GameObject copy = Copy((GameObject)(Object)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awaken(copy);
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localEuler = original.transform.localEuler;
            copy.SetActive(original.activeSelf);
            foreach (Component c in original.components.Skip(1))
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b)
                {
                    b.awoken = b.started = b.live = false;
                }
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activating runs Awake and OnEnable below; deactivating stops the coroutines there.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            if (value)
            {
                Engine.Awaken(this);
            }
            else
            {
                Engine.Sleep(this);
            }
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            // This stub returns a match on this object even when it is inactive and checks
            // activeInHierarchy only on children, while Unity's default overload skips components
            // on any inactive GameObject, this one included.
            return GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeInHierarchy)
                .Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                Engine.Wake(b);
            }
            return c;
        }

        /// <summary>
        /// The first active object with this name.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Only the whole name is compared here, unlike Unity, whose Find also takes a
            // slash-separated path through the hierarchy.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// Rotations are kept as Euler angles and compose by adding them, which is exact for turns
    /// about one axis, the only ones the game makes.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Vector3 localEuler;
        internal readonly List<Transform> children = new List<Transform>();
        Transform owner;

        public Transform parent
        {
            get { return owner; }
            set
            {
                owner?.children.Remove(this);
                owner = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return owner == null ? localPosition : owner.position + owner.rotation * localPosition; }
            set { localPosition = owner == null ? value : Quaternion.Unrotate(owner.eulerAngles, value - owner.position); }
        }

        public Vector3 eulerAngles
        {
            get { return owner == null ? localEuler : owner.eulerAngles + localEuler; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
            set { localEuler = owner == null ? value.euler : value.euler - owner.eulerAngles; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEuler += new Vector3(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float pitch = -Mathf.Atan2(d.y, new Vector3(d.x, 0, d.z).magnitude) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy; }
        }
    }

    /// <summary>
    /// Scripts; the engine finds their messages (Awake, Start, Update, ...) by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method == methodName);
        }

        /// <summary>
        /// Runs the routine to its first yield now; an inactive object starts none.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because " + gameObject.name + " is inactive");
                return;
            }
            Engine.Routine r = new Engine.Routine { owner = this, body = routine };
            if (Engine.Advance(r))
            {
                Engine.routines.Add(r);
            }
        }

        public void StartCoroutine(string methodName)
        {
            if (Engine.Call(this, methodName) is IEnumerator routine)
            {
                StartCoroutine(routine);
            }
        }
    }
}
