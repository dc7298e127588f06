using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace ZipLogs.Tests
{
    public class ZipLogsTests : IDisposable
    {
        /// <summary>
        /// A temporary HOME, so the real user's folders are never read or written.
        /// </summary>
        private readonly string _home = Path.Combine(Path.GetTempPath(), "ziplogs-" + Guid.NewGuid().ToString("N"));

        public ZipLogsTests()
        {
            Directory.CreateDirectory(Path.Combine(_home, "Desktop"));
            Directory.CreateDirectory(Path.Combine(_home, ".local", "share"));
        }

        public void Dispose() => Directory.Delete(_home, true);

        // Runs the real ZipLogs.exe with HOME (and so LocalAppData, Personal and Desktop) in the temporary folder.
        private string RunZipLogs()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZipLogs.exe");
            // The exe is run through the current runtime, with its path as the argument.
            var start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + exe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["HOME"] = _home;
            // Without these, the runtime could resolve LocalAppData outside HOME/.local/share.
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (var process = Process.Start(start))
            {
                // Three line ends, then end of input, so any read of standard input returns
                // instead of blocking.
                process.StandardInput.Write("\n\n\n");
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                // A run that takes over 60 s fails the test instead of hanging it.
                Assert.True(process.WaitForExit(60000));
                return output;
            }
        }

        [Fact]
        public void Zips_the_log_folders_to_the_desktop()
        {
            var log = Path.Combine(_home, ".local", "share", "TELBEZO_Client", "Log");
            Directory.CreateDirectory(log);
            File.WriteAllText(Path.Combine(log, "client.log"), "log line");
            // A folder without the client's logs, which must not be zipped.
            Directory.CreateDirectory(Path.Combine(_home, ".local", "share", "Other"));

            var output = RunZipLogs();

            // The zip is named after today's date and placed on the desktop.
            var zip = Path.Combine(_home, "Desktop", DateTime.Today.ToString("yyyyMMdd") + ".zip");
            Assert.Contains("Successed!->" + zip, output);
            using (var archive = ZipFile.OpenRead(zip))
            {
                // Entry names may use either separator, so they are compared with "/".
                var entry = archive.Entries.Single(e => e.FullName.Replace('\\', '/') == "TELBEZO_Client/Log/client.log");
                using (var reader = new StreamReader(entry.Open()))
                    Assert.Equal("log line", reader.ReadToEnd());
                Assert.DoesNotContain(archive.Entries, e => e.FullName.StartsWith("Other"));
            }
        }

        [Fact]
        public void Says_so_when_no_log_folder_exists()
        {
            var output = RunZipLogs();

            // With no log folder the tool reports it and writes no zip.
            Assert.Contains("未找到日志文件！", output);
            Assert.False(File.Exists(Path.Combine(_home, "Desktop", DateTime.Today.ToString("yyyyMMdd") + ".zip")));
        }
    }
}
