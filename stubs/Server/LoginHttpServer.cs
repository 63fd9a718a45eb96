// Stand-in for the game's HTTP login server: accounts (UseLogin, UseRegist, GetBindQuestion, ChangePassword),
// the server list (GetServerList), the login notice (GetNotice) and the hot-update files under Android/,
// on http://127.0.0.1:<free port>/ (the Engine's masterAddress): GET, or POST with the fields in a form body.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

namespace StandIn.Server
{
    internal class LoginHttpServer : IDisposable
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        private readonly string dataDir;
        private readonly AccountStore accounts;
        private readonly HttpListener listener = new HttpListener();
        private int tcpPort;

        public string Address { get; private set; }

        public LoginHttpServer(string dataDir)
        {
            this.dataDir = dataDir;
            accounts = new AccountStore(Path.Combine(dataDir, "accounts.json"));
        }

        /// <summary>Listens on a free port; tcpPort is what GetServerList names for every server.</summary>
        public void Start(int tcpPort)
        {
            this.tcpPort = tcpPort;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Address = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            Thread thread = new Thread(Listen) { IsBackground = true, Name = "stand-in http" };
            thread.Start();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            // The game POSTs passwords in the body, which is not written to the log.
            Console.WriteLine("[http] " + request.HttpMethod + " " + request.RawUrl);
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
            NameValueCollection q = request.HttpMethod == "POST"
                ? HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd())
                : request.QueryString;
            try
            {
                switch (path)
                {
                    case "UseLogin":
                        Reply(context, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(UseLogin(q["user"], q["password"], q["visitor_name"])));
                        break;
                    case "GetServerList":
                        ReplyFile(context, "servers.json", "application/json; charset=utf-8", ServerList);
                        break;
                    case "UseRegist":
                        ReplyJson(context, UseRegist(q["user"], q["password"]));
                        break;
                    case "GetBindQuestion":
                        ReplyJson(context, GetBindQuestion(q["name"]));
                        break;
                    case "ChangePassword":
                        ReplyJson(context, ChangePassword(q["name"], q["answer"], q["password"]));
                        break;
                    case "GetNotice":
                        ReplyFile(context, "notice.txt", "text/plain; charset=utf-8", null);
                        break;
                    default:
                        if (path.StartsWith("Android/"))
                        {
                            ReplyFile(context, path, "application/octet-stream", null);
                        }
                        else
                        {
                            Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[http] error " + e.Message);
                Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
            }
        }

        /// <summary>Plain text: success, usename_not_exist, accout_locked or password_error. A visitor always gets success.</summary>
        private string UseLogin(string user, string password, string visitorName)
        {
            if (!string.IsNullOrEmpty(visitorName))
            {
                return "success";
            }
            Account account = accounts.Find(user);
            if (account == null)
            {
                return "usename_not_exist";
            }
            if (account.password != password)
            {
                return "password_error";
            }
            return account.locked ? "accout_locked" : "success";
        }

        /// <summary>servers.json with ip = 127.0.0.1 and port = the TCP game server's port set on every server.</summary>
        private byte[] ServerList(byte[] file)
        {
            JsonNode list = JsonNode.Parse(file);
            foreach (string key in new[] { "recommend", "common" })
            {
                JsonArray servers = list[key] as JsonArray;
                if (servers == null)
                {
                    list[key] = new JsonArray();
                    continue;
                }
                foreach (JsonNode server in servers)
                {
                    server["ip"] = "127.0.0.1";
                    server["port"] = tcpPort;
                }
            }
            return Encoding.UTF8.GetBytes(list.ToJsonString(Options));
        }

        /// <summary>{"error": "createsuccess" | "usename_exist" | "invalid_use_or_password"}</summary>
        private JsonObject UseRegist(string user, string password)
        {
            string error;
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
            {
                error = "invalid_use_or_password";
            }
            else if (!accounts.Add(new Account { name = user, password = password, question = "", answer = "" }))
            {
                error = "usename_exist";
            }
            else
            {
                error = "createsuccess";
            }
            return new JsonObject { ["error"] = error };
        }

        /// <summary>{"question": "...", "error": ""}, or error "error_not_this_account" | "error_not_set_question" with question "".</summary>
        private JsonObject GetBindQuestion(string name)
        {
            Account account = accounts.Find(name);
            string error = account == null ? "error_not_this_account"
                : string.IsNullOrEmpty(account.question) ? "error_not_set_question" : "";
            return new JsonObject { ["question"] = error == "" ? account.question : "", ["error"] = error };
        }

        /// <summary>{"error": "success" | "error_answer" | "error_not_this_account" | "error_not_set_question"}</summary>
        private JsonObject ChangePassword(string name, string answer, string password)
        {
            Account account = accounts.Find(name);
            string error;
            if (account == null)
            {
                error = "error_not_this_account";
            }
            else if (string.IsNullOrEmpty(account.question))
            {
                error = "error_not_set_question";
            }
            else if (account.answer != answer)
            {
                error = "error_answer";
            }
            else
            {
                accounts.SetPassword(account, password);
                error = "success";
            }
            return new JsonObject { ["error"] = error };
        }

        private void ReplyJson(HttpListenerContext context, JsonObject json)
        {
            Reply(context, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json.ToJsonString(Options)));
        }

        /// <summary>A file of the data folder (changed by transform when given), 404 when it is missing.</summary>
        private void ReplyFile(HttpListenerContext context, string relativePath, string contentType, Func<byte[], byte[]> transform)
        {
            string file = Path.Combine(dataDir, relativePath);
            if (!File.Exists(file))
            {
                Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            Reply(context, 200, contentType, transform == null ? bytes : transform(bytes));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            HttpListenerResponse response = context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
            Console.WriteLine("[http] -> " + status + " " + (contentType.StartsWith("application/octet") ? body.Length + " bytes" : Brief(Encoding.UTF8.GetString(body))));
        }

        /// <summary>One log line: no line breaks, at most 200 characters.</summary>
        internal static string Brief(string text)
        {
            text = text.Replace("\r", "").Replace("\n", " ");
            return text.Length > 200 ? text.Substring(0, 200) + "..." : text;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
