using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.ClientService.Client;
using Core.ClientService.DataContract;
using Core.Model;
using Lib.Base;
using Nrpc;
using TranslationServer;
using Xunit;

namespace Core.Tests
{
    // ClientManager's jobs against the server stand-in on 127.0.0.1.
    public class ClientManagerTests : IDisposable
    {
        /// <summary>
        /// Each test instance has its own folder and server, so tests share no files or users.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N"));
        private readonly Store _store = new Store();
        private readonly RpcServer<IClientService> _server;

        public ClientManagerTests()
        {
            Directory.CreateDirectory(_dir);
            // alice logs in with a password and 1000 words. bob is a dongle user, whom login must
            // refuse.
            _store.AddUser(new User { Name = "alice", Password = "secret", RemainWords = 1000 });
            _store.AddUser(new User { Name = "bob", Password = "secret", Encryption = UserEncryptionType.Dongle });
            // Port 0 takes any free port. Init then points the static ClientManager at this test's
            // server.
            _server = Program.Start(0, _store);
            ClientManager.Init("127.0.0.1", _server.Port, Path.Combine(_dir, "temp"));
        }

        public void Dispose()
        {
            // The client is closed before the server stops.
            ClientManager.Close();
            _server.Dispose();
            Directory.Delete(_dir, true);
        }

        private async Task LoginAsync(string user = "alice", string password = "secret")
        {
            await ClientManager.ConnectAsync();
            await ClientManager.LoginAsync(user, password, LoginApp.TELBEZO, DomainType.Normal, "zh");
        }

        private async Task<long> AddMemoryLibAsync()
        {
            await ClientManager.Proxy.AddMemoryLibAsync(1);
            return (await ClientManager.Proxy.GetMemoryLibsAsync()).Single().Id;
        }

        [Fact]
        public async Task PasswordUserLogsInAndWrongPasswordFails()
        {
            // Only some exception is required. A failed login must leave the proxy not logged in.
            await Assert.ThrowsAnyAsync<Exception>(() => LoginAsync(password: "wrong"));
            await Assert.ThrowsAsync<UserNotLoginedException>(() => ClientManager.Proxy.GetRemainWordsAsync());

            await LoginAsync();
            Assert.Equal(1000, (await ClientManager.Proxy.GetRemainWordsAsync()).RemainWords);
        }

        [Fact]
        public async Task DongleUserIsRefused()
        {
            await Assert.ThrowsAnyAsync<Exception>(() => LoginAsync("bob"));
            await Assert.ThrowsAsync<UserNotLoginedException>(() => ClientManager.Proxy.GetRemainWordsAsync());
        }

        [Fact]
        public async Task SecondLoginElsewhereIsReportedOnTheFirstConnection()
        {
            await LoginAsync();
            var reported = false;
            // Subscribed after this login, so only the second login can raise the event.
            ClientManager.AccountLoginedOnOtherPlace += (s, e) => reported = true;

            // A second client with a 10 s timeout. GetUserType gives a session id, which must be
            // in the "sid" header before that client logs in.
            using (var other = Nrpc.Grpc.NRpcManager.CreateClientProxy<IClientService>("127.0.0.1", _server.Port, 10000))
            {
                var type = await other.Proxy.GetUserType("alice");
                other.Context.DefaultHeader.CopyFrom(new Dictionary<string, object> { { "sid", type.SessionId } });
                await other.Proxy.LoginAsync("alice", "secret", LoginApp.TELBEZO, DomainType.Normal, null, null, "zh");
            }

            // The first connection learns of the other login on its next call, which both throws
            // and raises the event.
            await Assert.ThrowsAsync<UserLoginedOnOtherPlaceException>(() => ClientManager.Proxy.HeartbeatAsync());
            Assert.True(reported);
        }

        [Fact]
        public async Task MemoryItemIsAddedAndFoundBySearch()
        {
            await LoginAsync();
            var lib = await AddMemoryLibAsync();
            await ClientManager.Proxy.AddOrUpdateMemoryItemAsync(lib, LanguageType.zs, LanguageType.en, "你好", "Hello");
            await ClientManager.Proxy.AddOrUpdateMemoryItemAsync(lib, LanguageType.zs, LanguageType.en, "再见", "Goodbye");

            // "Hell" finds the item whose target is "Hello", so the search matches part of the
            // target text. Page 0, size 10.
            var found = await ClientManager.Proxy.GetMemoryItemsAsync(lib, "Hell", null, null, null, null, 0, 10, true);

            Assert.Equal(1, found.TotalCount);
            Assert.Equal("你好", found.Result.Single().SrcContent);
        }

        [Fact]
        public async Task MergeTranslateFileTranslatesATextFileFromMemory()
        {
            await LoginAsync();
            var lib = await AddMemoryLibAsync();
            await ClientManager.Proxy.AddOrUpdateMemoryItemAsync(lib, LanguageType.zs, LanguageType.en, "你好", "Hello");
            var src = Path.Combine(_dir, "a.txt");
            File.WriteAllLines(src, new[] { "你好", "未知" });
            var steps = new List<CS_MergeTranslateStep>();

            // The "out" folder does not exist yet; the result must be written into it. Steps start
            // with pre-translate and end with Finish.
            var path = await ClientManager.MergeTranslateFileAsync(Guid.NewGuid(), false, src, Path.Combine(_dir, "out"),
                TgtFileTypeForPdfOrImage.Auto, LanguageType.zs, LanguageType.en, cb: e => steps.Add(e.Name));

            Assert.Equal(Path.Combine(_dir, "out"), Path.GetDirectoryName(path));
            Assert.Equal(new[] { "Hello", "未知" }, File.ReadAllLines(path));
            Assert.Equal(CS_MergeTranslateStep.CS_PreTranslateStep, steps.First());
            Assert.Contains(CS_MergeTranslateStep.CS_TranslateSteps, steps);
            Assert.Equal(CS_MergeTranslateStep.Finish, steps.Last());
        }

        [Fact]
        public async Task FileLibraryIsExportedBilingualIntoANewFolder()
        {
            await LoginAsync();
            var src = Path.Combine(_dir, "b.txt");
            File.WriteAllText(src, "一");
            // This translation creates the file library the test then expects to find as the only
            // one.
            await ClientManager.MergeTranslateFileAsync(Guid.NewGuid(), false, src, _dir, TgtFileTypeForPdfOrImage.Auto, LanguageType.zs, LanguageType.en);
            var fileLib = (await ClientManager.Proxy.GetFileLibsAsync(null, null, 0, 10, null, null, null, null)).Result.Single();
            await ClientManager.Proxy.UpdateFileItemsAsync(new List<Core.ClientService.Model.UpdateFileItem>
            {
                new Core.ClientService.Model.UpdateFileItem { Id = (await ClientManager.Proxy.GetFileItemsAsync(fileLib.Id)).Single().Id, TgtContent = "One" },
            });

            // Export into a folder that does not yet exist. The bilingual file holds the source
            // line, then the edited target.
            var path = await ClientManager.TranslateFileByFileLibId(Guid.NewGuid(), fileLib.Id, Path.Combine(_dir, "export"), true, true, false, TranslateMode.OptimizeSpeed);

            Assert.Equal(new[] { "一", "One" }, File.ReadAllLines(path));
        }

        [Fact]
        public async Task TmxFileIsImportedIntoAMemoryLibrary()
        {
            await LoginAsync();
            var lib = await AddMemoryLibAsync();
            var tmx = Path.Combine(_dir, "m.tmx");
            // The TMX languages zh-CN and en-US must land in the library as zs → en.
            File.WriteAllText(tmx, "<tmx><body><tu><tuv xml:lang=\"zh-CN\"><seg>谢谢</seg></tuv><tuv xml:lang=\"en-US\"><seg>Thanks</seg></tuv></tu></body></tmx>");

            await ClientManager.ImportMemoryLibAsync(Guid.NewGuid(), lib, tmx);

            var item = (await ClientManager.Proxy.GetMemoryItemsAsync(lib, null, LanguageType.zs, LanguageType.en, null, null, 0, 10, null)).Result.Single();
            Assert.Equal("Thanks", item.TgtContent);
        }

        [Fact]
        public async Task DisConnectedIsRaisedWhenTheServerStops()
        {
            await LoginAsync();
            var disconnected = new TaskCompletionSource<bool>();
            EventHandler handler = (s, e) => disconnected.TrySetResult(true);
            ClientManager.DisConnected += handler;
            try
            {
                // Stopping the server while logged in must raise DisConnected within 10 s.
                _server.Dispose();
                Assert.Same(disconnected.Task, await Task.WhenAny(disconnected.Task, Task.Delay(10000)));
            }
            finally
            {
                // DisConnected is static, so the handler is removed or it would outlive the test.
                ClientManager.DisConnected -= handler;
            }
        }
    }
}
