/*
 * Calls methods on the current Android activity through Unity's Java bridge. One variant ignores
 * the result and the other reads it back as an int. Both share one lock, so only one bridge call
 * runs at a time. Any exception is caught and becomes a log line built from the method name and
 * its non-null arguments.
 */
using System;
using UnityEngine;
 
 


public class CallSystem
{
    /// <summary>
    /// Shared by CallFunction and CallFunctionInt so their bridge calls never overlap.
    /// </summary>
    public static object LockObject = new object();
    public static void CallFunction(string func, params object[] args)
    {
        lock (LockObject)
        {
            try
            {
                // The UnityPlayer class and its currentActivity object are fetched again on every
                // call and released by the using blocks.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call(func, args);
                    }
                }
            }
            catch (Exception ex)
            {
                PrintCallLog(func, args);
            }
        }
    }

    private static void PrintCallLog(string func, params object[] args)
    {
        string argsString = "CallFunction: " + func + " " + func;
        foreach (var arg in args)
        {
            if (arg != null)
            {
                argsString += " " + arg.ToString();
            }
        }
        LogMgr.LogOutput(argsString);
    }

    public static int CallFunctionInt(string func, params object[] args)
    {
        // Stays -1 when the Java call throws, so callers see -1 on failure.
        int rtn = -1;
        lock (LockObject)
        {
            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        rtn = jo.Call<int>(func, args);
                    }
                }
            }
            catch (Exception ex)
            {
                PrintCallLog(func, args);
            }
            return rtn;
        }
    }

}
