/*
 * Every method joins its arguments into one string and writes it to Unity's console, at error
 * level for LogError. The four battle-related methods first check their own static switch.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// 日志输出：参数依次拼接后写到 Debug。战斗相关的频道可以单独关闭。
/// </summary>
public static class OutLog
{
    /// <summary>
    /// Public switches that can be flipped at runtime; false silences only that one channel.
    /// </summary>
    public static bool battleLog = true;
    public static bool battleTimeLog = true;
    public static bool skillPlayLog = true;
    public static bool battleAiLog = true;

    public static void Log(params object[] args)
    {
        Debug.Log(Join(args));
    }

    public static void LogError(params object[] args)
    {
        Debug.LogError(Join(args));
    }

    public static void BattleLog(params object[] args)
    {
        if (battleLog)
        {
            Debug.Log(Join(args));
        }
    }

    public static void BattleTimeLog(params object[] args)
    {
        if (battleTimeLog)
        {
            Debug.Log(Join(args));
        }
    }

    public static void SkillPlayLog(params object[] args)
    {
        if (skillPlayLog)
        {
            Debug.Log(Join(args));
        }
    }

    public static void BattleAiLog(params object[] args)
    {
        if (battleAiLog)
        {
            Debug.Log(Join(args));
        }
    }

    private static string Join(object[] args)
    {
        // A null array, e.g. Log(null), prints "null" rather than throwing.
        if (args == null)
        {
            return "null";
        }
        StringBuilder sb = new StringBuilder();
        // Arguments are separated by one space, and null entries print as "null"; e.g. Log("hp",
        // 10, null) prints "hp 10 null".
        for (int i = 0; i < args.Length; i++)
        {
            if (i > 0)
            {
                sb.Append(' ');
            }
            sb.Append(args[i] == null ? "null" : args[i].ToString());
        }
        return sb.ToString();
    }
}
