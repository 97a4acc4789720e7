// Stand-in for the Unity engine (not Unity's code): the player loop. Unity runs it itself; here the host
// (the example, the tests) calls Host.Frame. Its public members are the host's part and no more: running
// frames, building scene content, setting input, registering Resources assets, choosing persistentDataPath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static List<GameObject> objects = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Invocation> invocations = new List<Invocation>();
        static List<KeyValuePair<Object, float>> destroy_queue = new List<KeyValuePair<Object, float>>();
        static List<GameObject> pending = new List<GameObject>();
        static int building;
        static Collider2D hover, pressed;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static List<AsyncOperation> operations = new List<AsyncOperation>();

        // what Debug.LogError / LogException reported, and the exceptions the scripts threw: Unity logs them and goes on
        public static List<string> errors = new List<string>();
        // what the scripts printed through Debug.Log / print
        public static List<string> log = new List<string>();
        public static bool echo_log = false;

        class Invocation { public MonoBehaviour target; public string method; public float time, repeat; }

        // ---- host: frames ----
        public static void Frame() { Frame(1f / 60f); }
        /// <summary>
        /// Each frame advances game time by a fixed step (1/60 s through Frame()), whatever the
        /// wall clock does, whereas Unity measures deltaTime from the real time between frames;
        /// Time.timeScale still scales it here as in Unity.
        /// </summary>
        public static void Frame(float delta_time)
        {
            Time.frameCount++;
            Time.deltaTime = delta_time * Time.timeScale;
            Time.unscaledDeltaTime = delta_time;
            Time.time += Time.deltaTime;
            Time.unscaledTime += delta_time;

            // one list a frame: what is made during the frame starts and updates from the next one
            List<Behaviour> frame_behaviours = behaviours();
            // A frame here calls only Start, Update and LateUpdate on scripts, with Invoke,
            // coroutines and scene loading in between; no FixedUpdate or physics step runs, unlike
            // Unity's player loop.
            foreach (Behaviour b in frame_behaviours)
                if (b.enabled_called && !b.started && !b.destroyed) { b.started = true; call(b, "Start", null); }

            deliver_mouse_events();
            foreach (Behaviour b in frame_behaviours)
                if (b.enabled_called && b.started && !b.destroyed) call(b, "Update", null);

            foreach (Invocation inv in invocations.ToArray())
            {
                if (!invocations.Contains(inv) || inv.time > Time.time) continue;
                if (inv.repeat > 0) inv.time += inv.repeat; else invocations.Remove(inv);
                if (!inv.target.destroyed) call(inv.target, inv.method, null);
            }
            foreach (Coroutine co in coroutines.ToArray()) if (!co.done && co.ready()) step(co);
            coroutines.RemoveAll(c => c.done);

            foreach (AsyncOperation op in operations.ToArray()) op.advance();
            operations.RemoveAll(o => o.isDone);

            foreach (Behaviour b in frame_behaviours)
                if (b.enabled_called && b.started && !b.destroyed) call(b, "LateUpdate", null);

            foreach (KeyValuePair<Object, float> d in destroy_queue.ToArray())
                if (d.Value <= Time.time) { destroy_queue.Remove(d); destroy_now(d.Key); }

            Input.end_frame();
        }
        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
        // runs frames until the given game time has passed
        public static void Run(float seconds) { float end = Time.time + seconds; while (Time.time < end - 1e-4f) Frame(); }
        // runs frames until the condition holds; false if it didn't within the given game time
        public static bool RunUntil(Func<bool> condition, float seconds = 30f)
        {
            float end = Time.time + seconds;
            while (!condition()) { if (Time.time >= end) return false; Frame(); }
            return true;
        }

        // Objects made inside are woken (Awake, OnEnable) when it ends, once the host has set their fields,
        // as a scene's objects are when Unity loads them. Scene content built in SceneManager.sceneLoaded is built this way.
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; if (building == 0) flush(); }
        }
        // An object kept out of the scenes, as a prefab asset: Instantiate copies it into the scene.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.asset = true;
            return go;
        }

        // ---- host: input ----
        public static void SetMousePosition(Vector3 screen_position) { Input.mouse = screen_position; }
        public static void SetMouseButton(int button, bool down) { Input.buttons[button] = down; }
        public static void PressKey(KeyCode key) { Input.keys.Add(key); }
        public static void SetScroll(Vector2 delta) { Input.scroll = delta; }
        // a click (a tap) at a screen point: pressed for one frame, released the next
        public static void Click(Vector3 screen_position)
        {
            SetMousePosition(screen_position);
            SetMouseButton(0, true); Frame();
            SetMouseButton(0, false); Frame();
        }
        public static void ClickWorld(Vector3 world_position)
        {
            Click(Camera.main != null ? Camera.main.WorldToScreenPoint(world_position) : world_position);
        }

        // ---- host: assets and files ----
        public static void RegisterResource(string path, Object asset) { resources[path] = asset; }
        public static void SetPersistentDataPath(string path) { Application.data_path = path; PlayerPrefs.loaded = null; Screen.restored = false; }

        // The end of a run, as when the game quits: PlayerPrefs are written, every object goes, and the engine's
        // state is as at a new start (PlayerPrefs are read again from their file when next asked).
        public static void Quit()
        {
            PlayerPrefs.Save();
            Reset();
        }
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) destroy_now(go);
            objects.Clear(); coroutines.Clear(); invocations.Clear(); destroy_queue.Clear(); pending.Clear(); operations.Clear();
            resources.Clear(); errors.Clear(); log.Clear();
            hover = pressed = null; building = 0;
            Time.time = Time.unscaledTime = 0; Time.frameCount = 0; Time.timeScale = 1f;
            Input.reset();
            SceneManagement.SceneManager.reset();
            PlayerPrefs.loaded = null;
            Screen.reset();
            QualitySettings.vSyncCount = 1;
            Cursor.visible = true;
            Gizmos.reset();
        }

        // ---- engine internals ----
        internal static void register(GameObject go) { objects.Add(go); }
        internal static IEnumerable<GameObject> scene_objects()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed && !go.asset) yield return go;
        }
        static List<Behaviour> behaviours()
        {
            List<Behaviour> l = new List<Behaviour>();
            foreach (GameObject go in scene_objects())
                foreach (Component c in go.components) if (c is Behaviour) l.Add((Behaviour)c);
            return l;
        }

        internal static void component_added(Component c) { wake(c.gameObject); }
        internal static void activation_changed(GameObject go)
        {
            if (!go.activeInHierarchy)
                foreach (MonoBehaviour m in go.GetComponentsInChildren<MonoBehaviour>(true)) stop_coroutines(m, null);
            wake(go);
        }
        internal static void enabled_changed(Behaviour b) { wake(b.gameObject); }

        static void wake(GameObject go)
        {
            if (building > 0) { if (!pending.Contains(go)) pending.Add(go); return; }
            foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true)) refresh(b);
        }
        static void flush()
        {
            while (pending.Count > 0)
            {
                GameObject go = pending[0]; pending.RemoveAt(0);
                foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true)) refresh(b);
            }
        }
        // Awake once the object is first active; OnEnable / OnDisable as the component's state changes
        static void refresh(Behaviour b)
        {
            if (b.destroyed || b.gameObject.asset) return;
            bool active = b.gameObject.activeInHierarchy;
            if (active && !b.awoken) { b.awoken = true; call(b, "Awake", null); }
            bool should = active && b.enabled_flag && !b.destroyed;
            if (should && !b.enabled_called) { b.enabled_called = true; call(b, "OnEnable", null); }
            else if (!should && b.enabled_called) { b.enabled_called = false; call(b, "OnDisable", null); }
        }

        // calls a script's method by name, private ones too, as Unity calls its messages
        internal static bool call(Component target, string name, object arg)
        {
            MethodInfo m = find_method(target.GetType(), name);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null);
                if (result is IEnumerator && target is MonoBehaviour) start_coroutine((MonoBehaviour)target, (IEnumerator)result);
            }
            catch (TargetInvocationException e) { report(e.InnerException); }
            return true;
        }
        internal static object invoke_method(Component target, string name, object arg)
        {
            MethodInfo m = find_method(target.GetType(), name);
            return m == null ? null : m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null);
        }
        static MethodInfo find_method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            methods[key] = found;
            return found;
        }
        internal static void report(Exception e)
        {
            errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            if (echo_log) Console.Error.WriteLine(e);
        }

        // ---- coroutines ----
        internal static Coroutine start_coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            if (routine == null) { co.done = true; return co; }
            coroutines.Add(co);
            step(co);
            return co;
        }
        static void step(Coroutine co)
        {
            co.waiting = null;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { report(e); co.done = true; return; }
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) co.resume_time = Time.time + ((WaitForSeconds)y).seconds;
                co.waiting = y ?? co;
                // Every yield resumes no sooner than the next frame's coroutine pass, so a
                // WaitForEndOfFrame here resumes in the following frame, whereas Unity resumes it
                // at the end of the same frame, after rendering.
                co.resume_frame = Time.frameCount + 1;
                return;
            }
            co.done = true;
        }
        internal static void stop_coroutines(MonoBehaviour owner, object which)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == owner && (which == null || which == co || which == co.routine)) co.done = true;
        }

        // ---- Invoke ----
        internal static void invoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, time = Time.time + time, repeat = repeat });
        }
        internal static void cancel_invoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == target && (method == null || i.method == method));
        }
        internal static bool is_invoking(MonoBehaviour target, string method)
        {
            return invocations.Exists(i => i.target == target && (method == null || i.method == method));
        }

        // ---- Destroy ----
        internal static void destroy_later(Object obj, float t)
        {
            destroy_queue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        internal static void destroy_now(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) destroy_now(child.gameObject);
                foreach (Component c in go.components.ToArray()) destroy_component(c);
                if (go.transform.parent_transform != null) go.transform.parent_transform.children.Remove(go.transform);
                go.destroyed = true;
                go.transform.destroyed = true;
                objects.Remove(go);
                return;
            }
            // Destroying a Transform is silently ignored here and adds nothing to errors, whereas
            // Unity refuses it and logs an error.
            if (obj is Transform) return;
            Component comp = obj as Component;
            if (comp != null) { destroy_component(comp); comp.gameObject.components.Remove(comp); return; }
            obj.destroyed = true;
        }
        static void destroy_component(Component c)
        {
            if (c is Transform) return;
            Behaviour b = c as Behaviour;
            if (b != null && b.enabled_called) { b.enabled_called = false; call(b, "OnDisable", null); }
            if (b != null && b.awoken) call(b, "OnDestroy", null);
            if (c is MonoBehaviour) { stop_coroutines((MonoBehaviour)c, null); cancel_invoke((MonoBehaviour)c, null); }
            if (c == hover) hover = null;
            if (c == pressed) pressed = null;
            c.destroyed = true;
        }

        // ---- scenes ----
        internal static void activate_scene(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.asset && go.transform.parent == null && !go.kept_on_load) destroy_now(go);
            SceneManagement.SceneManager.active = new SceneManagement.Scene(name);
            SceneManagement.SceneManager.raise_loaded();
        }

        // ---- Instantiate ----
        internal static Object instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("Instantiate: not a GameObject or Component: " + original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = null;
            Build(() =>
            {
                copy = clone_tree(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform)) copy_fields(pair.Key, pair.Value, map);
                if (parent != null) copy.transform.SetParent(parent, position.HasValue);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
                foreach (Object o in map.Values) if (o is GameObject) wake((GameObject)o);
            });
            return original is GameObject ? copy : map[original];
        }
        static GameObject clone_tree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            if (go.transform is RectTransform) ((RectTransform)go.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
            map[source] = go; map[source.transform] = go.transform;
            go.tag = source.tag; go.layer = source.layer; go.active_self = source.active_self; go.asset_flag = false;
            Transform t = go.transform;
            t.local_position = source.transform.local_position; t.local_rotation = source.transform.local_rotation; t.local_scale = source.transform.local_scale;
            if (parent != null) { t.parent_transform = parent; parent.children.Add(t); }
            else { t.local_position = source.transform.position; t.local_rotation = source.transform.rotation; t.local_scale = source.transform.lossyScale; }
            for (int i = 1; i < source.components.Count; i++)
            {
                Component c = (Component)Activator.CreateInstance(source.components[i].GetType(), true);
                c.attach(go);
                go.components.Add(c);
                map[source.components[i]] = c;
            }
            foreach (Transform child in source.transform.children) clone_tree(child.gameObject, t, map);
            return go;
        }
        static readonly HashSet<string> engine_state = new HashSet<string> { "id", "destroyed", "owner", "awoken", "started", "enabled_called", "object_name" };
        // the serialized fields of a script (public or [SerializeField]); all the fields of an engine component
        static void copy_fields(Object from, Object to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Object).Assembly;
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (t.Assembly == engine ? engine_state.Contains(f.Name)
                        : !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    f.SetValue(to, remap(f.GetValue(from), map));
                }
        }
        static object remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array a = value as Array;
            if (a != null)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(remap(copy.GetValue(i), map), i);
                return copy;
            }
            IList l = value as IList;
            if (l != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object e in l) copy.Add(remap(e, map));
                return copy;
            }
            // Only Unity Objects, arrays and generic lists are rebuilt for the copy. Any other
            // reference value, such as an instance of a [Serializable] class, is shared by the
            // original and the copy here, whereas Unity's Instantiate gives the copy its own
            // serialized copy of it.
            return value;
        }

        // ---- mouse events to the frontmost collider under the pointer ----
        static void deliver_mouse_events()
        {
            // Only Collider2D components are hit-tested against the pointer's world point here,
            // whereas Unity also sends these mouse messages to objects with 3D colliders. The
            // frontmost hit is the one with the lowest z, and on equal z the later object in the
            // list wins.
            Vector3 world = Camera.main != null ? Camera.main.ScreenToWorldPoint(Input.mouse) : Input.mouse;
            Collider2D hit = null;
            foreach (GameObject go in scene_objects())
            {
                if (!go.activeInHierarchy || go.layer == 2) continue; // the Ignore Raycast layer takes no mouse events
                foreach (Component c in go.components)
                {
                    Collider2D col = c as Collider2D;
                    if (col == null || !col.enabled || !col.OverlapPoint(world)) continue;
                    if (hit == null || col.transform.position.z <= hit.transform.position.z) hit = col;
                }
            }
            if (hover != null && hover.destroyed) hover = null;
            if (hit != hover)
            {
                if (hover != null) hover.gameObject.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
                hover = hit;
                if (hit != null) hit.gameObject.SendMessage("OnMouseEnter", null, SendMessageOptions.DontRequireReceiver);
            }
            if (hover != null) hover.gameObject.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
            if (Input.GetMouseButtonDown(0) && hover != null)
            {
                pressed = hover;
                hover.gameObject.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            }
            if (pressed != null && pressed.destroyed) pressed = null;
            if (pressed != null && Input.GetMouseButton(0))
                pressed.gameObject.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
            if (Input.GetMouseButtonUp(0) && pressed != null)
            {
                Collider2D was = pressed; pressed = null;
                was.gameObject.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
                if (was == hover && !was.destroyed) was.gameObject.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForEndOfFrame : YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal float resume_time;
        internal int resume_frame;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; if (routine != null) stack.Push(routine); }
        internal bool ready()
        {
            if (Time.frameCount < resume_frame) return false;
            if (waiting is WaitForSeconds) return Time.time >= resume_time - 1e-5f;
            if (waiting is Coroutine && waiting != this) return ((Coroutine)waiting).done;
            if (waiting is AsyncOperation) return ((AsyncOperation)waiting).isDone;
            return true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal float progress_value;
        internal bool done;
        internal Action on_activate;
        public bool allowSceneActivation = true;
        public float progress { get { return progress_value; } }
        public bool isDone { get { return done; } }
        // loading takes a frame; activation waits for allowSceneActivation, as Unity parks a scene at 0.9
        internal virtual void advance()
        {
            if (progress_value < 0.9f) { progress_value = 0.9f; return; }
            if (!allowSceneActivation) return;
            if (on_activate != null) on_activate();
            progress_value = 1f;
            done = true;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object loaded;
        public Object asset { get { return loaded; } }
        internal override void advance() { progress_value = 1f; done = true; }
    }
}
