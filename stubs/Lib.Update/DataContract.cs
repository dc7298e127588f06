// Stand-in for the maker's Lib.Update.DataContract: what the client and the update server exchange.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Lib.Update.DataContract
{
    public class CheckVersionResult
    {
        /// <summary>
        /// True when the server offers a newer version than the client's.
        /// </summary>
        public bool NeedUpdate { get; set; }
    }

    public interface IUpdateService
    {
        Task<CheckVersionResult> CheckVersionAsync(Version version, string tag);

        /// <summary>
        /// The package on offer, zipped: a folder that holds Update\ (the updater and the new files).
        /// </summary>
        Task<Stream> DownloadAsync();
    }
}
