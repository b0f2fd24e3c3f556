// Stand-in for the Unity engine (UnityEngine): Time (moved on by Engine.Tick), Application, Debug
// (to standard error and Application.logMessageReceived), and the script attributes.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>
    /// Time's values are read from Engine's clock fields, so they change only when Engine.Tick
    /// runs. In Unity, realtimeSinceStartup also advances with the wall clock in the middle of a
    /// frame.
    /// </summary>
    public static class Time
    {
        public static float time { get { return (float)Engine.s_time; } }
        public static float deltaTime { get { return Engine.s_dt; } }
        public static float unscaledDeltaTime { get { return Engine.s_unscaledDt; } }
        public static float unscaledTime { get { return (float)Engine.s_realtime; } }
        public static float realtimeSinceStartup { get { return (float)Engine.s_realtime; } }
        public static int frameCount { get { return Engine.s_frame; } }
        public static float timeScale { get; set; } = 1f;
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11, LinuxPlayer = 13, LinuxEditor = 16
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        /// <summary>Every Debug message, on the thread that logged it.</summary>
        public static event LogCallback logMessageReceived;

        static string s_persistent;
        /// <summary>Settable here (the Player's --data, tests); by default PersistentData beside the program.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_persistent == null) s_persistent = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                Directory.CreateDirectory(s_persistent);
                return s_persistent;
            }
            set { s_persistent = value; }
        }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        /// <summary>The desktop player of this OS; settable here for tests.</summary>
        public static RuntimePlatform platform { get; set; } =
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This only sets Engine.quitRequested. The process keeps running, and OnApplicationQuit is
        /// sent only when Engine.Quit is called. Unity's Application.Quit closes the player.
        /// </summary>
        public static void Quit() { Engine.quitRequested = true; }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            LogCallback h = logMessageReceived;
            if (h != null) h(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        static readonly object s_lock = new object();

        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context object is ignored in this stub and in the other overloads that take one.
        /// Unity uses the context to point at the object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }

        static void Write(LogType type, object message)
        {
            Exception ex = message as Exception;
            string text = message == null ? "Null" : ex != null ? ex.GetType().Name + ": " + ex.Message : message.ToString();
            string stack = ex != null ? ex.StackTrace ?? "" : "";
            string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "Warning: " : "Error: ";
            lock (s_lock) Console.Error.WriteLine(prefix + text + (stack.Length > 0 ? Environment.NewLine + stack : ""));
            Application.Log(text, stack, type);
        }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public readonly string componentMenu;
        public readonly int componentOrder;
        public AddComponentMenu(string menuName) : this(menuName, 0) { }
        public AddComponentMenu(string menuName, int order) { componentMenu = menuName; componentOrder = order; }
    }

    /// <summary>AddComponent adds the listed components first when the object lacks them.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }

}
