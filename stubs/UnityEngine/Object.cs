// Stand-in for the Unity engine: the objects, components and behaviours the game's scripts call,
// and the few members through which example/ and tests/ play the engine's part.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This stub makes an empty, active object with the tag and position, drops the rotation
        /// and copies no components. Unity copies the whole object, including its active state.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            return clone;
        }

        /// <summary>
        /// In this stub a zero delay removes the object at once, and a component passed here is
        /// ignored. Unity destroys both, at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0)
            {
                PlayerLoop.destroys.Add((Time.time + t, obj));
            }
            else
            {
                GameObject.loaded.Remove(obj as GameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> loaded = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            loaded.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => loaded.Find(o => o.activeSelf && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => loaded.Find(o => o.activeSelf && o.tag == tag);

        // What physics and UI do: call the method, whatever its visibility, on each behaviour of this object.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
            {
                PlayerLoop.Call(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { PlayerLoop.Resume(routine); }

        public static void print(object message) { System.Console.WriteLine(message); }
    }

    public class Transform
    {
        public Vector3 position;
        Transform parent;
        List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }

        public int GetSiblingIndex() => parent.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(System.Math.Min(index, parent.children.Count), this);
        }
    }
}
