using System.Threading.Tasks;
using Core.ClientService.Client;

namespace Client.Service.WcfService
{
    public partial class LocalClientService
    {
        /// <summary>
        /// Keeps the connection to the translation server alive.
        /// </summary>
        public Task HeartbeatAsync()
        {
            return ClientManager.Proxy.HeartbeatAsync();
        }
    }
}
