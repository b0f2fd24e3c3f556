// Stand-in for the Unity engine (UnityEngine): audio (no sound output: AudioSource.onPlay reports what
// would play), textures kept in memory, materials, renderers, colliders, AnimationCurve, WWW (real HTTP
// downloads) and the Android bridge (no Java VM here: its constructors throw).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Only RIFF/WAVE data gets a length here: the clip's length is the data chunk's size divided
    /// by the format chunk's byte rate, and any other data leaves it at 0. Unity decodes every
    /// audio format it imports.
    /// </summary>
    public sealed class AudioClip : Object
    {
        /// <summary>Seconds, read from a RIFF/WAVE header; 0 for other data.</summary>
        public float length { get; private set; }

        internal AudioClip(byte[] d)
        {
            if (d.Length < 12 || Encoding.ASCII.GetString(d, 0, 4) != "RIFF" || Encoding.ASCII.GetString(d, 8, 4) != "WAVE") return;
            int pos = 12, byteRate = 0;
            while (pos + 8 <= d.Length)
            {
                string id = Encoding.ASCII.GetString(d, pos, 4);
                int size = BitConverter.ToInt32(d, pos + 4), body = pos + 8;
                if (size < 0) return;
                if (id == "fmt " && size >= 16 && body + 16 <= d.Length) byteRate = BitConverter.ToInt32(d, body + 8);
                else if (id == "data" && byteRate > 0)
                {
                    int n = Math.Min(size, d.Length - body);
                    length = n / (float)byteRate;
                    return;
                }
                pos = body + size + (size & 1);
            }
        }
    }

    public sealed class AudioSource : Behaviour
    {
        /// <summary>Raised by Play and PlayOneShot with the clip that would sound.</summary>
        public static event Action<AudioClip> onPlay;

        public AudioClip clip;
        public bool loop, mute;
        public bool playOnAwake = true;
        public float volume = 1f, pitch = 1f;
        [NonSerialized] bool m_playing;
        [NonSerialized] double m_start;

        public bool isPlaying
        {
            // The play length is measured against Time.time, which is scaled game time, so
            // changing Time.timeScale changes when isPlaying turns false. Unity's audio playback
            // does not follow timeScale.
            get { return m_playing && (object)clip != null && (loop || Time.time < m_start + clip.length / Math.Max(Math.Abs(pitch), 0.01f)); }
        }

        public void Play()
        {
            if ((object)clip == null) return;
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            m_playing = true;
            m_start = Engine.s_time;
            Raise(clip);
        }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if ((object)clip == null) { Debug.LogError("PlayOneShot was called with a null AudioClip."); return; }
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            Raise(clip);
        }
        public void Stop() { m_playing = false; }
        /// <summary>
        /// Pause does the same as Stop here and clears the playing flag, and nothing can resume the
        /// clip. In Unity, Pause keeps the playback position for UnPause.
        /// </summary>
        public void Pause() { m_playing = false; }
        static void Raise(AudioClip c)
        {
            Action<AudioClip> h = onPlay;
            if (h != null) h(c);
        }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        internal int m_width, m_height;
        public virtual int width { get { return m_width; } }
        public virtual int height { get { return m_height; } }
    }

    /// <summary>Pixels kept in memory; Apply takes a copy as the uploaded image.</summary>
    public sealed class Texture2D : Texture
    {
        Color[] m_pixels, m_applied;
        /// <summary>
        /// The format is only recorded. Pixels are always stored as full Color values, so formats
        /// such as Alpha8 or ARGB4444 lose no precision here, unlike Unity.
        /// </summary>
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_width = width;
            m_height = height;
            this.format = format;
            m_pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_width && y < m_height) m_pixels[y * m_width + x] = color;
        }
        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, m_width - 1);
            y = Mathf.Clamp(y, 0, m_height - 1);
            return m_pixels[y * m_width + x];
        }
        public void SetPixels(Color[] colors) { Array.Copy(colors, m_pixels, Math.Min(colors.Length, m_pixels.Length)); }
        public Color[] GetPixels() { return (Color[])m_pixels.Clone(); }
        public void Apply() { Apply(true, false); }
        /// <summary>
        /// Both arguments are ignored. With makeNoLongerReadable true, Unity makes the pixels
        /// unreadable from the CPU afterwards, while here GetPixel and GetPixels keep working.
        /// </summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { m_applied = (Color[])m_pixels.Clone(); }
        internal Color[] applied { get { return m_applied; } }
    }

    public sealed class Shader : Object
    {
        /// <summary>Shaders here are named handles only.</summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Color color = Color.white;
        public int renderQueue = 2000;

        public Material(Shader shader) { this.shader = shader; name = (object)shader == null ? "" : shader.name; }
        public Material(Material source)
        {
            shader = source.shader;
            mainTexture = source.mainTexture;
            color = source.color;
            renderQueue = source.renderQueue;
            name = source.name;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] Material m_instance;

        /// <summary>The renderer's own copy of its shared material, made on first use as Unity does.</summary>
        public Material material
        {
            get
            {
                if ((object)sharedMaterial != null && (object)sharedMaterial != m_instance)
                    sharedMaterial = m_instance = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    public sealed class AnimationCurve
    {
        Keyframe[] m_keys;
        public WrapMode preWrapMode = WrapMode.ClampForever, postWrapMode = WrapMode.ClampForever;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get { return (Keyframe[])m_keys.Clone(); }
            set
            {
                m_keys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time));
            }
        }
        public int length { get { return m_keys.Length; } }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float m = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, m), new Keyframe(timeEnd, valueEnd, m, 0f));
        }
        /// <summary>Hermite interpolation between the keys around time, using the out tangent of the left key
        /// and the in tangent of the right one; outside the keys the wrap modes apply.</summary>
        public float Evaluate(float time)
        {
            int n = m_keys.Length;
            if (n == 0) return 0f;
            if (n == 1) return m_keys[0].value;
            float t0 = m_keys[0].time, t1 = m_keys[n - 1].time, span = t1 - t0;
            if (time < t0 || time > t1)
            {
                WrapMode w = time < t0 ? preWrapMode : postWrapMode;
                if (w == WrapMode.Loop && span > 0f) time = t0 + Mathf.Repeat(time - t0, span);
                else if (w == WrapMode.PingPong && span > 0f) time = t0 + Mathf.PingPong(time - t0, span);
                else return time < t0 ? m_keys[0].value : m_keys[n - 1].value;
            }
            int i = 0;
            while (i < n - 2 && time > m_keys[i + 1].time) i++;
            Keyframe a = m_keys[i], b = m_keys[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
                 + (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
        }

        /// <summary>Adds a key; -1 when there is already one at that time.</summary>
        public int AddKey(Keyframe key)
        {
            foreach (Keyframe k in m_keys) if (k.time == key.time) return -1;
            int i = 0;
            while (i < m_keys.Length && m_keys[i].time < key.time) i++;
            Keyframe[] r = new Keyframe[m_keys.Length + 1];
            Array.Copy(m_keys, 0, r, 0, i);
            r[i] = key;
            Array.Copy(m_keys, i, r, i + 1, m_keys.Length - i);
            m_keys = r;
            return i;
        }
        /// <summary>Adds a key whose tangents make the curve pass smoothly through it.</summary>
        public int AddKey(float time, float value)
        {
            int i = AddKey(new Keyframe(time, value));
            if (i >= 0) SmoothTangents(i, 0f);
            return i;
        }
        /// <summary>Sets both tangents of a key to one slope: at the ends the slope towards the neighbour; inside,
        /// the mean of the slopes to both neighbours, weight -1..1 leaning to the left (+) or right (-) one.</summary>
        public void SmoothTangents(int index, float weight)
        {
            int n = m_keys.Length;
            if (n < 2 || index < 0 || index >= n) return;
            float m;
            if (index == 0) m = Slope(m_keys[0], m_keys[1]);
            else if (index == n - 1) m = Slope(m_keys[n - 2], m_keys[n - 1]);
            else
                m = (1f + weight) * 0.5f * Slope(m_keys[index - 1], m_keys[index])
                  + (1f - weight) * 0.5f * Slope(m_keys[index], m_keys[index + 1]);
            m_keys[index].inTangent = m;
            m_keys[index].outTangent = m;
        }

        static float Slope(Keyframe a, Keyframe b)
        {
            float dx = b.time - a.time;
            return Mathf.Abs(dx) < 1e-4f ? 0f : (b.value - a.value) / dx;
        }
    }

    /// <summary>A real HTTP GET (or file:// read) on a background task.</summary>
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        readonly string m_url;
        volatile bool m_done;
        volatile float m_progress;
        byte[] m_bytes;
        string m_error;

        public WWW(string url)
        {
            m_url = url;
            Task.Run(Fetch);
        }

        async Task Fetch()
        {
            try
            {
                Uri uri = new Uri(m_url);
                if (uri.IsFile) m_bytes = File.ReadAllBytes(uri.LocalPath);
                else
                    using (HttpResponseMessage resp = await s_http.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, m_cancel.Token))
                    using (Stream s = await resp.Content.ReadAsStreamAsync(m_cancel.Token))
                    {
                        long total = resp.Content.Headers.ContentLength ?? -1;
                        MemoryStream ms = new MemoryStream();
                        byte[] buf = new byte[64 * 1024];
                        int n;
                        while ((n = await s.ReadAsync(buf, 0, buf.Length, m_cancel.Token)) > 0)
                        {
                            ms.Write(buf, 0, n);
                            if (total > 0) m_progress = Math.Min(1f, (float)ms.Length / total);
                        }
                        m_bytes = ms.ToArray();
                        if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
            }
            catch (Exception ex)
            {
                m_error = ex.Message;
            }
            finally
            {
                if (m_bytes == null) m_bytes = new byte[0];
                m_progress = 1f;
                m_done = true;
            }
        }

        public bool isDone { get { return m_done; } }
        public float progress { get { return m_progress; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
        public string text
        {
            get
            {
                if (!m_done) return "";
                using (StreamReader r = new StreamReader(new MemoryStream(m_bytes), Encoding.UTF8, true)) return r.ReadToEnd();
            }
        }
        public override bool keepWaiting { get { return !m_done; } }
        public void Dispose() { m_cancel.Cancel(); }
    }

    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    /// <summary>There is no Android Java VM on this machine: making one throws, as on a desktop player,
    /// so no instance ever exists to call.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw NoVm(className); }

        internal static AndroidJavaException NoVm(string what) { return new AndroidJavaException("no Android Java VM here (" + what + ")"); }

        public void Call(string methodName, params object[] args) { throw NoVm(methodName); }
        public T Call<T>(string methodName, params object[] args) { throw NoVm(methodName); }
        public T GetStatic<T>(string fieldName) { throw NoVm(fieldName); }
        public void Dispose() { GC.SuppressFinalize(this); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
