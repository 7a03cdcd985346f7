// Stand-in for the Unity engine (UnityEngine): the objects, components and coroutines that the
// game's scripts use, run by a frame loop that the host and the tests drive. Scenes are not
// written: a scene is built blank (see Engine.Build and Engine.Fill). Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop, the blank scene and the trace of what a player would see or hear.
    /// </summary>
    public static class Engine
    {
        public const float frame_time = 0.02f;
        public static double time;
        public static int frame;
        public static string scene_name = string.Empty;
        /// <summary>Builds a named scene; false when the table has no such scene.</summary>
        public static Func<string, bool> scene_builder;

        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> roots = new List<Component>();
        static readonly List<string> trace = new List<string>();
        static string pending_scene;
        static int fill_depth;

        public static void Log(string line) { trace.Add(line); }

        /// <summary>A script's exception goes on the trace in one line, as the engine logs it.</summary>
        internal static void Fault(MonoBehaviour script, Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) { e = e.InnerException; }
            Log("exception in " + script.GetType().Name + ": " + e.GetType().Name + ": " + e.Message.Replace('\n', ' '));
        }

        public static List<string> TakeTrace()
        {
            var lines = new List<string>(trace);
            trace.Clear();
            return lines;
        }

        public static IEnumerable<Component> Components()
        {
            return objects.ToList().SelectMany(o => o.components.ToList());
        }

        public static T Find<T>() where T : class
        {
            return Components().OfType<T>().FirstOrDefault();
        }

        internal static void RequestScene(string name) { pending_scene = name; }

        public static void LoadScene(string name)
        {
            objects.Clear();
            roots.Clear();
            scene_name = name;
            Log("scene " + name);
            if (scene_builder == null || !scene_builder(name)) { Log("scene " + name + " is not in the table: it is empty"); }
        }

        /// <summary>
        /// Puts each type on its own active object, then fills the serialized fields of them all.
        /// </summary>
        public static Component[] Build(params Type[] types)
        {
            var made = types.Select(t => new GameObject(t.Name).AddNew(t)).ToArray();
            roots.AddRange(made);
            foreach (var c in made) { Fill(c); }
            return made;
        }

        /// <summary>
        /// Gives every serialized field (public or [SerializeField]) that is null or an empty list
        /// a blank value: see Make.
        /// </summary>
        public static void Fill(object target)
        {
            if (fill_depth > 8) { return; }
            fill_depth++;
            for (var t = target.GetType(); t != null && t.Assembly != typeof(Engine).Assembly && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) { continue; }
                    var value = f.GetValue(target);
                    if (f.FieldType == typeof(string)) { if (value == null) { f.SetValue(target, string.Empty); } continue; }
                    var list = value as IList;
                    var element = ElementType(f.FieldType);
                    if (list != null && list.Count == 0 && element != null && !f.FieldType.IsArray && Fillable(element))
                    {
                        for (int i = 0; i < 10; i++) { list.Add(Make(element, f.Name + i)); }
                    }
                    else if (value == null || (f.FieldType.IsArray && list.Count == 0))
                    {
                        var made = Make(f.FieldType, f.Name);
                        if (made != null) { f.SetValue(target, made); }
                    }
                }
            }
            fill_depth--;
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray) { return t.GetElementType(); }
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        static bool Fillable(Type t)
        {
            return t == typeof(GameObject) || t == typeof(Sprite) || t == typeof(Events.UnityEvent)
                || typeof(Component).IsAssignableFrom(t)
                || (t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
                    && t.Assembly != typeof(object).Assembly && t.GetConstructor(Type.EmptyTypes) != null);
        }

        /// <summary>
        /// A GameObject: a new inactive one named after the field. A component: the scene's root
        /// of that type, else a new object named after the field carrying it (active for the game's
        /// own scripts, inactive for engine and plug-in parts). A serializable class: a new filled
        /// instance. A list or array of these: ten entries.
        /// </summary>
        static object Make(Type t, string name)
        {
            var element = ElementType(t);
            if (element != null)
            {
                if (!Fillable(element)) { return null; }
                var items = Enumerable.Range(0, 10).Select(i => Make(element, name + i)).ToList();
                var made = (IList)Activator.CreateInstance(t.IsArray ? typeof(List<>).MakeGenericType(element) : t);
                foreach (var item in items) { made.Add(item); }
                if (!t.IsArray) { return made; }
                var array = Array.CreateInstance(element, made.Count);
                made.CopyTo(array, 0);
                return array;
            }
            if (!Fillable(t)) { return null; }
            if (t == typeof(GameObject)) { return new GameObject(name, false); }
            if (t == typeof(Sprite)) { return new Sprite(name); }
            if (typeof(Component).IsAssignableFrom(t))
            {
                var root = roots.FirstOrDefault(r => t.IsInstanceOfType(r) && r.gameObject != null);
                if (root != null || t.IsAbstract) { return root; }
                var go = new GameObject(name, false);
                var c = go.AddComponent(t);
                if (t.Assembly != typeof(Engine).Assembly) { go.active_self = true; }
                return c;
            }
            var o = Activator.CreateInstance(t);
            Fill(o);
            return o;
        }

        /// <summary>
        /// One frame: time moves on, new components wake and start, Update runs, coroutines go on,
        /// then a requested scene loads.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += frame_time;
            var live = Components().OfType<MonoBehaviour>().Where(m => m.gameObject.activeInHierarchy).ToList();
            // Awake runs at the start of the next frame for each active component; Unity calls it
            // as soon as a component on an active object is created or loaded.
            foreach (var m in live) { m.Wake(); }
            // Start is called here even for a disabled script, unlike Unity, which calls Start
            // only once the script is enabled.
            foreach (var m in live) { m.Begin(); }
            foreach (var m in live) { if (m.gameObject.activeInHierarchy && m.enabled) { m.Call("Update"); } }
            foreach (var m in Components().OfType<MonoBehaviour>()) { m.StepCoroutines(); }
            Input.EndFrame();
            if (pending_scene != null)
            {
                var name = pending_scene;
                pending_scene = null;
                LoadScene(name);
            }
        }

        public static void Run(double seconds)
        {
            for (double end = time + seconds - 1e-6; time < end;) { Frame(); }
        }
    }

    public class Object
    {
        public virtual string name { get; set; }
        /// <summary>
        /// Unity's Object.ToString also gives the type in parentheses; this stub returns the name
        /// alone.
        /// </summary>
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active_self;
        public string tag = string.Empty;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, bool active)
        {
            this.name = name;
            active_self = active;
            transform = new Transform { owner = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active_self; } }

        public bool activeInHierarchy
        {
            get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active_self == value) { return; }
            active_self = value;
            // Each change is also put on the trace as show or hide, which Unity does not do.
            Engine.Log((value ? "show " : "hide ") + name);
            if (!value)
            {
                foreach (var m in GetComponentsInChildren<MonoBehaviour>()) { m.StopAllCoroutines(); }
            }
        }

        List<T> GetComponentsInChildren<T>()
        {
            var found = components.OfType<T>().ToList();
            foreach (var child in transform.children) { found.AddRange(child.gameObject.GetComponentsInChildren<T>()); }
            return found;
        }

        /// <summary>What is there, or a blank one.</summary>
        public T GetComponent<T>() where T : Component
        {
            // With no such component this stub adds and fills a blank one, where Unity returns
            // null.
            return components.OfType<T>().FirstOrDefault() ?? AddComponent<T>();
        }

        public Component GetComponent(Type t)
        {
            // Likewise adds a blank component of that type where Unity would return null.
            return components.FirstOrDefault(t.IsInstanceOfType) ?? AddComponent(t);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type t)
        {
            var c = AddNew(t);
            Engine.Fill(c);
            return c;
        }

        internal Component AddNew(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(r.type.IsInstanceOfType)) { AddComponent(r.type); }
            }
            var c = (Component)Activator.CreateInstance(t);
            c.owner = this;
            components.Add(c);
            c.Created();
            return c;
        }

        /// <summary>The object of that name, or a blank active one.</summary>
        public static GameObject Find(string name)
        {
            // An unknown name gives a new blank active object here, while Unity's GameObject.Find
            // returns null.
            return Engine.objects.FirstOrDefault(o => o.name == name) ?? new GameObject(name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // When no object has the tag, this stub makes a new one carrying it. Unity returns
            // null instead, and throws for a tag that is not defined.
            return Engine.objects.FirstOrDefault(o => o.tag == tag) ?? new GameObject(tag) { tag = tag };
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        internal virtual void Created() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double wait_until;
        internal Coroutine wait_for;
        internal int stepped;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        readonly List<Coroutine> coroutines = new List<Coroutine>();
        bool woken;
        bool started;

        internal object Call(string method)
        {
            for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) { continue; }
                try { return m.Invoke(this, null); }
                catch (TargetInvocationException e) { Engine.Fault(this, e); return null; }
            }
            return null;
        }

        internal void Wake()
        {
            if (!woken) { woken = true; Call("Awake"); }
        }

        internal void Begin()
        {
            if (started) { return; }
            started = true;
            var routine = Call("Start") as IEnumerator;
            if (routine != null) { StartCoroutine(routine); }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine();
            co.stack.Push(routine);
            if (!gameObject.activeInHierarchy)
            {
                Engine.Log("coroutine not started: " + name + " is inactive");
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines) { co.done = true; }
            coroutines.Clear();
        }

        internal void StepCoroutines()
        {
            foreach (var co in coroutines.ToList()) { if (co.stepped != Engine.frame) { Step(co); } }
            coroutines.RemoveAll(co => co.done);
        }

        /// <summary>Runs the coroutine to its next wait; an exception stops only this one.</summary>
        void Step(Coroutine co)
        {
            co.stepped = Engine.frame;
            while (!co.done)
            {
                if (co.wait_for != null && !co.wait_for.done) { return; }
                if (Engine.time < co.wait_until - 1e-6) { return; }
                co.wait_for = null;
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Engine.Fault(this, e); co.done = true; return; }
                if (!moved)
                {
                    co.stack.Pop();
                    co.done = co.stack.Count == 0;
                    continue;
                }
                var current = top.Current;
                if (current is WaitForSeconds) { co.wait_until = Engine.time + ((WaitForSeconds)current).seconds; return; }
                if (current is Coroutine) { co.wait_for = (Coroutine)current; continue; }
                if (current is IEnumerator) { co.stack.Push((IEnumerator)current); continue; }
                return;
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class ScriptableObject : Object { }
}
