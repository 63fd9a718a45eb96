// Stand-in for Unity's Application: paths, platform, Quit (sets UnityHost.QuitRequested), OpenURL (prints), LoadLevel.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(UnityHost.PersistentDataPath);
                return UnityHost.PersistentDataPath;
            }
        }

        public static string temporaryCachePath
        {
            get { return Path.Combine(Path.GetTempPath(), "unity-standin", "cache"); }
        }

        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isMobilePlatform
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string version
        {
            get { return "1.0"; }
        }

        public static string unityVersion
        {
            get { return "5.6.0f3"; }
        }

        public static string productName
        {
            get { return "Game"; }
        }

        public static string identifier
        {
            get { return "com.game.client"; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.Chinese; }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static bool isLoadingLevel
        {
            get { return false; }
        }

        public static string loadedLevelName
        {
            get { return UnityHost.ActiveScene; }
        }

        public static void Quit()
        {
            UnityHost.s_Quit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void LoadLevel(string name)
        {
            UnityHost.LoadScene(name);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4,
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42,
    }
}
