// Stand-in for the update server: offers one version, and the package folder that holds it, to every client.
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Lib.Update.DataContract;

namespace TranslationServer
{
    public class UpdateService : IUpdateService
    {
        private readonly Version _version;
        private readonly string _packageFolder;

        /// <param name="packageFolder">the folder sent as the package; it holds Update\ with the updater</param>
        public UpdateService(Version version, string packageFolder)
        {
            _version = version;
            _packageFolder = Path.GetFullPath(packageFolder);
        }

        public Task<CheckVersionResult> CheckVersionAsync(Version version, string tag) =>
            Task.FromResult(new CheckVersionResult { NeedUpdate = version < _version });

        public Task<Stream> DownloadAsync()
        {
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                foreach (var file in Directory.GetFiles(_packageFolder, "*", SearchOption.AllDirectories))
                {
                    var name = file.Substring(_packageFolder.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
                    using (var entry = archive.CreateEntry(name).Open())
                    using (var source = File.OpenRead(file))
                    {
                        source.CopyTo(entry);
                    }
                }
            }
            zip.Position = 0;
            return Task.FromResult<Stream>(zip);
        }
    }
}
