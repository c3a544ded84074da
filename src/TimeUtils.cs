/*
 * Converts a DateTime into whole seconds since the 1970 epoch, with the epoch taken in local time.
 */
using System;
using XLua;
public class TimeUtils
{
    public static int gzHour = 8;
    /// <summary>
    /// 时间转化成时间戳 
    /// </summary>
    /// <param name="time">代转的时间</param>
    /// <returns></returns>
    [Hotfix]
    public static long DateTimeToStamp(System.DateTime time)
    {
        DateTime UnixStartTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        TimeSpan toNow = time.Subtract(UnixStartTime);
        // The cast truncates, dropping fractional seconds.
        return (long)toNow.TotalSeconds;
    }

}
