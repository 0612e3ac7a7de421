// Stand-in for the Unity engine (namespace UnityEngine): game objects, components, scenes, messages and frames of
// fixed game time with coroutines and Invoke timers, with only the members that src/ and example/ call.
// Physics, rendering and particles are not simulated: the host (example/) delivers input, collisions and triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The world that the host drives: its root objects, its scenes and its frames.</summary>
    public static class Engine
    {
        public static readonly List<Transform> roots = new List<Transform>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<string> labels = new List<string>();
        public static bool quit;
        internal static List<string> drawing = new List<string>();
        internal static float time;
        internal static string pendingScene;
        private static readonly List<Routine> routines = new List<Routine>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public float wake;
        }

        public static void Reset()
        {
            foreach (var root in roots.ToList()) root.gameObject.Remove();
            routines.Clear();
            labels.Clear();
            PlayerPrefs.values.Clear();
            time = 0;
            Time.timeScale = 1;
            quit = false;
            pendingScene = null;
        }

        public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(root => root.Descendants());

        /// <summary>One frame: a pending scene, Awake and Start where not yet run, Update, coroutines, OnGUI.</summary>
        public static void Frame()
        {
            if (pendingScene != null)
            {
                var build = scenes[pendingScene];
                pendingScene = null;
                foreach (var root in roots.Where(root => !root.gameObject.kept).ToList()) root.gameObject.Remove();
                build();
            }
            var behaviours = All().Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().ToList();
            // Awake runs here at the next frame and only for active objects, whereas Unity runs it
            // as soon as the component is added or its object is activated.
            foreach (var b in behaviours.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var b in behaviours.Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(Runs)) Call(b, "Update");
            time += Time.deltaTime;
            foreach (var routine in routines.ToList())
                if (routine.wake <= time && routines.Contains(routine)) Step(routine);
            drawing = new List<string>();
            foreach (var b in behaviours.Where(Runs)) Call(b, "OnGUI");
            labels = drawing;
        }

        private static bool Runs(MonoBehaviour b) => b.enabled && b.started && b.gameObject.activeInHierarchy;

        /// <summary>Calls a method by name, of any visibility; an exception in it is logged, as Unity does.</summary>
        internal static object Call(object target, string method, params object[] args)
        {
            var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return found?.Invoke(target, found.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name) =>
            Step(new Routine { owner = owner, body = body, name = name });

        internal static void StopCoroutine(MonoBehaviour owner, string name) =>
            routines.RemoveAll(routine => routine.owner == owner && routine.name == name);

        private static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (routine.owner.gameObject.destroyed || !routine.body.MoveNext()) return;
            // Only WaitForSeconds delays here; any other yielded value, a nested IEnumerator
            // included, resumes on the next frame, whereas Unity waits for a nested coroutine to
            // finish.
            routine.wake = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : time;
            routines.Add(routine);
        }

        internal static IEnumerator Invoke(MonoBehaviour owner, string method, float delay, float repeatRate)
        {
            yield return new WaitForSeconds(delay);
            while (true)
            {
                Call(owner, method);
                if (repeatRate <= 0) yield break;
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Destroy takes effect at once and calls no OnDestroy here, whereas Unity destroys at the
        /// end of the frame and calls OnDestroy.
        /// </summary>
        public static void Destroy(GameObject obj) => obj.Remove();

        public static void DontDestroyOnLoad(Component target) => target.gameObject.kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            // Components are copied member by member, so their references into the original still
            // point there, whereas Unity redirects them to the copy.
            var copy = original.Copy(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(transform);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : Component =>
            GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        public void SendMessage(string methodName, object value)
        {
            // A message that no component handles is dropped silently here, whereas Unity by
            // default logs an error for a missing receiver.
            foreach (var component in components.ToList()) Engine.Call(component, methodName, value);
        }

        /// <summary>
        /// Only the exact name matches here; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.All().FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (var component in components.Where(c => !(c is Transform))) copy.Attach(component.Clone());
            foreach (Transform child in transform) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            foreach (var o in transform.Descendants()) o.destroyed = true;
            transform.siblings.Remove(transform);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Clone()
        {
            var clone = (Component)MemberwiseClone();
            clone.awoken = clone.started = false;
            return clone;
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StartCoroutine(Engine.Invoke(this, methodName, time, repeatRate));

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public void StartCoroutine(string methodName) =>
            Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);

        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                siblings.Remove(this);
                parentTransform = value;
                siblings.Add(this);
            }
        }

        internal List<Transform> siblings => parentTransform?.children ?? Engine.roots;

        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike Unity's world position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int GetSiblingIndex() => siblings.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            siblings.Remove(this);
            siblings.Insert(index, this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal IEnumerable<GameObject> Descendants() =>
            new[] { gameObject }.Concat(children.ToList().SelectMany(child => child.Descendants()));
    }
}
