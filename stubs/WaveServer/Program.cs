// Stand-in for the WAVE video-management server, which can't be had here. It serves over https
// (Mono's HttpListener) only what the transaction service calls: the login session, this
// server's id and cameras (from its data file), event rules it keeps, and createEvent, whose
// events it keeps and prints so a run shows what arrived.
// Usage: mono WaveServer.exe <https port> <data file>
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace WaveServer
{
    /// <summary>
    /// Main takes the port and data file from its arguments, starts the listener and sleeps
    /// forever. Accept asks for the next request before handling this one, and stops once the
    /// listener is closed; handling runs under a lock on the data, and an exception there gives 500
    /// with its message. A login matched against the data's users gets a new token held in memory,
    /// which every route but login and the session check needs in the x-runtime-guid header, else
    /// 401. A saved rule replaces any with its id; unknown routes give 404.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            new Server(JObject.Parse(File.ReadAllText(args[1]))).Start(int.Parse(args[0]));
            Console.WriteLine("WAVE stand-in on https://localhost:{0}/", args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }

    public class Server
    {
        private readonly JObject _data;
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private HttpListener _listener;

        /// <summary>The generic events that arrived through createEvent, oldest first.</summary>
        public ConcurrentQueue<JObject> Events { get; } = new ConcurrentQueue<JObject>();

        public Server(JObject data)
        {
            _data = data;
        }

        public void Start(int port)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add($"https://*:{port}/");
            _listener.Start();
            _listener.BeginGetContext(Accept, null);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Accept(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(ar);
                _listener.BeginGetContext(Accept, null);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            int status;
            string body;
            try
            {
                string input = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (_data)
                {
                    status = Handle(context.Request.HttpMethod, context.Request.Url.AbsolutePath, context.Request.Headers["x-runtime-guid"], input, out body);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                status = 500;
                body = new JObject { ["error"] = ex.Message }.ToString();
            }
            Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.Url.PathAndQuery, status);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? "{}");
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private int Handle(string method, string path, string token, string input, out string body)
        {
            body = null;
            const string sessions = "/rest/v2/login/sessions";
            if (path == sessions && method == "POST")
            {
                var login = JObject.Parse(input);
                var user = _data["users"].FirstOrDefault(u => (string)u["username"] == (string)login["username"] && (string)u["password"] == (string)login["password"]);
                if (user == null) return 401;
                string newToken = Guid.NewGuid().ToString("N");
                _tokens.Add(newToken);
                body = new JObject { ["username"] = user["username"], ["token"] = newToken, ["ageS"] = 0, ["expiresInS"] = 3600 }.ToString();
                return 200;
            }
            if (path.StartsWith(sessions + "/") && method == "GET")
            {
                if (!_tokens.Contains(path.Substring(sessions.Length + 1))) return 401;
                body = new JObject { ["expiresInS"] = 3600 }.ToString();
                return 200;
            }
            if (token == null || !_tokens.Contains(token)) return 401;

            if (path == "/rest/v2/servers/this" && method == "GET")
            {
                body = _data["server"].ToString();
                return 200;
            }
            if (path == "/rest/v2/devices" && method == "GET")
            {
                body = _data["cameras"].ToString();
                return 200;
            }
            var rules = (JArray)_data["rules"];
            if (path == "/ec2/getEventRules" && method == "GET")
            {
                body = rules.ToString();
                return 200;
            }
            if (path == "/ec2/saveEventRule" && method == "POST")
            {
                var rule = JObject.Parse(input);
                rules.Where(r => (string)r["id"] == (string)rule["id"]).ToList().ForEach(r => r.Remove());
                if (rule["id"] == null) rule["id"] = Guid.NewGuid().ToString("B");
                rules.Add(rule);
                body = new JObject { ["id"] = rule["id"] }.ToString();
                return 200;
            }
            if (path == "/ec2/removeEventRule" && method == "POST")
            {
                string id = (string)JObject.Parse(input)["id"];
                var rule = rules.FirstOrDefault(r => (string)r["id"] == id);
                if (rule == null)
                {
                    body = new JObject { ["id"] = id, ["error"] = "2", ["errorString"] = "No such rule" }.ToString();
                    return 200;
                }
                rule.Remove();
                body = new JObject { ["id"] = id }.ToString();
                return 200;
            }
            if (path == "/api/createEvent" && method == "POST")
            {
                var genericEvent = JObject.Parse(input);
                Events.Enqueue(genericEvent);
                Console.WriteLine("generic event {0}: {1}\n{2}", genericEvent["source"], genericEvent["caption"], genericEvent["description"]);
                body = "{}";
                return 200;
            }
            return 404;
        }
    }
}
