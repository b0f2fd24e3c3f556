// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour. The lifecycle they take part in is run by Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Object
    {
        static int s_nextId;
        [NonSerialized] internal int m_id = System.Threading.Interlocked.Increment(ref s_nextId);
        [NonSerialized] internal bool m_destroyed, m_keep;
        [NonSerialized] string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }
        public int GetInstanceID() { return m_id; }

        static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            Object o = other as Object;
            return (object)o != null && this == o;
        }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal Object CloneAsset()
        {
            Object o = (Object)MemberwiseClone();
            o.m_id = System.Threading.Interlocked.Increment(ref s_nextId);
            o.m_keep = false;
            o.m_name = m_name + "(Clone)";
            return o;
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if ((object)obj != null) Engine.DestroyNow(obj); }
        /// <summary>There are no scene loads here: the object is only marked as kept.</summary>
        public static void DontDestroyOnLoad(Object target) { if ((object)target != null) target.m_keep = true; }

        public static Object Instantiate(Object original) { return Engine.Instantiate(original, null); }
        public static Object Instantiate(Object original, Transform parent) { return Engine.Instantiate(original, parent); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original, null); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = Engine.FindAll(type, true);
            return all.Length > 0 ? all[0] : null;
        }
        public static Object[] FindObjectsOfType(Type type) { return Engine.FindAll(type, false); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = Engine.FindAll(typeof(T), false);
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal readonly Transform m_transform;
        internal bool m_activeSelf = true, m_activeH, m_template, m_building, m_destroying;
        internal LitJson.JsonData m_view;

        public int layer { get; set; }
        /// <summary>
        /// Unlike Unity, this stub accepts any string as a tag, while Unity throws when the tag is
        /// not defined. It also stores any int as the layer, while Unity logs an error when the
        /// layer falls outside 0 to 31.
        /// </summary>
        public string tag { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { RefreshActive(); }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool building)
        {
            this.name = name;
            tag = "Untagged";
            m_building = building;
            m_transform = new Transform();
            m_transform.m_go = this;
            m_components.Add(m_transform);
            Engine.s_objects.Add(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy { get { return m_activeH; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            RefreshActive();
        }

        /// <summary>Recomputes activeInHierarchy here and below, running Awake/OnEnable/OnDisable as it changes.</summary>
        internal void RefreshActive()
        {
            Transform p = m_transform.m_parent;
            bool now = m_activeSelf && !m_destroyed && !m_destroying &&
                ((object)p == null ? !m_template && !m_building : p.m_go.m_activeH);
            if (now != m_activeH)
            {
                m_activeH = now;
                if (!now) Engine.StopCoroutines(this);
                foreach (Component c in m_components.ToArray()) Sync(c);
                if (m_activeH == now) Engine.RaiseActiveChanged(this, now);
            }
            foreach (Transform ch in m_transform.m_children.ToArray()) ch.m_go.RefreshActive();
        }

        internal void Sync(Component c)
        {
            if (c.m_destroyed || (object)c.m_go != this) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (m_activeH && !c.m_awoken)
            {
                c.m_awoken = true;
                if (mb != null) Engine.Send(mb, "Awake");
                if (c.m_destroyed) return;
            }
            bool on = m_activeH && c.IsOn;
            if (on && !c.m_onEnabled)
            {
                c.m_onEnabled = true;
                if (mb != null) { Engine.Send(mb, "OnEnable"); Engine.QueueStart(mb); }
                AudioSource a = c as AudioSource;
                if (a != null && a.playOnAwake && (object)a.clip != null) a.Play();
            }
            else if (!on && c.m_onEnabled)
            {
                c.m_onEnabled = false;
                if (mb != null) Engine.Send(mb, "OnDisable");
                AudioSource a = c as AudioSource;
                if (a != null) a.Stop();
            }
        }

        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T), true); }
        public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType, true); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }
        public Component[] GetComponents(Type type)
        {
            List<Component> r = new List<Component>();
            Collect(type, r, false, true);
            return r.ToArray();
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> r = new List<Component>();
            Collect(type, r, true, includeInactive);
            return r.Count > 0 ? r[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> r = new List<Component>();
            Collect(type, r, true, includeInactive);
            return r.ToArray();
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_transform; (object)t != null; t = t.m_parent)
            {
                if (!t.m_go.m_activeH) continue;
                Component c = t.m_go.GetComponent(type);
                if ((object)c != null) return c;
            }
            return null;
        }

        void Collect(Type type, List<Component> into, bool deep, bool includeInactive)
        {
            if (!includeInactive && !m_activeH) return;
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) into.Add(c);
            if (deep) foreach (Transform ch in m_transform.m_children) ch.m_go.Collect(type, into, true, includeInactive);
        }
        static T[] Cast<T>(Component[] a)
        {
            T[] r = new T[a.Length];
            for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i];
            return r;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour && !c.m_destroyed) any |= Engine.Call((MonoBehaviour)c, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// Every object in the tree is sent the message with DontRequireReceiver, and options is
        /// only passed on to the children. As a result this stub never logs a missing receiver.
        /// Unity logs an error when nothing in the hierarchy handles a broadcast sent with
        /// RequireReceiver.
        /// </summary>
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!m_activeH) return;
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform ch in m_transform.m_children.ToArray()) ch.m_go.BroadcastMessage(methodName, value, options);
        }
        /// <summary>
        /// This stub compares the two strings and nothing more, so an undefined tag simply gives
        /// false. Unity logs an error for an undefined tag.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>An active scene object by name, or by path from a root object ("a/b").</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in Engine.s_objects.ToArray())
            {
                if (!go.m_activeH) continue;
                if (parts.Length == 1 && go.name == name) return go;
                if (parts.Length == 2 && (object)go.m_transform.m_parent == null && go.name == parts[0])
                {
                    Transform t = go.m_transform.Find(parts[1]);
                    if ((object)t != null && t.m_go.m_activeH) return t.m_go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_go;
        [NonSerialized] internal bool m_awoken, m_onEnabled, m_started, m_startQueued;

        internal virtual bool IsOn { get { return true; } }

        public GameObject gameObject { get { return m_go; } }
        public Transform transform { get { return (object)m_go == null ? null : m_go.m_transform; } }
        public override string name { get { return m_go.name; } set { m_go.name = value; } }
        public string tag { get { return m_go.tag; } set { m_go.tag = value; } }
        public Renderer renderer { get { return m_go.renderer; } }
        public Collider collider { get { return m_go.collider; } }
        public AudioSource audio { get { return m_go.audio; } }

        public T GetComponent<T>() { return m_go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_go.GetComponent(type); }
        public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return m_go.GetComponents(type); }
        public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_go.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return m_go.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_go.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return m_go.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return m_go.GetComponentInParent(type); }
        public void SendMessage(string methodName) { m_go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_go.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_go.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_go.BroadcastMessage(methodName, value, options); }
        public bool CompareTag(string tag) { return m_go.CompareTag(tag); }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();
        Vector3 m_pos;
        Quaternion m_rot = Quaternion.identity;
        Vector3 m_scale = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get { return m_pos; } set { m_pos = value; } }
        public Quaternion localRotation { get { return m_rot; } set { m_rot = value; } }
        public Vector3 localScale { get { return m_scale; } set { m_scale = value; } }
        public Vector3 localEulerAngles { get { return m_rot.eulerAngles; } set { m_rot = Quaternion.Euler(value); } }
        public Vector3 position
        {
            get { return (object)m_parent == null ? m_pos : m_parent.TransformPoint(m_pos); }
            set { m_pos = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return (object)m_parent == null ? m_rot : m_parent.rotation * m_rot; }
            set { m_rot = (object)m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return (object)m_parent == null ? m_scale : Vector3.Scale(m_parent.lossyScale, m_scale); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = m_pos + m_rot * Vector3.Scale(m_scale, p);
            return (object)m_parent == null ? q : m_parent.TransformPoint(q);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = (object)m_parent == null ? p : m_parent.InverseTransformPoint(p);
            return Divide(Quaternion.Inverse(m_rot) * (q - m_pos), m_scale);
        }
        static Vector3 Divide(Vector3 a, Vector3 s)
        {
            return new Vector3(s.x == 0f ? a.x : a.x / s.x, s.y == 0f ? a.y : a.y / s.y, s.z == 0f ? a.z : a.z / s.z);
        }

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while ((object)t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }
        public void SetParent(Transform parent) { SetParent(parent, true); }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent == (object)m_parent) return;
            if ((object)parent != null && parent.IsChildOf(this))
            {
                Debug.LogError("SetParent: a transform cannot become a child of itself or of its children");
                return;
            }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            if ((object)m_parent != null) m_parent.m_children.Remove(this);
            m_parent = parent;
            if ((object)parent != null) parent.m_children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                m_scale = (object)parent == null ? ws : Divide(ws, parent.lossyScale);
            }
            m_go.RefreshActive();
        }
        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; (object)t != null; t = t.m_parent) if ((object)t == (object)parent) return true;
            return false;
        }
        /// <summary>A child by name or path ("a/b"), active or not.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform ch in t.m_children) if (ch.m_go.name == part) { next = ch; break; }
                if ((object)next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }
        /// <summary>
        /// A root transform always gives 0 in this stub. Unity gives the root's position among the
        /// scene's root objects.
        /// </summary>
        public int GetSiblingIndex() { return (object)m_parent == null ? 0 : m_parent.m_children.IndexOf(this); }
        /// <summary>
        /// A root transform is left where it is in this stub, while Unity reorders it among the
        /// scene roots. The index is clamped to the list after this transform is removed, so with
        /// three siblings, an index of 7 puts it last.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            if ((object)m_parent == null) return;
            List<Transform> l = m_parent.m_children;
            l.Remove(this);
            l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
        }
        public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;

        internal override bool IsOn { get { return m_Enabled; } }
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if ((object)m_go != null) m_go.Sync(this);
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && (object)m_go != null && m_go.m_activeH; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator e = Engine.CallForResult(this, methodName, value) as IEnumerator;
            if (e == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Engine.StartCoroutine(this, e, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(this, c => c.m_routine == routine); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutine(this, c => c == (object)routine); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, c => c.m_method == methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutine(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Engine.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_method;
        internal bool m_done;
        internal object m_wait;
        internal double m_resumeAt;
        internal int m_readyFrame;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A yield that holds its coroutine while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting { get { return !m_predicate(); } }
    }

}
