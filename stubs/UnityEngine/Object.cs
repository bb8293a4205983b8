// Stand-in for the Unity engine (not Unity's code): objects, components and the scene graph,
// written from what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copy = Clone(original as GameObject, parent);
            copy.name = original.name + "(Clone)";
            return copy as T;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            foreach (var component in original.components.Skip(1))
            {
                // MemberwiseClone leaves every field where the original's pointed, so a reference
                // to an object inside the original still names that object; Unity's Instantiate
                // points such references at the matching clone.
                var c = (Component)component.MemberwiseClone();
                c.gameObject = copy;
                if (c is MonoBehaviour b) b.started = b.wasOn = false;
                copy.components.Add(c);
            }
            foreach (var child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform);
            }
            copy.transform.SetParent(parent);
            return copy;
        }

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(Object obj) => Host.doomed.Add(obj as GameObject);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool asset;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy =>
            active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public IEnumerable<T> GetComponents<T>() => components.OfType<T>().ToList();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Host.Refresh(this);
            return c;
        }

        public static GameObject FindWithTag(string tag) => Host.Objects().FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        // Sent to every script on the object, enabled or not, as the engine sends physics and mouse messages.
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in GetComponents<MonoBehaviour>()) Host.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set { on = value; Host.Refresh(gameObject); }
        }
        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started, wasOn;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 euler;
        public Vector3 localPosition;

        public Transform parent => parentTransform;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Host.roots.Remove(gameObject);
            // The local position is kept, so the world position moves with the new parent; Unity's
            // SetParent(parent) keeps the world position by default.
            parentTransform = p;
            if (p != null) p.children.Add(this);
            else Host.roots.Add(gameObject);
            Host.Refresh(gameObject);
        }

        // Angles are kept as Euler angles and add up through the parents, which is exact while
        // parents turn about one axis, as the player and the dials' holders do.
        public Vector3 localEulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Vector3 eulerAngles
        {
            get => parentTransform == null ? euler : Norm(parentTransform.eulerAngles + euler);
            set => localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles;
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.Turn(localPosition, false);
            set => localPosition = parentTransform == null ? value : parentTransform.Turn(value - parentTransform.position, true);
        }

        public void Rotate(Vector3 eulers) => localEulerAngles = euler + eulers;
        public Vector3 TransformDirection(Vector3 direction) => Turn(direction, false);

        static float Wrap(float a) => (a % 360 + 360) % 360;
        static Vector3 Norm(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));

        // The engine's order: about z, then x, then y; undone the other way round.
        Vector3 Turn(Vector3 v, bool back)
        {
            var e = eulerAngles * (back ? -Mathf.Deg2Rad : Mathf.Deg2Rad);
            if (back) return AboutZ(AboutX(AboutY(v, e.y), e.x), e.z);
            return AboutY(AboutX(AboutZ(v, e.z), e.x), e.y);
        }
        static Vector3 AboutX(Vector3 v, float a) => new Vector3(v.x, v.y * Mathf.Cos(a) - v.z * Mathf.Sin(a), v.y * Mathf.Sin(a) + v.z * Mathf.Cos(a));
        static Vector3 AboutY(Vector3 v, float a) => new Vector3(v.x * Mathf.Cos(a) + v.z * Mathf.Sin(a), v.y, -v.x * Mathf.Sin(a) + v.z * Mathf.Cos(a));
        static Vector3 AboutZ(Vector3 v, float a) => new Vector3(v.x * Mathf.Cos(a) - v.y * Mathf.Sin(a), v.x * Mathf.Sin(a) + v.y * Mathf.Cos(a), v.z);
    }
}
