// Stand-in for the Unity engine, not the engine: objects, components and behaviours, with only the
// members the game's scripts call. Engine.cs runs them as Unity's player would.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame, with the object's children.
        public static void Destroy(Object obj)
        {
            // Passing a component does nothing here, whereas Unity would remove that component
            // from its object.
            if (obj is GameObject gameObject) Engine.destroyQueue.Add(gameObject);
        }

        // Copies the object with its children and components; a component's copy is returned as that component.
        public static Object Instantiate(Object original)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            if (original is Component component) return copy.components[source.components.IndexOf(component)];
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            var transform = (copy as GameObject ?? ((Component)copy).gameObject).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool destroyed;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(component => component is T);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Matches on the object's own name only; Unity's Find also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        public void BroadcastMessage(string methodName) => Engine.Broadcast(this, methodName, new object[0]);

        public void BroadcastMessage(string methodName, object parameter) => Engine.Broadcast(this, methodName, new[] { parameter });

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.SetWorld(transform.position, transform.rotation);
            // Components are copied field by field, so a field pointing into the original's
            // hierarchy still points there. Unity's Instantiate remaps such references to the
            // copy.
            foreach (var component in components.Skip(1)) copy.components.Add(component.CopyFor(copy));
            foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour) behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs to the first yield now, then on after each WaitForSeconds, while the object is active.
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Engine.Log(message?.ToString());
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        // World position; the children move with it.
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                var offset = value - worldPosition;
                worldPosition = value;
                // Only children's positions follow; setting rotation does not turn the children,
                // unlike in Unity.
                foreach (var child in children) child.position += offset;
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        internal void SetWorld(Vector3 position, Quaternion rotation)
        {
            worldPosition = position;
            this.rotation = rotation;
        }

        public Transform FindChild(string name) => children.FirstOrDefault(child => child.gameObject.name == name);

        public void Translate(Vector3 translation) => position += rotation * translation;

        // Turns the forward (z) axis towards the target, with the world's up kept up.
        public void LookAt(Vector3 worldPosition)
        {
            var forward = worldPosition - position;
            float pitch = -(float)System.Math.Atan2(forward.y, System.Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
            float yaw = (float)System.Math.Atan2(forward.x, forward.z);
            rotation = Quaternion.Euler(pitch * Mathf.Rad2Deg, yaw * Mathf.Rad2Deg, 0);
        }
    }
}
