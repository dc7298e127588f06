// Stand-in for the maker's Nrpc library: the frames both sides exchange over TCP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Nrpc
{
    /// <summary>
    /// One message on the connection: a call, a cancel, a progress report or a reply, tied to a call by its Id.
    /// </summary>
    internal class Frame
    {
        public long Id { get; set; }
        public string Method { get; set; }
        public Dictionary<string, object> Header { get; set; }
        public JArray Args { get; set; }
        public bool Cancel { get; set; }
        public JToken Progress { get; set; }
        public bool Done { get; set; }
        public JToken Result { get; set; }
        public string ErrorType { get; set; }
        public JToken Error { get; set; }
    }

    /// <summary>
    /// Carries a Stream (an upload argument, or a result's Stream) as base64 inside the frame.
    /// </summary>
    internal class StreamConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(Stream).IsAssignableFrom(objectType);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var memory = new MemoryStream();
            ((Stream)value).CopyTo(memory);
            writer.WriteValue(memory.ToArray());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.TokenType == JsonToken.Null ? null : new MemoryStream(Convert.FromBase64String((string)reader.Value));
        }
    }

    internal class Connection : IDisposable
    {
        internal static readonly JsonSerializer Json = JsonSerializer.Create(new JsonSerializerSettings
        {
            Converters = { new StreamConverter() },
            NullValueHandling = NullValueHandling.Ignore,
        });

        private readonly TcpClient _client;
        private readonly Stream _stream;
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);

        public Connection(TcpClient client)
        {
            _client = client;
            _stream = client.GetStream();
        }

        public async Task SendAsync(Frame frame)
        {
            var body = Encoding.UTF8.GetBytes(JObject.FromObject(frame, Json).ToString(Formatting.None));
            await _writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                await _stream.WriteAsync(BitConverter.GetBytes(body.Length), 0, 4).ConfigureAwait(false);
                await _stream.WriteAsync(body, 0, body.Length).ConfigureAwait(false);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        /// <summary>
        /// Reads the next frame; null when the other side has closed the connection.
        /// </summary>
        public async Task<Frame> ReceiveAsync()
        {
            var head = await ReadExactAsync(4).ConfigureAwait(false);
            if (head == null) return null;
            var body = await ReadExactAsync(BitConverter.ToInt32(head, 0)).ConfigureAwait(false);
            return body == null ? null : JObject.Parse(Encoding.UTF8.GetString(body)).ToObject<Frame>(Json);
        }

        private async Task<byte[]> ReadExactAsync(int count)
        {
            var buffer = new byte[count];
            for (var read = 0; read < count;)
            {
                int n;
                try
                {
                    n = await _stream.ReadAsync(buffer, read, count - read).ConfigureAwait(false);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
                {
                    return null;
                }
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }

        public void Dispose() => _client.Close();
    }
}
