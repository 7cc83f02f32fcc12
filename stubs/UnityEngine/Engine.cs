// Stand-in for the Unity player loop: the host side that Unity itself plays (Unity has no such
// class). It runs frames, messages, coroutines, contacts, Instantiate, Destroy and scene loads, and
// takes the input that a device would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Steps the game in fixed frames of 0.02 s. Each Frame sends Start to newly awoken behaviours,
    /// then FixedUpdate, contacts, Update, due coroutines and end-of-frame coroutines. It then runs
    /// due destroys and any pending scene load, and clears input. Messages are found by name
    /// through reflection and cached per type. The host calls Click, Touch, Press and PressButton
    /// where a device would give input.
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double due;
            public bool endOfFrame, stopped;
        }

        internal static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static string sceneToLoad;
        static int frames;
        internal static double time;
        internal static string activeScene = "";

        public static void Frame()
        {
            time = ++frames * 0.02;
            foreach (var b in behaviours.ToList())
                if (b.awoken && !b.started && !b.destroyed && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
            // FixedUpdate is sent exactly once per frame; Unity may send it zero or several times,
            // depending on elapsed time.
            Tell("FixedUpdate");
            Physics();
            Tell("Update");
            foreach (var r in routines.Where(r => !r.endOfFrame && r.frame < frames && time + 1e-5 >= r.due).ToList()) Step(r);
            foreach (var r in routines.Where(r => r.endOfFrame).ToList()) Step(r);
            foreach (var d in destroys.Where(d => time + 1e-5 >= d.due).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
            if (sceneToLoad != null) LoadNow();
            Input.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02); i > 0; i--) Frame();
        }

        public static void Click(Vector3 point) { Input.mouseUp = true; Input.mousePosition = point; }
        public static void Touch(Vector3 point) { Input.touchCount = 1; Input.mousePosition = point; }
        public static void Press(KeyCode key) => Input.keys.Add(key);

        public static void PressButton(GameObject button)
        {
            try
            {
                foreach (var h in button.components.OfType<IPointerDownHandler>().ToList()) h.OnPointerDown(new PointerEventData());
                foreach (var h in button.components.OfType<IPointerUpHandler>().ToList()) h.OnPointerUp(new PointerEventData());
                button.GetComponent<Button>()?.onClick.Invoke();
            }
            catch (Exception e) { Print(e); }
        }

        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };
        public static void AddResource(string path, Object asset) => resources[path] = asset;

        public static void Reset()
        {
            foreach (var g in all.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            all.Clear(); behaviours.Clear(); routines.Clear(); destroys.Clear(); contacts.Clear(); resources.Clear();
            Input.Clear();
            SceneManager.ClearHandlers();
            sceneToLoad = null; activeScene = ""; frames = 0; time = 0;
        }

        internal static IEnumerable<GameObject> SceneObjects() => all.Where(g => g.activeInHierarchy).ToList();

        internal static List<GameObject> Subtree(GameObject g, bool activeOnly = false)
        {
            var list = new List<GameObject> { g };
            foreach (var t in g.transform.children)
                if (!activeOnly || t.gameObject.active) list.AddRange(Subtree(t.gameObject, activeOnly));
            return list;
        }

        // Messages
        internal static bool Send(MonoBehaviour b, string name, object arg = null)
        {
            if (!methods.TryGetValue((b.GetType(), name), out var m))
            {
                for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(b.GetType(), name)] = m;
            }
            if (m == null) return false;
            try
            {
                if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator body) StartCoroutine(b, body);
            }
            catch (TargetInvocationException e) { Print(e.InnerException); }
            catch (ArgumentException e) { Print(e); }
            return true;
        }

        static void Tell(string name)
        {
            foreach (var b in behaviours.ToList())
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, name);
        }

        static bool Tell(GameObject g, string name, object arg)
        {
            bool received = false;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) received |= Send(b, name, arg);
            return received;
        }

        internal static void Message(IEnumerable<GameObject> targets, string name, object arg)
        {
            bool received = false;
            foreach (var g in targets.ToList()) received |= Tell(g, name, arg);
            if (!received) Debug.LogError($"SendMessage {name} has no receiver!");
        }

        internal static void Print(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}\n{e.StackTrace}");

        // Lifecycle
        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (b.gameObject.activeInHierarchy) Wake(b);
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            foreach (var o in Subtree(g, true))
                foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive) Wake(b);
                    else if (b.awoken)
                    {
                        if (b.enabled) Send(b, "OnDisable");
                        StopCoroutines(b);
                    }
                }
        }

        internal static void EnabledChanged(Behaviour c)
        {
            if (c is MonoBehaviour b && b.awoken && b.gameObject.activeInHierarchy) Send(b, b.enabled ? "OnEnable" : "OnDisable");
        }

        // Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.gameObject.name}' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            if (r.stopped) return;
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Print(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = frames;
            r.endOfFrame = r.body.Current is WaitForEndOfFrame;
            // Any other yielded value, a Coroutine included, resumes on the next frame, whereas
            // Unity waits for a yielded Coroutine to finish.
            r.due = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        static void StopCoroutines(MonoBehaviour b)
        {
            foreach (var r in routines.Where(r => r.owner == (object)b).ToList()) { r.stopped = true; routines.Remove(r); }
        }

        // Destroy, Instantiate, scenes
        internal static void Destroy(Object obj, float t)
        {
            // Only GameObjects are queued, so destroying a component does nothing here, while
            // Unity removes that component.
            if (obj is GameObject g) destroys.Add((g, time + t));
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            if (g.activeInHierarchy) ActiveChanged(g, false);
            g.transform.parentT?.children.Remove(g.transform);
            foreach (var o in Subtree(g))
            {
                o.destroyed = true;
                all.Remove(o);
                foreach (var c in o.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour b) { behaviours.Remove(b); StopCoroutines(b); }
                }
            }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? ((Component)target).gameObject;
            if (g.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
            else g.kept = true;
        }

        internal static void LoadScene(string name) => sceneToLoad = name;

        static void LoadNow()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (var g in all.Where(g => g.transform.parent == null && !g.prefab && !g.kept).ToList()) DestroyNow(g);
            activeScene = name;
            SceneManager.Loaded(name);
        }

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var pairs = new List<(Component from, Component to)>();
            foreach (var (from, to) in map.Where(p => p.Key is GameObject).ToList())
                foreach (var c in ((GameObject)from).components.Where(c => !(c is Transform)))
                {
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.gameObject = (GameObject)to;
                    n.gameObject.components.Add(n);
                    map[c] = n;
                    pairs.Add((c, n));
                }
            // Every field except delegates is copied, private unserialized ones included, with
            // references into the copied tree remapped. Unity copies only serialized fields.
            foreach (var (from, to) in pairs)
                for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    if (t != typeof(MonoBehaviour))
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, Map(f.GetValue(from), map));
            foreach (var (_, to) in pairs) Added(to);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0])
            { tag = source.tag, active = source.active };
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.parentT = parent;
            parent?.children.Add(g.transform);
            g.transform.local = source.transform.local;
            g.transform.localEuler = source.transform.localEuler;
            g.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform r) ((RectTransform)g.transform).sizeDelta = r.sizeDelta;
            foreach (var child in source.transform.children) Clone(child.gameObject, g.transform, map);
            return g;
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) array.SetValue(Map(a.GetValue(i), map), i);
                    return array;
                case IList l when value.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var x in l) list.Add(Map(x, map));
                    return list;
                default:
                    return value;
            }
        }

        // Contacts: enabled colliders on active scene objects whose boxes overlap
        static void Physics()
        {
            var colliders = Physics2D.Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (Related(a.transform, b.transform) || Related(b.transform, a.transform) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    bool began = !contacts.Contains((a, b));
                    // No Rigidbody2D is needed for a contact, and bodies are never pushed apart.
                    // OnTriggerExit2D and the collision Stay and Exit messages are never sent
                    // here, unlike in Unity.
                    if (a.isTrigger || b.isTrigger)
                    {
                        string name = began ? "OnTriggerEnter2D" : "OnTriggerStay2D";
                        Tell(a.gameObject, name, b);
                        Tell(b.gameObject, name, a);
                    }
                    else if (began)
                    {
                        Tell(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                        Tell(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                    }
                }
            contacts = now;
        }

        internal static bool Related(Transform t, Transform ancestor)
        {
            for (; t != null; t = t.parentT) if (t == (object)ancestor) return true;
            return false;
        }
    }
}
