// Stand-in for the Unity engine (not Unity's code): objects, game objects, components and transforms,
// with Unity's rules: a destroyed object compares equal to null, Awake runs when a component first
// becomes active, Instantiate copies an object with its children and its components' fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int next_id = 1;
        int id = next_id++;
        string object_name = "";
        internal bool destroyed;

        public virtual string name { get { return object_name; } set { object_name = value; } }
        public int GetInstanceID() { return id; }
        public HideFlags hideFlags { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool a_null = ReferenceEquals(a, null) || a.destroyed;
            bool b_null = ReferenceEquals(b, null) || b.destroyed;
            if (a_null || b_null) return a_null && b_null;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o == null); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            Host.destroy_later(obj, t);
        }
        public static void DestroyImmediate(Object obj) { Host.destroy_now(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Here any object, root or child, marks the top of its hierarchy to be kept; Unity
            // keeps only root objects and warns when given a child.
            if (go != null) go.transform.root.gameObject.kept_on_load = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Host.instantiate(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.instantiate(original, position, rotation, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Host.instantiate(original, position, rotation, parent); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Host.instantiate(original, null, null, parent); }
        public static Object Instantiate(Object original) { return Host.instantiate(original, null, null, null); }

        public static T FindObjectOfType<T>() where T : Object { foreach (T t in FindObjectsOfType<T>()) return t; return null; }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Host.scene_objects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T) found.Add(go as T);
                foreach (Component c in go.components) if (c is T) found.Add(c as T);
            }
            return found.ToArray();
        }
        /// <summary>
        /// Unlike the generic form above, this looks only at components, so asking for
        /// typeof(GameObject) gives null; Unity can find game objects this way too.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.scene_objects())
                if (go.activeInHierarchy) foreach (Component c in go.components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public static void print(object message) { Debug.Log(message); }
    }

    [Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum Space { World = 0, Self = 1 }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active_self = true;
        internal bool kept_on_load;
        internal bool asset_flag;
        internal bool asset { get { return transform.root.gameObject.asset_flag; } set { asset_flag = value; } }
        /// <summary>
        /// Any string is taken as a tag here, and CompareTag and the tag searches accept any
        /// string; Unity reports an error for a tag that is not defined in the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // a UI object (asked with RectTransform) has a RectTransform for its transform
            Transform t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            t.attach(this); this.components.Add(t);
            Host.register(this);
            foreach (Type c in components) if (c != typeof(RectTransform)) AddComponent(c);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active_self; } }
        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.parent;
                return active_self && !destroyed && (p == null ? true : p.gameObject.activeInHierarchy);
            }
        }
        public bool CompareTag(string t) { return tag == t; }
        /// <summary>
        /// Always the active scene here, whichever scene the object was made in; Unity gives the
        /// scene the object belongs to.
        /// </summary>
        public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.GetActiveScene(); } }

        public void SetActive(bool value)
        {
            if (value == active_self) return;
            active_self = value;
            Host.activation_changed(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.attach(this);
            components.Add(c);
            Host.component_added(c);
            return c;
        }

        public T GetComponent<T>() { foreach (Component c in components) if (c is T) return (T)(object)c; return default(T); }
        public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (Component c in components) if (c.GetType().Name == type) return c; return null; }
        public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in components) if (c is T) l.Add((T)(object)c); return l.ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> l = new List<T>();
            collect(this, l, includeInactive);
            return l.ToArray();
        }
        static void collect<T>(GameObject go, List<T> l, bool inactive)
        {
            if (!inactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components) if (c is T) l.Add((T)(object)c);
            foreach (Transform child in go.transform.children) collect(child.gameObject, l, inactive);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) received |= Host.call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Matches the whole name only. Unity reads a name containing '/' as a path down the
        /// hierarchy, so a path such as "ui/panel" finds nothing here unless some object has that
        /// exact name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.scene_objects()) if (go.activeInHierarchy && go.name == name) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.scene_objects()) if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> l = new List<GameObject>();
            foreach (GameObject go in Host.scene_objects()) if (go.activeInHierarchy && go.tag == tag) l.Add(go);
            return l.ToArray();
        }
    }

    public class Component : Object
    {
        GameObject owner;
        internal void attach(GameObject go) { owner = go; }
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string t) { return owner.tag == t; }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool enabled_flag = true;
        internal bool awoken, started, enabled_called;
        public bool enabled
        {
            get { return enabled_flag; }
            set
            {
                if (value == enabled_flag) return;
                enabled_flag = value;
                Host.enabled_changed(this);
            }
        }
        public bool isActiveAndEnabled { get { return enabled_flag && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.start_coroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return Host.start_coroutine(this, (IEnumerator)Host.invoke_method(this, methodName, null)); }
        public void StopCoroutine(Coroutine routine) { Host.stop_coroutines(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Host.stop_coroutines(this, routine); }
        public void StopAllCoroutines() { Host.stop_coroutines(this, null); }
        public void Invoke(string methodName, float time) { Host.invoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Host.cancel_invoke(this, null); }
        public void CancelInvoke(string methodName) { Host.cancel_invoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Host.is_invoking(this, methodName); }
        public bool IsInvoking() { return Host.is_invoking(this, null); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 local_position;
        internal Quaternion local_rotation = Quaternion.identity;
        internal Vector3 local_scale = Vector3.one;
        internal Transform parent_transform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return local_position; } set { local_position = value; } }
        public Quaternion localRotation { get { return local_rotation; } set { local_rotation = value; } }
        public Vector3 localScale { get { return local_scale; } set { local_scale = value; } }
        public Vector3 localEulerAngles { get { return local_rotation.eulerAngles; } set { local_rotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parent_transform == null ? local_position : parent_transform.TransformPoint(local_position); }
            set { local_position = parent_transform == null ? value : parent_transform.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parent_transform == null ? local_rotation : parent_transform.rotation * local_rotation; }
            set { local_rotation = parent_transform == null ? value : Quaternion.Inverse(parent_transform.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return parent_transform == null ? local_scale : Vector3.Scale(parent_transform.lossyScale, local_scale); }
        }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x != 0 ? l.x / s.x : 0, s.y != 0 ? l.y / s.y : 0, s.z != 0 ? l.z / s.z : 0);
        }
        public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }

        public Transform parent { get { return parent_transform; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            if (parent_transform != null) parent_transform.children.Remove(this);
            parent_transform = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                local_scale = new Vector3(ps.x != 0 ? scale.x / ps.x : 0, ps.y != 0 ? scale.y / ps.y : 0, ps.z != 0 ? scale.z / ps.z : 0);
            }
        }
        public Transform root { get { Transform t = this; while (t.parent_transform != null) t = t.parent_transform; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.children) if (c.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
        /// <summary>
        /// Does nothing on a root object, where Unity reorders it among the scene's roots. An index
        /// past the end puts the transform last among its siblings.
        /// </summary>
        public void SetSiblingIndex(int i) { if (parent_transform != null) { parent_transform.children.Remove(this); parent_transform.children.Insert(Math.Min(i, parent_transform.children.Count), this); } }
        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) local_rotation = local_rotation * q;
            else rotation = q * rotation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Centred on the origin and as big as sizeDelta, as if the anchors met at one point and
        /// the pivot sat in the middle; Unity works the rect out from anchors, pivot and the
        /// parent's size. For example, sizeDelta (100, 40) gives x -50, y -20, width 100, height
        /// 40.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
        /// <summary>
        /// Just the local position here; in Unity it is measured from the anchors' reference point,
        /// so the two agree only when that point lies at the parent's origin.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
    }

    // serialization and editor attributes: the scripts carry them, nothing reads them here
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { internal Type type; public RequireComponent(Type t) { type = t; } }
}
