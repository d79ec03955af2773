// Stand-in for the Unity engine, not Unity's own code: objects, components and behaviours, with
// the life cycle that the game scripts rely on. Host.RunFrame runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Copies the object with its children and components. Fields of the copies that point
        /// inside the original point to their counterparts in the copy; other objects stay shared.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = GameObject.CopyTree(original, copies);
            foreach (Object c in copies.Values)
            {
                for (Type t = c.GetType(); c is Component && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object counterpart))
                        {
                            f.SetValue(c, counterpart);
                        }
                    }
                }
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Host.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Every component of type T on an active object of the scene, in creation order.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Host.objects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T t)
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            Host.ActiveChanged(this, wasActive);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        /// <summary>
        /// On an active object Awake and OnEnable run at once; on an inactive one they wait for its
        /// activation, so that the fields can be set first.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
            {
                Host.Enable(component);
            }
            return component;
        }

        /// <summary>
        /// Only active objects are found, by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        internal static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { activeSelf = false };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (c != original.transform)
                {
                    Component cc = c.CopyFor(copy);
                    copy.components.Add(cc);
                    copies[c] = cc;
                }
            }
            foreach (Transform child in original.transform)
            {
                GameObject childCopy = CopyTree(child.gameObject, copies);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.activeSelf = child.gameObject.activeSelf;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.awoken = behaviour.started = false;
            }
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent;
        readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool wasActive = gameObject.activeInHierarchy;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            Host.ActiveChanged(gameObject, wasActive);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal bool isActive => !destroyed && gameObject.activeInHierarchy;

        /// <summary>
        /// Runs the coroutine at once up to its first yield; Host.RunFrame resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(new Host.Routine { owner = this, body = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }
}
