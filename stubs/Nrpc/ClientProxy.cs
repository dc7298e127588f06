// Stand-in for the maker's Nrpc library: the client side, a proxy that sends each call of T to the server.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Threading.Tasks;
using Lib.Base;
using Newtonsoft.Json.Linq;

namespace Nrpc
{
    public class Header : Dictionary<string, object>
    {
        public void CopyFrom(IDictionary<string, object> values)
        {
            foreach (var pair in values)
            {
                this[pair.Key] = pair.Value;
            }
        }
    }

    public class CallContext
    {
        /// <summary>
        /// Sent with every call.
        /// </summary>
        public Header DefaultHeader { get; } = new Header();
    }

    /// <summary>
    /// A connection to a server that implements T. It connects on the first call and, once
    /// StartHeartbeat has been called, beats every few seconds and connects again after a loss, until disposed.
    /// </summary>
    public class ClientProxy<T> : IDisposable where T : class
    {
        private static readonly TimeSpan HeartbeatInterval = TimeSpan.FromSeconds(5);
        private static readonly MethodInfo CallMethod = typeof(ClientProxy<T>).GetMethod(nameof(CallAsync), BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly string _host;
        private readonly int _port;
        private readonly int _timeoutMilliseconds;
        private readonly ConcurrentDictionary<long, PendingCall> _calls = new ConcurrentDictionary<long, PendingCall>();
        private readonly SemaphoreSlim _connectLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _disposed = new CancellationTokenSource();
        private Connection _connection;
        private long _nextId;

        internal ClientProxy(string host, int port, int timeoutMilliseconds)
        {
            _host = host;
            _port = port;
            _timeoutMilliseconds = timeoutMilliseconds;
            Proxy = (T)new InterfaceProxy(this).GetTransparentProxy();
        }

        public T Proxy { get; }

        public CallContext Context { get; } = new CallContext();

        public event Func<ClientProxy<T>, Task> Heartbeat;

        public event EventHandler Connected;

        public event EventHandler DisConnected;

        public event EventHandler<EventArgsT<Exception>> ExceptionInvoked;

        /// <summary>
        /// Connects when not connected, then runs the Heartbeat handlers.
        /// </summary>
        public async Task HeartbeatAsync()
        {
            await EnsureConnectedAsync().ConfigureAwait(false);
            var handlers = Heartbeat;
            if (handlers == null) return;
            foreach (Func<ClientProxy<T>, Task> handler in handlers.GetInvocationList())
            {
                await handler(this).ConfigureAwait(false);
            }
        }

        public void StartHeartbeat()
        {
            var token = _disposed.Token;
            Task.Run(async () =>
            {
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        await Task.Delay(HeartbeatInterval, token).ConfigureAwait(false);
                        await HeartbeatAsync().ConfigureAwait(false);
                    }
                    catch
                    {
                        // a lost connection is reported by DisConnected; the next beat connects again
                    }
                }
            });
        }

        public void Dispose()
        {
            _disposed.Cancel();
            _connection?.Dispose();
        }

        private async Task<Connection> EnsureConnectedAsync()
        {
            await _connectLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (_disposed.IsCancellationRequested) throw new ObjectDisposedException(nameof(ClientProxy<T>));
                if (_connection != null) return _connection;
                var client = new TcpClient();
                try
                {
                    await client.ConnectAsync(_host, _port).ConfigureAwait(false);
                }
                catch
                {
                    client.Close();
                    throw;
                }
                _connection = new Connection(client);
                var connection = _connection;
                Task.Run(() => ReadLoopAsync(connection));
                Connected?.Invoke(this, EventArgs.Empty);
                return connection;
            }
            finally
            {
                _connectLock.Release();
            }
        }

        private async Task ReadLoopAsync(Connection connection)
        {
            Frame frame;
            while ((frame = await connection.ReceiveAsync().ConfigureAwait(false)) != null)
            {
                if (!_calls.TryGetValue(frame.Id, out var call)) continue;
                if (frame.Progress != null)
                {
                    call.Report(frame.Progress);
                }
                else if (frame.ErrorType != null)
                {
                    var error = RemoteError.ToException(frame.ErrorType, frame.Error);
                    ExceptionInvoked?.Invoke(this, new EventArgsT<Exception>(error));
                    call.Result.TrySetException(error);
                }
                else if (frame.Done)
                {
                    call.Result.TrySetResult(frame.Result);
                }
            }

            connection.Dispose();
            _connection = null;
            foreach (var call in _calls.Values)
            {
                call.Result.TrySetException(new IOException("The connection to the server was lost."));
            }
            if (!_disposed.IsCancellationRequested)
            {
                DisConnected?.Invoke(this, EventArgs.Empty);
            }
        }

        internal async Task<TResult> CallAsync<TResult>(MethodInfo method, object[] args)
        {
            var connection = await EnsureConnectedAsync().ConfigureAwait(false);
            var frame = new Frame
            {
                Id = Interlocked.Increment(ref _nextId),
                Method = method.Name,
                Header = new Dictionary<string, object>(Context.DefaultHeader),
                Args = new JArray(),
            };
            var call = new PendingCall();
            var token = CancellationToken.None;
            var parameters = method.GetParameters();
            for (var i = 0; i < parameters.Length; i++)
            {
                var type = parameters[i].ParameterType;
                if (type == typeof(CancellationToken))
                {
                    token = (CancellationToken)args[i];
                    frame.Args.Add(JValue.CreateNull());
                }
                else if (typeof(Delegate).IsAssignableFrom(type))
                {
                    call.Progress = (Delegate)args[i];
                    frame.Args.Add(JValue.CreateNull());
                }
                else
                {
                    frame.Args.Add(args[i] == null ? JValue.CreateNull() : JToken.FromObject(args[i], Connection.Json));
                }
            }

            _calls[frame.Id] = call;
            try
            {
                using (var timeout = new CancellationTokenSource(_timeoutMilliseconds))
                using (timeout.Token.Register(() => call.Result.TrySetException(new TimeoutException($"{method.Name} timed out."))))
                using (token.Register(() =>
                {
                    call.Result.TrySetCanceled();
                    _ = connection.SendAsync(new Frame { Id = frame.Id, Cancel = true });
                }))
                {
                    await connection.SendAsync(frame).ConfigureAwait(false);
                    var result = await call.Result.Task.ConfigureAwait(false);
                    return result == null || result.Type == JTokenType.Null ? default : result.ToObject<TResult>(Connection.Json);
                }
            }
            finally
            {
                _calls.TryRemove(frame.Id, out _);
            }
        }

        private class PendingCall
        {
            public TaskCompletionSource<JToken> Result { get; } = new TaskCompletionSource<JToken>(TaskCreationOptions.RunContinuationsAsynchronously);

            public Delegate Progress { get; set; }

            public void Report(JToken value)
            {
                if (Progress == null) return;
                var type = Progress.GetType().GetGenericArguments().Single();
                Progress.DynamicInvoke(value.ToObject(type, Connection.Json));
            }
        }

        private class InterfaceProxy : RealProxy
        {
            private readonly ClientProxy<T> _owner;

            public InterfaceProxy(ClientProxy<T> owner) : base(typeof(T))
            {
                _owner = owner;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                var resultType = method.ReturnType.IsGenericType ? method.ReturnType.GetGenericArguments()[0] : typeof(object);
                var task = CallMethod.MakeGenericMethod(resultType).Invoke(_owner, new object[] { method, call.Args });
                return new ReturnMessage(task, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
