// Stand-in for Unity: objects, components and scripts, with only the members that the game's
// scripts call. A prefab is a GameObject kept inactive, so it never runs; Instantiate gives an
// active copy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object counts as null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a || b ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        // The object goes at the end of the frame once t seconds have passed.
        public static void Destroy(GameObject obj, float t = 0)
        {
            // Takes only a GameObject; Unity's Destroy takes any Object, components and assets
            // too.
            Engine.pending.Add((obj, Time.time + t));
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.Active<T>().FirstOrDefault();
        }

        // Copies the object, its children and their components; fields that referred into the
        // original refer into the copy.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            var map = new Dictionary<Object, Object>();
            Copy(original, map);
            foreach (var o in map.Values)
            {
                for (var t = o.GetType(); t != typeof(object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.GetValue(o) is Object v && map.TryGetValue(v, out var n))
                        {
                            f.SetValue(o, n);
                        }
                    }
                }
            }
            var copy = (GameObject)map[original];
            // Always active, while Unity gives the copy the original's own active state.
            copy.activeSelf = true;
            copy.transform.parent = parent;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static void Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var children = Engine.Children(original);
            var copy = (GameObject)original.MemberwiseClone();
            copy.components = new List<Component>();
            map[original] = copy;
            foreach (var c in original.components)
            {
                // Copies every field, private and unserialized ones too, and leaves arrays and
                // lists shared with the original; Unity copies serialized fields only and gives
                // the copy its own arrays.
                var k = (Component)c.MemberwiseClone();
                if (k is MonoBehaviour m)
                {
                    m.awoken = m.started = false;
                }
                copy.components.Add(k);
                map[c] = k;
            }
            Engine.objects.Add(copy);
            children.ForEach(c => Copy(c, map));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; internal set; } = true;
        internal bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        // Calls the method, private ones too, on every script of the object; the host delivers
        // contacts (OnCollisionEnter2D, OnTriggerEnter2D) this way.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script takes is dropped silently; Unity's default options log an
            // error.
            foreach (var s in components.OfType<MonoBehaviour>().ToList())
            {
                s.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }

        // Runs to the first yield at once, like Unity.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Advance(new Engine.Routine { owner = this, routine = routine });
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => r.owner == this);
        }

        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Quaternion rotation = Quaternion.identity;
        Vector3 localPosition;
        Transform parentTransform;

        // A child's position follows its parent.
        public Vector3 position
        {
            // Adds the parent's position only; in Unity the parent's rotation and scale also turn
            // and stretch the offset.
            get => parentTransform ? parentTransform.position + localPosition : localPosition;
            set => localPosition = parentTransform ? value - parentTransform.position : value;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                parentTransform = value;
                position = p;
            }
        }

        public Vector3 up => rotation * new Vector3(0, 1);
        public Vector3 right => rotation * new Vector3(1, 0);
    }
}
