// Stand-in for the Unity engine (UnityEngine): Resources.Load reads the Resources/ folder beside the
// program (path matched part by part ignoring case). <path>.prefab.json is a resource view: a GameObject
// template described in JSON, built live by Instantiate; <path>.txt (or another text extension) is a
// TextAsset; any other <path>.* is an AudioClip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using LitJson;

namespace UnityEngine
{
    /// <summary>
    /// Resolves a path to files under root: folder names are matched exactly first and then
    /// ignoring case. Views are ranked ahead of text files and text files ahead of other files.
    /// Each file is loaded once and cached, and Load returns the first one that is an instance of
    /// the requested type. A view is built into a template hierarchy, and the component members
    /// named in its JSON are assigned only after the whole tree exists, so a path or method named
    /// in a binding can point to any object in that tree. FindType looks up component types in
    /// every loaded assembly that references this engine and caches what it finds.
    /// </summary>
    public static class Resources
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly string[] TextExtensions = { "txt", "bytes", "json", "xml", "csv", "htm", "html", "yaml" };
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        static bool s_referencesLoaded;

        /// <summary>The folder read; AppContext.BaseDirectory + "Resources" unless set (tests).</summary>
        public static string root = AppContext.BaseDirectory + "Resources";

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            foreach (string file in Candidates(path))
            {
                Object o = LoadFile(file);
                if ((object)o != null && systemTypeInstance.IsInstanceOfType(o)) return o;
            }
            return null;
        }

        internal static void ClearCache() { s_cache.Clear(); }

        static List<string> Candidates(string path)
        {
            List<string> r = new List<string>();
            if (string.IsNullOrEmpty(path) || !Directory.Exists(root)) return r;
            string[] parts = path.Replace('\\', '/').Trim('/').Split('/');
            string dir = root;
            for (int i = 0; i < parts.Length - 1 && dir != null; i++) dir = Match(Directory.GetDirectories(dir), parts[i]);
            if (dir == null) return r;
            string last = parts[parts.Length - 1];
            foreach (string f in Directory.GetFiles(dir))
            {
                string n = Path.GetFileName(f);
                if (!n.StartsWith(last + ".", StringComparison.OrdinalIgnoreCase)) continue;
                string ext = n.Substring(last.Length + 1);
                if (ext.Equals("prefab.json", StringComparison.OrdinalIgnoreCase) || ext.IndexOf('.') < 0) r.Add(f);
            }
            return r.OrderBy(Rank).ThenBy(f => f, StringComparer.Ordinal).ToList();
        }

        static string Match(string[] entries, string name)
        {
            return entries.FirstOrDefault(e => Path.GetFileName(e) == name)
                ?? entries.FirstOrDefault(e => string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase));
        }

        static int Rank(string file)
        {
            if (file.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase)) return 0;
            return IsText(file) ? 1 : 2;
        }

        static bool IsText(string file)
        {
            return TextExtensions.Contains(Path.GetExtension(file).TrimStart('.').ToLowerInvariant());
        }

        static Object LoadFile(string file)
        {
            Object o;
            // A cached object is handed back until it is destroyed, and a destroyed one is loaded
            // again from disk. The internal ClearCache also empties this cache. Unity has no such
            // member on Resources.
            if (s_cache.TryGetValue(file, out o) && !o.m_destroyed) return o;
            string n = Path.GetFileName(file);
            if (n.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase))
            {
                JsonData d;
                try { d = JsonMapper.ToObject(File.ReadAllText(file)); }
                catch (Exception ex) { Debug.LogError("Resources: bad view " + file + ": " + ex.Message); return null; }
                GameObject go = BuildView(d, n.Substring(0, n.Length - ".prefab.json".Length), true);
                Engine.Finish(go);
                o = go;
            }
            else if (IsText(file)) o = new TextAsset(File.ReadAllBytes(file));
            else o = new AudioClip(File.ReadAllBytes(file));
            if (!(o is GameObject)) o.name = Path.GetFileNameWithoutExtension(n);
            s_cache[file] = o;
            return o;
        }

        // ---- resource views ----

        /// <summary>Builds the hierarchy a view describes and binds its fields; the root is left building
        /// (not live) for the caller to finish, or is a template outside the scene.</summary>
        internal static GameObject BuildView(JsonData d, string defaultName, bool template)
        {
            List<KeyValuePair<Component, JsonData>> binds = new List<KeyValuePair<Component, JsonData>>();
            GameObject root = Build(d, defaultName, null, binds);
            if (template)
            {
                root.m_template = true;
                root.m_view = d;
            }
            foreach (KeyValuePair<Component, JsonData> b in binds)
                foreach (string member in b.Value.Keys) SetMember(b.Key, member, b.Value[member]);
            return root;
        }

        static bool Has(JsonData d, string key) { return d != null && d.IsObject && d.ContainsKey(key) && d[key] != null; }

        static GameObject Build(JsonData d, string defaultName, Transform parent, List<KeyValuePair<Component, JsonData>> binds)
        {
            GameObject go = new GameObject(Has(d, "name") ? (string)d["name"] : defaultName, true);
            if (Has(d, "active")) go.m_activeSelf = (bool)d["active"];
            if (Has(d, "layer")) go.layer = (int)Number(d["layer"]);
            if (Has(d, "tag")) go.tag = (string)d["tag"];
            if (Has(d, "localPosition")) go.m_transform.localPosition = (Vector3)Convert(d["localPosition"], typeof(Vector3), go);
            if (Has(d, "localScale")) go.m_transform.localScale = (Vector3)Convert(d["localScale"], typeof(Vector3), go);
            if ((object)parent != null) go.m_transform.SetParent(parent, false);
            if (Has(d, "components"))
            {
                JsonData cs = d["components"];
                foreach (string key in cs.Keys)
                {
                    Type t = FindType(key);
                    if (t == null) { Debug.LogError("view: no component type " + key + " (on " + go.name + ")"); continue; }
                    Component c = go.m_components.Find(x => x.GetType() == t) ?? Engine.AddComponent(go, t, true);
                    if ((object)c != null && cs[key] != null && cs[key].IsObject) binds.Add(new KeyValuePair<Component, JsonData>(c, cs[key]));
                }
            }
            if (Has(d, "children"))
            {
                JsonData ch = d["children"];
                for (int i = 0; i < ch.Count; i++) Build(ch[i], "GameObject", go.m_transform, binds);
            }
            return go;
        }

        static void SetMember(Component c, string member, JsonData v)
        {
            try
            {
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo f = t.GetField(member, All);
                    if (f != null) { f.SetValue(c, Convert(v, f.FieldType, c.m_go)); return; }
                    PropertyInfo p = t.GetProperty(member, All);
                    if (p != null && p.CanWrite) { p.SetValue(c, Convert(v, p.PropertyType, c.m_go)); return; }
                }
                Debug.LogError("view: " + c.GetType().Name + " has no field " + member);
            }
            catch (Exception ex)
            {
                Debug.LogError("view: " + c.GetType().Name + "." + member + " on " + c.m_go.name + ": " + (ex.InnerException ?? ex).Message);
            }
        }

        static object Convert(JsonData v, Type t, GameObject go)
        {
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) return BindPath((string)v, t, go);
            if (typeof(Delegate).IsAssignableFrom(t)) return BindMethod((string)v, t, go);
            if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList items = new List<object>();
                if (v.IsArray) for (int i = 0; i < v.Count; i++) items.Add(Convert(v[i], e, go));
                else items.Add(Convert(v, e, go));
                IList r = t.IsArray ? Array.CreateInstance(e, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++) { if (t.IsArray) r[i] = items[i]; else r.Add(items[i]); }
                return r;
            }
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color) || t == typeof(Rect) || t == typeof(Quaternion))
            {
                float[] f = new float[4];
                for (int i = 0; i < v.Count && i < 4; i++) f[i] = (float)Number(v[i]);
                if (t == typeof(Vector2)) return new Vector2(f[0], f[1]);
                if (t == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
                if (t == typeof(Color)) return new Color(f[0], f[1], f[2], v.Count > 3 ? f[3] : 1f);
                if (t == typeof(Rect)) return new Rect(f[0], f[1], f[2], f[3]);
                return Quaternion.Euler(f[0], f[1], f[2]);
            }
            if (t.IsEnum) return v.IsString ? Enum.Parse(t, (string)v, true) : Enum.ToObject(t, (long)Number(v));
            if (t == typeof(string)) return v.IsString ? (string)v : v.ToJson();
            if (typeof(Object).IsAssignableFrom(t)) return Load((string)v, t);
            if (v.IsString && !t.IsPrimitive)
            {
                object holder = MakeHolder((string)v, t, go);
                if (holder != null) return holder;
            }
            object raw = v.IsString ? (string)v : v.IsBoolean ? (bool)v : (object)Number(v);
            return System.Convert.ChangeType(raw, Nullable.GetUnderlyingType(t) ?? t, CultureInfo.InvariantCulture);
        }

        static double Number(JsonData v)
        {
            if (v.IsInt) return (int)v;
            if (v.IsLong) return (long)v;
            if (v.IsDouble) return (double)v;
            if (v.IsBoolean) return (bool)v ? 1 : 0;
            return double.Parse((string)v, CultureInfo.InvariantCulture);
        }

        /// <summary>"." is the object itself, "a/b" a path below it.</summary>
        static object BindPath(string path, Type t, GameObject go)
        {
            if (path.StartsWith("./")) path = path.Substring(2);
            Transform tr = path == "." || path == "" ? go.m_transform : go.m_transform.Find(path);
            if ((object)tr == null) { Debug.LogError("view: no object '" + path + "' below " + go.name); return null; }
            if (t == typeof(GameObject)) return tr.m_go;
            Component c = tr.m_go.GetComponent(t);
            if ((object)c == null) Debug.LogError("view: no " + t.Name + " on " + tr.m_go.name);
            return c;
        }

        /// <summary>The component of type Comp on the object or its nearest ancestor, for "Comp.method".</summary>
        static Component FindTarget(string spec, GameObject go, out string method)
        {
            int dot = spec.LastIndexOf('.');
            method = dot < 0 ? spec : spec.Substring(dot + 1);
            Type ct = dot <= 0 ? null : FindType(spec.Substring(0, dot));
            for (Transform tr = go.m_transform; ct != null && (object)tr != null; tr = tr.m_parent)
            {
                Component c = tr.m_go.GetComponent(ct);
                if ((object)c != null) return c;
            }
            Debug.LogError("view: no component for '" + spec + "' on " + go.name + " or above");
            return null;
        }

        static Delegate BindMethod(string spec, Type t, GameObject go)
        {
            string method;
            Component target = FindTarget(spec, go, out method);
            if ((object)target == null) return null;
            for (Type k = target.GetType(); k != null; k = k.BaseType)
                foreach (MethodInfo m in k.GetMethods(All))
                {
                    if (m.Name != method) continue;
                    Delegate d = Delegate.CreateDelegate(t, target, m, false);
                    if (d != null) return d;
                }
            Debug.LogError("view: " + spec + " has no method fitting " + t.Name);
            return null;
        }

        /// <summary>A callback holder such as NGUI's EventDelegate, made with its (target, methodName) constructor.</summary>
        static object MakeHolder(string spec, Type t, GameObject go)
        {
            foreach (ConstructorInfo ctor in t.GetConstructors())
            {
                ParameterInfo[] ps = ctor.GetParameters();
                if (ps.Length != 2 || ps[1].ParameterType != typeof(string) || !typeof(Component).IsAssignableFrom(ps[0].ParameterType)) continue;
                string method;
                Component target = FindTarget(spec, go, out method);
                return (object)target != null && ps[0].ParameterType.IsInstanceOfType(target) ? ctor.Invoke(new object[] { target, method }) : null;
            }
            return null;
        }

        /// <summary>A component type by simple or full name, in any loaded assembly that uses this engine.</summary>
        internal static Type FindType(string name)
        {
            Type t;
            if (s_types.TryGetValue(name, out t)) return t;
            t = Scan(name);
            if (t == null && !s_referencesLoaded)
            {
                s_referencesLoaded = true;
                foreach (Assembly a in EngineAssemblies())
                    foreach (AssemblyName n in a.GetReferencedAssemblies())
                        try { Assembly.Load(n); }
                        catch (Exception ex) { Debug.LogWarning("view: cannot load " + n.Name + ": " + ex.Message); }
                t = Scan(name);
            }
            if (t != null) s_types[name] = t;
            return t;
        }

        static IEnumerable<Assembly> EngineAssemblies()
        {
            Assembly me = typeof(Component).Assembly;
            string myName = me.GetName().Name;
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == me || !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == myName)).ToArray();
        }

        static Type Scan(string name)
        {
            foreach (Assembly a in EngineAssemblies())
            {
                Type[] ts;
                try { ts = a.GetTypes(); }
                catch (ReflectionTypeLoadException ex) { ts = ex.Types; }
                foreach (Type x in ts)
                    if (x != null && typeof(Component).IsAssignableFrom(x) && (x.Name == name || x.FullName == name)) return x;
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        string m_text;

        internal TextAsset(byte[] bytes) { m_bytes = bytes; }

        public byte[] bytes { get { return m_bytes; } }
        public string text
        {
            get
            {
                if (m_text == null)
                    using (StreamReader r = new StreamReader(new MemoryStream(m_bytes), Encoding.UTF8, true)) m_text = r.ReadToEnd();
                return m_text;
            }
        }
        public override string ToString() { return text; }
    }
}
