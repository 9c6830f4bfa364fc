// Stand-in for Unity's player loop and scene loading, which the host (the example and the tests)
// drives: Engine.Step plays one frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float due;
            public int frame;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(GameObject obj, float due)> pending = new List<(GameObject, float)>();
        internal static List<Routine> routines = new List<Routine>();
        static int frame;

        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Awake waits for the next step here; Unity calls it as soon as an active object or
            // script is created.
            foreach (var s in Active<MonoBehaviour>().Where(s => !s.awoken))
            {
                s.awoken = true;
                s.Call("Awake");
            }
            foreach (var s in Active<MonoBehaviour>().Where(s => s.enabled && !s.started))
            {
                s.started = true;
                s.Call("Start");
            }
            // Runs once per step, unlike Unity's fixed timestep, which can run it several times or
            // not at all in a frame.
            Each("FixedUpdate");
            Each("Update");
            foreach (var r in routines.ToList())
            {
                if (r.frame < frame && r.due <= Time.time && routines.Remove(r))
                {
                    Advance(r);
                }
            }
            foreach (var p in pending.ToList())
            {
                if (p.due <= Time.time && pending.Remove(p))
                {
                    Remove(p.obj);
                }
            }
        }

        // The components of type T on active objects.
        internal static List<T> Active<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
        }

        // Compared by reference: under Object's == two destroyed transforms would match.
        internal static List<GameObject> Children(GameObject o)
        {
            return objects.Where(c => ReferenceEquals(c.transform.parent, o.transform)).ToList();
        }

        static void Each(string method)
        {
            foreach (var s in Active<MonoBehaviour>())
            {
                if (s.enabled && s.started && s.gameObject.activeInHierarchy)
                {
                    s.Call(method);
                }
            }
        }

        // Honours `yield return null` (next frame) and `new WaitForSeconds(t)`.
        internal static void Advance(Routine r)
        {
            if (r.routine.MoveNext())
            {
                r.due = Time.time + ((r.routine.Current as WaitForSeconds)?.seconds ?? 0);
                r.frame = frame;
                routines.Add(r);
            }
        }

        // Its scripts get OnDestroy, and its children go with it.
        internal static void Remove(GameObject o)
        {
            if (o.destroyed)
            {
                return;
            }
            o.destroyed = true;
            objects.Remove(o);
            Children(o).ForEach(Remove);
            foreach (var s in o.components.OfType<MonoBehaviour>())
            {
                routines.RemoveAll(r => r.owner == s);
                if (s.awoken)
                {
                    s.Call("OnDestroy");
                }
            }
            o.components.ForEach(c => c.destroyed = true);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unloads the current scene, so that the host can build the next one.
        public static void LoadScene(string sceneName)
        {
            // Removes all objects at once and loads nothing; Unity replaces the scene from its
            // asset at the next frame.
            Engine.objects.ToList().ForEach(Engine.Remove);
            Engine.pending.Clear();
            Engine.routines.Clear();
        }
    }
}
