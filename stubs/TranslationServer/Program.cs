// Stand-in for the TELBEZO translation server: a console program that serves IClientService, and the update, on 127.0.0.1.
using System;
using System.Net;
using System.Threading;
using Core.ClientService.DataContract;
using Lib.Update.DataContract;
using Nrpc;

namespace TranslationServer
{
    public static class Program
    {
        /// <summary>
        /// TranslationServer.exe PORT USERS-FILE [UPDATE-PORT VERSION PACKAGE-FOLDER]
        /// Each line of the users file: name password [Password|Dongle|MachineCode] [remain words] [due date yyyy-MM-dd]
        /// With the last three, the update server also runs on UPDATE-PORT, offering VERSION from PACKAGE-FOLDER.
        /// </summary>
        public static int Main(string[] args)
        {
            var updatePort = 0;
            Version version = null;
            if ((args.Length != 2 && args.Length != 5) || !int.TryParse(args[0], out var port)
                || (args.Length == 5 && !(int.TryParse(args[2], out updatePort) && Version.TryParse(args[3], out version))))
            {
                Console.Error.WriteLine("usage: TranslationServer.exe PORT USERS-FILE [UPDATE-PORT VERSION PACKAGE-FOLDER]");
                return 2;
            }

            using (var server = Start(port, Store.FromUsersFile(args[1])))
            using (var update = version == null ? null : StartUpdate(updatePort, new UpdateService(version, args[4])))
            {
                Console.WriteLine($"Listening on 127.0.0.1:{server.Port}");
                if (update != null)
                {
                    Console.WriteLine($"Offering update {version} on 127.0.0.1:{update.Port}");
                }
                new ManualResetEvent(false).WaitOne();
            }
            return 0;
        }

        /// <summary>
        /// Serves the store on 127.0.0.1:port (0 picks a free port).
        /// </summary>
        public static RpcServer<IClientService> Start(int port, Store store)
        {
            var server = new RpcServer<IClientService>(header => new ClientService(store, header));
            server.Start(IPAddress.Loopback, port);
            return server;
        }

        /// <summary>
        /// Serves the update on 127.0.0.1:port (0 picks a free port).
        /// </summary>
        public static RpcServer<IUpdateService> StartUpdate(int port, UpdateService service)
        {
            var server = new RpcServer<IUpdateService>(header => service);
            server.Start(IPAddress.Loopback, port);
            return server;
        }
    }
}
