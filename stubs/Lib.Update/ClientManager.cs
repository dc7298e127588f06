// Stand-in for the maker's Lib.Update.Client: asks the update server for a newer version and downloads its package.
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using Lib.Transfer;
using Lib.Update.DataContract;
using Nrpc;
using Nrpc.Grpc;

namespace Lib.Update.Client
{
    public static class ClientManager
    {
        private static ClientProxy<IUpdateService> _clientProxy;
        private static string _tempFolder;
        private static string _tag;

        public static IUpdateService Proxy => _clientProxy.Proxy;

        /// <param name="tempFolder">where the package is downloaded and unpacked</param>
        /// <param name="tag">names the package's folder in tempFolder</param>
        public static void Init(string host, int port, string tempFolder, string tag)
        {
            _clientProxy?.Dispose();
            _clientProxy = NRpcManager.CreateClientProxy<IUpdateService>(host, port, 1200000);
            _tempFolder = tempFolder;
            _tag = tag;
        }

        /// <summary>
        /// Downloads the package on offer and unpacks it; returns the folder it was unpacked into, which holds Update\.
        /// </summary>
        /// <param name="progress">the percent downloaded, 0 to 100</param>
        public static async Task<string> DownloadAsync(Action<double> progress)
        {
            var folder = Path.Combine(_tempFolder, _tag);
            var zip = folder + ".zip";
            using (var stream = await Proxy.DownloadAsync())
            {
                var transfer = new SimpleTransfer(new TransferPath(new SourcePath(new StreamPath(stream, stream.Length, 81920)), new TargetPath(new LocalDiskPath(zip))));
                transfer.Progress += (s, e) => progress?.Invoke(e.CurrSize * 100.0 / e.TotalSize);
                await transfer.TransferAsync(CancellationToken.None);
            }

            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            ZipFile.ExtractToDirectory(zip, folder);
            File.Delete(zip);
            return folder;
        }
    }
}
