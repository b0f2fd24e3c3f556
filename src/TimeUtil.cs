/*
 * Converts between DateTime values and Unix-style second counts, measured from 1970-01-01 shifted
 * to local time. GetStartTime computes that start point on its first call and caches it in
 * START_TIME for later calls. The remaining methods subtract it from DateTime.Now or add seconds
 * to it.
 */
using System;
using UnityEngine;

/// <summary>
/// 管理时间的类.
/// </summary>
public class TimeUtil {
    static DateTime START_TIME;
    static bool INIT_START_TIME = false;

    /// <summary>
    /// 把unix时间戳转化为c#的时间
    /// </summary>
	/// <param name="d">欲转化的Unix时间戳</param>
    /// <returns>拥有时间戳的DateTime对象</returns>
    public static DateTime ConvertIntDateTime(double d)
    {
        return GetStartTime().AddSeconds(d);
    }

    public static DateTime GetStartTime()
    {
        if (INIT_START_TIME == false)
        {
            START_TIME = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            INIT_START_TIME = true;
        }

        return START_TIME;
    }

    /// <summary>
    /// 将c# DateTime时间格式转换为Unix时间戳格式（parameter：表示要转换的时间）
    /// </summary>
    public static double ConvertDateTimeDouble(System.DateTime time)
    {
        return (time - GetStartTime()).TotalSeconds;
    }

    //假设对应 time() 函数
    public static double unixTime() {
        return ConvertDateTimeDouble(System.DateTime.Now);
    }

    //抛弃ms
    public static int GetSecond()
    {
        return (int)ConvertDateTimeDouble(System.DateTime.Now);
    }

    //获得带ms的时间戳
    public static long GetSecondMill()
    {
        double s_s = ConvertDateTimeDouble(System.DateTime.Now);
        int ms = (int)((s_s % 1) * 1000);
        // Whole seconds are truncated before scaling. For 12.3456 seconds, ms is 345 and the
        // result is 12*1000+345 = 12345.
        long s = (long)s_s * 1000 + ms;
        return s;
    }
}


/// <summary>
/// Severity levels; INFO, WARNING and ERROR take the values 0, 1 and 2.
/// </summary>
public enum LogLevel
{
    INFO,
    WARNING,
    ERROR
}
