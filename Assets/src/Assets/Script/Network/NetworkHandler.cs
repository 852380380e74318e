/*
 * Talks to the game server through a lazily created singleton. Send wraps each call in a
 * SharedEvent and queues it, and SendNext posts queued events one at a time, starting the next
 * only after the previous answer has been handled. Initialize picks the host, replaces the queue
 * and logs in. OnLogin then stores the session and server time and queues the user, exploration
 * and time requests that fill the loading bar. A queued entry keeps the session id from when it
 * was queued, not from when it is sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BestHTTP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rivality.Shared;
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared;
using UnityEngine.SceneManagement;

namespace WelveRix.Network
{
    /// <summary>
    /// Sends requests to the game server as SharedEvents, one at a time in the order they were made.
    /// </summary>
    public class NetworkHandler
    {
        private static NetworkHandler _instance;

        public static NetworkHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NetworkHandler();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Null until a login answer arrives and again after logout; Send copies its value into
        /// each queued entry.
        /// </summary>
        public string SessionId;

        /// <summary>
        /// Each entry holds the event, the session id at queue time and a callback for the parsed
        /// answer, which may be null.
        /// </summary>
        private Queue<(SharedEvent Event, string Session, Action<JToken> OnAnswer)> _queue = new Queue<(SharedEvent, string, Action<JToken>)>();
        /// <summary>
        /// True while a request is in flight; SendNext starts nothing else until its answer clears
        /// this.
        /// </summary>
        private bool _sending;
        private string _url;

        /// <summary>
        /// Connects to the chosen host, logs in and loads the user and server time, filling the
        /// loading bar with each answer.
        /// </summary>
        public void Initialize()
        {
            // The host index from Init picks one hostname, and the hub name is appended to make
            // the one URL every request is posted to.
            _url = GameSettings.AzureHostnames[Init.Instance.AzureHost] + GameSettings.AzureHubName;
            // A new queue, so answers to the requests of a session before are dropped.
            _queue = new Queue<(SharedEvent, string, Action<JToken>)>();
            _sending = false;
            SessionId = null;

            var login = new JObject
            {
                { "LoginUnique", BuildSettings.LoginUnique },
                { "ApiVersion", GameSettings.LatestApiVersion.ToString() },
                { "GameWorld", Init.Instance.UseDevWorld ? GameSettings.TestingGameWorld : null }
            };
            // SessionId was just cleared, so the login goes without a session parameter.
            Send(RequestMethod.Post, "/user/login", login, OnLogin);
        }

        private void OnLogin(JToken data)
        {
            // An outdated client stops here: no session is stored and no further requests are
            // queued.
            if ((bool) data["UpdateRequired"])
            {
                Debugger.Warning("The server needs a newer client", Debugger.LogCategory.Server);
                SceneManager.LoadScene("UpdateGame");
                return;
            }

            SessionId = (string) data["SessionId"];
            Server.TimeStamp = (long) data["ServerTime"];
            Debugger.Info("Logged in as " + BuildSettings.LoginUnique, Debugger.LogCategory.Server);
            Init.Instance.addLoading(0.2f);

            // These requests and the exploration reload run in the order queued, each carrying the
            // session stored above.
            Send(RequestMethod.Get, "/user", null, user =>
            {
                UserObject.MyUser = user.ToObject<UserObject>();
                Init.Instance.addLoading(0.2f);
            });
            ExplorationManager.Instance.ReloadTasks();
            Send(RequestMethod.Get, "/server/time", null, time =>
            {
                Server.TimeStamp = (long) time["ServerTime"];
                // The last answer fills what is left of the bar.
                Init.Instance.addLoading(0.5f);
            });
        }

        public void Send(RequestMethod method, string endpoint, object data, Action<JToken> onAnswer)
        {
            var sharedEvent = new SharedEvent
            {
                Id = Guid.NewGuid(),
                Time = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                Method = method,
                Endpoint = endpoint,
                Data = data
            };
            _queue.Enqueue((sharedEvent, SessionId, onAnswer));
            SendNext();
        }

        private void SendNext()
        {
            // Re-entered from each answer callback to keep the chain going; only one request is
            // ever in flight.
            if (_sending || _queue.Count == 0)
                return;

            _sending = true;
            // The queue is captured so that an answer arriving after Initialize has replaced
            // _queue can be recognised.
            var queue = _queue;
            var next = queue.Dequeue();
            // Example: session "abc" gives the URL plus "?session=abc"; a null session leaves the
            // URL bare.
            var uri = new Uri(_url + (next.Session == null ? "" : "?session=" + next.Session));
            Debugger.Info(next.Event.ToString(), Debugger.LogCategory.Request);

            // Every request is an HTTP POST; the RequestMethod travels inside the serialized
            // event.
            var request = new HTTPRequest(uri, HTTPMethods.Post, (req, response) =>
            {
                // An answer for a replaced queue is ignored without touching _sending, which
                // Initialize already reset.
                if (queue != _queue)
                    return;

                _sending = false;
                if (response == null || !response.IsSuccess)
                {
                    Debugger.Error("Request " + next.Event.Endpoint + " failed: " +
                        (response == null ? req.Exception.Message : response.DataAsText), Debugger.LogCategory.Server);
                    // Clearing drops every request waiting behind the failed one, with its
                    // callback, and the chain stops until the next Send.
                    _queue.Clear();
                    return;
                }

                Debugger.Info(response.DataAsText, Debugger.LogCategory.Response);
                // The callback runs before SendNext, so requests it queues go behind those already
                // waiting.
                if (next.OnAnswer != null)
                    next.OnAnswer(JToken.Parse(response.DataAsText));
                SendNext();
            });
            request.RawData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(next.Event));
            request.Send();
        }

        /// <summary>
        /// Ends the session on the server.
        /// </summary>
        public void OnApplicationQuit()
        {
            if (SessionId == null)
                return;

            // Logout is queued before SessionId is cleared, so it still carries the session; it
            // reaches the server only after earlier queued requests.
            Send(RequestMethod.Post, "/user/logout", null, null);
            SessionId = null;
        }
    }
}
