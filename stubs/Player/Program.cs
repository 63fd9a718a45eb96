// Stand-in for the Unity player (the host program): starts the stand-in servers, registers the scenes,
// loads "Logo" and runs the game's frames at 30 per second, with a text screen and typed commands.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StandIn.Server;
using UnityEngine;

namespace StandIn.Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string home = Path.Combine(Path.GetTempPath(), "game-player");
            string data = null, replies = null, scene = "Logo";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": data = args[i + 1]; break;
                    case "--replies": replies = args[i + 1]; break;
                    case "--scene": scene = args[i + 1]; break;
                    case "--home": home = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            data = data ?? Scenes.DefaultDataDir(Path.Combine(home, "server"));
            UnityHost.PersistentDataPath = Path.Combine(home, "persistent");
            Directory.CreateDirectory(UnityHost.PersistentDataPath);
            using (var servers = new StandInServers(data, replies))
            {
                servers.Start();
                Console.WriteLine("[player] servers: " + servers.HttpAddress + " tcp " + servers.TcpPort + ", data " + data);
                Scenes.Register(servers);
                UnityHost.LoadScene(scene);
                Run(new Commands(servers));
            }
            return 0;
        }

        static void Run(Commands commands)
        {
            var input = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    input.Add(line);
            }) { IsBackground = true };
            reader.Start();
            var clock = Stopwatch.StartNew();
            long frame = 0;
            double waitUntil = 0;
            while (!UnityHost.QuitRequested && !commands.Quit)
            {
                double now = clock.Elapsed.TotalSeconds;
                if (now >= waitUntil && input.TryTake(out string line))
                {
                    waitUntil = now + commands.Execute(line);
                    continue;
                }
                UnityHost.RunFrame();
                frame++;
                double ahead = frame * UnityHost.FrameTime - clock.Elapsed.TotalSeconds;
                if (ahead > 0)
                    Thread.Sleep(TimeSpan.FromSeconds(ahead));
            }
            Console.WriteLine("[player] quit");
        }
    }
}
