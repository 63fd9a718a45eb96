// Stand-in for the game's Unity scenes, which are not written: each registered scene builds the objects
// and inspector settings the scene file would hold. Other names load as empty scenes.
using System;
using System.IO;
using StandIn.Server;
using UnityEngine;

namespace StandIn.Player
{
    public static class Scenes
    {
        public static void Register(StandInServers servers)
        {
            UnityHost.RegisterScene("Logo", () => new GameObject("GameLogo").AddComponent<GameLogo>());
            UnityHost.RegisterScene("Start", () => BuildStart(servers.HttpAddress));
        }

        /// <summary>Scene "Start": the NGUI root with its camera, and the Engine with its inspector settings.</summary>
        public static Engine BuildStart(string masterAddress)
        {
            var root = new GameObject("UI Root");
            root.AddComponent<UIRoot>();
            var camera = new GameObject("Camera");
            camera.transform.SetParent(root.transform, false);
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            var go = new GameObject("Engine");
            go.SetActive(false);
            Engine engine = go.AddComponent<Engine>();
            engine.masterAddress = masterAddress;
            engine.AddressType = NetAddressType.TestServer;
            engine.ClientVersion = 1;
            engine.uiRoot = root.transform;
            go.SetActive(true);
            return engine;
        }

        /// <summary>The servers' data folder: made from the default data the first time.</summary>
        public static string DefaultDataDir(string dir)
        {
            if (!Directory.Exists(dir))
                Copy(Path.Combine(AppContext.BaseDirectory, "DefaultData"), dir);
            return dir;
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
