// Stand-in for the game's TCP game server: accepts clients on 127.0.0.1:<free port>, reads request frames
// [int32 length][int32 module][int32 cmd][UTF-8 JSON] (big-endian, length = 8 + JSON bytes) and answers each
// with the frames the reply table lists for its (module, cmd); Push sends a frame to every client at once.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIn.Server
{
    internal class GameTcpServer : IDisposable
    {
        internal ReplyTable replies;
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public int Port { get; private set; }

        public GameTcpServer(ReplyTable replies)
        {
            this.replies = replies;
        }

        public void Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread thread = new Thread(Accept) { IsBackground = true, Name = "stand-in tcp" };
            thread.Start();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                lock (clients)
                {
                    clients.Add(client);
                }
                Console.WriteLine("[tcp] client connected " + client.Client.RemoteEndPoint);
                Thread thread = new Thread(() => Serve(client)) { IsBackground = true, Name = "stand-in tcp client" };
                thread.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] head = new byte[4];
                while (true)
                {
                    stream.ReadExactly(head, 0, 4);
                    byte[] rest = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
                    stream.ReadExactly(rest, 0, rest.Length);
                    int module = BinaryPrimitives.ReadInt32BigEndian(rest.AsSpan(0));
                    int cmd = BinaryPrimitives.ReadInt32BigEndian(rest.AsSpan(4));
                    string json = Encoding.UTF8.GetString(rest, 8, rest.Length - 8);
                    Console.WriteLine("[tcp] <- " + module + "/" + cmd + " " + LoginHttpServer.Brief(json));
                    foreach ((int module, int cmd, string json) frame in replies.For(module, cmd))
                    {
                        Send(client, frame.module, frame.cmd, frame.json);
                    }
                }
            }
            catch (Exception)
            {
                // the client closed the connection (or sent a broken frame)
            }
            lock (clients)
            {
                clients.Remove(client);
            }
            client.Close();
            Console.WriteLine("[tcp] client gone");
        }

        private static void Send(TcpClient client, int module, int cmd, string json)
        {
            byte[] body = Encoding.UTF8.GetBytes(json);
            byte[] frame = new byte[12 + body.Length];
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(0), 8 + body.Length);
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), module);
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(8), cmd);
            body.CopyTo(frame, 12);
            try
            {
                lock (client)
                {
                    client.GetStream().Write(frame, 0, frame.Length);
                }
                Console.WriteLine("[tcp] -> " + module + "/" + cmd + " " + LoginHttpServer.Brief(json));
            }
            catch (Exception e)
            {
                Console.WriteLine("[tcp] send " + module + "/" + cmd + " failed: " + e.Message);
            }
        }

        public void Push(int module, int cmd, string json)
        {
            List<TcpClient> now;
            lock (clients)
            {
                now = new List<TcpClient>(clients);
            }
            if (now.Count == 0)
            {
                Console.WriteLine("[tcp] push " + module + "/" + cmd + ": no client connected");
            }
            foreach (TcpClient client in now)
            {
                Send(client, module, cmd, json);
            }
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
            {
                clients.ForEach(c => c.Close());
                clients.Clear();
            }
        }
    }
}
