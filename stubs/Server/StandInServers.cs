// Stand-in for the game's servers: starts the HTTP login server and the TCP game server on 127.0.0.1
// (free ports) from a data folder (accounts.json, servers.json, notice.txt, Android/) and a replies file.
using System;

namespace StandIn.Server
{
    public class StandInServers : IDisposable
    {
        private readonly GameTcpServer tcp;
        private readonly LoginHttpServer http;

        /// <param name="dataDir">accounts.json, servers.json, notice.txt and the Android/ update files</param>
        /// <param name="repliesFile">the TCP replies table (format in ReplyTable.cs); null = no replies</param>
        public StandInServers(string dataDir, string repliesFile)
        {
            tcp = new GameTcpServer(new ReplyTable(repliesFile));
            http = new LoginHttpServer(dataDir);
        }

        public void Start()
        {
            tcp.Start();
            http.Start(tcp.Port);
            Console.WriteLine("[server] http " + HttpAddress + ", tcp 127.0.0.1:" + TcpPort);
        }

        /// <summary>e.g. "http://127.0.0.1:54321", no trailing slash (= Engine.masterAddress)</summary>
        public string HttpAddress
        {
            get { return http.Address; }
        }

        public int TcpPort
        {
            get { return tcp.Port; }
        }

        /// <summary>Sends the frame (module, cmd, json) now to every connected client.</summary>
        public void Push(int module, int cmd, string json)
        {
            tcp.Push(module, cmd, json);
        }

        /// <summary>Answers the next requests from another replies file (a new run's input).</summary>
        public void SetReplies(string repliesFile)
        {
            tcp.replies = new ReplyTable(repliesFile);
        }

        public void Dispose()
        {
            http.Dispose();
            tcp.Dispose();
        }
    }
}
