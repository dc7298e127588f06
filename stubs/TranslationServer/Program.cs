// Stand-in for the TELBEZO translation server: a console program that serves IClientService, the update and the chat web endpoints, on 127.0.0.1.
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
        /// TranslationServer.exe PORT USERS-FILE [UPDATE-PORT VERSION PACKAGE-FOLDER] [CHAT-PORT]
        /// Each line of the users file: name password [Password|Dongle|MachineCode] [remain words] [due date yyyy-MM-dd]
        /// With UPDATE-PORT VERSION PACKAGE-FOLDER, the update server also runs on UPDATE-PORT, offering VERSION from PACKAGE-FOLDER.
        /// With CHAT-PORT (always the last argument), the chat web endpoints also run on http://127.0.0.1:CHAT-PORT/.
        /// </summary>
        public static int Main(string[] args)
        {
            var updatePort = 0;
            var chatPort = 0;
            Version version = null;
            var withChat = args.Length == 3 || args.Length == 6;
            if ((args.Length != 2 && args.Length != 5 && !withChat) || !int.TryParse(args[0], out var port)
                || (args.Length >= 5 && !(int.TryParse(args[2], out updatePort) && Version.TryParse(args[3], out version)))
                || (withChat && !int.TryParse(args[args.Length - 1], out chatPort)))
            {
                Console.Error.WriteLine("usage: TranslationServer.exe PORT USERS-FILE [UPDATE-PORT VERSION PACKAGE-FOLDER] [CHAT-PORT]");
                return 2;
            }

            var store = Store.FromUsersFile(args[1]);
            using (var server = Start(port, store))
            using (var update = version == null ? null : StartUpdate(updatePort, new UpdateService(version, args[4])))
            using (var chat = withChat ? StartChat(chatPort, store) : null)
            {
                Console.WriteLine($"Listening on 127.0.0.1:{server.Port}");
                if (update != null)
                {
                    Console.WriteLine($"Offering update {version} on 127.0.0.1:{update.Port}");
                }
                if (chat != null)
                {
                    Console.WriteLine($"Chat endpoints on {chat.BaseAddress}");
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

        /// <summary>
        /// Serves the chat web endpoints for the store's users on http://127.0.0.1:port/ (0 picks a free port).
        /// </summary>
        public static ChatService StartChat(int port, Store store) => new ChatService(store, port);
    }
}
