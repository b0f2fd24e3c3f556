// Stand-in for the Unity engine (UnityEngine): the player loop. One frame is one Engine.Tick(dt):
// time moves on; Start for components not yet started; due Invokes; coroutines; Update; LateUpdate;
// pending Destroy. Messages (Awake, OnEnable, Start, Update, ...) are found by name, any visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The scene lives in static lists and runs on the calling thread only when Tick is called.
    /// FixedUpdate, OnGUI and rendering messages are never sent, because the loop only calls Start,
    /// Invokes, coroutines, Update and LateUpdate. Unity's player loop also runs physics steps and
    /// their messages.
    /// </summary>
    public static class Engine
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double time;
            public float rate;
        }

        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_startQueue = new List<MonoBehaviour>();
        static readonly List<Invocation> s_invokes = new List<Invocation>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        internal static double s_time, s_realtime;
        internal static float s_dt, s_unscaledDt;
        internal static int s_frame;

        /// <summary>Raised when a GameObject's activeInHierarchy changes (also on creation and destruction).</summary>
        public static event Action<GameObject, bool> onActiveChanged;
        /// <summary>Set by Application.Quit().</summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Tick(float dt)
        {
            s_frame++;
            s_unscaledDt = dt;
            s_dt = dt * Time.timeScale;
            s_time += s_dt;
            s_realtime += dt;
            RunStarts();
            RunInvokes();
            // Coroutines resume here, before Update. In Unity, a coroutine that yielded null or a
            // WaitForSeconds resumes after all Update calls and before LateUpdate, so code that
            // relies on that order behaves differently here.
            RunCoroutines();
            RunMessage("Update");
            RunMessage("LateUpdate");
            RunDestroys();
            s_behaviours.RemoveAll(b => b.m_destroyed);
        }

        /// <summary>Destroys every object (OnDisable/OnDestroy run), clears Invokes, coroutines and loaded
        /// resources, and sets the time back to 0.</summary>
        public static void Reset()
        {
            for (int pass = 0; pass < 8 && s_objects.Count > 0; pass++)
                foreach (GameObject go in s_objects.ToArray())
                    if ((object)go.m_transform.m_parent == null) DestroyGameObject(go);
            s_objects.Clear();
            s_behaviours.Clear();
            s_startQueue.Clear();
            s_invokes.Clear();
            s_coroutines.Clear();
            s_destroyQueue.Clear();
            Resources.ClearCache();
            s_time = s_realtime = 0;
            s_dt = s_unscaledDt = 0f;
            s_frame = 0;
            Time.timeScale = 1f;
            quitRequested = false;
        }

        /// <summary>Sends OnApplicationQuit to every MonoBehaviour on an active object.</summary>
        public static void Quit() { Broadcast("OnApplicationQuit", null); }

        /// <summary>Sends a message (e.g. OnApplicationPause with a bool) to every MonoBehaviour on an active object.</summary>
        public static void Broadcast(string message, object value)
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray())
                if (!b.m_destroyed && b.m_go.m_activeH) Call(b, message, value);
        }

        static void RunStarts()
        {
            while (s_startQueue.Count > 0)
            {
                MonoBehaviour[] batch = s_startQueue.OrderBy(b => b.m_id).ToArray();
                s_startQueue.Clear();
                foreach (MonoBehaviour b in batch)
                {
                    b.m_startQueued = false;
                    if (b.m_started || b.m_destroyed || !b.m_onEnabled) continue;
                    b.m_started = true;
                    IEnumerator e = Send(b, "Start") as IEnumerator;
                    if (e != null) StartCoroutine(b, e, "Start");
                }
            }
        }

        static void RunInvokes()
        {
            Invocation[] due = s_invokes.Where(i => i.time <= s_time).OrderBy(i => i.time).ToArray();
            foreach (Invocation i in due)
            {
                if (!s_invokes.Contains(i)) continue;
                if (i.target.m_destroyed) { s_invokes.Remove(i); continue; }
                if (i.rate > 0f) i.time += i.rate; else s_invokes.Remove(i);
                MethodInfo m = FindMethod(i.target.GetType(), i.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Run(m, i.target, null);
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                if (co.m_owner.m_destroyed || !co.m_owner.m_go.m_activeH) { co.m_done = true; continue; }
                bool ready;
                try { ready = Ready(co); }
                catch (Exception ex) { co.m_done = true; Debug.LogError(ex); continue; }
                if (ready) Step(co);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        static bool Ready(Coroutine co)
        {
            if (s_frame < co.m_readyFrame || s_time < co.m_resumeAt) return false;
            Coroutine inner = co.m_wait as Coroutine;
            if (inner != null) return inner.m_done;
            CustomYieldInstruction cy = co.m_wait as CustomYieldInstruction;
            return cy == null || !cy.keepWaiting;
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co.m_routine.MoveNext()) { End(co); return; }
            }
            catch (Exception ex) { Debug.LogError(ex); End(co); return; }
            object y = co.m_routine.Current;
            co.m_readyFrame = s_frame + 1;
            co.m_resumeAt = 0;
            co.m_wait = null;
            if (y is WaitForSeconds) co.m_resumeAt = s_time + ((WaitForSeconds)y).m_Seconds;
            else if (y is Coroutine || y is CustomYieldInstruction) co.m_wait = y;
            else if (y is IEnumerator) co.m_wait = StartCoroutine(co.m_owner, (IEnumerator)y, null);
        }

        /// <summary>Ends a coroutine; one waiting for it goes on in the same frame, as in Unity.</summary>
        static void End(Coroutine co)
        {
            co.m_done = true;
            foreach (Coroutine w in s_coroutines.ToArray())
                if (w.m_wait == co && !w.m_done && !w.m_owner.m_destroyed && w.m_owner.m_go.m_activeH) Step(w);
        }

        static void RunMessage(string message)
        {
            int n = s_behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                MonoBehaviour b = s_behaviours[i];
                if (!b.m_destroyed && b.m_started && b.m_onEnabled) Send(b, message);
            }
        }

        static void RunDestroys()
        {
            while (true)
            {
                KeyValuePair<Object, double>[] due = s_destroyQueue.Where(p => p.Value <= s_time).ToArray();
                if (due.Length == 0) return;
                s_destroyQueue.RemoveAll(p => p.Value <= s_time);
                foreach (KeyValuePair<Object, double> p in due) DestroyNow(p.Key);
            }
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + "|" + name;
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(All))
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) { found = m; break; }
            s_methods[key] = found;
            return found;
        }

        static object Run(MethodInfo m, object target, object[] args)
        {
            // An exception from a message or Invoke is passed to Debug.LogError.
            // logMessageReceived therefore sees it as LogType.Error, while Unity reports uncaught
            // script exceptions as LogType.Exception.
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { Debug.LogError(ex.InnerException ?? ex); }
            catch (Exception ex) { Debug.LogError(ex); }
            return null;
        }

        /// <summary>Calls a parameterless message method if the component has one; returns its result.</summary>
        internal static object Send(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            return m == null ? null : Run(m, b, null);
        }

        /// <summary>Calls a method by name taking the value (or nothing); false when there is none.</summary>
        internal static bool Call(MonoBehaviour b, string name, object value)
        {
            MethodInfo m;
            object[] args;
            if (!Resolve(b, name, value, out m, out args)) return false;
            Run(m, b, args);
            return true;
        }

        internal static object CallForResult(MonoBehaviour b, string name, object value)
        {
            MethodInfo m;
            object[] args;
            return Resolve(b, name, value, out m, out args) ? Run(m, b, args) : null;
        }

        static bool Resolve(MonoBehaviour b, string name, object value, out MethodInfo method, out object[] args)
        {
            MethodInfo none = null;
            for (Type t = b.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(All))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                    {
                        method = m;
                        args = new[] { value };
                        return true;
                    }
                    if (ps.Length == 0 && none == null) none = m;
                }
            method = none;
            args = null;
            return none != null;
        }

        internal static void RaiseActiveChanged(GameObject go, bool active)
        {
            Action<GameObject, bool> h = onActiveChanged;
            if (h == null) return;
            try { h(go, active); }
            catch (Exception ex) { Debug.LogError(ex); }
        }

        internal static void QueueStart(MonoBehaviour b)
        {
            if (b.m_started || b.m_startQueued) return;
            b.m_startQueued = true;
            s_startQueue.Add(b);
        }

        // ---- components ----

        internal static Component AddComponent(GameObject go, Type type, bool withRequired)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add component of type " + type);
                return null;
            }
            if (withRequired)
                foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                    foreach (Type rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                        if (rt != null && !rt.IsAbstract && (object)go.GetComponent(rt) == null) AddComponent(go, rt, true);
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException ex) { Debug.LogError(ex.InnerException ?? ex); return null; }
            c.m_go = go;
            go.m_components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) s_behaviours.Add(mb);
            go.Sync(c);
            return c;
        }

        internal static Object[] FindAll(Type type, bool firstOnly)
        {
            List<Object> r = new List<Object>();
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_activeH) continue;
                if (type.IsInstanceOfType(go)) r.Add(go);
                else foreach (Component c in go.m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) r.Add(c);
                if (firstOnly && r.Count > 0) break;
            }
            return r.ToArray();
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (!owner.m_go.m_activeH)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_method = method };
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine co in s_coroutines) if (co.m_owner == (object)owner && match(co)) co.m_done = true;
        }

        internal static void StopCoroutines(GameObject go)
        {
            foreach (Coroutine co in s_coroutines) if (co.m_owner.m_go == (object)go) co.m_done = true;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            s_invokes.Add(new Invocation { target = target, method = method, time = s_time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return s_invokes.Any(i => i.target == (object)target && (method == null || i.method == method));
        }

        // ---- destroy and instantiate ----

        internal static void Destroy(Object obj, float delay)
        {
            if ((object)obj == null || obj.m_destroyed) return;
            s_destroyQueue.Add(new KeyValuePair<Object, double>(obj, s_time + Math.Max(0f, delay)));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject) DestroyGameObject((GameObject)obj);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
            else if (obj is Component) DestroyComponent((Component)obj);
            else obj.m_destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_onEnabled)
            {
                c.m_onEnabled = false;
                if (c is MonoBehaviour) Send((MonoBehaviour)c, "OnDisable");
            }
            if (c is MonoBehaviour)
            {
                StopCoroutine((MonoBehaviour)c, co => true);
                if (c.m_awoken) Send((MonoBehaviour)c, "OnDestroy");
            }
            c.m_destroyed = true;
            c.m_go.m_components.Remove(c);
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_destroyed) return;
            go.m_destroying = true;
            go.RefreshActive();
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.m_awoken && !mb.m_destroyed) Send(mb, "OnDestroy");
                c.m_destroyed = true;
            }
            foreach (Transform ch in go.m_transform.m_children.ToArray()) DestroyGameObject(ch.m_go);
            Transform p = go.m_transform.m_parent;
            if ((object)p != null) p.m_children.Remove(go.m_transform);
            go.m_transform.m_parent = null;
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (comp != null) go = comp.m_go;
            if (go == null) return original.CloneAsset();
            GameObject copy;
            if (go.m_view != null)
                copy = Resources.BuildView(go.m_view, go.name, false);
            else
            {
                Dictionary<Object, Object> map = new Dictionary<Object, Object>();
                copy = CopyTree(go, map);
                foreach (KeyValuePair<Object, Object> p in map)
                    if (p.Key is Component && !(p.Key is Transform)) CopyFields((Component)p.Key, (Component)p.Value, map);
            }
            copy.name = go.name + "(Clone)";
            if ((object)parent != null) copy.m_transform.SetParent(parent, false);
            Finish(copy);
            return comp == null ? (Object)copy : copy.m_components[go.m_components.IndexOf(comp)];
        }

        /// <summary>Ends the building of a new hierarchy: it goes live (Awake/OnEnable as Unity).</summary>
        internal static void Finish(GameObject root)
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) t.m_go.m_building = false;
            root.RefreshActive();
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(src.name, true);
            g.m_activeSelf = src.m_activeSelf;
            g.layer = src.layer;
            g.tag = src.tag;
            Transform st = src.m_transform, t = g.m_transform;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[src] = g;
            map[st] = t;
            foreach (Component c in src.m_components)
                if (!(c is Transform) && !c.m_destroyed) map[c] = AddComponent(g, c.GetType(), false);
            foreach (Transform ch in st.m_children)
                CopyTree(ch.m_go, map).m_transform.SetParent(t, false);
            return g;
        }

        /// <summary>Copies the fields Unity would serialize (public or [SerializeField], not delegates),
        /// remapping references into the copied hierarchy.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if ((object)dst == null) return;
            for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                {
                    // Static fields are never read, because GetFields is called with instance
                    // flags only.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    bool engine = t.Assembly == typeof(Object).Assembly;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (!engine && !Serializable(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            return t.Namespace == "UnityEngine" && t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if ((object)o != null) { Object n; return map.TryGetValue(o, out n) ? n : o; }
            Array a = v as Array;
            if (a != null)
            {
                Array c = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < c.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
                return c;
            }
            IList l = v as IList;
            if (l != null && v.GetType().IsGenericType)
            {
                IList c = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) c.Add(Remap(x, map));
                return c;
            }
            // Any other value is returned as it is. For a [Serializable] class instance, or for
            // class elements inside an array or List, this means the original and the clone share
            // the same object. Unity serializes such instances inline, so each clone gets its own
            // copy.
            return v;
        }
    }
}
