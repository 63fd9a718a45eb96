// Stand-in for Unity's Debug: log lines go to stdout (errors and exceptions prefixed).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("WARNING: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("ERROR: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("EXCEPTION: " + exception);
        }
    }
}
