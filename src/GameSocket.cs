/*
 * Runs one TCP connection to the game server. BeginConnect starts a background thread that
 * connects and then loops reading frames. Send writes frames from the caller's thread, and Update,
 * called each frame on the main thread, delivers the connect result and the queued messages.
 * Everything shared with the reader thread is guarded by locker. connectId works as a generation
 * counter, so a thread from an earlier connection can neither publish a result nor enqueue
 * messages after Disconnect or a new BeginConnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// 与游戏服务器的 TCP 连接。每一帧是 [int32 长度][int32 模块][int32 命令][UTF-8 JSON]，大端，长度不含自己的 4 字节；
/// 收发相同。连接和读取在后台线程里，收到的消息和连接结果排队，由 Update（主线程，每帧）交出去。
/// </summary>
public class GameSocket
{
    /// <summary>
    /// This is the single shared instance; SendMessage always goes through it.
    /// </summary>
    public static GameSocket Instance = new GameSocket();

    /// <summary>
    /// 请求的 JSON（SendMessage 第 4 个参数为 true 时保存），key = 模块 * 100000 + 命令，回复到来时取出交给接收者
    /// </summary>
    public Dictionary<int, string> _clientDataDic = new Dictionary<int, string>();

    public IClientCallback clientCallback = new NetDispatcher();

    private readonly object locker = new object();
    private readonly Queue<Msg> receiveQueue = new Queue<Msg>();
    private TcpClient client;
    private NetworkStream stream;
    private int connectId;          //每次连接或断开加一，旧连接线程的结果作废
    private bool hasConnectResult;
    private bool connectResult;
    private string connectWhy;
    private string readError;       //读取出错（坏包或断线），在 Update 里抛出 IOException

    /// <summary>
    /// 异步连接，结果在之后的 Update 里通过 GameConnect.NotifyConnectionResult 报告
    /// </summary>
    public void BeginConnect(string ip, int port)
    {
        // Disconnect bumps connectId first, so the id captured below belongs only to this attempt.
        Disconnect();
        int id;
        lock (locker)
        {
            id = connectId;
        }
        // The thread captures id, ip and port, and Run compares id with connectId before every
        // publish.
        Thread thread = new Thread(() => Run(id, ip, port));
        thread.IsBackground = true;
        thread.Name = "GameSocket";
        thread.Start();
    }

    public void Disconnect()
    {
        lock (locker)
        {
            // Incrementing first invalidates the id held by the running thread. Run checks that id
            // under this same lock, so after this block the old thread can neither report nor
            // enqueue.
            connectId++;
            if (client != null)
            {
                client.Close();
            }
            client = null;
            stream = null;
            // Queued messages and a pending error belong to the old connection and are dropped
            // here.
            receiveQueue.Clear();
            hasConnectResult = false;
            readError = null;
        }
    }

    /// <summary>
    /// 主线程每帧调用：报告连接结果，把收到的消息一条条交给 clientCallback；读取出错时抛出 IOException
    /// </summary>
    public void Update()
    {
        bool report = false;
        bool result = false;
        string why = null;
        lock (locker)
        {
            // The result is copied and the flag cleared under the lock, but the callback below
            // runs outside it, so game code never holds up the reader thread.
            if (hasConnectResult)
            {
                report = true;
                result = connectResult;
                why = connectWhy;
                hasConnectResult = false;
            }
        }
        if (report)
        {
            GameConnect.NotifyConnectionResult(result, why);
        }

        // Takes one message per lock so the reader can keep enqueueing between deliveries. An
        // error is taken only once the queue is empty, so messages read before a failure are still
        // delivered first.
        while (true)
        {
            Msg msg = null;
            string error = null;
            lock (locker)
            {
                if (receiveQueue.Count > 0)
                {
                    msg = receiveQueue.Dequeue();
                }
                else if (readError != null)
                {
                    error = readError;
                    readError = null;
                }
            }
            if (error != null)
            {
                // readError was cleared above, so each error is thrown once; any messages left
                // unread wait for the next Update.
                throw new IOException(error);
            }
            if (msg == null)
            {
                break;
            }
            // For example, module 3 and cmd 12 give key 300012. The saved request JSON is removed
            // and passed along once; if none was saved, clientJson stays null.
            int key = GetKey(msg.module, msg.cmd);
            string clientJson;
            if (_clientDataDic.TryGetValue(key, out clientJson))
            {
                _clientDataDic.Remove(key);
            }
            clientCallback.ProcessNetMessage(msg, clientJson);
        }
    }

    public static void SendMessage(ENetModule module, int cmd, object data = null, bool saveClientData = false)
    {
        // A null payload sends an empty body, so the frame is only the 12-byte header.
        Instance.Send((int)module, cmd, data == null ? string.Empty : Util.ToJson(data), saveClientData);
    }

    private void Send(int module, int cmd, string json, bool saveClientData)
    {
        if (saveClientData)
        {
            // Saving overwrites any earlier unanswered request with the same module and command.
            _clientDataDic[GetKey(module, cmd)] = json;
        }
        byte[] body = Encoding.UTF8.GetBytes(json);
        // For example, a 5-byte body gives a 17-byte frame whose length field is 13: the 8 bytes
        // of module and command plus the body.
        byte[] frame = new byte[12 + body.Length];
        WriteInt(frame, 0, 8 + body.Length);
        WriteInt(frame, 4, module);
        WriteInt(frame, 8, cmd);
        Array.Copy(body, 0, frame, 12, body.Length);
        // The stream is copied to a local once, so a concurrent Disconnect cannot null it between
        // the check and the write; the write itself runs without the lock.
        NetworkStream s = stream;
        if (s == null)
        {
            UnityEngine.Debug.Log("未连接服务器，丢弃消息 " + module + "/" + cmd);
            return;
        }
        try
        {
            s.Write(frame, 0, frame.Length);
        }
        catch (Exception e)
        {
            lock (locker)
            {
                // An error is recorded only if this stream is still the current one, so failures
                // on a stream already replaced by Disconnect are not reported.
                if (s == stream)
                {
                    readError = "发送失败: " + e.Message;
                }
            }
        }
    }

    private void Run(int id, string ip, int port)
    {
        TcpClient tcp = new TcpClient();
        NetworkStream s;
        try
        {
            tcp.Connect(ip, port);
            s = tcp.GetStream();
        }
        catch (Exception e)
        {
            // A failed connect is reported only if no Disconnect or newer BeginConnect happened
            // meanwhile.
            tcp.Close();
            lock (locker)
            {
                if (id == connectId)
                {
                    hasConnectResult = true;
                    connectResult = false;
                    connectWhy = e.Message;
                }
            }
            return;
        }
        lock (locker)
        {
            // A connect that finishes after being superseded closes its own client and exits
            // without touching shared state.
            if (id != connectId)
            {
                tcp.Close();
                return;
            }
            client = tcp;
            stream = s;
            hasConnectResult = true;
            connectResult = true;
            connectWhy = null;
        }
        try
        {
            while (true)
            {
                // ReadFrame blocks outside the lock and only the enqueue is locked. A stale id
                // ends the loop without queueing the frame.
                Msg msg = ReadFrame(s);
                lock (locker)
                {
                    if (id != connectId)
                    {
                        return;
                    }
                    receiveQueue.Enqueue(msg);
                }
            }
        }
        catch (Exception e)
        {
            // Any read failure, including end of stream or a bad length, ends this thread. It
            // becomes an IOException from Update only for the current connection.
            lock (locker)
            {
                if (id == connectId)
                {
                    readError = e.Message;
                }
            }
        }
    }

    /// <summary>
    /// 读一帧；流结束或长度短于模块和命令时抛出 IOException
    /// </summary>
    public static Msg ReadFrame(Stream s)
    {
        byte[] head = ReadBytes(s, 4);
        int length = ReadInt(head, 0);
        // The length covers module and command, so values below 8 cannot hold the header; a body
        // of 0 bytes is allowed.
        if (length < 8)
        {
            throw new IOException("帧长度错误: " + length);
        }
        byte[] rest = ReadBytes(s, length);
        Msg msg = new Msg();
        msg.module = ReadInt(rest, 0);
        msg.cmd = ReadInt(rest, 4);
        // For length 13, the JSON is the 5 bytes after the two 4-byte ints.
        msg.json = Encoding.UTF8.GetString(rest, 8, length - 8);
        return msg;
    }

    private static byte[] ReadBytes(Stream s, int count)
    {
        byte[] bytes = new byte[count];
        int read = 0;
        while (read < count)
        {
            // Read may return fewer bytes than asked for, so this loops until count is filled; a
            // return of 0 means the peer closed.
            int n = s.Read(bytes, read, count - read);
            if (n <= 0)
            {
                throw new IOException("连接已断开");
            }
            read += n;
        }
        return bytes;
    }

    private static int ReadInt(byte[] bytes, int offset)
    {
        // Big-endian: the bytes 00 00 01 2C give 300.
        return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
    }

    private static void WriteInt(byte[] bytes, int offset, int value)
    {
        bytes[offset] = (byte)(value >> 24);
        bytes[offset + 1] = (byte)(value >> 16);
        bytes[offset + 2] = (byte)(value >> 8);
        bytes[offset + 3] = (byte)value;
    }

    private static int GetKey(int module, int cmd)
    {
        // Keys stay distinct only while cmd is between 0 and 99999.
        return module * 100000 + cmd;
    }
}
