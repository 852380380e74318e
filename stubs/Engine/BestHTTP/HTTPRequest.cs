// Stand-in for the BestHTTP package: real HTTP through System.Net.Http, with the callback run on
// the engine's main thread.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public enum HTTPMethods
    {
        Post
    }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public static class HTTPManager
    {
        public static TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);
    }

    public class HTTPResponse
    {
        public int StatusCode;
        public string DataAsText;

        public bool IsSuccess
        {
            get { return StatusCode >= 200 && StatusCode < 300; }
        }
    }

    public class HTTPRequest
    {
        public readonly Uri Uri;
        public readonly HTTPMethods MethodType;
        public byte[] RawData;
        public Exception Exception;

        private readonly OnRequestFinishedDelegate _callback;

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            _callback = callback;
        }

        public HTTPRequest Send()
        {
            Task.Run(async () =>
            {
                HTTPResponse response = null;
                try
                {
                    using (var client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = HTTPManager.ConnectTimeout }))
                    {
                        // Always sends POST, whatever MethodType holds; BestHTTP sends the
                        // request's own method.
                        var message = new HttpRequestMessage(HttpMethod.Post, Uri);
                        if (RawData != null)
                            message.Content = new StringContent(Encoding.UTF8.GetString(RawData), Encoding.UTF8, "application/json");
                        var answer = await client.SendAsync(message);
                        response = new HTTPResponse { StatusCode = (int) answer.StatusCode, DataAsText = await answer.Content.ReadAsStringAsync() };
                    }
                }
                catch (Exception e)
                {
                    Exception = e;
                }
                EngineHost.RunOnMainThread(() => _callback(this, response));
            });
            return this;
        }
    }
}
