// Stand-in for the maker's Nrpc library: the server side, which runs the calls of T that clients send.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Nrpc
{
    public class RpcServer<T> : IDisposable where T : class
    {
        private static readonly MethodInfo ProgressMethod = typeof(RpcServer<T>).GetMethod(nameof(Progress), BindingFlags.NonPublic | BindingFlags.Static);

        private readonly Func<IDictionary<string, object>, T> _serviceForCall;
        private readonly ConcurrentDictionary<Connection, bool> _connections = new ConcurrentDictionary<Connection, bool>();
        private TcpListener _listener;

        /// <param name="serviceForCall">gives the object that runs a call, from the call's header</param>
        public RpcServer(Func<IDictionary<string, object>, T> serviceForCall)
        {
            _serviceForCall = serviceForCall;
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Start(IPAddress address, int port)
        {
            _listener = new TcpListener(address, port);
            _listener.Start();
            Task.Run(AcceptLoopAsync);
        }

        public void Dispose()
        {
            _listener?.Stop();
            foreach (var connection in _connections.Keys)
            {
                connection.Dispose();
            }
        }

        private async Task AcceptLoopAsync()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync().ConfigureAwait(false);
                }
                catch (Exception e) when (e is ObjectDisposedException || e is SocketException || e is InvalidOperationException)
                {
                    return;
                }
                var connection = new Connection(client);
                _connections[connection] = true;
                _ = Task.Run(() => ServeAsync(connection));
            }
        }

        private async Task ServeAsync(Connection connection)
        {
            var running = new ConcurrentDictionary<long, CancellationTokenSource>();
            Frame frame;
            while ((frame = await connection.ReceiveAsync().ConfigureAwait(false)) != null)
            {
                if (frame.Cancel)
                {
                    if (running.TryGetValue(frame.Id, out var cancel)) cancel.Cancel();
                    continue;
                }
                var call = frame;
                var source = new CancellationTokenSource();
                running[call.Id] = source;
                _ = Task.Run(async () =>
                {
                    try
                    {
                        await RunAsync(connection, call, source.Token).ConfigureAwait(false);
                    }
                    finally
                    {
                        running.TryRemove(call.Id, out _);
                        source.Dispose();
                    }
                });
            }
            foreach (var source in running.Values)
            {
                source.Cancel();
            }
            _connections.TryRemove(connection, out _);
            connection.Dispose();
        }

        private async Task RunAsync(Connection connection, Frame call, CancellationToken token)
        {
            var reply = new Frame { Id = call.Id, Done = true };
            try
            {
                var method = typeof(T).GetMethod(call.Method) ?? throw new MissingMethodException(typeof(T).Name, call.Method);
                var parameters = method.GetParameters();
                var args = new object[parameters.Length];
                for (var i = 0; i < parameters.Length; i++)
                {
                    var type = parameters[i].ParameterType;
                    if (type == typeof(CancellationToken))
                        args[i] = token;
                    else if (typeof(Delegate).IsAssignableFrom(type))
                        args[i] = ProgressMethod.MakeGenericMethod(type.GetGenericArguments().Single()).Invoke(null, new object[] { connection, call.Id });
                    else
                        args[i] = call.Args[i].Type == JTokenType.Null ? null : call.Args[i].ToObject(type, Connection.Json);
                }

                var task = (Task)method.Invoke(_serviceForCall(call.Header ?? new Dictionary<string, object>()), args);
                await task.ConfigureAwait(false);
                var result = method.ReturnType.IsGenericType ? task.GetType().GetProperty("Result").GetValue(task) : null;
                reply.Result = result == null ? JValue.CreateNull() : JToken.FromObject(result, Connection.Json);
            }
            catch (Exception e)
            {
                var error = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                reply.Done = false;
                reply.ErrorType = RemoteError.TypeName(error);
                reply.Error = RemoteError.ToJson(error);
            }

            try
            {
                await connection.SendAsync(reply).ConfigureAwait(false);
            }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException)
            {
                // the client has gone
            }
        }

        private static Action<TArg> Progress<TArg>(Connection connection, long id)
        {
            return value => connection.SendAsync(new Frame { Id = id, Progress = JToken.FromObject(value, Connection.Json) }).Wait();
        }
    }
}
