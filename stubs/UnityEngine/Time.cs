// Stand-in for Unity's Time: a clock that UnityHost.RunFrame advances by UnityHost.FrameTime.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_Realtime;
        internal static float s_DeltaTime;
        internal static float s_UnscaledDeltaTime;
        internal static int s_FrameCount;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float maximumDeltaTime = 0.3333333f;

        public static float time
        {
            get { return (float)s_Time; }
        }

        public static float unscaledTime
        {
            get { return (float)s_Realtime; }
        }

        public static float timeSinceLevelLoad
        {
            get { return (float)(s_Time - UnityHost.s_LevelLoadTime); }
        }

        public static float deltaTime
        {
            get { return s_DeltaTime; }
        }

        public static float smoothDeltaTime
        {
            get { return s_DeltaTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return s_UnscaledDeltaTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)s_Realtime; }
        }

        public static int frameCount
        {
            get { return s_FrameCount; }
        }

        internal static void Advance(float frame)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = frame;
            s_DeltaTime = frame * timeScale;
            s_Realtime += frame;
            s_Time += s_DeltaTime;
        }

        internal static void Reset()
        {
            s_Time = 0;
            s_Realtime = 0;
            s_DeltaTime = 0f;
            s_UnscaledDeltaTime = 0f;
            s_FrameCount = 0;
            timeScale = 1f;
        }
    }
}
