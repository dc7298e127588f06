// Stand-in for the maker's Nrpc.Grpc library: creates the client proxies (the transport here is plain TCP).
namespace Nrpc.Grpc
{
    public static class NRpcManager
    {
        /// <param name="timeoutMilliseconds">how long one call may take</param>
        public static ClientProxy<T> CreateClientProxy<T>(string host, int port, int timeoutMilliseconds) where T : class
        {
            return new ClientProxy<T>(host, port, timeoutMilliseconds);
        }
    }
}
