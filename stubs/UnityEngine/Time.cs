// Stand-in for Unity's Time: a clock that UnityHost.RunFrame advances by UnityHost.FrameTime.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_Realtime;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;

        public static float timeScale = 1f;

        public static float time
        {
            get { return (float)s_Time; }
        }

        public static float deltaTime
        {
            get { return s_DeltaTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)s_Realtime; }
        }

        public static int frameCount
        {
            get { return s_FrameCount; }
        }

        internal static void Advance(float seconds)
        {
            s_FrameCount++;
            s_DeltaTime = seconds * timeScale;
            // Real time moves by the fixed frame step here, not by the wall clock as in Unity.
            s_Realtime += seconds;
            s_Time += s_DeltaTime;
        }
    }
}
