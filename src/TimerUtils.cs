/*
 * Converts TimerManager.serviceTime, milliseconds since the Unix epoch in UTC, into the device's
 * local time.
 */
using System;

public static class TimerUtils
{
    /// <summary>
    /// 服务器时间（TimerManager.serviceTime 为 1970 年起的毫秒数），转成本地时间
    /// </summary>
    public static DateTime GetServerTime()
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(TimerManager.serviceTime).ToLocalTime();
    }
}
