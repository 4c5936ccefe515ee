// Stand-in for Unity, which is the host of these scripts and is not on this machine: objects,
// components and behaviours, only the members the scripts call. Engine.cs drives them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Unity's objects test false once destroyed.
        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

        public static void Destroy(Object obj, float t = 0) { Engine.destroys.Add((obj, Time.time + t)); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(System.Type type)
        {
            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o && o.activeSelf && o.tag == tag);
        }

        // Calls the method of that name on every component that has one, private ones too: this is
        // also how the host delivers a physics message such as OnCollisionEnter.
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0)
                rotation = Quaternion.LookRotation(direction, Vector3.up);
        }

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) { Engine.log.WriteLine(message); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

        // A negative rate runs the method once.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        // Runs the coroutine to its first yield now, as Unity does.
        public void StartCoroutine(string methodName)
        {
            Engine.Resume(this, (IEnumerator)Engine.Call(this, methodName, null));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Collision
    {
        public readonly Component other;
        public Collision(Component other) { this.other = other; }
    }
}
