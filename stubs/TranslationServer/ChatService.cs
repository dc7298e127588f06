// Stand-in for the chat web endpoints of the TELBEZO server (api/App/SignInAsync, CreateChatUrlAsync, SignOutAsync) on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Core.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TranslationServer
{
    /// <summary>
    /// The chat web endpoints WebAppClient calls: sign-in checks a password user of the store and keeps the session in a cookie,
    /// the chat URL it creates names the signed-in user, sign-out ends the session. The chat URL answers with a page naming the user,
    /// the root (the client's ChatAddress setting) with the same page.
    /// </summary>
    public class ChatService : IDisposable
    {
        private const string SessionCookie = "ChatSession";
        private readonly HttpListener _listener = new HttpListener();
        private readonly Store _store;
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();

        public ChatService(Store store, int port)
        {
            _store = store;
            Port = port != 0 ? port : FreePort();
            _listener.Prefixes.Add(BaseAddress);
            _listener.Start();
            Task.Run(Listen);
        }

        public int Port { get; }

        public string BaseAddress => $"http://127.0.0.1:{Port}/";

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private async Task Listen()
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
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Reply(context.Response, 500, "text/plain", e.Message);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var session = request.Cookies[SessionCookie]?.Value ?? string.Empty;
            string user;
            lock (_sessions)
            {
                _sessions.TryGetValue(session, out user);
            }
            switch (request.Url.AbsolutePath.TrimEnd('/'))
            {
                case "/api/App/SignInAsync":
                    string body;
                    using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    SignIn(context.Response, JObject.Parse(body));
                    break;
                case "/api/App/CreateChatUrlAsync":
                    if (user == null) Json(context.Response, 401, "Not signed in.");
                    else Json(context.Response, 200, $"{BaseAddress}Chat?user={Uri.EscapeDataString(user)}");
                    break;
                case "/api/App/SignOutAsync":
                    lock (_sessions)
                    {
                        _sessions.Remove(session);
                    }
                    Json(context.Response, 200, true);
                    break;
                case "":
                case "/Chat":
                    var name = WebUtility.HtmlEncode(request.QueryString["user"]);
                    Reply(context.Response, 200, "text/html", $"<html><head><title>TELBEZO chat</title></head><body><h1>TELBEZO chat</h1><p>{name}</p></body></html>");
                    break;
                default:
                    Reply(context.Response, 404, "text/plain", "Not found.");
                    break;
            }
        }

        // Password users only: the stand-in holds no dongle key, as in LoginAsync.
        private void SignIn(HttpListenerResponse response, JObject login)
        {
            var account = (string)login["Account"] ?? string.Empty;
            User user;
            bool signedIn;
            lock (_store.Lock)
            {
                signedIn = _store.Users.TryGetValue(account, out user) && user.Encryption == UserEncryptionType.Password
                    && user.Password == (string)login["Password"];
            }
            if (signedIn)
            {
                var session = Guid.NewGuid().ToString("N");
                lock (_sessions)
                {
                    _sessions[session] = user.Name;
                }
                response.Cookies.Add(new Cookie(SessionCookie, session, "/"));
            }
            Json(response, signedIn ? 200 : 401, new
            {
                ErrorDictionary = new Dictionary<string, string>(),
                ErrorMessage = signedIn ? null : "User name or password is wrong.",
                Data = signedIn ? new { Id = Guid.NewGuid(), Account = user.Name } : null,
            });
        }

        private static void Json(HttpListenerResponse response, int status, object value) =>
            Reply(response, status, "application/json", JsonConvert.SerializeObject(value));

        private static void Reply(HttpListenerResponse response, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
