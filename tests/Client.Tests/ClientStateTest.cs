using Client.MapModels;
using Client.Service.StaticService;
using Core.ClientService.Client;
using Core.ClientService.DataContract;
using Core.Model;
using Nrpc;
using System;
using System.IO;
using System.Threading.Tasks;
using TranslationServer;
using Xunit;

namespace Client.Tests
{
    // Tests that share the client's static state (CacheService, STSHelper, ClientManager) run one at a time.
    [CollectionDefinition("Client state")]
    public class ClientStateCollection
    {
    }

    // The state the client's jobs run in, as App sets it at start-up: the edition, the user and the local storage, here in a
    // temporary local application data folder; and, for the tests that start it, the server stand-in on 127.0.0.1.
    public abstract class ClientStateTest : IDisposable
    {
        /// <summary>
        /// A new folder per test instance, named by a GUID, so no test reads a database another
        /// left behind. Dispose deletes it.
        /// </summary>
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "client-" + Guid.NewGuid().ToString("N"));
        protected readonly Store Store = new Store();
        private RpcServer<IClientService> _server;

        /// <summary>
        /// Runs once, before the first test instance of any derived class, so the mappings are set
        /// up a single time for the whole run.
        /// </summary>
        static ClientStateTest() => Mapping.Init();

        protected ClientStateTest()
        {
            Directory.CreateDirectory(Dir);
            // On Unix, .NET takes the local application data folder from XDG_DATA_HOME, so the
            // client's storage lands under Dir. The variable is process-wide, which is one reason
            // these tests share a collection and run one at a time.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Dir);
            CacheService.Current = new CurrentInfo
            {
                ProjectName = "TELBEZO",
                Version = "2.1.0.0",
                DomainType = DomainType.Normal,
                User = new UserInfoVModel { UserName = "alice", Password = "secret1" }
            };
            // Must come after CacheService.Current is set, since Restart reads Version, DomainType
            // and DomainPathUnique from it.
            Restart();
            Store.AddUser(new User { Name = "alice", Password = "secret1", RemainWords = 1000 });
        }

        public virtual void Dispose()
        {
            // Only tests that called StartServer have a server. The client is closed before the
            // server it is connected to is disposed.
            if (_server != null)
            {
                ClientManager.Close();
                _server.Dispose();
            }
            if (Directory.Exists(Dir))
            {
                Directory.Delete(Dir, true);
            }
        }

        // What App does at start-up: open the edition's database of this version.
        protected static void Restart() => STSHelper.SetString(CacheService.Current.Version, CacheService.Current.DomainType, CacheService.Current.DomainPathUnique);

        // The server stand-in with the store's users, and ClientManager pointed at it as App's InitServer does.
        protected void StartServer()
        {
            // Port 0 lets the system pick a free port, and the port actually bound is read back
            // from _server.Port.
            _server = TranslationServer.Program.Start(0, Store);
            ClientManager.Init("127.0.0.1", _server.Port, Path.Combine(Dir, "temp"));
        }

        protected static async Task LoginAsync()
        {
            await ClientManager.ConnectAsync();
            await ClientManager.LoginAsync("alice", "secret1", LoginApp.TELBEZO, DomainType.Normal, "zh");
        }
    }
}
