// Stand-in for the TELBEZO translation server: a console program that serves IClientService on 127.0.0.1.
using System;
using System.Net;
using System.Threading;
using Core.ClientService.DataContract;
using Nrpc;

namespace TranslationServer
{
    public static class Program
    {
        /// <summary>
        /// TranslationServer.exe PORT USERS-FILE
        /// Each line of the users file: name password [Password|Dongle|MachineCode] [remain words] [due date yyyy-MM-dd]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("usage: TranslationServer.exe PORT USERS-FILE");
                return 2;
            }

            using (var server = Start(port, Store.FromUsersFile(args[1])))
            {
                Console.WriteLine($"Listening on 127.0.0.1:{server.Port}");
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
    }
}
