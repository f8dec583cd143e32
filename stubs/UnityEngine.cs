// Stand-in for the Unity engine's object model (UnityEngine): GameObjects, components, behaviours
// with their messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) and coroutines, and the
// player loop that the host drives one frame at a time through EngineLoop. Not Unity's code: written
// from what the game's files call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A clone with fresh component instances of the same types, as active as the original.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            // Unity copies the whole hierarchy and each component's field values; this stub clones
            // no children and leaves every new component at its defaults.
            var clone = new GameObject(original.name + "(Clone)", original.activeSelf);
            foreach (var component in original.components)
            {
                if (!(component is Transform))
                {
                    clone.AddComponent(component.GetType());
                }
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            var go = obj as GameObject;
            // Here destruction is immediate and a component passed in is ignored; Unity defers
            // destruction to the end of the frame and removes a component passed to it.
            if (go == null || go.destroyed)
            {
                return;
            }
            foreach (var child in go.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            foreach (var behaviour in go.Behaviours())
            {
                if (go.activeSelf)
                {
                    behaviour.Send("OnDisable");
                }
                behaviour.Send("OnDestroy");
            }
            foreach (var component in go.components)
            {
                component.destroyed = true;
            }
            go.transform.parent = null;
            go.destroyed = true;
            GameObject.all.Remove(go);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in GameObject.all)
            {
                // Only the object's own active flag is checked here; Unity requires the object to
                // be active in its hierarchy.
                if (go.activeSelf && go.GetComponent<T>() is T found)
                {
                    return found;
                }
            }
            return null;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; }
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelf = active;
            transform = (Transform)AddComponent(typeof(Transform));
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour)
            {
                behaviour.Wake();
                behaviour.Send("OnEnable");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>Awake waits for the first activation; OnEnable and OnDisable follow each change.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            // Only this object's behaviours hear the change; in Unity, children under it go
            // inactive or active with it and get OnDisable or OnEnable as well.
            foreach (var behaviour in Behaviours())
            {
                if (value)
                {
                    behaviour.Wake();
                    behaviour.Send("OnEnable");
                }
                else
                {
                    behaviour.StopAllCoroutines();
                    behaviour.Send("OnDisable");
                }
            }
        }

        internal List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var component in components)
            {
                if (component is MonoBehaviour behaviour)
                {
                    list.Add(behaviour);
                }
            }
            return list;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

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

        /// <summary>
        /// Matches only direct children by exact name; Unity's Find also follows a path written
        /// with slashes.
        /// </summary>
        public Transform Find(string childName) => children.Find(child => child.name == childName);

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component
    {
        readonly List<IEnumerator> routines = new List<IEnumerator>();
        bool awoken;
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield; the player loop steps it on from there.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        internal void StepCoroutines()
        {
            foreach (var routine in routines.ToArray())
            {
                // The yielded value is ignored, so each routine advances once every frame; Unity
                // instead waits for a yielded instruction such as WaitForSeconds.
                if (routines.Contains(routine) && !routine.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
        }

        /// <summary>Calls the message by name, private or public, as the engine does; only on an awoken behaviour.</summary>
        internal void Send(string message)
        {
            if (!awoken)
            {
                return;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, flags, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(this, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }

    /// <summary>The player loop, driven by the host (the example or a test) in place of the engine.</summary>
    public static class EngineLoop
    {
        /// <summary>One frame: Start once, then Update on active behaviours, then the coroutines.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            ForEachActive(behaviour =>
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            });
            ForEachActive(behaviour => behaviour.Send("Update"));
            ForEachActive(behaviour => behaviour.StepCoroutines());
            Input.keysDown.Clear();
        }

        /// <summary>The key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        /// <summary>Tears the scene down: every object is destroyed.</summary>
        public static void DestroyAll()
        {
            foreach (var go in GameObject.all.ToArray())
            {
                Object.Destroy(go);
            }
        }

        static void ForEachActive(Action<MonoBehaviour> action)
        {
            foreach (var go in GameObject.all.ToArray())
            {
                foreach (var behaviour in go.Behaviours())
                {
                    if (go.activeSelf && !go.destroyed)
                    {
                        action(behaviour);
                    }
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
