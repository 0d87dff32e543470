/*
 * Proxy host and port, set only through the constructor and passed to HTTP client creation.
 */
namespace QuasaDex.Network.Core.Http
{
    public class NMWebProxy
    {
        public NMWebProxy(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; private set; }

        public int Port { get; private set; }
    }
}
