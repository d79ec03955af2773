// Stand-in for the Unity engine, not Unity's own code. Host is the stand-in's own entry, not
// Unity's: the example and the tests run frames with it, as the engine's player loop would.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal int frame;
            internal double wakeTime;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static double time;
        static int frame;

        /// <summary>
        /// Runs one frame of the given length: due Starts, then Updates, then the coroutines whose
        /// wait is over, then the pending Destroys.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            time += seconds;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b && b.isActive)
                    {
                        behaviours.Add(b);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.isActive && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.isActive)
                {
                    // Only Start and Update are called; Unity's player loop also calls FixedUpdate
                    // and LateUpdate, which this stub never runs.
                    Call(b, "Update");
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && r.frame < frame && r.wakeTime <= time)
                {
                    Resume(r);
                }
            }
            foreach (GameObject go in destroyQueue.ToArray())
            {
                DestroyNow(go);
            }
            destroyQueue.Clear();
        }

        internal static void Resume(Routine r)
        {
            routines.Remove(r);
            if (r.owner.isActive && r.body.MoveNext())
            {
                r.frame = frame;
                // Any yield but WaitForSeconds resumes next frame; Unity waits for a yielded
                // nested coroutine to finish.
                r.wakeTime = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
                routines.Add(r);
            }
        }

        /// <summary>
        /// Awake once, then OnEnable, for a component whose object has become active.
        /// </summary>
        internal static void Enable(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.isActive)
                {
                    Call(b, "OnEnable");
                }
            }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (!wasActive && go.activeInHierarchy)
            {
                Activate(go);
            }
            else if (wasActive && !go.activeInHierarchy)
            {
                // Deactivation only drops coroutines here; Unity also calls OnDisable, which this
                // stub never does.
                routines.RemoveAll(r => !r.owner.isActive);
            }
        }

        static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                Enable(c);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void DestroyNow(GameObject go)
        {
            go.SetActive(false);
            go.transform.SetParent(null, false);
            // Unity calls OnDestroy on destroyed behaviours; this stub does not.
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        /// <summary>
        /// Unloads every object of the scene.
        /// </summary>
        internal static void Unload()
        {
            foreach (GameObject go in objects.ToArray())
            {
                DestroyNow(go);
            }
            destroyQueue.Clear();
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
