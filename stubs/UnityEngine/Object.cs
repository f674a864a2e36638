// A plain stand-in for the Unity engine, so that the game's scripts can run here:
// objects, components, scripts and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Removes a GameObject or a component at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);

        public static GameObject Instantiate(GameObject original, Transform parent) =>
            GameObject.Clone(original, parent, original.transform.localPosition);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            GameObject.Clone(original, null, position);

        public static T FindObjectOfType<T>() =>
            Engine.Active().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>Active itself and under active parents, in the loaded scene.</summary>
        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// No Awake or OnEnable runs here, unlike Unity's AddComponent, which calls them at once on
        /// an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);

        /// <summary>A copy with its components' field values and its children; only the copy's root is renamed.</summary>
        internal static GameObject Clone(GameObject original, Transform parent, Vector3 localPosition)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Where(c => !(c is Transform)))
                component.CopyTo(copy);
            foreach (Transform child in original.transform)
                Clone(child.gameObject, copy.transform, child.localPosition).name = child.name;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal void CopyTo(GameObject owner)
        {
            // Every field is copied shallowly, private ones too, and references still point at the
            // original's objects; Unity's Instantiate copies serialized fields only and remaps
            // references inside the cloned hierarchy.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour script)
            {
                script.started = false;
                script.coroutines = new List<IEnumerator>();
            }
            owner.components.Add(copy);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>Runs to the first yield at once, then a step a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }

        public void StopAllCoroutines() => coroutines.Clear();
    }

    /// <summary>Position is the parent's position plus localPosition: rotation and the parent's scale are not modelled.</summary>
    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        /// <summary>
        /// Always (0, 1, 0) in this stub, unlike Unity, whose up follows the object's rotation.
        /// </summary>
        public Vector3 up => new Vector3(0, 1, 0);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }
}
