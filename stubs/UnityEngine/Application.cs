// Stand-in for Unity's Application: paths, Quit (sets UnityHost.QuitRequested), OpenURL (prints), LoadLevel.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(UnityHost.PersistentDataPath);
                return UnityHost.PersistentDataPath;
            }
        }

        /// <summary>
        /// Unity gives the game's data folder here, while this stub gives the program's base
        /// directory with any trailing separator removed.
        /// </summary>
        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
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
}
