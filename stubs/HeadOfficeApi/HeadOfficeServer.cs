// Replacement of the head office's web API, which can't be had here: a small HTTP server on
// localhost with the five endpoints that ModPostInvoice calls. It checks the signature that
// HashLibHelper makes (X-Client-ID, X-Timestamp, X-Hmac-Hash: HMAC-SHA256 of "client:timestamp"
// with the shared secret), refuses a date already posted for a client and type, gives each
// activity a new id and takes invoices only for an open activity. What it receives is kept in
// the folder it is given (received.jsonl, one JSON line per request), with its state
// (state.json). Every answer is {"result": ""} or the reason (post_inv_activity: the new id).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HeadOfficeApi
{
    public class HeadOfficeServer
    {
        /// <summary>
        /// The activities (id → client, type, date, finished) and the posted days
        /// ("client|type|date").
        /// </summary>
        private class State
        {
            public long LastActivityId;
            public Dictionary<long, JObject> Activities = new Dictionary<long, JObject>();
            public HashSet<string> Posted = new HashSet<string>();
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly string dir;
        private readonly string secret;
        private State state;

        public HeadOfficeServer(string prefix, string dir, string secret)
        {
            this.dir = dir;
            this.secret = secret;
            listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "state.json");
            state = File.Exists(file) ? JsonConvert.DeserializeObject<State>(File.ReadAllText(file)) : new State();
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try { ctx = listener.EndGetContext(ar); }
            catch (Exception) { return; }
            listener.BeginGetContext(OnContext, null);
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string result;
            lock (this) result = Handle(ctx.Request.Url.AbsolutePath, ctx.Request.Headers, body);
            byte[] answer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { result }));
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            ctx.Response.Close();
        }

        private string Handle(string path, System.Collections.Specialized.NameValueCollection headers, string body)
        {
            string client = headers["X-Client-ID"] ?? "";
            string ts = headers["X-Timestamp"] ?? "";
            File.AppendAllText(Path.Combine(dir, "received.jsonl"),
                JsonConvert.SerializeObject(new { at = DateTime.Now, path, client, body = JToken.Parse(body) }) + Environment.NewLine);
            if (headers["X-Hmac-Hash"] != Sign(client, ts)) return "Signature tidak valid !";
            JObject data = JObject.Parse(body);
            switch (path.Substring(path.LastIndexOf('/') + 1))
            {
                case "validate_post_date":
                    return Posted(client, (string)data["post_type_code"], (string)data["post_date"]);
                case "post_inv_activity":
                    string refused = Posted(client, (string)data["post_type_code"], (string)data["post_date"]);
                    if (refused != "") return refused;
                    long id = ++state.LastActivityId;
                    data["client"] = client;
                    data["finished"] = false;
                    data["invoices"] = 0;
                    state.Activities[id] = data;
                    return Save(id.ToString());
                case "post_invoice":
                    JObject act = Open((long)data["activity_id"]);
                    if (act == null) return "Aktivitas tidak ditemukan atau sudah selesai !";
                    act["invoices"] = (int)act["invoices"] + 1;
                    return Save("");
                case "post_activity_finish":
                    act = Open((long)data["activity_id"]);
                    if (act == null) return "Aktivitas tidak ditemukan atau sudah selesai !";
                    act["finished"] = true;
                    state.Posted.Add(Key((string)act["client"], (string)act["post_type_code"], (string)act["post_date"]));
                    return Save("");
                case "post_laba_rugi":
                    refused = Posted(client, "LR", (string)data["post_date"]);
                    if (refused != "") return refused;
                    state.Posted.Add(Key(client, "LR", (string)data["post_date"]));
                    return Save("");
                default:
                    return "Endpoint tidak dikenal !";
            }
        }

        private string Sign(string client, string ts)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.ASCII.GetBytes(secret)))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(client + ":" + ts))).Replace("+", "_").Replace("/", "_");
        }

        private static string Key(string client, string type, string date)
        {
            return client + "|" + type + "|" + date;
        }

        private string Posted(string client, string type, string date)
        {
            return state.Posted.Contains(Key(client, type, date)) ? string.Format("Tanggal {0} ({1}) sudah pernah diposting !", date, type) : "";
        }

        private JObject Open(long activityId)
        {
            JObject act;
            return state.Activities.TryGetValue(activityId, out act) && !(bool)act["finished"] ? act : null;
        }

        private string Save(string result)
        {
            File.WriteAllText(Path.Combine(dir, "state.json"), JsonConvert.SerializeObject(state, Formatting.Indented));
            return result;
        }

        /// <summary>
        /// HeadOfficeApi.exe [prefix] [folder] [secret]; the defaults serve http://localhost:8085/
        /// from the folder headoffice with the secret the program uses.
        /// </summary>
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8085/";
            HeadOfficeServer server = new HeadOfficeServer(prefix, args.Length > 1 ? args[1] : "headoffice", args.Length > 2 ? args[2] : "YOUR_SECRET_KEY");
            server.Start();
            Console.WriteLine("Head office API replacement on " + prefix + ", keeping what it receives in " + Path.GetFullPath(args.Length > 1 ? args[1] : "headoffice"));
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
