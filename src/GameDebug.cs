/*
 * Minimal logger: every level except NONE goes to Debug.LogError after string.Format, which throws
 * if fmt refers to more arguments than are given.
 */
using System;
using UnityEngine;

/// <summary>
/// 调试日志：按级别输出，NONE 不输出。
/// </summary>
public static class GameDebug
{
    public enum LogLevel
    {
        NONE,
        ERROR,
    }

    public static void LogWithFormat(LogLevel lvl, string fmt, params object[] args)
    {
        if (lvl == LogLevel.NONE)
        {
            return;
        }
        Debug.LogError(string.Format(fmt, args));
    }

    public static void LogException(Exception e)
    {
        Debug.LogError(e.ToString());
    }
}
