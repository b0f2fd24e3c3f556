using UnityEngine;

/// <summary>
/// The game's log: output and errors go to the engine's console.
/// </summary>
public class LogMgr
{
    /// <summary>
    /// Shows debug-only things (such as the pay button) when set; false unless set.
    /// </summary>
    public static bool IsDebugMode = false;

    public static void LogOutput(string msg)
    {
        Debug.Log(msg);
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
}
