using Client.Common.Base;
using Lib.Update.Client;
using Nrpc;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using TranslationServer;
using Update.Entry;
using Xunit;

namespace Client.Tests
{
    // The update job against the update stand-in on 127.0.0.1. UpdateEntry's constructor, Update() and HandleUpdate
    // use MessageBox or the WPF Application, which Mono cannot load, so the job is run one layer down: the calls of
    // Lib.Update.Client that Update() makes, and UpdateEntry.ToUpdate, which starts the updater.
    public class UpdateTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each test gets its own tag, so the %TEMP%\{tag} folders of tests never share a path.
        /// </summary>
        private readonly string _tag = "UpdateTests" + Guid.NewGuid().ToString("N");
        private readonly string _argsFile;
        private readonly RpcServer<Lib.Update.DataContract.IUpdateService> _server;

        public UpdateTests()
        {
            // The script writes to a .part file and renames it. The arguments file therefore
            // appears only when complete, which the polling relies on.
            _argsFile = Path.Combine(_dir, "args.txt");
            // ToUpdate starts the updater by this name. It is a shell script so it can run here.
            var updater = Path.Combine(_dir, "package", "Update", "Update For TELBEZO.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(updater));
            // the updater of the package: writes the arguments it was started with, one a line
            File.WriteAllText(updater, $"#!/bin/sh\nprintf '%s\\n' \"$@\" > '{_argsFile}.part' && mv '{_argsFile}.part' '{_argsFile}'\n");
            // Port 0 takes any free port. The server offers version 2.0.0.0.
            _server = Program.StartUpdate(0, new UpdateService(new Version(2, 0, 0, 0), Path.Combine(_dir, "package")));
            ClientManager.Init("127.0.0.1", _server.Port, Path.Combine(_dir, "temp"), _tag);
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_dir, true);
            var tmpUpdate = Path.Combine(Path.GetTempPath(), _tag);
            if (Directory.Exists(tmpUpdate)) Directory.Delete(tmpUpdate, true);
        }

        [Fact]
        public async Task VersionCheckOffersTheUpdateOnlyToAnOlderVersion()
        {
            // The same version is not offered the update; any older one is.
            Assert.False((await ClientManager.Proxy.CheckVersionAsync(new Version(2, 0, 0, 0), _tag)).NeedUpdate);
            Assert.True((await ClientManager.Proxy.CheckVersionAsync(new Version(1, 9, 9, 9), _tag)).NeedUpdate);
        }

        [Fact]
        public async Task DownloadedPackageIsCopiedAndTheTelbezoUpdaterStartedWithItsArguments()
        {
            var percents = new List<double>();
            var downPath = await ClientManager.DownloadAsync(percents.Add);

            Assert.Equal(100, percents.Last());
            Assert.Equal(percents.OrderBy(p => p), percents);
            // where HandleUpdate copies the package's Update folder: %TEMP%\{Tag}\TmpUpdate
            var tmpUpdate = Path.Combine(Path.GetTempPath(), _tag, "TmpUpdate");
            FileHelper.CopyDirectory(Path.Combine(downPath, "Update"), tmpUpdate, true);
            // The copied script needs the execute bit before the process can start it.
            Process.Start("chmod", $"+x \"{Path.Combine(tmpUpdate, "Update For TELBEZO.exe")}\"").WaitForExit();

            // GetUninitializedObject skips the constructor, which uses MessageBox. Only the
            // parameters ToUpdate reads are set, through reflection.
            var entry = (UpdateEntry)FormatterServices.GetUninitializedObject(typeof(UpdateEntry));
            typeof(UpdateEntry).GetProperty("UpdateEntryParas", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entry, new UpdateEntryParas
            {
                Server = "127.0.0.1",
                Port = _server.Port,
                Version = new Version(1, 0, 0, 0),
                Tag = _tag,
                Type = UpdateType.TELBEZO,
            });
            typeof(UpdateEntry).GetMethod("ToUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entry, new object[] { downPath });

            // Waits up to 10 s for the updater, which runs as a separate process.
            for (var i = 0; i < 100 && !File.Exists(_argsFile); i++) Thread.Sleep(100);
            // The arguments must match exactly and in order, including the empty one and this
            // process's id.
            Assert.Equal(new[] { Environment.CurrentDirectory, "127.0.0.1", _tag, _tag, "", "1.0.0.0", downPath, Process.GetCurrentProcess().Id.ToString(), _tag },
                File.ReadAllLines(_argsFile));
        }
    }
}
