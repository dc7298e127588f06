// Stand-in for the maker's Lib.Transfer: copies a stream of known length to a local file, reporting progress.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Lib.Transfer
{
    public class TransferProgressEventArgs : EventArgs
    {
        public TransferProgressEventArgs(long currSize, long totalSize)
        {
            CurrSize = currSize;
            TotalSize = totalSize;
        }

        public long CurrSize { get; }

        public long TotalSize { get; }
    }

    public class SimpleTransfer
    {
        private readonly TransferPath _path;

        public SimpleTransfer(TransferPath path)
        {
            _path = path;
        }

        public event EventHandler<TransferProgressEventArgs> Progress;

        /// <summary>
        /// Writes the source's Length bytes to the target file (its folder is created); the stream ending early is an error.
        /// </summary>
        public async Task TransferAsync(CancellationToken token)
        {
            var source = _path.Source.Stream;
            var target = _path.Target.LocalDisk.Path;
            var dir = Path.GetDirectoryName(Path.GetFullPath(target));
            Directory.CreateDirectory(dir);
            var buffer = new byte[source.BufferSize];
            long done = 0;
            using (var file = new FileStream(target, FileMode.Create, FileAccess.Write, FileShare.None, source.BufferSize, true))
            {
                while (done < source.Length)
                {
                    token.ThrowIfCancellationRequested();
                    var read = await source.Stream.ReadAsync(buffer, 0, (int)Math.Min(buffer.Length, source.Length - done), token);
                    if (read == 0)
                    {
                        throw new EndOfStreamException($"The stream ended after {done} of {source.Length} bytes.");
                    }

                    await file.WriteAsync(buffer, 0, read, token);
                    done += read;
                    Progress?.Invoke(this, new TransferProgressEventArgs(done, source.Length));
                }
            }
        }
    }
}
