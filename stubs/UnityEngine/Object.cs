// A stand-in for the Unity engine, not the engine: its objects and components, only the members
// that the game's scripts, example/ and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A clone with the same tag and a copy of each component's fields, in the active scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in original.components.Skip(1))
                clone.components.Add(component.CopyTo(clone));
            return clone;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Host.destroyed.Add(obj);

        public static T FindObjectOfType<T>() where T : Component =>
            Host.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        /// <summary>
        /// Compares any string as it is, unlike Unity, which reports an error for a tag that is not
        /// defined.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // Sends no Awake here, unlike Unity, which calls Awake on an added MonoBehaviour at
            // once.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Its messages are found by name, private ones too, and sent by Host.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }

        public void StartCoroutine(string methodName) => Host.Resume(this, (IEnumerator)Host.Send(this, methodName));

        public void Invoke(string methodName, float time) => Host.Later(this, methodName, null, time);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>
        /// Adds the offset straight to the world position and ignores rotation, unlike Unity, where
        /// Translate(x, y, z) moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }
}
