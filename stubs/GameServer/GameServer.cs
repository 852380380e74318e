// Stand-in for the game server: an HttpListener on the local host's address that answers the
// client's SharedEvents from an in-memory state seeded by a JSON file. Times in the file are
// seconds after the server starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rivality.Shared;
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared;
using Version = Rivality.Shared.Models.Util.Version;

namespace GameServer
{
    public class GameServer
    {
        private static readonly string[] TimeFields = { "AvailableFrom", "StartTime", "CollectingUntil" };

        public readonly JObject State;
        private readonly Dictionary<string, JObject> _sessions = new Dictionary<string, JObject>();
        private readonly HttpListener _listener = new HttpListener();

        public GameServer(string statePath)
        {
            State = JObject.Parse(File.ReadAllText(statePath));
            foreach (var field in State.Descendants().OfType<JProperty>().Where(p => TimeFields.Contains(p.Name)).ToList())
                field.Value = (long) field.Value + Now;
        }

        public static long Now
        {
            get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }

        public int SessionCount
        {
            get { lock (State) return _sessions.Count; }
        }

        public string Start()
        {
            var prefix = GameSettings.AzureHostnames[AzureHost.ServiceFabricLocal] + GameSettings.AzureHubName + "/";
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            Task.Run(Serve);
            return prefix;
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                int status = 200;
                string answer;
                try
                {
                    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    var sharedEvent = JsonConvert.DeserializeObject<SharedEvent>(body);
                    lock (State)
                        answer = Answer(sharedEvent, context.Request.QueryString["session"]).ToString(Formatting.None);
                }
                catch (Exception e)
                {
                    status = e is UnauthorizedAccessException ? 401 : e is KeyNotFoundException ? 404 : 400;
                    answer = e.Message;
                }

                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Routes by the event's endpoint list.
        /// </summary>
        private JToken Answer(SharedEvent sharedEvent, string session)
        {
            var data = sharedEvent.Data as JObject;
            var route = string.Join("/", sharedEvent.GetEndpointList());
            if (route == "user/login")
                return Login(data);

            JObject user;
            if (session == null || !_sessions.TryGetValue(session, out user))
                throw new UnauthorizedAccessException("No session");

            switch (route)
            {
                case "user":
                    return new JObject { { "UserName", user["UserName"] }, { "Xp", user["Xp"] }, { "Bases", user["Bases"] } };
                case "server/time":
                    return new JObject { { "ServerTime", Now } };
                case "troops/movements":
                    return user["TroopMovements"] ?? new JArray();
                case "explorations":
                    return user["ExplorationTasks"] ?? new JArray();
                case "achievements/statuses":
                    return user["AchievementStatuses"] ?? new JArray();
                case "achievements/collect":
                    return Collect(user, data);
                case "user/logout":
                    _sessions.Remove(session);
                    return new JObject();
                default:
                    throw new KeyNotFoundException("Unknown endpoint " + sharedEvent.Endpoint);
            }
        }

        /// <summary>
        /// Marks a completed level as claimed; any other level is refused.
        /// </summary>
        private JObject Collect(JObject user, JObject data)
        {
            var status = (user["AchievementStatuses"] ?? new JArray()).OfType<JObject>().FirstOrDefault(s =>
                (int) s["AchievementId"] == (int) data["AchievementId"] && (int) s["Level"] == (int) data["Level"]);
            if (status == null || (float) status["CompletionPercentage"] != 1 || (bool) status["IsRewardClaimed"])
                throw new InvalidOperationException("Nothing to collect");
            status["IsRewardClaimed"] = true;
            return status;
        }

        /// <summary>
        /// A client older than the server's API version is told to update; a new login id gets a
        /// new user.
        /// </summary>
        private JObject Login(JObject data)
        {
            var version = (string) State["ApiVersion"];
            var required = version != null ? new Version(version) : GameSettings.LatestApiVersion;
            if (new Version((string) data["ApiVersion"]) < required)
                return new JObject { { "UpdateRequired", true } };

            var users = (JArray) State["Users"];
            var user = users.OfType<JObject>().FirstOrDefault(u => (string) u["LoginUnique"] == (string) data["LoginUnique"]);
            if (user == null)
            {
                user = new JObject { { "LoginUnique", data["LoginUnique"] }, { "UserName", "Player" }, { "Xp", 0 }, { "Bases", new JArray() } };
                users.Add(user);
            }

            var session = Guid.NewGuid().ToString("N");
            _sessions[session] = user;
            Console.WriteLine("Login: " + data["LoginUnique"]);
            return new JObject { { "UpdateRequired", false }, { "SessionId", session }, { "ServerTime", Now } };
        }
    }
}
