// Stand-in for the maker's Lib.Transfer: where a transfer reads from and writes to.
using System.IO;

namespace Lib.Transfer
{
    public class TransferPath
    {
        public TransferPath(SourcePath source, TargetPath target)
        {
            Source = source;
            Target = target;
        }

        public SourcePath Source { get; }

        public TargetPath Target { get; }
    }

    public class SourcePath
    {
        public SourcePath(StreamPath stream)
        {
            Stream = stream;
        }

        public StreamPath Stream { get; }
    }

    /// <summary>
    /// A stream of known length, read in blocks of <see cref="BufferSize"/> bytes.
    /// </summary>
    public class StreamPath
    {
        public StreamPath(Stream stream, long length, int bufferSize)
        {
            Stream = stream;
            Length = length;
            BufferSize = bufferSize;
        }

        public Stream Stream { get; }

        public long Length { get; }

        public int BufferSize { get; }
    }

    public class TargetPath
    {
        public TargetPath(LocalDiskPath localDisk)
        {
            LocalDisk = localDisk;
        }

        public LocalDiskPath LocalDisk { get; }
    }

    public class LocalDiskPath
    {
        public LocalDiskPath(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
